using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using Xunit;

namespace Obsalin.Tests
{
    public class RunTests
    {
        [Fact]
        public void ARunCollectsLeadsIntoTheResultsAndSavesThemToTheCheckedList()
        {
            using (var tool = new Tool())
            {
                // Open waits for the load to complete, so the run started below begins on this
                // page.
                tool.Open("/category/machinery");
                tool.Check("Food suppliers");
                tool.Control<Button>("BtnProses").PerformClick();
                // IsProcessing is checked right after the click and before any pumping, so the
                // click handler itself must mark the run as started.
                Assert.True(tool.Session.IsProcessing);
                Assert.True(Tool.Pump(() => !tool.Session.IsProcessing), "the run did not end");
                // Assert.Single fails unless exactly one lead was collected, and returns that lead
                // for the checks that follow.
                var lead = Assert.Single(tool.Result.Datas);
                Assert.Equal("PT Sumber Makmur", lead.Name);
                Assert.Equal("Jakarta", lead.City);
                Assert.Equal(1, tool.Form.CountNewMessage);
                Assert.Equal(1, tool.Session.JmlInsert);
                // The stub keys leads.json by sub-list id as a string. The lead is expected under
                // "11" after Food suppliers was checked.
                var saved = JsonConvert.DeserializeObject<Dictionary<string, List<Lead>>>(File.ReadAllText(Path.Combine(tool.Folder, "toolservice", "leads.json")));
                Assert.Equal("PT Sumber Makmur", Assert.Single(saved["11"]).Name);
                // The export button is expected to become visible once a run has produced results.
                Assert.True(tool.Control<Button>("BtnExportToExcel").Visible);
            }
        }

        [Fact]
        public void AnUnlimitedRunStartsAndAListingWithoutACityTakesNoOtherListingsCity()
        {
            using (var tool = new Tool())
            {
                tool.Open("/category/agriculture");
                tool.Check("Sumatra");
                // The ∞ sign is expected to become int.MaxValue in Session.TargetLimit, which is
                // checked after the run ends.
                tool.Control<TextBox>("LimitResults").Text = "∞";
                tool.Control<Button>("BtnProses").PerformClick();
                Assert.True(tool.Session.IsProcessing);
                Assert.True(Tool.Pump(() => !tool.Session.IsProcessing), "the run did not end");
                Assert.Equal(int.MaxValue, tool.Session.TargetLimit);
                // The single lead's City must be empty rather than a city carried over from
                // another listing.
                Assert.Equal("", Assert.Single(tool.Result.Datas).City);
            }
        }

        [Fact]
        public void StartingWithNoListCheckedWarnsAndStartsNothing()
        {
            using (var tool = new Tool())
            {
                // Answer clicks OK on the warning and returns its Message text, which is compared
                // below with the configured string.
                string warning = tool.Answer(DialogResult.OK, () => tool.Control<Button>("BtnProses").PerformClick());
                Assert.Equal(BaseConfig<CT>.Current.SelectListBeforeStart, warning);
                Assert.False(tool.Session.IsProcessing);
                // Category staying enabled shows that the form never switched into its running
                // state.
                Assert.True(tool.Control<ComboBox>("Category").Enabled);
            }
        }

        [Fact]
        public void WithoutTheLoggedInMarkAndNoSavedLoginTheRunStopsAndAsksToLogIn()
        {
            using (var tool = new Tool())
            {
                tool.Open("/login");
                tool.Check("Java");
                // The /login page is opened here, and the fresh session file Tool writes holds no
                // login, so the run is expected to stop at the login warning with no targets
                // built.
                string warning = tool.Answer(DialogResult.OK, () => tool.Control<Button>("BtnProses").PerformClick());
                Assert.Equal(BaseConfig<CT>.Current.PleaseLogin, warning);
                Assert.False(tool.Session.IsProcessing);
                Assert.Empty(tool.Session.Targets);
            }
        }

        [Fact]
        public void StopEndsTheRunAndContinueGoesOnWithTheDetails()
        {
            using (var tool = new Tool())
            {
                tool.Open("/category/agriculture");
                tool.Check("Sumatra");
                var start = tool.Control<Button>("BtnProses");
                start.PerformClick();
                // Waiting for LastProcess to reach Done puts the second click inside the detail
                // pass, not before the list pass ends.
                Assert.True(Tool.Pump(() => tool.Session.LastProcess == CT.Values.Done), "the detail pass did not begin");
                // While a run is going, the same button acts as Stop; its text going back to Start
                // is checked below.
                start.PerformClick();
                Assert.False(tool.Session.IsProcessing);
                Assert.Equal(BaseConfig<CT>.Current.Start, start.Text);
                Assert.True(tool.Control<ComboBox>("Category").Enabled);
                Assert.Contains(BaseConfig<CT>.Current.StopByUser, tool.LogText);
                var next = tool.Control<Button>("BtnContinue");
                Assert.True(next.Visible);
                // A condition that is never true makes Pump simply spend a full second handling
                // messages. An empty result after that shows nothing was collected once Stop was
                // pressed.
                Tool.Pump(() => false, 1000);
                Assert.Empty(tool.Result.Datas);

                // Continue is expected to hide itself and resume the detail pass, which ends with
                // the single expected lead.
                next.PerformClick();
                Assert.False(next.Visible);
                Assert.True(Tool.Pump(() => !tool.Session.IsProcessing), "the continued run did not end");
                Assert.Equal("PT Sumber Makmur", Assert.Single(tool.Result.Datas).Name);
            }
        }

        [Fact]
        public void PhoneRulesFormatKeepAndDropTheRightLeads()
        {
            // The asserts below trace the rules. With {+62}8xx, 0812-3456-7890 becomes
            // +6281234567890, with separators and the leading 0 gone. The initials 812.813 drop
            // 031 555 0101, and IsSaveOnlyHasPhone drops an empty phone.
            var cfg = new AppSettings { PhoneFormat = "{+62}8xx", FilterPhoneInitial = "812.813", IsSaveOnlyHasPhone = true };
            var local = new Lead { Phone = "0812-3456-7890" };
            Assert.True(FrmIndotradingCom.KeepLead(local, cfg));
            Assert.Equal("+6281234567890", local.Phone);
            var international = new Lead { Phone = "+62 813 2222 3333" };
            Assert.True(FrmIndotradingCom.KeepLead(international, cfg));
            Assert.Equal("+6281322223333", international.Phone);
            Assert.False(FrmIndotradingCom.KeepLead(new Lead { Phone = "031 555 0101" }, cfg));
            Assert.False(FrmIndotradingCom.KeepLead(new Lead { Phone = "" }, cfg));

            cfg.FilterPhoneInitial = "";
            // With the initial filter empty, any number is kept, but a null phone is still dropped
            // while IsSaveOnlyHasPhone is on.
            Assert.True(FrmIndotradingCom.KeepLead(new Lead { Phone = "031 555 0101" }, cfg));
            Assert.False(FrmIndotradingCom.KeepLead(new Lead { Phone = null }, cfg));
            cfg.IsSaveOnlyHasPhone = false;
            var none = new Lead { Phone = null };
            // With IsSaveOnlyHasPhone off, a lead without a phone is kept, and its null Phone is
            // set to an empty string.
            Assert.True(FrmIndotradingCom.KeepLead(none, cfg));
            Assert.Equal("", none.Phone);
        }
    }
}
