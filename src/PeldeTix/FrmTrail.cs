/*
 * Lists the seven reports by their TransNO and name. Show Report, or a double-click on the list,
 * loads every row of the picked report's table into Globe.dt and then opens a ReportViewer.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Lorsaza.CommonFunctions;
using Lorsaza.GeneralVariables;

namespace PeldeTix
{
	/// <summary>
	/// Opens after a good login: lists the reports and shows the one picked in ReportViewer.
	/// </summary>
	public class FrmTrail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstReports;
		private System.Windows.Forms.Button btnShow;

		// Report name, its TransNO and the table that fills it.
		private static readonly string[,] reports=
		{
			{"CandidatesNOReport","1","Candidates"},
			{"ClientNOReport","2","Clients"},
			{"CandidateYesReport","3","Candidates"},
			{"ClientYesReport","4","Clients"},
			{"CandidateNOAddress","5","Candidates"},
			{"DeliveryReport","7","Delivery"},
			{"ReDeliveryReport","8","ReDelivery"}
		};

		public FrmTrail()
		{
			InitializeComponent();
			// Items are added in the order of the rows of reports, so the list's SelectedIndex can
			// index reports directly. Sorting the list would break that match.
			for(int i=0;i<reports.GetLength(0);i++)
				lstReports.Items.Add(reports[i,1] + "  " + reports[i,0]);
		}

		private void InitializeComponent()
		{
			this.lstReports = new System.Windows.Forms.ListBox();
			this.btnShow = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstReports
			// 
			this.lstReports.Location = new System.Drawing.Point(16, 16);
			this.lstReports.Name = "lstReports";
			this.lstReports.Size = new System.Drawing.Size(256, 160);
			this.lstReports.TabIndex = 0;
			this.lstReports.DoubleClick += new System.EventHandler(this.btnShow_Click);
			// 
			// btnShow
			// 
			this.btnShow.Location = new System.Drawing.Point(16, 184);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(96, 24);
			this.btnShow.TabIndex = 1;
			this.btnShow.Text = "&Show Report";
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// FrmTrail
			// 
			this.ClientSize = new System.Drawing.Size(288, 224);
			this.Controls.Add(this.lstReports);
			this.Controls.Add(this.btnShow);
			this.Name = "FrmTrail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Reports";
			this.Closed += new System.EventHandler(this.FrmTrail_Closed);
			this.ResumeLayout(false);
		}

		private void btnShow_Click(object sender, System.EventArgs e)
		{
			int i=lstReports.SelectedIndex;
			if(i<0)
				return;
			// Both globals are set before ReportViewer is constructed. Each click replaces
			// Globe.dt with a new StringDataTable.
			Globe.TransNO=reports[i,1];
			Globe.dt=new StringDataTable();
			using(SqlConnection con=GeneralFunctions.GetConnection())
			{
				// The whole table is read; for example, DeliveryReport selects every row of
				// Delivery. The connection closes as soon as the table has been merged.
				Globe.dt.Merge(GeneralFunctions.ExecQReturnDS("Select * from " + reports[i,2],con).Tables[0]);
			}
			new ReportViewer().Show();
		}

		// The login form is only hidden, so closing this window ends the program.
		private void FrmTrail_Closed(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
	}
}
