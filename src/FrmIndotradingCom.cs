/*
 * Hosts an embedded browser for indotrading.com and drives a scrape from it, with the page options
 * feeding a shared Session object and the browser's Cfg. The Proses button and the Enter key in
 * the limit box toggle between StartScrape and StopScrape based on Session.IsProcessing. Browser
 * and timer callbacks reach the UI through Invoke. A three-second thread-pool timer saves results
 * and re-arms itself only after each save finishes. Stop tears down the log, the results, the
 * driver and the browser in that order.
 */
using Obsalin.Shared;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace Obsalin
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public partial class FrmIndotradingCom : FrmWithCallBack
	{
		public Account Account;
		public dynamic FrmMenu;
		public int ToolId;
		public string ToolCode;
		public string ToolName;
		public string UrlUtama;
		public int CountNewMessage;
		List<addcity> ListingCities;
		bool IsDevelopment;
		string selContainerList;
		string selNoResultFound;
		AxLog Log;
		AxScrape Result;
		AxBrowser Browser;
		AppSession Session;
		WebView2.DevTools.Dom.WebView2DevToolsContext Driver;
		bool IsLastSessionNotCompleted;
		DateTime LastUpdateSession;
		List<string> LstStr;
		/// <summary>
		/// Both timers are System.Timers.Timer, so their handlers run on thread-pool threads rather
		/// than the UI thread; both are built disabled.
		/// </summary>
		readonly Timer timerSaveSetting;
		readonly Timer timerSaveToDb;
		#region Windows Form Designer generated code
		private Sunny.UI.UISplitContainer MainContainer;
		private Sunny.UI.UITabControl Tab1;
		private TabPage TabProcess;
		private TabPage TabResult;
		private TabPage TabLogs;
		private UIButton BtnProses;
		private UICheckBox IsLoadImages;
		private UIButton BtnExportToExcel;
		private UILabel LblOptions;
		private UILabel LblLimitResults;
		private UITextBox LimitResults;
		private UILabel LblData;
		private UICheckBox IsDebug;
		private UIButton BtnActions;
		private Sunny.UI.UIProcessBar Progres;
		private Sunny.UI.UIButton BtnOtherOptions;
		private UIProgressIndicator Waiting;
		private System.Windows.Forms.Timer TimerWaiting;
		private UIComboBox Category;
		private UILabel LblCategory;
		private UIButton BtnContinue;
		private UISymbolButton BtnAddList;
		private UISymbolButton BtnRefreshList;
		private UIComboTreeView SaveToList;
		private UILabel LblSaveToList;
		private UIContextMenuStrip MnActions;
		private System.Windows.Forms.ToolStripMenuItem MnClearCache;
		private System.Windows.Forms.ToolStripMenuItem MnTest;
		System.ComponentModel.IContainer components;
		#endregion
		readonly AngleSharp.Html.Parser.HtmlParser Parser;

		public FrmIndotradingCom(Account account, object frmMenu)
		{
			ToolId = 54;
			ToolCode = Module1.SERT("ⷦⷓⷙⷘ⷇ⷅⷆⷄⷓⷜⷓⷄⷅⷆ", 85820975);
			ToolName = Module1.SERT("⤼⤛⤑⤚⤁⤇⤔⤑⤜⤛⤒⥛⤖⤚⤘⥕⤰⤍⤁⤇⤔⤖⤁⤚⤇⥕⥘⥕⤡⤐⤔⤘⥕⥖⥄", 1386752373);
			UrlUtama = "https://www.indotrading.com";
			CountNewMessage = 0;
			ListingCities = new List<addcity>();
			IsDevelopment = false;
			selContainerList = "";
			selNoResultFound = "";
			IsLastSessionNotCompleted = false;
			LastUpdateSession = DateTime.Now;
			LstStr = new List<string>();
			Parser = new AngleSharp.Html.Parser.HtmlParser();
			timerSaveSetting = new System.Timers.Timer
			{
				Interval = 30000,
				Enabled = false
			};
			timerSaveToDb = new System.Timers.Timer
			{
				Interval = 3000,
				Enabled = false
			};
			components = null;
			// InitializeComponent creates the designer controls before SetupForm receives the
			// account and menu.
			InitializeComponent();
			SetupForm(account, frmMenu);
		}
		private void BtnProses_Click(object sender, EventArgs e)
		{
			// One button both starts and stops; a stop from here is also logged as a user stop.
			if (!Session.IsProcessing) StartScrape();
			else
			{
				StopScrape();
				AddLog(BaseConfig<CT>.Current.StopByUser, Module1.SERT("ᶥᶂᶊᶃ", 1365188076), true);
			}
		}

		private void BtnContinue_Click(object sender, EventArgs e)
		{
			// Invoke runs ContinueProcess synchronously on the UI thread and blocks the caller
			// until it returns.
			Invoke(new Action(ContinueProcess));
		}

		private void BtnExportToExcel_Click(object sender, EventArgs e)
		{
			Result.ExportData(Module1.SERT("ᴎᴄᴊ", 714649031));
		}

		private void BtnActions_Click(object sender, EventArgs e)
		{
			// Passing the button's height as the y offset opens the menu just below the button.
			BtnActions.ShowContextMenuStrip(MnActions, 0, BtnActions.Height);
		}

		private void MnTest_Click(object sender, EventArgs e)
		{
		}

		private void LimitResults_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Marking the key handled stops further processing of Enter, which then acts as a
				// Proses click and can stop a running session.
				e.Handled = true;
				BtnProses_Click(this, e);
			}
		}

		private void LimitResults_TextChanged(object sender, EventArgs e)
		{
			// The limit changes only for non-empty numeric text, so clearing the box or typing
			// letters keeps the previous limit.
			if (!string.IsNullOrEmpty(LimitResults.Text)) if (StringHelper.IsNumber(LimitResults.Text)) Session.TargetLimit = Convert.ToInt32(LimitResults.Text);
		}


		private void IsDebug_CheckedChanged(object sender, EventArgs e)
		{
			Session.IsDebug = IsDebug.Checked;
			// Browser is null until SetupBrowser has run, so only the session flag is set before
			// then.
			if (Browser != null) Browser.Cfg.IsDebug = IsDebug.Checked;
		}

		private void IsLoadImages_CheckedChanged(object sender, EventArgs e)
		{
			if (Browser != null)
			{
				Browser.Cfg.IsAllowImages = IsLoadImages.Checked;
				// The reload makes the new image setting apply to the page already shown.
				Browser.WebView.Reload();
			}
		}

		private void TimerWaiting_Tick(object sender, EventArgs e)
		{
			Invoke(new Action(UpdateWaitingState));
		}

		void OnBrowserInitiated()
		{
			try
			{
				// Any exception from Invoke is discarded, for example when the form no longer has
				// a window handle.
				Invoke(new Action(HandleBrowserInitiated));
			}
			catch
			{
			}
		}
		void OnResponseFiltered(object sender, ObsalinEventArgs e)
		{
		}

		void OnResultOpenUrl(object sender, string e)
		{
			// The string is parsed by System.Uri, which throws on a malformed address.
			Browser.WebView.Source = new System.Uri(e);
		}
		void OnTimerSaveToDb(object source, EventArgs e)
		{
			try
			{
				// Stopping before the save and restarting in finally prevents overlapping saves.
				// The next three-second wait counts from the end of each save, even a failed one.
				timerSaveToDb.Stop();
				SaveToMyObsaLin();
			}
			catch (Exception ex)
			{
				AddLog($"Error ({ex.GetBaseException().Message})", ConstDefaultTag.TAG_ERROR, true);
			}
			finally
			{
				timerSaveToDb.Start();
			}
		}

		void SetupBrowser()
		{
			// step records the stage reached so the error log can show it: 1 builds the config and
			// browser, 2 wires events, and 3 docks the WebView.
			int step = 0;
			try
			{
				step = 1;
				// The session folder is specific to each account, joining the sessions path,
				// account code and account id with two fixed strings.
				string sessionFolder = string.Concat(new string[]
				{
					App.PathSessions,
					Account.Code,
					Module1.SERT("╒", 1282090367),
					Account.Id,
					Module1.SERT("⃫", 1569267895)
				});
				string categoryId = GetCategoryId(Session.Category);
				// The first page is the base URL, a fixed path and the id for the selected
				// category.
				string openingUrl = string.Concat(UrlUtama, Module1.SERT("땜", 467514739), categoryId);
				// The browser and driver are not started automatically, and the session folder is
				// kept between runs.
				ObsalinBrowserConfig config = new ObsalinBrowserConfig
				{
					IsDefaultImageDetection = true,
					SessionFolder = sessionFolder,
					OpeningUrl = openingUrl,
					AutoInitBrowser = false,
					AutoInitDriver = false,
					AutoOpenDevTools = false,
					IsAllowImages = IsLoadImages.Checked,
					DeleteFolderBeforeStart = false,
					IsDebug = IsDebug.Checked
				};
				Browser = new AxBrowser(config);
				step = 2;
				Browser.BrowserInitiated += OnBrowserInitiated;
				Browser.BrowserReady += OnBrowserReady;
				Browser.DriverInitiated += OnDriverInitiated;
				Browser.ResponseFiltered += OnResponseFiltered;
				step = 3;
				MainContainer.Panel1.Controls.Add(Browser.WebView);
			}
			catch (Exception ex)
			{
				AddLog(string.Format(Module1.SERT("", 447537493), step, ex.Message), Module1.SERT("\uE577\uE540\uE540\uE55D\uE540", 2132010290), true);
			}
		}

		void StopScrape()
		{
			Invoke(new Action(StopScrapeInUi));
		}

		public void Stop()
		{
			// The processing flag is cleared first. The null-conditional calls let Stop run even
			// when parts were never created. Driver disposal is started but not awaited.
			Session.IsProcessing = false;
			Log?.Stop();
			Result?.Stop();
			Driver?.DisposeAsync();
			Browser?.DisposeBrowser();
		}

		public void ResetCount()
		{
			CountNewMessage = 0;
		}
	}
}
