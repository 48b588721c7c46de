/*
 * Starts the form and a scraping run. Start loads the list tree, waits for the Browser object to
 * appear and then initialises it. StartScrape checks that a list is chosen and copies the form
 * inputs into Session. It then clears earlier results, locks the controls and resets the counters.
 * After switching on the save timers and saving the session, it creates the driver.
 */
using Microsoft.CSharp.RuntimeBinder;
using Obsalin.Shared;
using Obsalin.Shared.Extension;
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmIndotradingCom : FrmWithCallBack
    {
        /// <summary>
        /// Being async void, errors are logged here with the step reached instead of reaching the
        /// caller.
        /// </summary>
        public async void Start()
        {
            int step = 0;

            try
            {
                step = 1;

                await SetDataList(false);

                step = 2;

                // The loop runs at most 10000 / 100 = 100 times with a 100 ms delay each, about 10
                // seconds. If Browser is still null after that, the call below throws and is
                // logged as step 3.
                for (int wait = 0; wait < 10000 / 100; wait++)
                {
                    if (Browser != null) break;

                    await Task.Delay(100);
                }

                step = 3;

                await Browser.InitBrowser();
            }
            catch (Exception ex)
            {
                AddLog($"Error [{step}] ({ex.Message})", ConstDefaultTag.TAG_ERROR, true);
            }
        }

        /// <summary>
        /// The early return happens before BtnProses is disabled, so a missing list selection
        /// leaves the form as it was.
        /// </summary>
        private async void StartScrape()
        {
            int step = 0;

            try
            {
                step = 1;

                if(string.IsNullOrEmpty(this.SaveToList.Text))
                {
                    ShowWarningDialog(BaseConfig<CT>.Current.SelectListBeforeStart, false);
                    return;
                }

                step = 2;

                this.BtnProses.Enabled = false;

                step = 3;

                this.Session.Category = this.Category.Text;
                // "∞" or an empty box means no limit (int.MaxValue), and "50" gives 50. Any other
                // text makes Convert.ToInt32 throw, which is logged as step 3.
                this.Session.TargetLimit = this.LimitResults.Text == "∞" || this.LimitResults.Text == "" ? int.MaxValue : Convert.ToInt32(this.LimitResults.Text);
                this.Session.IsDebug = IsDebug.Checked;
                this.Session.IsLoadImage = IsLoadImages.Checked;

                step = 4;

                this.Session.LastProcess = "";
                
                this.AddLog(Sunny.UI.BaseConfig<CT>.Current.Starting, "START", true);

                FrmMenu.AddLog(Account, "mulai_narik");

                this.Log.ClearData();
                this.Result.ClearData();
                this.Session.Targets.Clear();


                // "∞" is cleared here, so the second limit calculation below, which only checks
                // for an empty box, also gives int.MaxValue.
                if (this.LimitResults.Text == "∞")
                {
                    this.LimitResults.Text = "";
                }

                this.Session.SearchKeyword = "";

                this.Session.Category = this.Category.Text;
                this.Session.TargetLimit = this.LimitResults.Text == "" ? int.MaxValue : Convert.ToInt32(this.LimitResults.Text);

                // Both lists come from the same walk over checked nodes, so entry i of ListIds and
                // entry i of ListIdsStr describe the same list.
                this.Session.ListIds = TreeviewHelper.Descendants(this.SaveToList.Nodes).Where(n => n.Checked).Select(n => n.Name).ToList();
                this.Session.ListIdsStr = TreeviewHelper.Descendants(this.SaveToList.Nodes).Where(n => n.Checked).Select(n => n.Text).ToList();

                this.Session.IsDebug = IsDebug.Checked;

                this.Category.Enabled = false;
                this.LimitResults.Enabled = false;

                this.SaveToList.Enabled = false;
                this.BtnAddList.Enabled = false;
                this.BtnRefreshList.Enabled = false;

                this.BtnOtherOptions.Enabled = false;
                this.BtnActions.Enabled = false;
                this.Progres.Visible = false;
                this.BtnExportToExcel.Visible = this.Result.Datas.Count > 0;

                this.Session.Page = 1;
                this.Session.ScrollKe = 1;
                this.Session.IsProcessing = true;
                this.Session.IsStopScroll = false;

                this.BtnProses.Text = BaseConfig<CT>.Current.Stop;

                this.Session.JmlInsert = 0;
                this.Session.JmlUpdate = 0;
                this.Session.JmlIgnored = 0;

                step = 5;

                // The save timers start before the first SaveSession call, with the counters
                // already at zero.
                this.timerSaveSetting.Enabled = true;
                this.timerSaveToDb.Enabled = true;

                this.Session.LastUpdate = DateTime.Now;
                this.SaveSession(false);

                step = 6;

                // Creating the driver is the last step of the start sequence, and a failure here
                // is logged as step 6.
                await this.Browser.InitDriver("");
            }
            catch (Exception ex)
            {
                AddLog($"Error [{step}] ({ex.Message})", ConstDefaultTag.TAG_ERROR, true);
            }
        }
    }
}
