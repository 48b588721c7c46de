/*
 * Partial form logic that moves the scraper between its states. StartGetDetail locks the option
 * controls, starts both save timers and calls GetDetail, but only when the session's last process
 * is marked done. ProsesEnd reverses those steps, shows export only when results exist and saves
 * the session. SetFilterUrl passes patterns split on CT.Keys.EnterKey to the browser's request
 * filter, and StepProgress advances the progress bar by one.
 */
using Sunny.UI;
using System;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;


namespace Obsalin
{
    public partial class FrmIndotradingCom : FrmWithCallBack
    {
        private void StartGetDetail()
        {
            BtnContinue.Visible = false;
            // Only a finished listing pass moves on to detail collection; otherwise the only
            // change is that the continue button is hidden.
            if (Session.LastProcess == CT.Values.Done)
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;

                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                // Both flags are set before GetDetail runs, so it starts with the processing state
                // already on.
                Session.IsProcessing = true;
                Session.IsStopScroll = true;
                BtnProses.Text = BaseConfig<CT>.Current.Stop;
                BtnProses.Enabled = true;
                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                GetDetail();
            }
        }

        private void StopWaiting()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }

        private void SetFilterUrl()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                // StringSplitOptions.None keeps empty entries, so blank lines reach the filter as
                // empty patterns.
                string[] urlsFilter = Session.Cfg.FilterUrls.Split($"{CT.Keys.EnterKey}", StringSplitOptions.None);
                Browser.InitFilterUrl(urlsFilter, CoreWebView2WebResourceContext.All);
            }
        }

        private void ProsesEnd()
        {            
            Session.IsStopScroll = true;
            Session.IsProcessing = false;

            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = BaseConfig<CT>.Current.Start;
            BtnProses.Enabled = true;

            Progres.Visible = false;
            // Export is offered only when at least one record was collected.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;

            Session.LastUpdate = DateTime.Now;
            // Called after LastUpdate is set, so the saved session carries the finish time.
            SaveSession(false);

        }

        private void StepProgress()
        {
            // Each call adds exactly one step to the bar.
            Progres.Value++;
        }
    }
}
