/*
 * Edits the session's settings through the dialog's controls. The constructor keeps the result of
 * Cfg.Clone() and translates the labels. Load fills the controls through SetCfg, and only after
 * that does the phone prefix preview start reacting to edits. The phone format,
 * save-only-with-phone and phone prefix handlers write straight into Session.Cfg while the user
 * edits. OK copies every field into Session.Cfg through GetCfg, and closing any other way puts the
 * kept value back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmIndotradingComSetting : UIEditForm
    {
        private AppSession Session;

        /// <summary>
        /// Stays false until Load has run SetCfg, so the change events raised while the fields are
        /// first filled skip SetFilterPhoneInitial.
        /// </summary>
        bool SdhInit = false;

        readonly AppSettings OldCfg;

        public FrmIndotradingComSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;
            // Assigned back to Session.Cfg in OnFormClosed when IsOK is false, which also undoes
            // the edits the handlers wrote live.
            OldCfg = session.Cfg.Clone();

            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            App.TranslateForms.Add(this);
            TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes before OK is pressed; a cancel restores OldCfg.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (SdhInit) SetFilterPhoneInitial();
        }

        private void FrmIndotradingComSetting_Load(object sender, EventArgs e)
        {
            // SetCfg must run before SdhInit becomes true; the explicit call below then builds the
            // first preview once.
            SetCfg(Session.Cfg);
            SdhInit = true;

            SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only the controls take the defaults of a new AppSettings, but the handlers fired by
            // these assignments also write the phone format, checkbox and prefix into Session.Cfg.
            var cfg = new AppSettings();
            SetCfg(cfg);
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = cfg.Password;
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;

            // FindStringExact returns -1 when no item matches, which leaves no item selected.
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);

            if (!string.IsNullOrEmpty(cfg.Password))
                Password.Text = cfg.Password;

            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>OK writes the dialog's fields into the session's settings.</summary>
        protected override bool CheckData()
        {
            // Always returns true, so OK is never refused.
            GetCfg(Session.Cfg);
            return true;
        }

        /// <summary>Closed without OK, the session keeps the settings it had.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (!IsOK) Session.Cfg = OldCfg;
            base.OnFormClosed(e);
        }

        public void GetCfg(AppSettings cfg)
        {
            cfg.Username = Username.Text;
            cfg.Password = Password.Text;
            cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
            cfg.PhoneFormat = PhoneFormat.Text;
            cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;

            // A box whose text fails StringHelper.IsNumber leaves the matching cfg value as it
            // was; for example, "abc" keeps the old IntervalListMin.
            if (StringHelper.IsNumber(IntervalListMin.Text)) cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
            if (StringHelper.IsNumber(IntervalListMax.Text)) cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
            if (StringHelper.IsNumber(IntervalNextPageMin.Text)) cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
            if (StringHelper.IsNumber(IntervalNextPageMax.Text)) cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
            if (StringHelper.IsNumber(IntervalDetailMin.Text)) cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
            if (StringHelper.IsNumber(IntervalDetailMax.Text)) cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
            cfg.FilterUrls = FilterUrls.Text;
        }

        public void TranslateForm()
        {
            // e is the current language object; each control takes one of its properties, and the
            // title, options tab and options label share e.Options.
            var e = Sunny.UI.BaseConfig<CT>.Current;

            Text = e.Options;
            TabOptions.Text = e.Options;
            TabFilters.Text = e.Filters;

            LblLogin.Text = e.Login;
            LblUsername.Text = e.Username;
            LblPassword.Text = e.Password;

            LblOptions.Text = e.Options;
            IsSaveOnlyHasPhone.Text = e.IsSaveOnlyHasPhone;
            LblInterval.Text = e.Interval;
            LblIntervalList.Text = e.GetList;
            LblIntervalNextPage.Text = e.NextPage;
            LblIntervalDetail.Text = e.GetDetail;
            LblSecond1.Text = e.Seconds;
            LblSecond2.Text = e.Seconds;
            LblSecond3.Text = e.Seconds;

            LblFilterUrls.Text = e.FilterBlockedUrls;

            BtnReset.Text = e.ResetDefault;
        }

        public void SetFilterPhoneInitial()
        {
            var preview = "";

            try
            {
                // Asterisks are stripped from the input, and the stripped text is stored in the
                // session at once.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("*", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The prefix is the part of the format that StringHelper.GetBetween finds
                    // between '{' and '}'.
                    var prefix = StringHelper.GetBetween(PhoneFormat.Text, "{", "}");

                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
                    {
                        // StringSplitOptions.None keeps empty entries. With prefix "X", "812.813"
                        // gives the lines "X812 ..." and "X813 ...", and "812..813" adds a middle
                        // line "X ...".
                        var numbers = FilterPhoneInitial.Text.Split(new string[] { "." }, StringSplitOptions.None);

                        var listOfPhone = new List<string>();

                        foreach (var phoneNo in numbers)
                        {
                            listOfPhone.Add(prefix + phoneNo + " ...");
                        }

                        preview = string.Join(Environment.NewLine, listOfPhone);
                    }
                }
            }
            catch (Exception ex)
            {
                // preview is only set at the end of the try, so after an exception it stays empty.
                App.Debug("" + ex.Message, "");
            }

            // The info label always ends with two line breaks and the PhoneInitial text, even when
            // the preview is empty.
            FilterPhoneInitialInfo.Text = preview + Environment.NewLine + Environment.NewLine + BaseConfig<CT>.Current.PhoneInitial;
        }
    }
}
