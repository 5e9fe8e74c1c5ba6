using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using Xunit;

namespace SCCMHealthCheck.Tests
{
    /// <summary>
    /// Health Check against the stand-in servers: localhost.xml from stubs/servers, and the tests'
    /// own lab.xml, which takes only LAB\admin with password secret.
    /// </summary>
    public class HealthCheckTests
    {
        /// <summary>
        /// Folder of the tests' own check set, used by every lab run.
        /// </summary>
        static readonly string Checks = Path.Combine(Ui.Data, "checks");
        /// <summary>
        /// Converted to local time and formatted with the current culture's long date pattern, so
        /// the expected text changes with the machine's time zone and culture.
        /// </summary>
        static readonly string Jan5 = new DateTimeOffset(2024, 1, 5, 12, 30, 0, TimeSpan.FromHours(1)).LocalDateTime.ToLongDateString();

        /// <summary>
        /// The password is not part of the settings Ui.Open writes, so it is set on the password
        /// box after the window is shown.
        /// </summary>
        static FMain Open(string server, string login, string password, string xmlPath)
        {
            FMain form = Ui.Open(server, login, xmlPath);
            Ui.Get<TextEdit>(form, "edtPassword").EditValue = password;
            return form;
        }

        static string Message(string server, string login, string password, string xmlPath)
        {
            // Disposing the window here means each failure case starts and ends with a window of
            // its own.
            using (FMain form = Open(server, login, password, xmlPath))
            {
                List<string> messages = Ui.HealthCheck(form);
                // A failed run must add no result tab, and Assert.Single fails on zero or several
                // messages.
                Assert.Equal(1, Ui.Tabs(form).TabPages.Count);
                return Assert.Single(messages);
            }
        }

        [Fact]
        public void HealthCheckOnLocalhostBuildsTheTabsFromTheServerData()
        {
            Ui.Run(() =>
            {
                // The shipped check set is located relative to the test output folder, not the
                // test data folder.
                using (FMain form = Open("localhost", "", "", Ui.ShippedChecks))
                {
                    Assert.Empty(Ui.HealthCheck(form));
                    XtraTabPage result = Ui.Tabs(form).TabPages[1];
                    Assert.Equal("Server Information", result.Text);
                    List<XtraTabPage> tabs = Ui.SubTabs(result);

                    Assert.Equal(new[] { "Operating System=Microsoft Windows Server 2008 R2 Standard", "Service Pack=Service Pack 1",
                        "Last Boot=" + Jan5, "Server Name=LABSCCM01", "Domain=lab.local", "Memory=8 GB" }, Ui.List(tabs[0]));

                    Assert.Equal("Site Systems", tabs[1].Text);
                    // Rows are compared in table order, so a change in row order fails the test
                    // even with the same contents.
                    Assert.Equal(new[] { "LABSCCM01.lab.local|SMS Site Server", "LABSQL01.lab.local|SMS SQL Server", "LABSCCM01.lab.local|SMS Management Point" },
                        Ui.Table(tabs[1]).Rows.Cast<DataRow>().Select(r => r["ServerName"] + "|" + r["RoleName"]));
                    GridControl grid = tabs[1].Controls.OfType<GridControl>().Single();
                    // The grid shows captions rather than the table's ServerName and RoleName
                    // field names.
                    Assert.Equal(new[] { "Server", "Role" }, Enumerable.Range(0, grid.MainView.Columns.Count).Select(i => grid.MainView.Columns[i].Caption));
                }
            });
        }

        [Fact]
        public void RemoteServerWithoutPasswordConnectsToNothing()
        {
            Ui.Run(() =>
            {
                // The login is given but the password is empty.
                Assert.Equal("Connecting to a remote server is necessary type username and password", Message("lab", @"LAB\admin", "", Checks));
            });
        }

        [Fact]
        public void ServerWithoutDataFailsToConnect()
        {
            Ui.Run(() => Assert.StartsWith("Failed to Connect. Error: ", Message("nohost", @"LAB\admin", "secret", Checks)));
        }

        [Fact]
        public void WrongCredentialsFailToAuthenticate()
        {
            // The lab data accepts only one password, so this one is refused.
            Ui.Run(() => Assert.StartsWith("Failed to authenticate. Error:", Message("lab", @"LAB\admin", "wrong", Checks)));
        }

        [Fact]
        public void FolderWithoutHealthCheckXmlIsReported()
        {
            // The data folder has no HealthCheck.xml, and the expected message joins the folder
            // and file name with a backslash.
            Ui.Run(() => Assert.Equal("File '" + Ui.Data + @"\HealthCheck.xml' does not exist", Message("localhost", "", "", Ui.Data)));
        }

        [Fact]
        public void SecondServerInTheSameWindowGetsItsOwnSiteAndData()
        {
            Ui.Run(() =>
            {
                using (FMain form = Open("localhost", "", "", Checks))
                {
                    // The messages and result of the first run are not checked; it only has to
                    // leave the window with a finished localhost run.
                    Ui.HealthCheck(form);
                    Ui.Get<TextEdit>(form, "edtServer").EditValue = "lab";
                    Ui.Get<TextEdit>(form, "edtLogin").EditValue = @"LAB\admin";
                    Ui.Get<TextEdit>(form, "edtPassword").EditValue = "secret";
                    Assert.Empty(Ui.HealthCheck(form));
                    List<XtraTabPage> tabs = Ui.SubTabs(Ui.Tabs(form).TabPages[1]);
                    // Index 1 must hold the lab result, with lab's sub-tabs, after the second run.
                    Assert.Equal(new[] { "Formats", "Shapes", "Shapes grid", "Mixed" }, tabs.Select(t => t.Text));
                    Assert.Contains("branding=LAB", Ui.List(tabs[0]));
                }
            });
        }

        /// <summary>Runs the tests' own check set on lab and hands the window and the sub-tabs of its result tab to check.</summary>
        static void Rules(Action<FMain, List<XtraTabPage>> check)
        {
            // The window is disposed once check returns, so check must not keep it.
            Ui.Run(() =>
            {
                using (FMain form = Open("lab", @"LAB\admin", "secret", Checks))
                {
                    // Fails before check runs if lab shows any message.
                    Assert.Empty(Ui.HealthCheck(form));
                    check(form, Ui.SubTabs(Ui.Tabs(form).TabPages[1]));
                }
            });
        }

        [Fact]
        public void ValuesAreFormattedLookedUpAndDecoded()
        {
            Rules((form, tabs) =>
            {
                // Order matters. The sp entry expects an empty value.
                Assert.Equal(new[] { "1=2", "2=2", "3=" + Jan5, "4=4 MB",
                    "5 string=Certificate criteria: subject contains string LAB",
                    "5 attributes=Certificate criteria: subject or alt includes attributes 1.3.6",
                    "5 purpose=Certificate criteria: Check only certificate purpose",
                    "7=2 weeks", "lookup=On", "branding=LAB", "sp=" }, Ui.List(tabs[0]));
            });
        }

        [Fact]
        public void SiteRecordShapesFillListsAndGrids()
        {
            Rules((form, tabs) =>
            {
                // Multi-valued entries are expected joined with a comma and space.
                Assert.Equal(new[] { "props=8080", "proplists=MP1, MP2", @"regmultistringlists=C:\A, D:\B" }, Ui.List(tabs[1]));
                DataTable grid = Ui.Table(tabs[2]);
                Assert.Equal(2, grid.Rows.Count);
                // The first grid row's cells must come in this column order.
                Assert.Equal(new object[] { "8080", "MP1, MP2", @"C:\A, D:\B" }, grid.Rows[0].ItemArray);
            });
        }

        [Fact]
        public void InactiveItemsAndTabsAndOtherModeTabsAreSkipped()
        {
            Rules((form, tabs) =>
            {
                // Only Options and one result tab may exist, and exactly these four sub-tabs, so
                // skipped items leave no tab behind.
                Assert.Equal(2, Ui.Tabs(form).TabPages.Count);
                Assert.Equal(new[] { "Formats", "Shapes", "Shapes grid", "Mixed" }, tabs.Select(t => t.Text));
            });
        }
    }
}
