using System.Drawing.Design;
using System.Windows.Forms;

namespace Lorsaza.GeneralVariables
{
    #region "Class Global Variables"

    /// <summary>
    /// Global Variables,Class Globe
    /// </summary>
    /// <remarks>This is for common variables only.</remarks>
    public sealed class Globe
    {

        public static string UserID;
        public static string UserGroupID;

        
        /// <summary>
        /// Picks the report ReportViewer shows, from "1" to "8".
        /// </summary>
        public static string TransNO;
        /// <summary>
        /// This is static and shared by the whole program, so it must be set before each
        /// ReportViewer opens.
        /// </summary>
        public static StringDataTable dt;  // 传入报表的数据源


        public static DisplayMode pubDisplayMode;
        public static string pubPreference;

    }
    #endregion

    #region "inputcontrol"

    public enum InputType
    {
        Alphabet=1, 
        Numeric = 2, 
        Currency=3,
    }

    /// <summary>
    /// TypeChecking in InputControl returns false only for Five.
    /// </summary>
    public enum FractionType
    {
        Doubles = 0,
        Five = 1,
    }

    #endregion

    #region "Display Mode"
    public enum DisplayMode
    {
        New,
        Edit,
        Clear,
        Delete,
        Exit,
    }
    #endregion
}
