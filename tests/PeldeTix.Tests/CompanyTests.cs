/*
 * Checks the company profile kept in the RegComp table. Profile clears the table and fills the
 * Company globals, Run drives compAdd or compEdit inside a committed transaction, and Db reads the
 * saved columns back on separate connections. The globals are shared state: each test sets them
 * before a call, and reads them after a login to see what it loaded.
 */
using System;
using System.Data.SqlClient;
using Lorsaza.CommonFunctions;
using Lorsaza.CompanyInforMation;
using Lorsaza.GeneralVariables;
using Xunit;

namespace PeldeTix.Tests
{
    public class CompanyTests
    {
        /// <summary>Runs compAdd or compEdit with that gNewComp in a transaction it commits.</summary>
        static int Run(Func<SqlConnection, SqlTransaction, int> call, int newComp)
        {
            // BeginTransaction is called right away, so the connection handed back must already be
            // open; the using block disposes it after the result is taken.
            using (var con = GeneralFunctions.GetConnection())
            {
                var tran = con.BeginTransaction();
                // compAdd and compEdit pick their branch from this global, so it is set before the
                // call; the second test shows an add saving only with 1 and an edit only with 2.
                Globe.gNewComp = newComp;
                int result = call(con, tran);
                // Committing lets the separate connections in Db see the row; the third test shows
                // that a rolled-back add leaves nothing.
                tran.Commit();
                return result;
            }
        }

        static void Profile(string name)
        {
            // Starting from an empty table lets the first add succeed and makes an edit on a fresh
            // profile find no row.
            Db.Run("delete from RegComp");
            Company.gCompName = name;
            Company.gAuthPer = "R. Lorsa";
            Company.gAdd1 = "1 Main Road";
            Company.gCity = "Pune";
            Company.gFStartDt = new DateTime(2026, 4, 1);
            Company.gFEndDt = new DateTime(2027, 3, 31);
            Company.gRunDt = new DateTime(2026, 12, 14);
            Company.gCDate = new DateTime(2026, 4, 1);
            Company.gCName = "Rupee";
            Company.gCSign = "Rs";
        }

        [Fact]
        public void AddThenEditKeepTheProfileAndALoginLoadsIt()
        {
            Profile("Lorsaza Recruiters");
            Assert.Equal(1, Run(Company.compAdd, 1));
            Company.gCompName = "Lorsaza Consultancy";
            Company.gCity = "Mumbai";
            Assert.Equal(1, Run(Company.compEdit, 2));
            Assert.Equal("Lorsaza Consultancy", Db.Scalar("select RegComp from RegComp where RegCode=1"));
            Assert.Equal("Mumbai", Db.Scalar("select RegCity from RegComp"));
            Assert.Equal(new DateTime(2026, 4, 1), Db.Scalar("select RegFSDt from RegComp"));
            Assert.Equal("000000017", Db.Scalar("select RegSalCode from RegComp"));

            // Blanking these globals first means the values checked below can only come from the
            // login reading the saved profile.
            Company.gCompName = null;
            Company.gFEndDt = DateTime.MinValue;
            Ui.OnThread(() => Assert.Equal("", Ui.ClickLogin(Ui.Login("admin", "admin", "Admin"))));
            Assert.Equal("Lorsaza Consultancy", Company.gCompName);
            Assert.Equal(new DateTime(2027, 3, 31), Company.gFEndDt);

            // A profile with no dates still lets the login through.
            Db.Run("update RegComp set RegFSDt=null, RegFEDt=null, RegRDt=null");
            Ui.OnThread(() => Assert.Equal("", Ui.ClickLogin(Ui.Login("admin", "admin", "Admin"))));
            // With null dates in the row, the login leaves the end date at DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, Company.gFEndDt);
        }

        [Fact]
        public void RefusedAndSkippedCallsReturnWhatTheySay()
        {
            Profile("First");
            Assert.Equal(0, Run(Company.compEdit, 2)); // no row to edit
            Assert.Equal(1, Run(Company.compAdd, 1));
            Company.gCompName = "Second";
            // Neither branch runs: nothing changes, and neither says it saved.
            Assert.Equal(0, Run(Company.compAdd, 2));
            Assert.Equal(0, Run(Company.compEdit, 1));
            Assert.Equal("First", Db.Scalar("select RegComp from RegComp"));
            Assert.Equal(0, Run(Company.compAdd, 1)); // already there
            Assert.Equal(0, Run(Company.compEdit, 0));
        }

        [Fact]
        public void AnAddRolledBackLeavesNoProfile()
        {
            Profile("Rolled Back");
            using (var con = GeneralFunctions.GetConnection())
            {
                var tran = con.BeginTransaction();
                Globe.gNewComp = 1;
                Assert.Equal(1, Company.compAdd(con, tran));
                tran.Rollback();
            }
            // The count is read on a fresh connection after the rolled-back one is disposed; it is
            // compared as a long because Assert.Equal compares the boxed types here.
            Assert.Equal(0L, Db.Scalar("select count(*) from RegComp"));
        }
    }
}
