// Stand-in for the SunnyUI control library (Sunny.UI), which is not served for this build: each control
// the tool's forms use, over the matching Windows Forms control. Designer-only properties are plain properties.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsalin.Shared.Extension;

namespace Sunny.UI
{
    public enum UIStyle { Custom, Blue, Green, Orange, Red, Gray }

    public enum UIDropDownStyle { DropDown, DropDownList }

    /// <summary>Settings object of type T, one instance per process.</summary>
    public class BaseConfig<T> where T : new()
    {
        /// <summary>
        /// This is just a new T with default values. Nothing is loaded from or saved to a file,
        /// unlike SunnyUI's config classes.
        /// </summary>
        public static T Current { get; } = new T();
    }

    public class UIForm : Form
    {
        public UIStyle Style { get; set; }

        /// <summary>Modal question with OK and Cancel; true when the user answers OK.</summary>
        public bool ShowAskDialog(string title, string message, UIStyle style, bool showMask) => ShowMessage(title, message, true);

        /// <summary>
        /// showMask is ignored, and the dialog is shown with an empty title.
        /// </summary>
        public void ShowWarningDialog(string message, bool showMask) => ShowMessage("", message, false);

        bool ShowMessage(string title, string message, bool ask)
        {
            using (var dialog = new Form { Text = title, Size = new Size(420, 170), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, ShowInTaskbar = false })
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(ask ? 200 : 300, 95) };
                dialog.Controls.Add(new Label { Name = "Message", Text = message, Location = new Point(15, 15), Size = new Size(380, 70) });
                dialog.Controls.Add(ok);
                if (ask) dialog.Controls.Add(new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(300, 95) });
                dialog.AcceptButton = ok;
                return dialog.ShowDialog(this) == DialogResult.OK;
            }
        }

        /// <summary>Applies the form's style colour to its background.</summary>
        public void Render()
        {
            BackColor = Style == UIStyle.Orange ? Color.FromArgb(255, 248, 240) : Color.White;
        }
    }

    /// <summary>A form with OK and Cancel at its foot; OK closes it only when <see cref="CheckData"/> agrees.</summary>
    public class UIEditForm : UIForm
    {
        readonly Panel footer = new Panel { Dock = DockStyle.Bottom, Height = 44 };
        readonly Button btnOK = new Button { Name = "btnOK", Text = "OK", Width = 100, Height = 32 };
        readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Width = 100, Height = 32 };

        public bool IsOK { get; private set; }

        public UIEditForm()
        {
            footer.Controls.Add(btnOK);
            footer.Controls.Add(btnCancel);
            footer.Resize += (s, e) =>
            {
                btnCancel.Location = new Point(footer.Width - 110, 6);
                btnOK.Location = new Point(footer.Width - 220, 6);
            };
            Controls.Add(footer);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (s, e) =>
            {
                if (!CheckData()) return;
                IsOK = true;
                DialogResult = DialogResult.OK;
            };
            btnCancel.Click += (s, e) => DialogResult = DialogResult.Cancel;
        }

        protected virtual bool CheckData() => true;
    }

    public class UIButton : Button
    {
        public int Radius { get; set; }
        public Font TipsFont { get; set; }
    }

    public class UISymbolButton : UIButton
    {
    }

    public class UICheckBox : CheckBox
    {
        public UIStyle Style { get; set; }
    }

    public class UILabel : Label
    {
    }

    public class UITextBox : TextBox
    {
        public Color FillColor { get; set; }
        public Color RectColor { get; set; }
        public bool ShowText { get; set; }

        public ContentAlignment TextAlignment
        {
            get => TextAlign == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            set => TextAlign = value == ContentAlignment.MiddleRight ? HorizontalAlignment.Right : HorizontalAlignment.Left;
        }
    }

    public class UIComboBox : ComboBox
    {
        public int SymbolArrow { get; set; }
        public int SymbolSize { get; set; }
        public string Watermark { get; set; }

        public new UIDropDownStyle DropDownStyle
        {
            get => base.DropDownStyle == ComboBoxStyle.DropDownList ? UIDropDownStyle.DropDownList : UIDropDownStyle.DropDown;
            set => base.DropDownStyle = value == UIDropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }

        public void AddCustomItem(string item) => Items.Add(item);
    }

    /// <summary>A checkable tree; its Text is the checked items, joined.</summary>
    public class UIComboTreeView : TreeView
    {
        public UIComboTreeView()
        {
            CheckBoxes = true;
        }

        public override string Text
        {
            get => string.Join("; ", TreeviewHelper.Descendants(Nodes).Where(n => n.Checked).Select(n => n.Text));
            set { }
        }
    }

    public class UISplitContainer : SplitContainer
    {
    }

    public class UITabControl : TabControl
    {
        public Color FillColor { get; set; }
        public Color FillColor2 { get; set; }
        public string MainPage { get; set; }
        public Font SelectedTabFont { get; set; }
        public UIStyle Style { get; set; }
        public Color TabBackColor { get; set; }
        public Color TabSelectedColor { get; set; }
        public Color TabUnSelectedForeColor { get; set; }
    }

    public class UIProcessBar : ProgressBar
    {
    }

    /// <summary>A busy mark; its Text shows what is awaited.</summary>
    public class UIProgressIndicator : Label
    {
        public UIProgressIndicator()
        {
            TextAlign = ContentAlignment.MiddleCenter;
            ForeColor = Color.FromArgb(0, 150, 136);
        }
    }

    public class UIContextMenuStrip : ContextMenuStrip
    {
    }

    public static class UIControlExtension
    {
        public static void ShowContextMenuStrip(this Control control, ContextMenuStrip menu, int x, int y)
        {
            menu.Show(control, new Point(x, y));
        }
    }

    /// <summary>A short-lived tip; shown here as a small window that closes by itself.</summary>
    public static class UIMessageTip
    {
        public static void ShowOk(string text)
        {
            var tip = new Form { Name = "UIMessageTip", Text = text, FormBorderStyle = FormBorderStyle.None, Size = new Size(260, 40), StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false, TopMost = true };
            tip.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.FromArgb(220, 255, 220) });
            var timer = new Timer { Interval = 1500 };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Close(); };
            tip.Show();
            timer.Start();
        }
    }
}
