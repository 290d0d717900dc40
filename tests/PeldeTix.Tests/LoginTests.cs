/*
 * Drives the login form on its own thread through the Ui helpers. Each test compares the message
 * text that a click shows, then checks the Globe globals, the Users, CurrentUser and LogInInfo
 * tables, and which windows are open. An empty message string means the login went through.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lorsaza.GeneralVariables;
using Xunit;

namespace PeldeTix.Tests
{
    public class LoginTests
    {
        [Fact]
        public void GoodLoginIsRecordedAndOpensTheReportsWindow()
        {
            // Setting SavePwd to 'Y' lets the test see a good login turn it to 'N'; emptying the
            // two log tables makes the row counts below exact.
            Db.Run("delete from LogInInfo; delete from CurrentUser; update Users set SavePwd='Y'");
            Ui.OnThread(() =>
            {
                var form = Ui.Login("admin", "admin", "Admin");
                Assert.Equal("", Ui.ClickLogin(form));
                // A good login hides the form rather than closing it, so the same form can be
                // clicked again below.
                Assert.False(form.Visible);
                Assert.True(Application.OpenForms.OfType<FrmTrail>().Single().Visible);
                Assert.Equal(1, Globe.gRoleID);
                Assert.Equal("admin", Globe.gUserLogin);
                Assert.Equal("N", Db.Scalar("select SavePwd from Users where UserName='admin'"));
                Assert.Equal("admin", Db.Scalar("select UserName from CurrentUser"));
                Assert.Equal(DateTime.Today, Db.Scalar("select [Date] from LogInInfo where Code=1 and Recruiter='admin'"));

                // A second login on the same day updates that day's row.
                Db.Run("update LogInInfo set [login time]='before'");
                Assert.Equal("", Ui.ClickLogin(form));
                Assert.Equal(1L, Db.Scalar("select count(*) from LogInInfo"));
                Assert.NotEqual("before", Db.Scalar("select [login time] from LogInInfo"));
            });
        }

        [Fact]
        public void RefusedLoginsSayWhy()
        {
            Ui.OnThread(() =>
            {
                // A name made only of a space counts as empty.
                Assert.Equal("User Name cann't be empty", Ui.ClickLogin(Ui.Login(" ", "admin", "Admin")));
                Assert.Equal("Password cann't be empty", Ui.ClickLogin(Ui.Login("admin", "", "Admin")));
                Assert.Equal("Access Level should select", Ui.ClickLogin(Ui.Login("admin", "admin", null)));
                // A name with an apostrophe is reported as an unknown user.
                Assert.Equal("Invalid UserName... Unable to Login", Ui.ClickLogin(Ui.Login("o'brien", "admin", "Admin")));
                // The password check is case-sensitive: Admin is refused where admin passes.
                Assert.Equal("Invalid Password... Unable to Login", Ui.ClickLogin(Ui.Login("admin", "Admin", "Admin")));
                Assert.Equal("User not exists in this Role", Ui.ClickLogin(Ui.Login("admin", "admin", "Recruiter")));
                Assert.Empty(Application.OpenForms.OfType<FrmTrail>());
            });
        }

        [Fact]
        public void EnterInThePasswordBoxMovesOnToAccessLevel()
        {
            Ui.OnThread(() =>
            {
                var form = Ui.Login("admin", "admin", "Admin");
                var txtPass = Ui.Get<TextBox>(form, "txtPass");
                txtPass.Focus();
                // DoEvents lets the focus change take effect before the key is sent, so Focused
                // below reflects only the key press.
                Application.DoEvents();
                Ui.Call(form, "txtPass_KeyPress", txtPass, new KeyPressEventArgs('\r'));
                Assert.True(Ui.Get<ComboBox>(form, "cmbRole").Focused);
            });
        }

        [Fact]
        public void ExitAndClosingTheReportsWindowEndTheProgram()
        {
            Ui.OnThread(() =>
            {
                var form = Ui.Login("admin", "admin", "Admin");
                Ui.Call(form, "btnExit_Click", form, EventArgs.Empty);
                Assert.Empty(Application.OpenForms);
            });
            Ui.OnThread(() =>
            {
                Assert.Equal("", Ui.ClickLogin(Ui.Login("admin", "admin", "Admin")));
                // Closing the reports window also closes the hidden login form, so no form is left
                // open.
                Application.OpenForms.OfType<FrmTrail>().Single().Close();
                Assert.Empty(Application.OpenForms);
            });
        }
    }
}
