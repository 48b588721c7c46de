/*
 * Handles three option events. The settings dialog saves the session when confirmed and rebuilds
 * the browser when the URL filter changed. The refresh button reloads the lists, and choosing a
 * category navigates the browser to that category's page.
 */
using Obsalin.Shared;
using Sunny.UI;
using System;

namespace Obsalin
{
    public partial class FrmIndotradingCom : FrmWithCallBack
    {
        private async void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            var oldFilterUrl = Session.Cfg.FilterUrls;
            var dlg = new FrmIndotradingComSetting(this.Session);
            dlg.Render();
            dlg.ShowDialog();
            if (dlg.IsOK)
            {
                SaveSession(true);
                var newFilterUrl = Session.Cfg.FilterUrls;

                // Filter patterns are applied when the browser initialises (HandleBrowserInitiated
                // calls SetFilterUrl), so a changed filter needs a fresh browser.
                if (oldFilterUrl != newFilterUrl)
                {
                    Driver?.DisposeAsync();
                    Browser?.DisposeBrowser();
                    SetupBrowser();
                    await Browser.InitBrowser();
                }
            }
            // The dialog is disposed whether or not it was confirmed.
            dlg.Dispose();
        }

        private async void BtnRefreshList_Click(object sender, EventArgs e)
        {
            await SetDataList(true);
        }

        private async void Category_SelectedIndexChanged(object sender, EventArgs e)
        {
            int step = 0;
            try
            {
                step = 1;
                Session.Category = Category.Text;
                step = 2;

                // An unknown category gives an empty id.
                var cateId = GetCategoryId(Session.Category);


                step = 3;

                var url = UrlUtama + Module1.SERT("슚", 1697432245) + cateId;
                step = 4;

                if (Browser != null)
                {
                    // Any current load is stopped before navigating, which waits up to 30000 ms.
                    Browser.WebView.Stop();
                    await Browser.NavigateAndWaitAsync(url, 30000);
                }
            }
            catch (Exception ex)
            {
                AddLog(string.Format(Module1.SERT("", 1281374248), step, ex.Message), Module1.SERT("", 785400936), true);

            }
        }
    }
}
