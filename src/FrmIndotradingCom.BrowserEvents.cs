/*
 * Handles three things for the form: clearing the browser cache on request, the browser-ready
 * event, and the moment the driver becomes available. When the driver arrives, it is stored on the
 * UI thread and an active run is resumed by moving on to scrolling and the next page.
 */
namespace Obsalin
{
    using AngleSharp.Dom;
    using Serenity.Services;
    using Sunny.UI;
    using System;
    using System.Text.Json;
    using System.Windows.Forms;

    public partial class FrmIndotradingCom : FrmWithCallBack
    {

        private async void MnClearCache_Click(object sender, EventArgs e)
        {
            // The cache is cleared only after the user confirms the dialog.
            if (ShowAskDialog("", Module1.SERT("ⷐⷣⷴⶱⷢⷤⷣⷴⶱⷵⷴⷽⷴⷥⷴⶱⷳⷣⷾⷦⷢⷴⷣⶱⷲⷰⷲⷹⷴⶮ", 1993682321), UIStyle.Orange, false))
            {
                string url = await WebView2Helper.ClearCache(Browser.WebView);

                // The string ClearCache returns is the page to reload, so an empty result skips
                // both the success tip and the navigation.
                if (!string.IsNullOrEmpty(url))
                {
                    UIMessageTip.ShowOk(BaseConfig<CT>.Current.Successfully);
                    await Browser.NavigateToAsync(url);
                }
            }

        }

        private async void OnBrowserReady()
        {
            try
            {
                Invoke(new Action(async () =>
                {
                }));

            }
            catch (Exception ex)
            {
                AddLog("" + ex.Message, Module1.SERT("ҫҜҜҁҜ", 1095697646), true);
            }
        }

        private async void OnDriverInitiated()
        {
            // step records the last stage reached inside the delegate, so the error log shows how
            // far it got.
            int step = 0;

            try
            {
                // Invoke runs the body synchronously on the UI thread, and an exception thrown
                // inside it reaches the catch below.
                Invoke(new Action(() =>
                {
                    step = 1;
                    Driver = Browser.Driver;
                    step = 2;
                    // When no run is in progress, the driver is stored and nothing else happens.
                    if (!Session.IsProcessing) return;
                    // The run's stop button is usable once the driver is there.
                    BtnProses.Enabled = true;
                    ScrollAndNextPage();
                }));
            }
            catch (Exception ex)
            {
                AddLog(string.Format("Step {0} OnWebBrowUpdatedWindowSize  {1} ", step, ex.Message), Module1.SERT("洞洩洩洴洩", 381840731), true);
            }
        }

    }
}
