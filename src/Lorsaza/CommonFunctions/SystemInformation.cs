using System.Globalization;

namespace Lorsaza.CommonFunctions
{
    /// <summary>
    /// System settings that Windows Forms' SystemInformation does not give.
    /// </summary>
    public sealed class SystemInformation
    {
        /// <summary>
        /// The culture the system is set to.
        /// </summary>
        public static CultureInfo Culture
        {
            get { return CultureInfo.InstalledUICulture; }
        }
    }
}
