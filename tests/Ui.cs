using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SCCMHealthCheck.Tests
{
    /// <summary>Drives FMain as a user does, each test on a UI thread of its own.</summary>
    static class Ui
    {
        public const string SettingsKey = @"Software\galteRix\SCCMHealthCheck";
        public static readonly string Output = Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath);
        public static readonly string Data = Path.Combine(Output, "data");
        public static readonly string ShippedChecks = Path.GetFullPath(Path.Combine(Output, "..", "..", "..", "..", "src", "Checks"));

        public static void Run(Action test)
        {
            Exception failure = null;
            Thread thread = new Thread(() =>
            {
                try { test(); }
                catch (Exception ex) { failure = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            Environment.ExitCode = 0;
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static void ClearSettings()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
        }

        /// <summary>Saves the settings that FMain_Load reads back, then opens the window.</summary>
        public static FMain Open(string server, string login, string xmlPath)
        {
            ClearSettings();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
            {
                key.SetValue("server", server);
                key.SetValue("login", login);
                key.SetValue("XMLPath", xmlPath);
            }
            return Show(new FMain());
        }

        public static FMain Show(FMain form)
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>The ribbon's buttons and the application menu's items.</summary>
        public static List<ToolStripItem> RibbonItems(Form form)
        {
            ToolStrip ribbon = form.Controls.OfType<RibbonControl>().Single();
            return ribbon.Items.Cast<ToolStripItem>()
                .SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem ? ((ToolStripDropDownItem)i).DropDownItems.Cast<ToolStripItem>() : new ToolStripItem[0]))
                .ToList();
        }

        /// <summary>Types the text into the control as the keyboard does, one character message at a time.</summary>
        public static void Type(Control control, string text)
        {
            foreach (char key in text)
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(control, new object[] { Message.Create(control.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
        }

        public static void Click(Form form, string caption)
        {
            RibbonItems(form).First(i => i.Text == caption).PerformClick();
        }

        /// <summary>The control of that type and text inside the parent, at any depth.</summary>
        public static T Find<T>(Control parent, string text) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child is T && child.Text == text ? (T)child : Find<T>(child, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Runs the action; each window it opens is handed to answer, which must close it.</summary>
        public static void Dialogs(Action action, Action<Form> answer)
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Except(before).ToList())
                        if (open.Visible)
                            answer(open);
                };
                timer.Start();
                action();
            }
        }

        /// <summary>Runs the action and returns the text of each message box it shows, closing them.</summary>
        public static List<string> Messages(Action action)
        {
            List<string> texts = new List<string>();
            Dialogs(action, box =>
            {
                texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            });
            return texts;
        }

        /// <summary>Runs Health Check on the window and returns the messages it shows.</summary>
        public static List<string> HealthCheck(FMain form)
        {
            return Messages(() => Click(form, "&Health Check"));
        }

        public static XtraTabControl Tabs(FMain form)
        {
            return Get<XtraTabControl>(form, "tabMain");
        }

        /// <summary>The sub-tabs of a result tab.</summary>
        public static List<XtraTabPage> SubTabs(XtraTabPage result)
        {
            XtraTabControl tabs = result.Controls.OfType<XtraTabControl>().Single();
            return Enumerable.Range(0, tabs.TabPages.Count).Select(i => tabs.TabPages[i]).ToList();
        }

        public static DataTable Table(XtraTabPage page)
        {
            return (DataTable)page.Controls.OfType<GridControl>().First().DataSource;
        }

        /// <summary>A list tab's rows as name=value.</summary>
        public static List<string> List(XtraTabPage page)
        {
            return Table(page).Rows.Cast<DataRow>().Select(r => r["name"] + "=" + r["value"]).ToList();
        }
    }
}
