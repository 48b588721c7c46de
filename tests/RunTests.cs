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
                tool.Open("/category/machinery");
                tool.Check("Food suppliers");
                tool.Control<Button>("BtnProses").PerformClick();
                Assert.True(tool.Session.IsProcessing);
                Assert.True(Tool.Pump(() => !tool.Session.IsProcessing), "the run did not end");
                System.Console.WriteLine(tool.LogText);
                var lead = Assert.Single(tool.Result.Datas);
                Assert.Equal("PT Sumber Makmur", lead.Name);
                Assert.Equal("Jakarta", lead.City);
                Assert.Equal(1, tool.Form.CountNewMessage);
                Assert.Equal(1, tool.Session.JmlInsert);
                var saved = JsonConvert.DeserializeObject<Dictionary<string, List<Lead>>>(File.ReadAllText(Path.Combine(tool.Folder, "toolservice", "leads.json")));
                Assert.Equal("PT Sumber Makmur", Assert.Single(saved["11"]).Name);
                Assert.True(tool.Control<Button>("BtnExportToExcel").Visible);
            }
        }
    }
}
