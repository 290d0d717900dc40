using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Lorsaza.CommonFunctions;
using Lorsaza.GeneralVariables;
using PeldeTix;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeldeTix.Tests
{
    /// <summary>
    /// Runs a test's windows on a thread of their own, reaches the forms' private members, and
    /// closes the modal message boxes they show, keeping the text.
    /// </summary>
    static class Ui
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static void OnThread(Action test)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { test(); }
                catch (Exception e) { failure = e is TargetInvocationException ? e.InnerException : e; }
                finally { Application.Exit(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Private).GetValue(o);
        }

        public static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, Private).Invoke(o, args);
        }

        /// <summary>Runs the action; each message box it shows is closed and its text kept.</summary>
        public static List<string> Messages(Action action)
        {
            var texts = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in new ArrayList(Application.OpenForms))
                {
                    if (box.GetType().Name != "MessageBoxForm")
                        continue;
                    texts.Add(Get<string>(box, "msgbox_text"));
                    box.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// A login form shown with its fields set as its Load sets them, but without running Load,
        /// so that the trial counter is not touched.
        /// </summary>
        public static frmUserLogin Login(string user, string password, string role)
        {
            var form = new frmUserLogin();
            form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "frmUserLogin_Load");
            form.Show();
            Globe.CaseStyle = "1";
            var con = GeneralFunctions.GetConnection();
            form.GetType().GetField("con", Private).SetValue(form, con);
            var cmbRole = Get<ComboBox>(form, "cmbRole");
            GeneralFunctions.FillCombo(cmbRole, "select Name,Displayname From UserRoles", con);
            Get<TextBox>(form, "txtUname").Text = user;
            Get<TextBox>(form, "txtPass").Text = password;
            if (role == null)
                cmbRole.SelectedIndex = -1;
            else
                cmbRole.SelectedValue = role;
            return form;
        }

        /// <summary>Clicks Login; returns the messages it showed.</summary>
        public static string ClickLogin(frmUserLogin form)
        {
            return string.Join("|", Messages(() => Call(form, "btnLogin_Click", form, EventArgs.Empty)));
        }
    }

    static class Db
    {
        public static object Scalar(string sql)
        {
            using (var con = GeneralFunctions.GetConnection())
                return GeneralFunctions.ExecQReturnSC(sql, con);
        }

        public static void Run(string sql)
        {
            using (var con = GeneralFunctions.GetConnection())
                GeneralFunctions.ExecuteQry(sql, con);
        }
    }
}
