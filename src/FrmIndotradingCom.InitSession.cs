/*
 * Prepares the form for a run: it enables the process and action buttons, logs readiness, and,
 * only if the previous session was left unfinished, asks whether to resume it. Resuming binds the
 * log and result data to the saved session lists and makes a late-bound call on FrmMenu with the
 * account and result count. Declining resets paging, scroll, flags and all lists. Both paths then
 * start the settings-save timer and initialize the browser driver.
 */
using Microsoft.CSharp.RuntimeBinder;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Obsalin
{
    public partial class FrmIndotradingCom : FrmWithCallBack
    {
        /// <summary>
        /// Shared by all instances and built on the first resume only, so later calls reuse the
        /// same runtime binding.
        /// </summary>
        private static CallSite<Action<CallSite, object, Account, string>> menuCallSite;

        /// <summary>
        /// As async void, callers cannot await it or observe exceptions from InitDriver.
        /// </summary>
        private async void InitSession()
        {
            BtnProses.Enabled = true;
            BtnActions.Enabled = true;
            AddLog(BaseConfig<CT>.Current.ReadyToStart, Module1.SERT("", 1655969600), true);
            if (!IsLastSessionNotCompleted)
            {
                return;
            }
            // Cleared before prompting, so a later call does not ask again.
            IsLastSessionNotCompleted = false;
            string title = Module1.SERT("", 156005813);
            string message = BaseConfig<CT>.Current.SessionNotCompleted.Replace(Module1.SERT("", 1602422890), ToolName);
            bool continueSession = ShowAskDialog(title, message, UIStyle.Orange, true);
            if (continueSession)
            {
                BtnContinue.Visible = true;
                // Log and Result read the session's own lists, so later additions also land in the
                // saved session.
                Log.Datas = Session.Logs;
                Log.AdaPerubahan = true;
                Result.Datas = Session.Results;
                Result.AdaPerubahan = true;
                if (menuCallSite == null)
                {
                    CSharpArgumentInfo[] argumentInfos = new CSharpArgumentInfo[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                    };
                    menuCallSite = CallSite<Action<CallSite, object, Account, string>>.Create(
                        Microsoft.CSharp.RuntimeBinder.Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, Module1.SERT("", 599572310), null, typeof(FrmIndotradingCom), argumentInfos));
                }
                // FrmMenu is bound by its runtime type, the other two arguments by their
                // compile-time types.
                menuCallSite.Target(menuCallSite, FrmMenu, Account, Result.Datas.Count.ToString());
                timerSaveSetting.Enabled = true;
                await Browser.InitDriver("");
            }
            else
            {
                BtnContinue.Visible = false;
                Session.Page = 1;
                Session.ScrollKe = 1;
                Session.IsProcessing = false;
                Session.IsStopScroll = false;
                Session.Targets = new List<LeadTarget>();
                Session.Logs = new List<Log>();
                Session.Results = new List<Lead>();
                // The new lists go to Session first, then to Log and Result, so both share the
                // same lists.
                Log.Datas = Session.Logs;
                Log.AdaPerubahan = true;
                Result.Datas = Session.Results;
                Result.AdaPerubahan = true;
                Session.LastUpdate = DateTime.UtcNow;
                timerSaveSetting.Enabled = true;
                await Browser.InitDriver("");
            }
        }
    }
}
