/*
 * Checks jobs the form does outside a run: exporting results to a file, choosing a category,
 * clearing the browser cache and reloading the service's lists. Each test builds a Tool, acts on a
 * control found by name, and checks the outcome in files under the test folder, in the session, or
 * in the server's request count and last cookie.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Obsalin.Tests
{
    public class ToolJobsTests
    {
        [Fact]
        public void ExportWritesOneSpreadsheetRowALead()
        {
            using (var tool = new Tool())
            {
                // The name holds quotes and a comma, so the expected row wraps each field in
                // quotes and doubles the inner quotes. The second lead has no phone and no URL.
                tool.Result.AddData(new Lead { Name = "PT \"Maju\", Tbk", Phone = "0812", City = "Bogor", Url = Tool.Site + "/company/maju" });
                tool.Result.AddData(new Lead { Name = "CV Jaya", City = "Depok" });
                var export = tool.Control<Button>("BtnExportToExcel");
                // The button is made visible by hand because no run has taken place to show it.
                export.Visible = true;
                export.PerformClick();
                // Single requires exactly one export file. Three lines means a header and then one
                // row per lead.
                var lines = File.ReadAllLines(Directory.GetFiles(App.PathExports).Single());
                Assert.Equal(3, lines.Length);
                // Six quoted fields: the name, the phone, an empty field, the city, the URL and an
                // empty last field.
                Assert.Equal("\"PT \"\"Maju\"\", Tbk\",\"0812\",\"\",\"Bogor\",\"https://www.indotrading.com/company/maju\",\"\"", lines[1]);
                Assert.StartsWith("\"CV Jaya\"", lines[2]);
            }
        }

        [Fact]
        public void ChoosingACategoryTakesTheSessionAndTheBrowserToIt()
        {
            using (var tool = new Tool())
            {
                var category = tool.Control<ComboBox>("Category");
                category.SelectedIndex = category.FindStringExact("Textiles");
                Assert.Equal("Textiles", tool.Session.Category);
                // The URL is polled because navigation finishes after the session's Category is
                // set, which is asserted straight after the selection.
                Assert.True(Tool.Pump(() => tool.Browser.Url.StartsWith(Tool.Site) && tool.Browser.Url.EndsWith("textiles")), tool.Browser.Url);
            }
        }

        [Fact]
        public void ClearCacheForgetsTheCookiesAndReloadsThePage()
        {
            using (var tool = new Tool())
            {
                tool.Open("/category/agriculture");
                tool.Open("/category/machinery");
                // The second load sends back the visitor cookie that the server set on the first.
                Assert.Equal("visitor=1", tool.Server.LastCookie);
                int requests = tool.Server.Requests;
                // MnClearCache sits in the MnActions context menu, which is reached through the
                // form's private field. Answer clicks OK on the dialog the item opens.
                tool.Answer(DialogResult.OK, () => ((ToolStripMenuItem)tool.Field<ContextMenuStrip>("MnActions").Items["MnClearCache"]).PerformClick());
                Assert.True(Tool.Pump(() => tool.Server.Requests > requests), "the page did not reload");
                // The reload arrives without a Cookie header, which shows the cookies were cleared
                // before it.
                Assert.Null(tool.Server.LastCookie);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Name == "UIMessageTip");
            }
        }

        [Fact]
        public void RefreshListsShowsTheServiceListsAsTheyAreNow()
        {
            using (var tool = new Tool())
            {
                // lists.json is replaced after the form has loaded the example lists, so Bali can
                // only show up if the refresh reads the file again.
                File.WriteAllText(Path.Combine(tool.Folder, "toolservice", "lists.json"), "[{\"Id\":3,\"Name\":\"Partners\",\"Subs\":[{\"Id\":31,\"Name\":\"Bali\"}]}]");
                tool.Control<Button>("BtnRefreshList").PerformClick();
                var lists = tool.Control<TreeView>("SaveToList").Nodes.Cast<TreeNode>();
                Assert.True(Tool.Pump(() => lists.Count() == 1));
                Assert.Equal("Bali", lists.Single().Nodes[0].Text);
                // Sub-list nodes carry the Id as text in Name and the sub-list's name in Text.
                Assert.Equal("31", lists.Single().Nodes[0].Name);
            }
        }
    }
}
