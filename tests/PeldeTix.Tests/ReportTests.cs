/*
 * Checks the reports screen. Each entry in its list opens a ReportViewer whose Crystal report
 * class and DataTable rows match the seeded tables. Each cached factory builds a fresh report of
 * the class its own name gives.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Windows.Forms;
using Lorsaza.GeneralVariables;
using Xunit;

namespace PeldeTix.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Reads the report off the viewer's private Crystal control, so each check sees the report
        /// the viewer has bound.
        /// </summary>
        static ReportDocument Shown(ReportViewer viewer)
        {
            return (ReportDocument)Ui.Get<CrystalReportViewer>(viewer, "crystalReportViewer1").ReportSource;
        }

        [Fact]
        public void EachReportPickedOpensOnTheRowsOfItsTable()
        {
            Db.Run("delete from Candidates; delete from Clients; delete from Delivery; delete from ReDelivery;" +
                   "insert into Candidates values (1,'Asha Menon','Pune'),(2,'Ravi Kumar','Chennai');" +
                   "insert into Clients values (1,'Acme');" +
                   "insert into Delivery values (1,'One'),(2,'Two'),(3,'Three')");
            string[] reports = { "CandidatesNOReport", "ClientNOReport", "CandidateYesReport", "ClientYesReport", "CandidateNOAddress", "DeliveryReport", "ReDeliveryReport" };
            // The three arrays line up with list positions; ReDelivery is left empty, so its
            // report has no rows and no name to look for.
            int[] rows = { 2, 1, 2, 1, 2, 3, 0 };
            string[] names = { "Ravi Kumar", "Acme", "Ravi Kumar", "Acme", "Asha Menon", "Three", null };
            Ui.OnThread(() =>
            {
                var trail = new FrmTrail();
                trail.Show();
                var list = Ui.Get<ListBox>(trail, "lstReports");
                for (int i = 0; i < reports.Length; i++)
                {
                    list.SelectedIndex = i;
                    Ui.Call(trail, "btnShow_Click", trail, System.EventArgs.Empty);
                    // Single needs each click to open exactly one viewer, which is why every
                    // viewer is closed before the next pick.
                    var viewer = Application.OpenForms.OfType<ReportViewer>().Single();
                    Assert.Equal(reports[i], Shown(viewer).GetType().Name);
                    var data = (DataTable)Shown(viewer).DataSource;
                    Assert.Equal(rows[i], data.Rows.Count);
                    // The names contain no quotes, so building the filter by concatenation is
                    // enough here.
                    Assert.True(names[i] == null || data.Select("name = '" + names[i] + "'").Length == 1);
                    viewer.Close();
                }

                // Report 6 is shown by the same report class as report 5.
                Globe.TransNO = "6";
                var sixth = new ReportViewer();
                sixth.Show();
                Assert.IsType<CandidateNOAddress>(Shown(sixth));
            });
        }

        [Fact]
        public void CachedFactoriesHandOutNewReports()
        {
            ICachedReport[] factories = { new CachedCandidatesNOReport(), new CachedClientNOReport(), new CachedCandidateYesReport(), new CachedClientYesReport(), new CachedCandidateNOAddress() };
            foreach (var factory in factories)
            {
                var report = factory.CreateReport();
                Assert.Equal(factory.GetType().Name.Substring("Cached".Length), report.GetType().Name);
                // Two calls return different objects, so each caller gets its own report.
                Assert.NotSame(report, factory.CreateReport());
            }
        }
    }
}
