/*
 * Tests the options dialog that BtnOtherOptions opens, and the settings dialog on its own. The
 * first two tests open the dialog through the tool form inside Tool.WithDialog, which finds the
 * modal dialog on a timer and runs the edits against it. They check that OK copies typed values
 * into the live session and its saved file and applies the URL filter, and that Cancel leaves the
 * session as it was. The third test builds the settings dialog around a session made here, with no
 * form and no modal loop.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace Obsalin.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Searches the whole control tree of the dialog by name; Single fails the test if the name
        /// is missing or appears twice.
        /// </summary>
        static void Type(Form dialog, string name, string text) => dialog.Controls.Find(name, true).Single().Text = text;

        [Fact]
        public void OkCarriesTypedValuesIntoTheSessionAndItsFileAndBlocksTheFilteredUrls()
        {
            using (var tool = new Tool())
            {
                var oldBrowser = tool.Browser;
                // The edits run inside the WithDialog timer tick, while the dialog is shown
                // modally, so they happen after the click has opened it.
                tool.WithDialog(() => tool.Control<Button>("BtnOtherOptions").PerformClick(), dialog =>
                {
                    Type(dialog, "Username", "buyer@example.com");
                    Type(dialog, "IntervalDetailMax", "9");
                    Type(dialog, "FilterUrls", "*/company/*");
                    ((Button)dialog.Controls.Find("btnOK", true).Single()).PerformClick();
                });
                // Both the live session and the 54-test-1.json file that Tool wrote are checked,
                // so the OK path must update both.
                Assert.Equal("buyer@example.com", tool.Session.Cfg.Username);
                Assert.Equal(9, tool.Session.Cfg.IntervalDetailMax);
                var saved = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(Path.Combine(App.PathSessions, "54-test-1.json")));
                Assert.Equal("buyer@example.com", saved.Cfg.Username);
                Assert.Equal("*/company/*", saved.Cfg.FilterUrls);

                // OK is expected to replace the browser object, so the ready line must then appear
                // twice in the log: once for the first browser and once for the new one.
                Assert.NotSame(oldBrowser, tool.Browser);
                Assert.True(Tool.Pump(() => tool.LogText.Split('\n').Count(l => l == Sunny.UI.BaseConfig<CT>.Current.ReadyToStart) == 2), "the new browser did not start");
                // The request count is taken before opening a /company/ page that matches the
                // typed filter. An unchanged count afterwards means the blocked page never reached
                // the local site.
                int requests = tool.Server.Requests;
                tool.Open("/company/cv-maju-jaya");
                Assert.Contains("blocked", tool.Browser.Document.DocumentNode.InnerText);
                Assert.Equal(requests, tool.Server.Requests);
            }
        }

        [Fact]
        public void CancelKeepsTheSettingsThatTheSessionHad()
        {
            using (var tool = new Tool())
            {
                tool.WithDialog(() => tool.Control<Button>("BtnOtherOptions").PerformClick(), dialog =>
                {
                    ((CheckBox)dialog.Controls.Find("IsSaveOnlyHasPhone", true).Single()).Checked = true;
                    Type(dialog, "FilterPhoneInitial", "812");
                    // Setting DialogResult on a modal form closes it with that result, so this
                    // acts like pressing Cancel after the edits.
                    dialog.DialogResult = DialogResult.Cancel;
                });
                // The expected false and empty values are what the session held before the dialog
                // opened.
                Assert.False(tool.Session.Cfg.IsSaveOnlyHasPhone);
                Assert.Equal("", tool.Session.Cfg.FilterPhoneInitial);
            }
        }

        [Fact]
        public void PreviewLinesFollowInitialsAndFormatAndResetShowsTheDefaults()
        {
            // The value 7 comes from this session, and BtnReset is expected to replace it with the
            // value that a new AppSettings has.
            var session = new AppSession("", "", new AppSettings { IntervalListMin = 7 });
            using (var dialog = new FrmIndotradingComSetting(session))
            {
                // Show rather than ShowDialog lets the test set controls and read the preview
                // straight away, without a modal loop.
                dialog.Show();
                var initials = dialog.Controls.Find("FilterPhoneInitial", true).Single();
                var preview = dialog.Controls.Find("FilterPhoneInitialInfo", true).Single();
                // The star is expected to be dropped, and the preview to show one line per
                // dot-separated initial, each with a leading 0.
                initials.Text = "812.813*";
                Assert.Equal("812.813", initials.Text);
                // Carriage returns are removed so the check holds whether the preview uses \r\n or
                // \n line ends.
                Assert.StartsWith("0812 ...\n0813 ...\n", preview.Text.Replace("\r", ""));
                ((ComboBox)dialog.Controls.Find("PhoneFormat", true).Single()).SelectedIndex = 2;
                // After format index 2 is chosen, the same initials are expected to appear with
                // the +62 prefix in place of the leading 0.
                Assert.StartsWith("+62812 ...\n+62813 ...\n", preview.Text.Replace("\r", ""));

                Assert.Equal("7", dialog.Controls.Find("IntervalListMin", true).Single().Text);
                ((Button)dialog.Controls.Find("BtnReset", true).Single()).PerformClick();
                Assert.Equal(new AppSettings().IntervalListMin.ToString(), dialog.Controls.Find("IntervalListMin", true).Single().Text);
                Assert.Equal("", initials.Text);
            }
        }
    }
}
