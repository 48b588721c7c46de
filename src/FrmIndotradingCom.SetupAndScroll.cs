/*
 * Runs one listing pass and prepares the form. ScrollAndNextPage waits a random interval, checks
 * for a login element and a no-result element, calls GetList, and then starts GetDetail only while
 * the session is still processing; otherwise it stops the run. SetDataList builds the save-to tree
 * from the list groups fetched for ToolId. SetupForm fetches extractor codes and lets each known
 * extractor copy its settings into Session. It then runs the "Login" extractor before the browser
 * and account box are set up.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebView2.DevTools.Dom;
using Sunny.UI;
using static Module1;
using Serenity.Services;

namespace Obsalin
{
    public partial class FrmIndotradingCom : FrmWithCallBack
    {
        /// <summary>
        /// Being async void, callers cannot await this or see its exceptions, so every failure is
        /// caught below. The step value records how far the pass got for the error log.
        /// </summary>
        public async void ScrollAndNextPage()
        {
            int step = 0;
            try
            {
                step = 1;
                Session.LastProcess = SERT("jw", 180484419);
                step = 2;

                // The configured interval is in seconds and is turned into milliseconds for
                // Task.Delay; for example, a value of 5 gives a 5000 ms wait.
                int delay = new RandomGenerator().RandomNumber(Session.Cfg.IntervalListMin, Session.Cfg.IntervalListMax);
                ShowWaiting(delay);
                await Task.Delay(delay * 1000);
                step = 3;

                if (IsDevelopment)
                    App.IsiListKode(ToolId, 201, SERT("@f", 930080769), SERT("z", 1005869626));

                // The login selector is read into a local, while the two named selectors are
                // stored in form fields. nameof makes each lookup key equal to its field name.
                string selLogin = App.ProsesCode(ToolId, SERT("dl", 1284012817));
                selContainerList = App.ProsesCode(ToolId, nameof(selContainerList));
                selNoResultFound = App.ProsesCode(ToolId, nameof(selNoResultFound));
                // FindElementSafe waits for the page to load and returns null when nothing
                // matches, when there is no driver, or when the XPath fails, so all three cases
                // take the login path below.
                var selTarget = await WebView2Helper.FindElementSafe(Driver, selLogin, true);

                // No login element means the page is taken as logged out. AutoLogin is tried, and
                // only a false result stops the run; the continue button is offered only when
                // earlier targets remain.
                if (selTarget is null)
                {
                    step = 5;

                    if (!await AutoLogin())
                    {
                        StopScrape();

                        if (Session.Targets.Count > 0)
                            BtnContinue.Visible = true;

                        AddLog(BaseConfig<CT>.Current.PleaseLogin, SERT("鐆鐡鐩鐠", 1591972943), true);
                        ShowWarningDialog(BaseConfig<CT>.Current.PleaseLogin, true);
                        return;
                    }
                }

                step = 6;

                // A page showing the no-result element ends the run before any list is read.
                var noResult = await WebView2Helper.FindElementSafe(Driver, selNoResultFound, true);
                if (noResult is not null)
                {
                    step = 7;
                    StopScrape();
                    AddLog(BaseConfig<CT>.Current.NoResultStop, SERT("6;hv6yy~q|{s` ", 1139792696), true);
                    ShowWarningDialog(BaseConfig<CT>.Current.NoResultStop, true);
                    return;
                }

                step = 7;

                await GetList();
                // The count is taken after GetList returns, so it reflects whatever targets the
                // session holds at that point.
                int targetCount = Session.Targets.Count;
                step = 8;

                if (targetCount > 0)
                {
                    // A stop requested during GetList clears IsProcessing, and then no detail pass
                    // starts. GetDetail is not awaited, so this method returns while it runs.
                    if (!Session.IsProcessing) return;
                    GetDetail();
                }
                else
                {
                    // IsStopScroll is set before StopScrape, so the session is already marked as
                    // stopped when StopScrape runs.
                    Session.IsStopScroll = true;
                    AddLog(BaseConfig<CT>.Current.NoResultStop, SERT("팲팕팝팔", 1469043579), true);
                    StopScrape();
                }
            }
            catch (Exception ex)
            {
                // The log message is formatted from the step reached and the exception message.
                AddLog(string.Format(SERT("7;0~2rqq|i ~w2t{s", 1979402046), step, ex.Message), SERT("8:7 )+", 18826074), true);
                StopScrape();
            }
        }
        /// <summary>
        /// The call is repeated until it returns a response whose Id is not zero. Any exception is
        /// rethrown with a prefixed message.
        /// </summary>
        public async Task SetDataList(bool callFromRefresh = false)
        {
            var api = new RsApi<List<List>>();

            try
            {
                while (api.Id == 0)
                    api = await Template.GetListAsync(new ViaToolService(), ToolId, Session.Cfg.Port);
            }
            catch (Exception ex)
            {
                throw new Exception(SERT("8302", 4) + ex.Message);
            }
            finally
            {
                // The tree is cleared and rebuilt in finally, so it is redrawn even when the fetch
                // throws.
                SaveToList.Nodes.Clear();

                foreach (var x in api.Data)
                {
                    TreeNode rootNode = new(x.Name);

                    // Each child node keeps the list id as its Name string and as its Tag.
                    // StartScrape later reads the checked nodes' Name as ids and their Text as
                    // display names.
                    foreach (var y in x.Subs)
                        rootNode.Nodes.Add(new TreeNode(y.Name)
                        {
                            Name = y.Id.ToString(),
                            Tag = y.Id
                        });

                    SaveToList.Nodes.Add(rootNode);
                }

                SaveToList.ExpandAll();
            }
        }
        /// <summary>
        /// The form is initialised before anything else. A failed code fetch shows a message box
        /// instead of throwing, and the outer finally still stores the account, sets up the browser
        /// and fills the account box.
        /// </summary>
        private async void SetupForm(Account account, object frmMenu)
        {
            InitForm(account);
            try
            {
                var api = new RsApi<List<ExtractorCode>>();

                try
                {
                    while (api.Id == 0)
                        api = await Template.GetListCodeAsyncExtractor(new ViaToolService(), ToolId, Session.Cfg.Port);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(SERT("8302", 4) + ex.Message);
                }
                finally
                {
                    // Each extractor id handled below builds its extractor over the current
                    // session. The extractor writes back into Session by ref only when
                    // IsValidSession is true, and the default case skips ids not listed here.
                    foreach (ExtractorCode extractorCode in api.Data)
                    {
                        switch (extractorCode.Id)
                        {
                            case 75:
                                {
                                    var setting = new Extractor_75(Session)
                                    {
                                        Code = extractorCode.Code, ToolId = ToolId
                                    };

                                    if (setting.IsValidSession)
                                        setting.ToRuntime(ref Session);
                                    break;
                                }
                            case 85:
                                {
                                    var setting = new Extractor_85(Session)
                                    {
                                        Code = extractorCode.Code, ToolId = ToolId
                                    };

                                    if (setting.IsValidSession)
                                        setting.ToRuntime(ref Session);
                                    break;
                                }
                            case 130:
                            {
                                var setting = new Extractor_130(Session)
                                {
                                    Code = extractorCode.Code, ToolId = ToolId
                                };

                                if (setting.IsValidSession)
                                    setting.ToRuntime(ref Session);
                                break;
                            }
                            case 218:
                                {
                                    var setting = new Extractor_218(Session)
                                    {
                                        Code = extractorCode.Code, ToolId = ToolId
                                    };

                                    if (setting.IsValidSession)
                                        setting.ToRuntime(ref Session);
                                    break;
                                }
                            case 242:
                                {
                                    var setting = new Extractor_242(Session)
                                    {
                                        Code = extractorCode.Code, ToolId = ToolId
                                    };

                                    if (setting.IsValidSession)
                                        setting.ToRuntime(ref Session);
                                    break;
                                }
                            case 249:
                                {
                                    var setting = new Extractor_249(Session)
                                    {
                                        Code = extractorCode.Code, ToolId = ToolId
                                    };

                                    if (setting.IsValidSession)
                                        setting.ToRuntime(ref Session);
                                    break;
                                }
                            case 250:
                                {
                                    var setting = new Extractor_250(Session)
                                    {
                                        Code = extractorCode.Code, ToolId = ToolId
                                    };

                                    if (setting.IsValidSession)
                                        setting.ToRuntime(ref Session);
                                    break;
                                }
                            case 278:
                            {
                                var setting = new Extractor_278(Session)
                                {
                                    Code = extractorCode.Code, ToolId = ToolId
                                };

                                if (setting.IsValidSession)
                                    setting.ToRuntime(ref Session);
                                break;
                            }
                            case 287:
                                {
                                    var setting = new Extractor_287(Session)
                                    {
                                        Code = extractorCode.Code, ToolId = ToolId
                                    };

                                    if (setting.IsValidSession)
                                        setting.ToRuntime(ref Session);
                                    break;
                                }
                            default:
                                break;
                        }
                    }

                    // The session indexer returns the extractor registered under "Login", or a
                    // plain ExtractorBase for this session when none was registered, and its
                    // Action is awaited here.
                    await Session["Login"].Action();
                }
            }
            finally
            {
                Account = account;
                FrmMenu = frmMenu;
                SetupBrowser();

                // The combo box lists profile keys, which are folder names. Index 0 selects the
                // first profile that was added.
                foreach (var acc in WebView2Helper.Work.ClientProfiles)
                    cbAccount.AddCustomItem(acc.Key);

                cbAccount.SelectedIndex = 0;
            }
        }
    }
}
