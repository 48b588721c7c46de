/*
 * Collects listing targets page by page from the current results page. Each pass looks up its
 * selectors from the tool's registered codes and finds the list container. It adds each new
 * listing, by external id, to Session.Targets and ListingCities until TargetLimit is reached. It
 * then clicks the next page link after random pauses. The loop ends on a limit, a missing
 * pagination or next link, or an error, and step names the stage for the error log.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Sunny.UI;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public partial class FrmIndotradingCom : FrmWithCallBack
    {
        public async Task GetList()
        {
            int step = 0;
            DataList info = new DataList();

            try
            {
                while (true)
                {
                    if (IsDevelopment)
                    {
                        // In development these codes are registered under id 201 directly, through
                        // the same call ExtractorBase.Action uses, so the lookups below can answer
                        // without the tool service.
                        App.IsiListKode(ToolId, 201, Module1.SERT("ᡑᡳᡢᡚ\u187Fᡥᡢᡉᡚ\u187Fᡥᡢᡟᡢᡳ\u187B", 1756895254), "");
                        App.IsiListKode(ToolId, 201, "", Module1.SERT("ﬦﬧﬧﭩﭓﬦﬧﬧﭬﭡﭾﭓﭫﭧﭦﭼﭩﭡﭦﭻﬠרּﭫﭤﭩﭻﭻﬤﬨאָﭼﭡﭼﭤﭭאָﬡﭕﭕ", 1767832328));
                        App.IsiListKode(ToolId, 201, "", Module1.SERT("ﰍﰍﱆﱋﱔﱹﰌﰍﱋﱹﱁﱍﱌﱖﱃﱋﱌﱑﰊﱢﱁﱎﱃﱑﱑﰎﰂﰅﱎﱍﱁﱃﱖﱋﱍﱌﰅﰋﱿﱿ", 1234435106));
                        App.IsiListKode(ToolId, 201, "", "");
                        App.IsiListKode(ToolId, 201, "", "");
                        App.IsiListKode(ToolId, 201, "", Module1.SERT("⽖⽗⽗⼔⼑⽗⼙⼣⼌⼝⼀⼌⽐⽑⽅⽟⼃⼨⼙⼟⼝⼱⼖⼅⽟⼥", 256716664));

                    }



                    string selectionItemsA = App.ProsesCode(ToolId, Module1.SERT("⮰⮒⮃⮻⮞⮄⮃⮨⮻⮞⮄⮃⮾⮃⮒⮚", 194391031));
                    string selTitleA = App.ProsesCode(ToolId, "{~{z`_s`");
                    string selLocationA = App.ProsesCode(ToolId, "zcz~b`_\\z");
                    string selPaginationA = App.ProsesCode(ToolId, "dvRSdUAAA");
                    string selPageActiveA = App.ProsesCode(ToolId, Module1.SERT("⇆⇤⇵⇍⇨⇲⇵⇞⇑⇠⇦⇨⇯⇦⇒⇤⇭⇤⇢⇵", 287515009));
                    // A fixed 3000 ms pause comes before each search of the page, including after
                    // a next-page click.
                    await Task.Delay(3000);
                    step = 2;
                    HtmlElement container = await WebView2Helper.FindElementSafe(Driver, selContainerList, true);
                    // A missing container or item list stops the whole scrape through StopScrape,
                    // not just this loop.
                    if (container == null)
                    {
                        AddLog("Container gagal", Module1.SERT("饲饕饝饔", 1951242555), true);
                        StopScrape();
                        return;
                    }

                    step = 3;
                    var listItemContainers = await container.XPathAsync(selectionItemsA);
                    if (listItemContainers == null)
                    {
                        AddLog("Hasil tidak ada", Module1.SERT("\uEF24\uEF03\uEF0B\uEF02", 514387821), true);
                        StopScrape();
                        return;
                    }

                    step = 4;
                    foreach (var listing in listItemContainers)
                    {
                        // Listings past the limit are walked but skipped. For example, with
                        // TargetLimit 20 and 18 targets, only the next two new listings are added.
                        if (Session.Targets.Count < Session.TargetLimit)
                        {
                            await listing.EvaluateFunctionAsync("el => el.scrollIntoView()");

                            step = 5;
                            var titles = await listing.XPathAsync(selTitleA);
                            if (titles.Length > 0)
                            {
                                info.Name = await titles.First().GetInnerTextAsync();

                                // The link attribute is appended to UrlUtama, so a site-relative
                                // path becomes a full address.
                                info.Url = UrlUtama + await titles.First().GetAttributeAsync(Module1.SERT("遴遮遹遺", 243765276));
                            }

                            step = 6;
                            var locations = await listing.XPathAsync(selLocationA);
                            // Location is reset for each listing, so a listing without one gets an
                            // empty value.
                            info.Location = "";
                            if (locations.Length > 0)
                            {
                                info.Location = await locations[0].GetInnerTextAsync();
                            }

                            step = 7;
                            if (!string.IsNullOrEmpty(info.Name))
                            {
                                step = 8;
                                // The external id is the last separator-delimited segment of the
                                // text between two markers in the URL.
                                var between = StringHelper.GetBetween(info.Url, Module1.SERT("䯩", 1139035076), Module1.SERT("ᆊᇅᇗᇔᇜ", 883691940));
                                string extId = between.Split(Module1.SERT("㙝", 1870018160), StringSplitOptions.None).Last();
                                // A listing whose ExtId is already a target adds nothing and does
                                // not raise the count.
                                if (!Session.Targets.Any(target => target.ExtId == extId))
                                {
                                    Session.Targets.Add(new LeadTarget(extId, info.Name, info.Url, ToolCode, Session.SearchKeyword));
                                    // GetDetail later finds this city by matching both url and
                                    // name.
                                    ListingCities.Add(new addcity(info.Name, info.Url, info.Location));
                                }

                            }



                        }

                    }
                    step = 9;
                    if (Session.IsDebug)
                    {
                        AddLog(string.Format(Module1.SERT("퐊횫헰쎀걞굫돯뭀", 573169381), Session.Page, listItemContainers.Length, Session.Targets.Count), Module1.SERT("굡굆굎굇", 1085320488), true);
                    }

                    step = 10;
                    HtmlElement pagination = await WebView2Helper.FindElementSafe(Driver, selPaginationA, true);
                    if (pagination == null)
                    {
                        // Without pagination the loop ends normally, with no StopScrape.
                        AddLog(BaseConfig<CT>.Current.LimitResults, Module1.SERT("ٿܝݠܒݗܚ", -1333160941), true);
                        break;
                    }

                    step = 11;
                    // Once the limit is reached, the code falls through to the break below.
                    if (Session.Targets.Count < Session.TargetLimit)
                    {
                        step = 12;
                        var pageActive = await pagination.XPathAsync(selPageActiveA);
                        if (pageActive.Length > 0)
                        {
                            step = 13;
                            // The active page number is read as text. Non-numeric text makes
                            // int.Parse throw, which is logged with step 14. For example, an
                            // active page "3" gives "4".
                            string pageNo = await pageActive[0].EvaluateFunctionAsync<string>(Module1.SERT("", 1057749361), pageActive[0]);
                            step = 14;
                            int pageNoNext = int.Parse(pageNo) + 1;
                            pageNo = pageNoNext.ToString();
                            step = 15;
                            string selNextPageA = App.ProsesCode(ToolId, Module1.SERT("", 392065712));
                            // If the next-page selector carries the marker, the marker is replaced
                            // by the computed page number, so the XPath points at that page's
                            // link.
                            if (selNextPageA.Contains(Module1.SERT("", 866808099)))
                            {
                                selNextPageA = selNextPageA.Replace(Module1.SERT("", 1681179456), pageNo);
                            }

                            var nextPage = await pagination.XPathAsync(selNextPageA);
                            if (nextPage.Length > 0)
                            {
                                step = 16;
                                await nextPage[0].EvaluateFunctionAsync("el => el.scrollIntoView()");
                                // Each pause is a whole number of seconds drawn from the next-page
                                // interval settings (defaults 3 and 6), then multiplied by 1000
                                // for Task.Delay. One pause follows the scroll and another follows
                                // the click.
                                int scrollDelay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                                await Task.Delay(scrollDelay * 1000);
                                await nextPage[0].EvaluateFunctionAsync(Module1.SERT("ᘜᙙᙄᙇᙙᘜᙗᘚᘕᘐᘚᘒᙑᙐ", 2073630329));
                                int clickDelay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalNextPageMin, Session.Cfg.IntervalNextPageMax);
                                await Task.Delay(clickDelay * 1000);
                                // The page counter is advanced before continue re-runs the whole
                                // pass on the new page.
                                Session.Page++;
                                continue;
                            }

                            AddLog(BaseConfig<CT>.Current.LimitResults, Module1.SERT("뜜뜻뜳뜺", 27572053), true);
                        }
                    }

                    // This is reached when the limit is hit, no active page is found, or no next
                    // link is found.
                    break;
                }

            }

            catch (Exception ex)
            {
                // Unlike a missing container, an exception is only logged and StopScrape is not
                // called.
                AddLog(string.Format(Module1.SERT("᷂ᷠᷱ᷉ᷬᷱ᷶ᶥ᷾ᶵ᷸ᶥᶿᶥ᷾ᶴ᷸", 486612357), step, ex.Message), Module1.SERT("\uEA37\uEA00\uEA00\uEA1D\uEA00", 479783538), true);
            }
        }


    }


}
