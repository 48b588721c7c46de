using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmIndotradingCom
    {
        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var texts = BaseConfig<CT>.Current;
            MainContainer = new Sunny.UI.UISplitContainer();
            Tab1 = new Sunny.UI.UITabControl();
            TabProcess = new TabPage();
            TabResult = new TabPage();
            TabLogs = new TabPage();
            LblCategory = new UILabel();
            Category = new UIComboBox();
            LblLimitResults = new UILabel();
            LimitResults = new UITextBox();
            LblSaveToList = new UILabel();
            SaveToList = new UIComboTreeView();
            BtnAddList = new UISymbolButton();
            BtnRefreshList = new UISymbolButton();
            LblData = new UILabel();
            cbAccount = new UIComboBox();
            LblOptions = new UILabel();
            IsDebug = new UICheckBox();
            IsLoadImages = new UICheckBox();
            BtnOtherOptions = new Sunny.UI.UIButton();
            BtnProses = new UIButton();
            BtnContinue = new UIButton();
            BtnExportToExcel = new UIButton();
            BtnActions = new UIButton();
            Progres = new Sunny.UI.UIProcessBar();
            Waiting = new UIProgressIndicator();
            TimerWaiting = new System.Windows.Forms.Timer(components);
            MnActions = new UIContextMenuStrip();
            MnClearCache = new System.Windows.Forms.ToolStripMenuItem();
            MnTest = new System.Windows.Forms.ToolStripMenuItem();
            MainContainer.Panel2.SuspendLayout();
            MainContainer.SuspendLayout();
            Tab1.SuspendLayout();
            TabProcess.SuspendLayout();
            MnActions.SuspendLayout();
            SuspendLayout();
            // 
            // MainContainer
            // 
            MainContainer.Dock = DockStyle.Fill;
            MainContainer.Location = new Point(0, 0);
            MainContainer.Name = "MainContainer";
            MainContainer.Panel2.Controls.Add(Tab1);
            MainContainer.Size = new Size(1200, 720);
            MainContainer.SplitterDistance = 680;
            MainContainer.TabIndex = 0;
            // 
            // Tab1
            // 
            Tab1.Controls.Add(TabProcess);
            Tab1.Controls.Add(TabResult);
            Tab1.Controls.Add(TabLogs);
            Tab1.Dock = DockStyle.Fill;
            Tab1.ItemSize = new Size(120, 30);
            Tab1.Name = "Tab1";
            Tab1.SelectedIndex = 0;
            Tab1.TabIndex = 0;
            // 
            // TabProcess
            // 
            TabProcess.BackColor = Color.White;
            TabProcess.Controls.Add(LblCategory);
            TabProcess.Controls.Add(Category);
            TabProcess.Controls.Add(LblLimitResults);
            TabProcess.Controls.Add(LimitResults);
            TabProcess.Controls.Add(LblSaveToList);
            TabProcess.Controls.Add(SaveToList);
            TabProcess.Controls.Add(BtnAddList);
            TabProcess.Controls.Add(BtnRefreshList);
            TabProcess.Controls.Add(LblData);
            TabProcess.Controls.Add(cbAccount);
            TabProcess.Controls.Add(LblOptions);
            TabProcess.Controls.Add(IsDebug);
            TabProcess.Controls.Add(IsLoadImages);
            TabProcess.Controls.Add(BtnOtherOptions);
            TabProcess.Controls.Add(BtnProses);
            TabProcess.Controls.Add(BtnContinue);
            TabProcess.Controls.Add(BtnExportToExcel);
            TabProcess.Controls.Add(BtnActions);
            TabProcess.Controls.Add(Progres);
            TabProcess.Controls.Add(Waiting);
            TabProcess.Name = "TabProcess";
            TabProcess.Text = texts.Process;
            // 
            // TabResult
            // 
            TabResult.Name = "TabResult";
            TabResult.Text = texts.Result;
            // 
            // TabLogs
            // 
            TabLogs.Name = "TabLogs";
            TabLogs.Text = texts.Logs;
            // 
            // LblCategory
            // 
            LblCategory.Location = new Point(10, 14);
            LblCategory.Name = "LblCategory";
            LblCategory.Size = new Size(120, 24);
            LblCategory.Text = texts.Category;
            // 
            // Category
            // 
            Category.DropDownStyle = UIDropDownStyle.DropDownList;
            Category.Location = new Point(135, 10);
            Category.Name = "Category";
            Category.Size = new Size(360, 28);
            Category.TabIndex = 1;
            Category.SelectedIndexChanged += Category_SelectedIndexChanged;
            // 
            // LblLimitResults
            // 
            LblLimitResults.Location = new Point(10, 50);
            LblLimitResults.Name = "LblLimitResults";
            LblLimitResults.Size = new Size(120, 24);
            LblLimitResults.Text = texts.LimitResults;
            // 
            // LimitResults
            // 
            LimitResults.Location = new Point(135, 46);
            LimitResults.Name = "LimitResults";
            LimitResults.Size = new Size(120, 28);
            LimitResults.TabIndex = 2;
            LimitResults.KeyDown += LimitResults_KeyDown;
            LimitResults.TextChanged += LimitResults_TextChanged;
            // 
            // LblSaveToList
            // 
            LblSaveToList.Location = new Point(10, 86);
            LblSaveToList.Name = "LblSaveToList";
            LblSaveToList.Size = new Size(120, 24);
            LblSaveToList.Text = texts.SaveToList;
            // 
            // SaveToList
            // 
            SaveToList.Location = new Point(135, 82);
            SaveToList.Name = "SaveToList";
            SaveToList.Size = new Size(300, 150);
            SaveToList.TabIndex = 3;
            // 
            // BtnAddList
            // 
            BtnAddList.Location = new Point(440, 82);
            BtnAddList.Name = "BtnAddList";
            BtnAddList.Size = new Size(55, 30);
            BtnAddList.Text = "+";
            // 
            // BtnRefreshList
            // 
            BtnRefreshList.Location = new Point(440, 118);
            BtnRefreshList.Name = "BtnRefreshList";
            BtnRefreshList.Size = new Size(55, 30);
            BtnRefreshList.Text = "⟳";
            BtnRefreshList.Click += BtnRefreshList_Click;
            // 
            // LblData
            // 
            LblData.Location = new Point(10, 246);
            LblData.Name = "LblData";
            LblData.Size = new Size(120, 24);
            LblData.Text = texts.Data;
            // 
            // cbAccount
            // 
            cbAccount.DropDownStyle = UIDropDownStyle.DropDownList;
            cbAccount.Location = new Point(135, 242);
            cbAccount.Name = "cbAccount";
            cbAccount.Size = new Size(360, 28);
            cbAccount.TabIndex = 4;
            // 
            // LblOptions
            // 
            LblOptions.Location = new Point(10, 284);
            LblOptions.Name = "LblOptions";
            LblOptions.Size = new Size(120, 24);
            LblOptions.Text = texts.Options;
            // 
            // IsDebug
            // 
            IsDebug.Location = new Point(135, 280);
            IsDebug.Name = "IsDebug";
            IsDebug.Size = new Size(110, 28);
            IsDebug.Text = texts.IsDebug;
            IsDebug.CheckedChanged += IsDebug_CheckedChanged;
            // 
            // IsLoadImages
            // 
            IsLoadImages.Location = new Point(250, 280);
            IsLoadImages.Name = "IsLoadImages";
            IsLoadImages.Size = new Size(130, 28);
            IsLoadImages.Text = texts.IsLoadImages;
            IsLoadImages.CheckedChanged += IsLoadImages_CheckedChanged;
            // 
            // BtnOtherOptions
            // 
            BtnOtherOptions.Location = new Point(385, 278);
            BtnOtherOptions.Name = "BtnOtherOptions";
            BtnOtherOptions.Size = new Size(110, 30);
            BtnOtherOptions.Text = texts.OtherOptions;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            // 
            // BtnProses
            // 
            BtnProses.Enabled = false;
            BtnProses.Location = new Point(135, 330);
            BtnProses.Name = "BtnProses";
            BtnProses.Size = new Size(110, 36);
            BtnProses.Text = texts.Start;
            BtnProses.Click += BtnProses_Click;
            // 
            // BtnContinue
            // 
            BtnContinue.Location = new Point(250, 330);
            BtnContinue.Name = "BtnContinue";
            BtnContinue.Size = new Size(110, 36);
            BtnContinue.Text = texts.Continue;
            BtnContinue.Visible = false;
            BtnContinue.Click += BtnContinue_Click;
            // 
            // BtnExportToExcel
            // 
            BtnExportToExcel.Location = new Point(365, 330);
            BtnExportToExcel.Name = "BtnExportToExcel";
            BtnExportToExcel.Size = new Size(130, 36);
            BtnExportToExcel.Text = texts.ExportToExcel;
            BtnExportToExcel.Visible = false;
            BtnExportToExcel.Click += BtnExportToExcel_Click;
            // 
            // BtnActions
            // 
            BtnActions.Enabled = false;
            BtnActions.Location = new Point(10, 330);
            BtnActions.Name = "BtnActions";
            BtnActions.Size = new Size(110, 36);
            BtnActions.Text = texts.Actions;
            BtnActions.Click += BtnActions_Click;
            // 
            // Progres
            // 
            Progres.Location = new Point(10, 380);
            Progres.Name = "Progres";
            Progres.Size = new Size(485, 20);
            Progres.Visible = false;
            // 
            // Waiting
            // 
            Waiting.Location = new Point(10, 410);
            Waiting.Name = "Waiting";
            Waiting.Size = new Size(485, 24);
            Waiting.Visible = false;
            // 
            // TimerWaiting
            // 
            TimerWaiting.Interval = 1000;
            TimerWaiting.Tick += TimerWaiting_Tick;
            // 
            // MnActions
            // 
            MnActions.Items.AddRange(new ToolStripItem[] { MnClearCache, MnTest });
            MnActions.Name = "MnActions";
            // 
            // MnClearCache
            // 
            MnClearCache.Name = "MnClearCache";
            MnClearCache.Text = texts.ClearCache;
            MnClearCache.Click += MnClearCache_Click;
            // 
            // MnTest
            // 
            MnTest.Name = "MnTest";
            MnTest.Text = texts.Test;
            MnTest.Click += MnTest_Click;
            // 
            // FrmIndotradingCom
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(1200, 720);
            Controls.Add(MainContainer);
            Name = "FrmIndotradingCom";
            StartPosition = FormStartPosition.CenterScreen;
            Text = ToolName;
            MainContainer.Panel2.ResumeLayout(false);
            MainContainer.ResumeLayout(false);
            Tab1.ResumeLayout(false);
            TabProcess.ResumeLayout(false);
            MnActions.ResumeLayout(false);
            ResumeLayout(false);
        }

        private UIComboBox cbAccount;
    }
}
