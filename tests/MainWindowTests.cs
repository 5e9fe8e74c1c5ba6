/*
 * Drives the main window's options and ribbon commands on a thread of its own per test, reading
 * its private fields by name. Settings go through the current user's registry key: Ui.Open writes
 * them before showing the window, and the settings test starts from a cleared key and checks what
 * a closed window leaves for the next one. Dialogs and folder pickers are answered by Ui.Dialogs,
 * which polls for new windows while the action runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Xunit;

namespace SCCMHealthCheck.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartShowsTheRibbonAndTheOptionsTab()
        {
            Ui.Run(() =>
            {
                using (FMain form = Ui.Open("", "", ""))
                {
                    string[] captions = Ui.RibbonItems(form).Select(i => i.Text).ToArray();
                    // The actual captions must be a subset of these five, so any extra ribbon or
                    // menu item fails the test; ampersands are mnemonic markers.
                    Assert.Subset(captions.ToHashSet(), new[] { "&New Health Check", "&Health Check", "E&xit", "Help", "barButtonItem1" }.ToHashSet());
                    Assert.Equal(1, Ui.Tabs(form).TabPages.Count);
                    Assert.Equal("Options", Ui.Tabs(form).SelectedTabPage.Text);
                    Assert.Equal("Use Logged user credentials", Ui.Get<CheckEdit>(form, "chkLoggeduser").Text);
                    // The password box masks its text with this character.
                    Assert.Equal('#', Ui.Get<TextEdit>(form, "edtPassword").PasswordChar);
                    Assert.True(Ui.Get<ButtonEdit>(form, "edtWordTemplate").Visible);
                }
            });
        }

        [Fact]
        public void SettingsWrittenOnCloseAreReadBackOnTheNextStart()
        {
            Ui.Run(() =>
            {
                // Cleared first so that nothing from an earlier test can satisfy the read-back
                // asserts.
                Ui.ClearSettings();
                // Shown directly rather than through Ui.Open, so the registry holds no values
                // before this window closes.
                using (FMain form = Ui.Show(new FMain()))
                {
                    Ui.Get<TextEdit>(form, "edtServer").EditValue = "site01";
                    Ui.Get<TextEdit>(form, "edtLogin").EditValue = @"LAB\admin";
                    Ui.Get<ButtonEdit>(form, "edtXMLPath").EditValue = "/checks";
                    Ui.Get<ButtonEdit>(form, "edtWordTemplate").EditValue = "/report.dotx";
                    form.Bounds = new Rectangle(30, 40, 700, 500);
                    // Closing is what writes the settings that the second window reads.
                    form.Close();
                }
                using (FMain form = Ui.Show(new FMain()))
                {
                    Assert.Equal("site01", Ui.Get<TextEdit>(form, "edtServer").EditValue);
                    Assert.Equal(@"LAB\admin", Ui.Get<TextEdit>(form, "edtLogin").EditValue);
                    // The XML path is checked through the gXMLPath field, not the edit box.
                    Assert.Equal("/checks", Ui.Get<string>(form, "gXMLPath"));
                    Assert.Equal("/report.dotx", Ui.Get<ButtonEdit>(form, "edtWordTemplate").EditValue);
                    Assert.False(Ui.Get<CheckEdit>(form, "chkLoggeduser").Checked);
                    // Position and size must come back exactly.
                    Assert.Equal(new Rectangle(30, 40, 700, 500), form.Bounds);
                }
            });
        }

        [Fact]
        public void LoggedUserBoxEmptiesAndLocksTheCredentials()
        {
            Ui.Run(() =>
            {
                using (FMain form = Ui.Open("site01", @"LAB\admin", ""))
                {
                    TextEdit login = Ui.Get<TextEdit>(form, "edtLogin");
                    TextEdit password = Ui.Get<TextEdit>(form, "edtPassword");
                    // Set after opening, so there is a password to be emptied.
                    password.EditValue = "secret";

                    Ui.Get<CheckEdit>(form, "chkLoggeduser").Checked = true;
                    // Both boxes must be emptied, not just locked.
                    Assert.Equal("", login.EditValue);
                    Assert.Equal("", password.EditValue);
                    Assert.True(login.ReadOnly && password.ReadOnly);

                    Ui.Get<CheckEdit>(form, "chkLoggeduser").Checked = false;
                    // Unchecking only unlocks the boxes; their values are not checked here.
                    Assert.False(login.ReadOnly || password.ReadOnly);
                }
            });
        }

        [Fact]
        public void KeysTypedInXmlPathAreSwallowed()
        {
            Ui.Run(() =>
            {
                using (FMain form = Ui.Open("", "", ""))
                {
                    // Sent as character messages straight to the control's WndProc, so the edit
                    // handles them as typed keys.
                    Ui.Type(Ui.Get<TextEdit>(form, "edtServer"), "abc");
                    Ui.Type(Ui.Get<ButtonEdit>(form, "edtXMLPath"), "abc");
                    Assert.Equal("abc", Ui.Get<TextEdit>(form, "edtServer").EditValue);
                    // The path box stays empty while the server box keeps what was typed.
                    Assert.Equal("", Ui.Get<ButtonEdit>(form, "edtXMLPath").EditValue);
                }
            });
        }

        [Fact]
        public void XmlPathButtonFillsThePathFromTheFolderDialog()
        {
            Ui.Run(() =>
            {
                using (FMain form = Ui.Open("", "", Ui.Data))
                {
                    string checks = Path.Combine(Ui.Data, "checks");
                    // The dialog opens at this path, so clicking OK returns it without browsing.
                    Ui.Get<FolderBrowserDialog>(form, "folderBrowserDialog1").SelectedPath = checks;
                    ButtonEdit xmlPath = Ui.Get<ButtonEdit>(form, "edtXMLPath");
                    // The button inside the edit opens the folder dialog modally, and the polling
                    // timer clicks its OK button to return.
                    Ui.Dialogs(() => xmlPath.Controls.OfType<Button>().Single().PerformClick(),
                        dialog => Ui.Find<Button>(dialog, "OK").PerformClick());
                    Assert.Equal(checks, xmlPath.EditValue);
                    // The dialog fills both the edit box and the gXMLPath field.
                    Assert.Equal(checks, Ui.Get<string>(form, "gXMLPath"));
                }
            });
        }

        [Fact]
        public void NewHealthCheckRemovesResultTabsAndKeepsOptions()
        {
            Ui.Run(() =>
            {
                using (FMain form = Ui.Open("localhost", "", Ui.ShippedChecks))
                {
                    Assert.Empty(Ui.HealthCheck(form));
                    XtraTabPage result = Ui.Tabs(form).TabPages[1];
                    Ui.Tabs(form).SelectedTabPage = result;
                    // Selecting a result tab and an inner sub-tab first checks that New Health
                    // Check also works while they are selected.
                    result.Controls.OfType<XtraTabControl>().Single().SelectedTabPageIndex = 1;
                    // Pumps messages so the selection takes effect before the command runs.
                    Application.DoEvents();
                    Ui.Click(form, "&New Health Check");
                    form.Refresh();
                    Application.DoEvents();
                    // The window must stay open after the result tabs are removed.
                    Assert.True(form.Visible);
                    Assert.Equal(1, Ui.Tabs(form).TabPages.Count);
                    Assert.Equal("Options", Ui.Tabs(form).TabPages[0].Text);
                }
            });
        }

        [Fact]
        public void ExitLeavesExitCodeZeroAndTheCloseBoxOne()
        {
            Ui.Run(() =>
            {
                // A value other than 0 and 1, so the next assert shows that Exit sets the code
                // rather than leaving it alone.
                Environment.ExitCode = 5;
                FMain form = Ui.Open("", "", "");
                Ui.Click(form, "E&xit");
                // Exit disposes the window, so no using block wraps it.
                Assert.True(form.IsDisposed);
                Assert.Equal(0, Environment.ExitCode);

                form = Ui.Open("", "", "");
                form.Close();
                // Closing from the window's close box sets a different exit code from Exit; Ui.Run
                // resets it to 0 after the test.
                Assert.Equal(1, Environment.ExitCode);
            });
        }

        [Fact]
        public void AboutOpensTheAboutDialog()
        {
            Ui.Run(() =>
            {
                using (FMain form = Ui.Open("", "", ""))
                {
                    string shown = null;
                    Ui.Dialogs(() => Ui.Click(form, "barButtonItem1"), about =>
                    {
                        // Records the dialog type name and the text of its top-level controls,
                        // then closes it through its accept button.
                        shown = about.GetType().Name + ": " + string.Join(" ", about.Controls.Cast<Control>().Select(c => c.Text));
                        ((Button)about.AcceptButton).PerformClick();
                    });
                    Assert.Contains("FAbout: ", shown);
                    Assert.Contains("SCCM Health Check", shown);
                    Assert.Contains("Version 1.0.0", shown);
                }
            });
        }
    }
}
