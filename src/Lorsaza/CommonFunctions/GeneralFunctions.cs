using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Lorsaza.CommonFunctions
{
    /// <summary>
    /// Data access helpers shared by the forms and the company profile.
    /// </summary>
    public sealed class GeneralFunctions
    {
        /// <summary>
        /// Opens a connection to the server named by the appSettings DataSource, DataBase, UserID
        /// and Password.
        /// </summary>
        public static SqlConnection GetConnection()
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = ConfigurationSettings.AppSettings["DataSource"];
            csb.InitialCatalog = ConfigurationSettings.AppSettings["DataBase"];
            csb.UserID = ConfigurationSettings.AppSettings["UserID"];
            csb.Password = ConfigurationSettings.AppSettings["Password"];
            SqlConnection con = new SqlConnection(csb.ConnectionString);
            con.Open();
            return con;
        }

        public static DataSet ExecQReturnDS(string strQry, SqlConnection con)
        {
            DataSet ds = new DataSet();
            new SqlDataAdapter(strQry, con).Fill(ds);
            return ds;
        }

        public static object ExecQReturnSC(string strQry, SqlConnection con)
        {
            return new SqlCommand(strQry, con).ExecuteScalar();
        }

        public static int ExecuteQry(string strQry, SqlConnection con)
        {
            return new SqlCommand(strQry, con).ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the stored procedure in the caller's transaction; output values come back in
        /// sqlParams.
        /// </summary>
        public static int ExecuteSP(string strSP, SqlParameter[] sqlParams, SqlConnection con, SqlTransaction tran)
        {
            SqlCommand cmd = new SqlCommand(strSP, con, tran);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.AddRange(sqlParams);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// True when the user holds the role of that Name; intRoleID is that role's id.
        /// </summary>
        public static bool CheckUserRole(int intUserID, string strRoleName, out int intRoleID, SqlConnection con)
        {
            SqlCommand cmd = new SqlCommand("Select r.RoleID from UserRoles r inner join UserRoleMembers m on m.RoleID=r.RoleID Where m.UserID=@UserID and r.Name=@Name", con);
            cmd.Parameters.Add("@UserID", SqlDbType.Int).Value = intUserID;
            cmd.Parameters.Add("@Name", SqlDbType.NVarChar, 50).Value = strRoleName;
            object o = cmd.ExecuteScalar();
            intRoleID = o == null ? 0 : System.Convert.ToInt32(o);
            return o != null;
        }

        /// <summary>
        /// Lists the query's rows in the combo: first column the value, second the text shown.
        /// </summary>
        public static void FillCombo(ComboBox combo, string strQry, SqlConnection con)
        {
            DataTable dt = ExecQReturnDS(strQry, con).Tables[0];
            combo.DisplayMember = dt.Columns[1].ColumnName;
            combo.ValueMember = dt.Columns[0].ColumnName;
            combo.DataSource = dt;
        }
    }
}
