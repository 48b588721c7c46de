/*
 * The form's own members that the other parts call: the session (load, save), the log, the waiting
 * countdown, the browser and run hand-offs, the category list, and the detail pass with its phone rules,
 * the login and the saving of new results to the chosen lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Serenity.Services;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmIndotradingCom : FrmWithCallBack
    {
        static readonly Dictionary<string, string> Categories = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(
                new StreamReader(typeof(FrmIndotradingCom).Assembly.GetManifestResourceStream("Obsalin.categories.json")).ReadToEnd())
            .ToDictionary(c => c["Name"], c => c["Id"]);
        readonly object savingToLists = new object();
        int WaitingLeft;

        string SessionFile(Account account) => Path.Combine(App.PathSessions, $"{ToolId}-{account.Code}-{account.Id}.json");

        /// <summary>Loads the session, makes the log and result grids and shows the session in the form.</summary>
        void InitForm(Account account)
        {
            string file = SessionFile(account);
            Session = File.Exists(file) ? JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(file)) : null;
            if (Session == null) Session = new AppSession(ToolCode, ToolName, new AppSettings());
            // A saved session that was still processing did not finish; nothing runs now.
            IsLastSessionNotCompleted = Session.IsProcessing;
            Session.IsProcessing = false;

            Log = new AxLog { Datas = Session.Logs };
            TabLogs.Controls.Add(Log);
            Result = new AxScrape { Datas = Session.Results };
            TabResult.Controls.Add(Result);
            Result.OpenUrl += OnResultOpenUrl;
            timerSaveToDb.Elapsed += OnTimerSaveToDb;
            timerSaveSetting.SynchronizingObject = this;
            timerSaveSetting.Elapsed += (s, e) => SaveSession(false);

            Category.Items.AddRange(Categories.Keys.ToArray());
            Category.SelectedIndex = Math.Max(0, Category.FindStringExact(Session.Category));
            LimitResults.Text = Session.TargetLimit.ToString();
            IsDebug.Checked = Session.IsDebug;
            IsLoadImages.Checked = Session.IsLoadImage;
        }

        /// <summary>Writes the session to its file; with showTip, a tip says it is saved.</summary>
        void SaveSession(bool showTip)
        {
            Directory.CreateDirectory(App.PathSessions);
            File.WriteAllText(SessionFile(Account), JsonConvert.SerializeObject(Session, Formatting.Indented));
            LastUpdateSession = DateTime.Now;
            if (showTip) UIMessageTip.ShowOk(BaseConfig<CT>.Current.Successfully);
        }

        /// <summary>Adds a line to the log tab; without show, it goes to the debug output only.</summary>
        void AddLog(string message, string tag, bool show)
        {
            if (show && Log != null) Log.AddData(new Log(message, tag));
            else App.Debug(message, tag);
        }

        string GetCategoryId(string category) => Categories.TryGetValue(category ?? "", out var id) ? id : "";

        void ShowWaiting(int seconds)
        {
            WaitingLeft = seconds;
            Waiting.Text = $"{seconds} {BaseConfig<CT>.Current.Seconds}";
            Waiting.Visible = true;
            TimerWaiting.Start();
        }

        void UpdateWaitingState()
        {
            WaitingLeft--;
            Waiting.Text = $"{WaitingLeft} {BaseConfig<CT>.Current.Seconds}";
            if (WaitingLeft <= 0) StopWaiting();
        }

        void HandleBrowserInitiated()
        {
            SetFilterUrl();
            InitSession();
        }

        void StopScrapeInUi()
        {
            StopWaiting();
            ProsesEnd();
            // A detail pass with targets left can be continued.
            BtnContinue.Visible = Session.LastProcess == CT.Values.Done && Session.ScrollKe <= Session.Targets.Count;
        }

        void ContinueProcess()
        {
            StartGetDetail();
        }

        /// <summary>Visits each target from where the session stands and adds its details as a result.</summary>
        async void GetDetail()
        {
            int step = 0;
            try
            {
                Session.LastProcess = CT.Values.Done;
                Progres.Maximum = Session.Targets.Count;
                Progres.Value = Math.Min(Session.ScrollKe - 1, Progres.Maximum);
                for (int i = Session.ScrollKe - 1; i < Session.Targets.Count && Session.IsProcessing; i++)
                {
                    step = 1;
                    var target = Session.Targets[i];
                    await Browser.NavigateAndWaitAsync(target.Url, 30000);
                    if (!Session.IsProcessing) break;
                    step = 2;
                    var page = Parser.ParseDocument(await Driver.GetContentAsync());
                    string Field(string key)
                    {
                        string selector = App.ProsesCode(ToolId, key);
                        return string.IsNullOrEmpty(selector) ? "" : page.QuerySelector(selector)?.TextContent.Trim() ?? "";
                    }
                    var lead = new Lead
                    {
                        ExtId = target.ExtId,
                        Name = target.Name,
                        Url = target.Url,
                        Phone = Field("selDetailPhone"),
                        Address = Field("selDetailAddress"),
                        City = ListingCities.LastOrDefault(c => c.url == target.Url && c.name == target.Name)?.city ?? ""
                    };
                    step = 3;
                    Session.ScrollKe = i + 2;
                    StepProgress();
                    if (KeepLead(lead, Session.Cfg))
                    {
                        Result.AddData(lead);
                        CountNewMessage++;
                    }
                    step = 4;
                    await Task.Delay(new RandomGenerator().RandomNumber(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax) * 1000);
                }
                await Task.Run(SaveToMyObsaLin);
                if (Session.IsProcessing)
                {
                    ProsesEnd();
                    AddLog($"{BaseConfig<CT>.Current.Finished}: {Result.Datas.Count}", CT.Values.Done, true);
                }
            }
            catch (Exception ex)
            {
                AddLog($"GetDetail [{step}] {ex.Message}", Shared.ConstDefaultTag.TAG_ERROR, true);
                StopScrape();
            }
        }

        /// <summary>Writes the phone in the chosen format and applies the phone options; false drops the lead.</summary>
        internal static bool KeepLead(Lead lead, AppSettings cfg)
        {
            string digits = new string((lead.Phone ?? "").Where(char.IsDigit).ToArray());
            // The number without its country code (62) or trunk prefix (0), e.g. 812...
            string national = digits.StartsWith("62") ? digits.Substring(2) : digits.TrimStart('0');
            lead.Phone = national.Length == 0 ? "" : StringHelper.GetBetween(cfg.PhoneFormat, "{", "}") + national;
            var initials = (cfg.FilterPhoneInitial ?? "").Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (initials.Length > 0 && !initials.Any(initial => national.StartsWith(initial))) return false;
            return !(cfg.IsSaveOnlyHasPhone && national.Length == 0);
        }

        /// <summary>Logs in with the saved username and password through the site's login form; true when the
        /// logged-in mark is there afterwards.</summary>
        async Task<bool> AutoLogin()
        {
            if (string.IsNullOrEmpty(Session.Cfg.Username) || string.IsNullOrEmpty(Session.Cfg.Password)) return false;
            string back = Browser.Url;
            await Browser.NavigateAndWaitAsync(UrlUtama + App.ProsesCode(ToolId, "urlLogin"), 30000);
            var username = await WebView2Helper.FindElementSafe(Driver, App.ProsesCode(ToolId, "selLoginUsername"), true);
            var password = await WebView2Helper.FindElementSafe(Driver, App.ProsesCode(ToolId, "selLoginPassword"), true);
            var submit = await WebView2Helper.FindElementSafe(Driver, App.ProsesCode(ToolId, "selLoginSubmit"), true);
            if (username == null || password == null || submit == null) return false;
            await username.TypeAsync(Session.Cfg.Username);
            await password.TypeAsync(Session.Cfg.Password);
            await submit.ClickAsync();
            await Browser.NavigateAndWaitAsync(back, 30000);
            return await WebView2Helper.FindElementSafe(Driver, App.ProsesCode(ToolId, Module1.SERT("dl", 1284012817)), true) != null;
        }

        /// <summary>Sends the results not sent yet to the checked lists. Every sent result is counted once as
        /// inserted, updated or ignored, so the counts say where the unsent ones begin.</summary>
        void SaveToMyObsaLin()
        {
            lock (savingToLists)
            {
                List<Lead> news;
                lock (Result.Datas) news = Result.Datas.Skip(Session.JmlInsert + Session.JmlUpdate + Session.JmlIgnored).ToList();
                if (news.Count == 0) return;
                var api = Template.SaveLeadsAsync(new ViaToolService(), ToolId, Session.ListIds, news, Session.Cfg.Port).Result;
                Session.JmlInsert += api.Data.Insert;
                Session.JmlUpdate += api.Data.Update;
                Session.JmlIgnored += api.Data.Ignored;
            }
        }
    }
}
