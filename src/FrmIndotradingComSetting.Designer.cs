using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmIndotradingComSetting
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIndotradingComSetting));
            Tab1 = new Sunny.UI.UITabControl();
            TabOptions = new System.Windows.Forms.TabPage();
            LblPhoneFormat = new Sunny.UI.UILabel();
            PhoneFormat = new Sunny.UI.UIComboBox();
            FilterPhoneInitialInfo = new Sunny.UI.UILabel();
            FilterPhoneInitial = new Sunny.UI.UITextBox();
            LblFilterPhoneInitial = new Sunny.UI.UILabel();
            IsSaveOnlyHasPhone = new Sunny.UI.UICheckBox();
            BtnReset = new Sunny.UI.UISymbolButton();
            Password = new Sunny.UI.UITextBox();
            LblPassword = new Sunny.UI.UILabel();
            Username = new Sunny.UI.UITextBox();
            LblUsername = new Sunny.UI.UILabel();
            LblLogin = new Sunny.UI.UILabel();
            IntervalDetailMax = new Sunny.UI.UITextBox();
            uiLabel1 = new Sunny.UI.UILabel();
            LblSecond3 = new Sunny.UI.UILabel();
            IntervalDetailMin = new Sunny.UI.UITextBox();
            LblIntervalDetail = new Sunny.UI.UILabel();
            IntervalNextPageMax = new Sunny.UI.UITextBox();
            uiLabel7 = new Sunny.UI.UILabel();
            LblSecond2 = new Sunny.UI.UILabel();
            IntervalNextPageMin = new Sunny.UI.UITextBox();
            LblIntervalNextPage = new Sunny.UI.UILabel();
            IntervalListMax = new Sunny.UI.UITextBox();
            uiLabel11 = new Sunny.UI.UILabel();
            LblSecond1 = new Sunny.UI.UILabel();
            IntervalListMin = new Sunny.UI.UITextBox();
            LblIntervalList = new Sunny.UI.UILabel();
            TabFilters = new System.Windows.Forms.TabPage();
            FilterUrls = new Sunny.UI.UITextBox();
            LblFilterUrls = new Sunny.UI.UILabel();
            LblInterval = new Sunny.UI.UILabel();
            LblOptions = new Sunny.UI.UILabel();
            Tab1.SuspendLayout();
            TabOptions.SuspendLayout();
            TabFilters.SuspendLayout();
            SuspendLayout();
            // 
            // Tab1
            // 
            Tab1.Controls.Add(TabOptions);
            Tab1.Controls.Add(TabFilters);
            Tab1.Dock = System.Windows.Forms.DockStyle.Top;
            Tab1.FillColor = Color.White;
            Tab1.FillColor2 = Color.FromArgb(240, 240, 240);
            Tab1.Font = new Font("Microsoft Sans Serif", 12F);
            Tab1.ItemSize = new Size(120, 40);
            Tab1.Location = new Point(1, 36);
            Tab1.MainPage = "";
            Tab1.Name = "Tab1";
            Tab1.SelectedIndex = 0;
            Tab1.SelectedTabFont = new Font("Microsoft Sans Serif", 12F);
            Tab1.Size = new Size(798, 535);
            Tab1.Style = Sunny.UI.UIStyle.Custom;
            Tab1.TabBackColor = Color.White;
            Tab1.TabIndex = 10;
            Tab1.TabSelectedColor = Color.FromArgb(0, 150, 136);
            Tab1.TabUnSelectedForeColor = Color.White;
            // 
            // TabOptions
            // 
            TabOptions.BackColor = Color.White;
            TabOptions.Controls.Add(LblPhoneFormat);
            TabOptions.Controls.Add(PhoneFormat);
            TabOptions.Controls.Add(FilterPhoneInitialInfo);
            TabOptions.Controls.Add(FilterPhoneInitial);
            TabOptions.Controls.Add(LblFilterPhoneInitial);
            TabOptions.Controls.Add(IsSaveOnlyHasPhone);
            TabOptions.Controls.Add(BtnReset);
            TabOptions.Controls.Add(Password);
            TabOptions.Controls.Add(LblPassword);
            TabOptions.Controls.Add(Username);
            TabOptions.Controls.Add(LblUsername);
            TabOptions.Controls.Add(LblLogin);
            TabOptions.Controls.Add(IntervalDetailMax);
            TabOptions.Controls.Add(uiLabel1);
            TabOptions.Controls.Add(LblSecond3);
            TabOptions.Controls.Add(IntervalDetailMin);
            TabOptions.Controls.Add(LblIntervalDetail);
            TabOptions.Controls.Add(IntervalNextPageMax);
            TabOptions.Controls.Add(uiLabel7);
            TabOptions.Controls.Add(LblSecond2);
            TabOptions.Controls.Add(IntervalNextPageMin);
            TabOptions.Controls.Add(LblIntervalNextPage);
            TabOptions.Controls.Add(IntervalListMax);
            TabOptions.Controls.Add(uiLabel11);
            TabOptions.Controls.Add(LblSecond1);
            TabOptions.Controls.Add(IntervalListMin);
            TabOptions.Controls.Add(LblIntervalList);
            TabOptions.Location = new Point(0, 40);
            TabOptions.Name = "TabOptions";
            TabOptions.Padding = new Padding(0, 3, 0, 3);
            TabOptions.Size = new Size(798, 495);
            TabOptions.TabIndex = 0;
            TabOptions.Text = "tabPage1";
            // 
            // LblPhoneFormat
            // 
            LblPhoneFormat.AutoSize = true;
            LblPhoneFormat.Location = new Point(488, 92);
            LblPhoneFormat.Name = "LblPhoneFormat";
            LblPhoneFormat.Size = new Size(17, 24);
            LblPhoneFormat.TabIndex = 31;
            LblPhoneFormat.Text = "⌦";
            // 
            // PhoneFormat
            // 
            PhoneFormat.DataSource = App.ListOfPhoneFormat;
            PhoneFormat.DropDownStyle = UIDropDownStyle.DropDownList;
            PhoneFormat.Font = new Font("Microsoft Sans Serif", 12F);
            PhoneFormat.FormattingEnabled = false;
            PhoneFormat.ItemHeight = 30;
            PhoneFormat.Location = new Point(508, 84);
            PhoneFormat.Name = "PhoneFormat";
            PhoneFormat.Padding = new Padding(0, 0, 30, 2);
            PhoneFormat.Size = new Size(155, 36);
            PhoneFormat.SymbolArrow = 61703;
            PhoneFormat.SymbolSize = 42;
            PhoneFormat.TabIndex = 30;
            PhoneFormat.Watermark = "";
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            // 
            // FilterPhoneInitialInfo
            // 
            FilterPhoneInitialInfo.AutoSize = true;
            FilterPhoneInitialInfo.Location = new Point(164, 131);
            FilterPhoneInitialInfo.Name = "FilterPhoneInitialInfo";
            FilterPhoneInitialInfo.Size = new Size(17, 24);
            FilterPhoneInitialInfo.TabIndex = 29;
            FilterPhoneInitialInfo.Text = "⌦";
            // 
            // FilterPhoneInitial
            // 
            FilterPhoneInitial.FillColor = Color.FromArgb(240, 247, 247);
            FilterPhoneInitial.Location = new Point(164, 86);
            FilterPhoneInitial.MinimumSize = new Size(1, 16);
            FilterPhoneInitial.Name = "FilterPhoneInitial";
            FilterPhoneInitial.Padding = new Padding(5);
            FilterPhoneInitial.ShowText = false;
            FilterPhoneInitial.Size = new Size(318, 36);
            FilterPhoneInitial.TabIndex = 6;
            FilterPhoneInitial.TextAlignment = ContentAlignment.MiddleLeft;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            // 
            // LblFilterPhoneInitial
            // 
            LblFilterPhoneInitial.AutoSize = true;
            LblFilterPhoneInitial.Location = new Point(27, 92);
            LblFilterPhoneInitial.Name = "LblFilterPhoneInitial";
            LblFilterPhoneInitial.Size = new Size(17, 24);
            LblFilterPhoneInitial.TabIndex = 18;
            LblFilterPhoneInitial.Text = "⌦";
            LblFilterPhoneInitial.TextAlign = ContentAlignment.MiddleRight;
            // 
            // IsSaveOnlyHasPhone
            // 
            IsSaveOnlyHasPhone.Checked = true;
            IsSaveOnlyHasPhone.Font = new Font("Microsoft Sans Serif", 12F);
            IsSaveOnlyHasPhone.Location = new Point(143, 129);
            IsSaveOnlyHasPhone.MinimumSize = new Size(1, 1);
            IsSaveOnlyHasPhone.Name = "IsSaveOnlyHasPhone";
            IsSaveOnlyHasPhone.Size = new Size(316, 29);
            IsSaveOnlyHasPhone.Style = Sunny.UI.UIStyle.Custom;
            IsSaveOnlyHasPhone.TabIndex = 3;
            IsSaveOnlyHasPhone.Text = "⌦";
            IsSaveOnlyHasPhone.TextAlign = ContentAlignment.MiddleLeft;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            // 
            // BtnReset
            // 
            BtnReset.Cursor = Cursors.Hand;
            BtnReset.Location = new Point(538, 128);
            BtnReset.MinimumSize = new Size(1, 1);
            BtnReset.Name = "BtnReset";
            BtnReset.Radius = 20;
            BtnReset.Size = new Size(125, 35);
            BtnReset.TabIndex = 9;
            BtnReset.Text = "⌦";
            BtnReset.TipsFont = new Font("Microsoft Sans Serif", 12F);
            BtnReset.Click += BtnReset_Click;
            // 
            // Password
            // 
            Password.FillColor = Color.FromArgb(240, 247, 247);
            Password.Font = new Font("Microsoft Sans Serif", 12F);
            Password.Location = new Point(143, 682);
            Password.MinimumSize = new Size(1, 16);
            Password.Name = "Password";
            Password.Padding = new Padding(5);
            Password.PasswordChar = '●';
            Password.ShowText = false;
            Password.Size = new Size(350, 36);
            Password.TabIndex = 22;
            Password.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // LblPassword
            // 
            LblPassword.AutoSize = true;
            LblPassword.Location = new Point(8, 687);
            LblPassword.Name = "LblPassword";
            LblPassword.Size = new Size(17, 24);
            LblPassword.TabIndex = 14;
            LblPassword.Text = "⌦";
            LblPassword.TextAlign = ContentAlignment.MiddleRight;
            // 
            // Username
            // 
            Username.FillColor = Color.FromArgb(240, 247, 247);
            Username.Font = new Font("Microsoft Sans Serif", 12F);
            Username.Location = new Point(143, 636);
            Username.MinimumSize = new Size(1, 16);
            Username.Name = "Username";
            Username.Padding = new Padding(5);
            Username.ShowText = false;
            Username.Size = new Size(350, 36);
            Username.TabIndex = 21;
            Username.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // LblUsername
            // 
            LblUsername.AutoSize = true;
            LblUsername.Location = new Point(8, 641);
            LblUsername.Name = "LblUsername";
            LblUsername.Size = new Size(17, 24);
            LblUsername.TabIndex = 12;
            LblUsername.Text = "⌦";
            LblUsername.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LblLogin
            // 
            LblLogin.AutoSize = true;
            LblLogin.Font = new Font("Microsoft Sans Serif", 12F);
            LblLogin.Location = new Point(18, 572);
            LblLogin.Name = "LblLogin";
            LblLogin.Size = new Size(17, 24);
            LblLogin.TabIndex = 11;
            LblLogin.Text = "⌦";
            // 
            // IntervalDetailMax
            // 
            IntervalDetailMax.FillColor = Color.FromArgb(240, 247, 247);
            IntervalDetailMax.Font = new Font("Microsoft Sans Serif", 12F);
            IntervalDetailMax.Location = new Point(266, 226);
            IntervalDetailMax.MinimumSize = new Size(1, 16);
            IntervalDetailMax.Name = "IntervalDetailMax";
            IntervalDetailMax.Padding = new Padding(5);
            IntervalDetailMax.RectColor = Color.FromArgb(0, 150, 136);
            IntervalDetailMax.ShowText = false;
            IntervalDetailMax.Size = new Size(155, 36);
            IntervalDetailMax.TabIndex = 8;
            IntervalDetailMax.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // uiLabel1
            // 
            uiLabel1.AutoSize = true;
            uiLabel1.Font = new Font("Microsoft Sans Serif", 12F);
            uiLabel1.Location = new Point(149, 232);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(17, 24);
            uiLabel1.TabIndex = 8;
            uiLabel1.Text = "űű";
            uiLabel1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LblSecond3
            // 
            LblSecond3.AutoSize = true;
            LblSecond3.Font = new Font("Microsoft Sans Serif", 12F);
            LblSecond3.Location = new Point(432, 232);
            LblSecond3.Name = "LblSecond3";
            LblSecond3.Size = new Size(17, 24);
            LblSecond3.TabIndex = 7;
            LblSecond3.Text = "űű";
            // 
            // IntervalDetailMin
            // 
            IntervalDetailMin.FillColor = Color.FromArgb(240, 247, 247);
            IntervalDetailMin.Font = new Font("Microsoft Sans Serif", 12F);
            IntervalDetailMin.Location = new Point(176, 226);
            IntervalDetailMin.MinimumSize = new Size(1, 16);
            IntervalDetailMin.Name = "IntervalDetailMin";
            IntervalDetailMin.Padding = new Padding(5);
            IntervalDetailMin.RectColor = Color.FromArgb(0, 150, 136);
            IntervalDetailMin.ShowText = false;
            IntervalDetailMin.Size = new Size(64, 36);
            IntervalDetailMin.TabIndex = 7;
            IntervalDetailMin.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // LblIntervalDetail
            // 
            LblIntervalDetail.AutoSize = true;
            LblIntervalDetail.Location = new Point(55, 233);
            LblIntervalDetail.Name = "LblIntervalDetail";
            LblIntervalDetail.Size = new Size(17, 24);
            LblIntervalDetail.TabIndex = 3;
            LblIntervalDetail.Text = "űű";
            LblIntervalDetail.TextAlign = ContentAlignment.MiddleRight;
            // 
            // IntervalNextPageMax
            // 
            IntervalNextPageMax.FillColor = Color.FromArgb(240, 247, 247);
            IntervalNextPageMax.Font = new Font("Microsoft Sans Serif", 12F);
            IntervalNextPageMax.Location = new Point(266, 181);
            IntervalNextPageMax.MinimumSize = new Size(1, 16);
            IntervalNextPageMax.Name = "IntervalNextPageMax";
            IntervalNextPageMax.Padding = new Padding(5);
            IntervalNextPageMax.RectColor = Color.FromArgb(0, 150, 136);
            IntervalNextPageMax.ShowText = false;
            IntervalNextPageMax.Size = new Size(155, 36);
            IntervalNextPageMax.TabIndex = 6;
            IntervalNextPageMax.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // uiLabel7
            // 
            uiLabel7.AutoSize = true;
            uiLabel7.Font = new Font("Microsoft Sans Serif", 12F);
            uiLabel7.Location = new Point(149, 187);
            uiLabel7.Name = "uiLabel7";
            uiLabel7.Size = new Size(17, 24);
            uiLabel7.TabIndex = 6;
            uiLabel7.Text = "űű";
            uiLabel7.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LblSecond2
            // 
            LblSecond2.AutoSize = true;
            LblSecond2.Font = new Font("Microsoft Sans Serif", 12F);
            LblSecond2.Location = new Point(432, 187);
            LblSecond2.Name = "LblSecond2";
            LblSecond2.Size = new Size(17, 24);
            LblSecond2.TabIndex = 5;
            LblSecond2.Text = "űű";
            // 
            // IntervalNextPageMin
            // 
            IntervalNextPageMin.FillColor = Color.FromArgb(240, 247, 247);
            IntervalNextPageMin.Font = new Font("Microsoft Sans Serif", 12F);
            IntervalNextPageMin.Location = new Point(176, 181);
            IntervalNextPageMin.MinimumSize = new Size(1, 16);
            IntervalNextPageMin.Name = "IntervalNextPageMin";
            IntervalNextPageMin.Padding = new Padding(5);
            IntervalNextPageMin.RectColor = Color.FromArgb(0, 150, 136);
            IntervalNextPageMin.ShowText = false;
            IntervalNextPageMin.Size = new Size(64, 36);
            IntervalNextPageMin.TabIndex = 5;
            IntervalNextPageMin.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // LblIntervalNextPage
            // 
            LblIntervalNextPage.AutoSize = true;
            LblIntervalNextPage.Location = new Point(54, 188);
            LblIntervalNextPage.Name = "LblIntervalNextPage";
            LblIntervalNextPage.Size = new Size(17, 24);
            LblIntervalNextPage.TabIndex = 2;
            LblIntervalNextPage.Text = "űű";
            LblIntervalNextPage.TextAlign = ContentAlignment.MiddleRight;
            // 
            // IntervalListMax
            // 
            IntervalListMax.FillColor = Color.FromArgb(240, 247, 247);
            IntervalListMax.Font = new Font("Microsoft Sans Serif", 12F);
            IntervalListMax.Location = new Point(266, 136);
            IntervalListMax.MinimumSize = new Size(1, 16);
            IntervalListMax.Name = "IntervalListMax";
            IntervalListMax.Padding = new Padding(5);
            IntervalListMax.RectColor = Color.FromArgb(0, 150, 136);
            IntervalListMax.ShowText = false;
            IntervalListMax.Size = new Size(155, 36);
            IntervalListMax.TabIndex = 5;
            IntervalListMax.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // uiLabel11
            // 
            uiLabel11.AutoSize = true;
            uiLabel11.Font = new Font("Microsoft Sans Serif", 12F);
            uiLabel11.Location = new Point(149, 142);
            uiLabel11.Name = "uiLabel11";
            uiLabel11.Size = new Size(17, 24);
            uiLabel11.TabIndex = 4;
            uiLabel11.Text = "űű";
            uiLabel11.TextAlign = ContentAlignment.MiddleRight;
            // 
            // LblSecond1
            // 
            LblSecond1.AutoSize = true;
            LblSecond1.Font = new Font("Microsoft Sans Serif", 12F);
            LblSecond1.Location = new Point(432, 142);
            LblSecond1.Name = "LblSecond1";
            LblSecond1.Size = new Size(17, 24);
            LblSecond1.TabIndex = 3;
            LblSecond1.Text = "űű";
            // 
            // IntervalListMin
            // 
            IntervalListMin.FillColor = Color.FromArgb(240, 247, 247);
            IntervalListMin.Font = new Font("Microsoft Sans Serif", 12F);
            IntervalListMin.Location = new Point(176, 136);
            IntervalListMin.MinimumSize = new Size(1, 16);
            IntervalListMin.Name = "IntervalListMin";
            IntervalListMin.Padding = new Padding(5);
            IntervalListMin.RectColor = Color.FromArgb(0, 150, 136);
            IntervalListMin.ShowText = false;
            IntervalListMin.Size = new Size(64, 36);
            IntervalListMin.TabIndex = 4;
            IntervalListMin.TextAlignment = ContentAlignment.MiddleLeft;
            // 
            // LblIntervalList
            // 
            LblIntervalList.AutoSize = true;
            LblIntervalList.Location = new Point(54, 143);
            LblIntervalList.Name = "LblIntervalList";
            LblIntervalList.Size = new Size(17, 24);
            LblIntervalList.TabIndex = 1;
            LblIntervalList.Text = "űű";
            LblIntervalList.TextAlign = ContentAlignment.MiddleRight;
            // 
            // TabFilters
            // 
            TabFilters.BackColor = Color.White;
            TabFilters.Controls.Add(FilterUrls);
            TabFilters.Controls.Add(LblFilterUrls);
            TabFilters.Location = new Point(0, 40);
            TabFilters.Name = "TabFilters";
            TabFilters.Padding = new Padding(0, 3, 0, 3);
            TabFilters.Size = new Size(798, 495);
            TabFilters.TabIndex = 1;
            TabFilters.Text = "tabPage2";
            // 
            // FilterUrls
            // 
            FilterUrls.FillColor = Color.FromArgb(240, 247, 247);
            FilterUrls.Location = new Point(22, 41);
            FilterUrls.MinimumSize = new Size(1, 16);
            FilterUrls.Multiline = true;
            FilterUrls.Name = "FilterUrls";
            FilterUrls.Padding = new Padding(5);
            FilterUrls.ShowText = false;
            FilterUrls.Size = new Size(752, 417);
            FilterUrls.TabIndex = 1;
            FilterUrls.TextAlignment = ContentAlignment.TopLeft;
            // 
            // LblFilterUrls
            // 
            LblFilterUrls.AutoSize = true;
            LblFilterUrls.Location = new Point(22, 11);
            LblFilterUrls.Name = "LblFilterUrls";
            LblFilterUrls.Size = new Size(17, 24);
            LblFilterUrls.TabIndex = 0;
            LblFilterUrls.Text = "űű";
            LblFilterUrls.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LblInterval
            // 
            LblInterval.AutoSize = true;
            LblInterval.Font = new Font("Microsoft Sans Serif", 12F);
            LblInterval.Location = new Point(31, 97);
            LblInterval.Name = "LblInterval";
            LblInterval.Size = new Size(17, 24);
            LblInterval.TabIndex = 1;
            LblInterval.Text = "űű";
            // 
            // LblOptions
            // 
            LblOptions.AutoSize = true;
            LblOptions.Font = new Font("Microsoft Sans Serif", 12F);
            LblOptions.Location = new Point(33, 53);
            LblOptions.Name = "LblOptions";
            LblOptions.Size = new Size(17, 24);
            LblOptions.TabIndex = 24;
            LblOptions.Text = "űű";
            // 
            // FrmIndotradingComSetting
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(800, 600);
            Controls.Add(Tab1);
            Controls.Add(LblOptions);
            Controls.Add(LblInterval);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "FrmIndotradingComSetting";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "⌦";
            Load += FrmIndotradingComSetting_Load;
            Controls.SetChildIndex(LblInterval, 0);
            Controls.SetChildIndex(LblOptions, 0);
            Controls.SetChildIndex(Tab1, 0);
            Tab1.ResumeLayout(false);
            TabOptions.ResumeLayout(false);
            TabOptions.PerformLayout();
            TabFilters.ResumeLayout(false);
            TabFilters.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Sunny.UI.UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;
    }
}
