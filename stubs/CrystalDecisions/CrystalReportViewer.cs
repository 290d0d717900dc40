// Stand-in for the Crystal Reports viewer: shows the report's name and the rows of its data
// source in a grid, where the real one renders the .rpt layout.
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : Control
    {
        private readonly Label caption = new Label();
        private readonly DataGridView grid = new DataGridView();
        private object reportSource;

        public CrystalReportViewer()
        {
            caption.Dock = DockStyle.Top;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            Controls.Add(grid);
            Controls.Add(caption);
        }

        public int ActiveViewIndex { get; set; }
        public bool DisplayGroupTree { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                ReportDocument report = value as ReportDocument;
                caption.Text = report == null ? "" : report.ResourceName;
                grid.DataSource = report == null ? null : report.DataSource;
            }
        }
    }
}
