/*
 * Shows one Crystal report, chosen by Globe.TransNO, in a viewer that fills the form. When the
 * form loads, it reads the server, database, user and password from the application settings into
 * a ConnectionInfo. It applies that logon to each table of the chosen report and points each table
 * at PeldeTix.dbo. It then binds Globe.dt as the report's data and gives the report to the viewer.
 * Globe.TransNO and Globe.dt must be set before the form is shown. Every report document and the
 * connection are released in Dispose.
 */
using Lorsaza.CommonFunctions;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace PeldeTix
{
    public class ReportViewer : Form
    {
        private CrystalReportViewer crystalReportViewer1;
        /// <summary>
        /// All seven report documents are built when the form is constructed, even though Load
        /// shows at most one.
        /// </summary>
        CandidatesNOReport cr = new CandidatesNOReport();
        ClientNOReport cr1 = new ClientNOReport();
        CandidateYesReport cr2 = new CandidateYesReport();
        ClientYesReport cr3 = new ClientYesReport();
        CandidateNOAddress cr4 = new CandidateNOAddress();
        DeliveryReport cr5 = new DeliveryReport();
        ReDeliveryReport cr6 = new ReDeliveryReport();
        /// <summary>
        /// One ConnectionInfo, filled in Load, is assigned to every table of the chosen report.
        /// </summary>
        ConnectionInfo crConnectionInfo = new ConnectionInfo();
        /// <summary>
        /// Working variables shared by all the TransNO branches; each branch overwrites them.
        /// </summary>
        private Database crDatabase;
        private Tables crTables;
        private CrystalDecisions.CrystalReports.Engine.Table crTable;
        private TableLogOnInfo crTableLogOnInfo;
        SqlConnection con = new SqlConnection();
        private System.ComponentModel.Container components = null;

        public ReportViewer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The seven reports and the connection that Load opens are released with the form.
            if (disposing)
            {
                foreach (IDisposable part in new IDisposable[] { cr, cr1, cr2, cr3, cr4, cr5, cr6, con })
                    part.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The viewer starts with ActiveViewIndex -1 and ReportSource null, so it stays empty until
        /// Load sets a report. The Load handler is attached at the end of this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.crystalReportViewer1 = new CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.ReportSource = null;
            this.crystalReportViewer1.Size = new System.Drawing.Size(242, 272);
            this.crystalReportViewer1.TabIndex = 0;
            // 
            // ReportViewer
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(398, 273);
            this.Controls.Add(this.crystalReportViewer1);
            this.Name = "ReportViewer";
            this.Text = "ReportViewer";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ReportViewer_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// TransNO values "1" to "8" pick a report, and "5" and "6" share cr4. Any other value, or
        /// null, matches no branch and leaves the viewer empty.
        /// </summary>
        private void ReportViewer_Load(object sender, EventArgs e)
        {
            //寫在配置文件
            try
            {
                // AppSettings keys used here are DataSource, DataBase, UserID and Password.
                crConnectionInfo.ServerName = System.Configuration.ConfigurationSettings.AppSettings["DataSource"];
                crConnectionInfo.DatabaseName = System.Configuration.ConfigurationSettings.AppSettings["DataBase"];
                crConnectionInfo.UserID = System.Configuration.ConfigurationSettings.AppSettings["UserID"];
                crConnectionInfo.Password = System.Configuration.ConfigurationSettings.AppSettings["Password"];
            }
            catch (Exception)
            {
                // This fallback logon, with what was read of the settings, is set on cr only, which
                // is the report for TransNO "1".
                cr.SetDatabaseLogon(crConnectionInfo.UserID, crConnectionInfo.Password);
            }
            // Replaces the SqlConnection created with the field. This returned connection is the
            // one Dispose releases.
            con = GeneralFunctions.GetConnection();

            //讓報表顯示的大小和你窗體的大小一樣
            crystalReportViewer1.Width = this.Width;
            crystalReportViewer1.Height = this.Height;

            //不同的報表，套用不同的rpt文件
            if (Lorsaza.GeneralVariables.Globe.TransNO == "1")
            {
                crDatabase = cr.Database;
                crTables = crDatabase.Tables;
                // Logon is applied table by table: each table's LogOnInfo is read, given the
                // shared ConnectionInfo, and applied back before its location is changed.
                for (int iTable = 0; iTable < crTables.Count; iTable++)
                {
                    crTable = crTables[iTable];
                    crTableLogOnInfo = crTable.LogOnInfo;
                    crTableLogOnInfo.ConnectionInfo = crConnectionInfo;
                    crTable.ApplyLogOnInfo(crTableLogOnInfo);
                    // Keeps the text after the last dot and points it at PeldeTix.dbo, whatever
                    // DataBase is configured. For example, "Old.dbo.Candidates" becomes
                    // "PeldeTix.dbo.Candidates". A name with no dot gives LastIndexOf -1, so the
                    // whole name is kept.
                    crTable.Location = "PeldeTix.dbo." + crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                }
                // The report reads its rows from Globe.dt, the table put into Globe before the
                // form opens.
                cr.SetDataSource(Lorsaza.GeneralVariables.Globe.dt);
                crystalReportViewer1.ReportSource = cr;
            }
            if (Lorsaza.GeneralVariables.Globe.TransNO == "2")
            {
                crDatabase = cr1.Database;
                crTables = crDatabase.Tables;
                for (int iTable = 0; iTable < crTables.Count; iTable++)
                {
                    crTable = crTables[iTable];
                    crTableLogOnInfo = crTable.LogOnInfo;
                    crTableLogOnInfo.ConnectionInfo = crConnectionInfo;
                    crTable.ApplyLogOnInfo(crTableLogOnInfo);
                    crTable.Location = "PeldeTix.dbo." + crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                }
                cr1.SetDataSource(Lorsaza.GeneralVariables.Globe.dt);
                crystalReportViewer1.ReportSource = cr1;
            }
            if (Lorsaza.GeneralVariables.Globe.TransNO == "3")
            {
                crDatabase = cr2.Database;
                crTables = crDatabase.Tables;
                for (int iTable = 0; iTable < crTables.Count; iTable++)
                {
                    crTable = crTables[iTable];
                    crTableLogOnInfo = crTable.LogOnInfo;
                    crTableLogOnInfo.ConnectionInfo = crConnectionInfo;
                    crTable.ApplyLogOnInfo(crTableLogOnInfo);
                    crTable.Location = "PeldeTix.dbo." + crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                }
                cr2.SetDataSource(Lorsaza.GeneralVariables.Globe.dt);
                crystalReportViewer1.ReportSource = cr2;
            }
            if (Lorsaza.GeneralVariables.Globe.TransNO == "4")
            {
                crDatabase = cr3.Database;
                crTables = crDatabase.Tables;
                for (int iTable = 0; iTable < crTables.Count; iTable++)
                {
                    crTable = crTables[iTable];
                    crTableLogOnInfo = crTable.LogOnInfo;
                    crTableLogOnInfo.ConnectionInfo = crConnectionInfo;
                    crTable.ApplyLogOnInfo(crTableLogOnInfo);
                    crTable.Location = "PeldeTix.dbo." + crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                }
                cr3.SetDataSource(Lorsaza.GeneralVariables.Globe.dt);
                crystalReportViewer1.ReportSource = cr3;
            }
            // Both TransNO values display the same report document, cr4.
            if (Lorsaza.GeneralVariables.Globe.TransNO == "5" || Lorsaza.GeneralVariables.Globe.TransNO == "6")
            {
                crDatabase = cr4.Database;
                crTables = crDatabase.Tables;
                for (int iTable = 0; iTable < crTables.Count; iTable++)
                {
                    crTable = crTables[iTable];
                    crTableLogOnInfo = crTable.LogOnInfo;
                    crTableLogOnInfo.ConnectionInfo = crConnectionInfo;
                    crTable.ApplyLogOnInfo(crTableLogOnInfo);
                    crTable.Location = "PeldeTix.dbo." + crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                }
                cr4.SetDataSource(Lorsaza.GeneralVariables.Globe.dt);
                crystalReportViewer1.ReportSource = cr4;
            }
            if (Lorsaza.GeneralVariables.Globe.TransNO == "7")
            {
                crDatabase = cr5.Database;
                crTables = crDatabase.Tables;
                for (int iTable = 0; iTable < crTables.Count; iTable++)
                {
                    crTable = crTables[iTable];
                    crTableLogOnInfo = crTable.LogOnInfo;
                    crTableLogOnInfo.ConnectionInfo = crConnectionInfo;
                    crTable.ApplyLogOnInfo(crTableLogOnInfo);
                    crTable.Location = "PeldeTix.dbo." + crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                }
                cr5.SetDataSource(Lorsaza.GeneralVariables.Globe.dt);
                crystalReportViewer1.ReportSource = cr5;
            }
            if (Lorsaza.GeneralVariables.Globe.TransNO == "8")
            {
                crDatabase = cr6.Database;
                crTables = crDatabase.Tables;
                // Only this branch guards the table loop. After an exception, the remaining tables
                // are skipped and a report-wide logon is set instead, and the data source is still
                // bound below.
                try
                {
                    for (int iTable = 0; iTable < crTables.Count; iTable++)
                    {
                        crTable = crTables[iTable];
                        crTableLogOnInfo = crTable.LogOnInfo;
                        crTableLogOnInfo.ConnectionInfo = crConnectionInfo;
                        crTable.ApplyLogOnInfo(crTableLogOnInfo);
                        crTable.Location = "PeldeTix.dbo." + crTable.Location.Substring(crTable.Location.LastIndexOf(".") + 1);
                    }
                }
                catch (Exception)
                {
                    // Reads UserID and Password again from the settings, not from
                    // crConnectionInfo.
                    cr6.SetDatabaseLogon(System.Configuration.ConfigurationSettings.AppSettings["UserID"], System.Configuration.ConfigurationSettings.AppSettings["Password"]);
                }
                cr6.SetDataSource(Lorsaza.GeneralVariables.Globe.dt);
                crystalReportViewer1.ReportSource = cr6;
            }

        }
    }
}
