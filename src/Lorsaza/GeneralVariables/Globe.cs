using System.Data;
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

        /// <summary>
        /// 1 when Company adds the profile; above 1 when it edits it.
        /// </summary>
        public static int gNewComp;
        public static int gRoleID;
        public static string gUserLogin;
        public static string CaseStyle;

        /// <summary>
        /// Enter moves the focus on to the next control, as Tab does.
        /// </summary>
        public static void gKeyEnter(char key)
        {
            if (key != (char)Keys.Enter)
                return;
            foreach (Form frm in Application.OpenForms)
            {
                if (frm.ContainsFocus)
                {
                    frm.SelectNextControl(frm.ActiveControl, true, true, true, true);
                    return;
                }
            }
        }

    }

    /// <summary>
    /// The data source ReportViewer hands to the report.
    /// </summary>
    public class StringDataTable : DataTable
    {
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
