/*
 * A modal dialog that asks for a name, filled in from the caller's value, and a multiline
 * introduction. Its labels and buttons get their text from MultiLanguage in the default language.
 * OK, or Enter since Btn_Ok is the AcceptButton, copies both boxes into the public fields and
 * closes with OK. Cancel or Esc closes through the button's own DialogResult and leaves the fields
 * empty.
 */
using System;
using System.Windows.Forms;
using MiviVia.Lang;

namespace MiviVia.UI
{
    /// <summary>
    /// Asks the name and the introduction of a sub-process template. The caller reads ReturnName
    /// and ReturnValue after ShowDialog returns OK.
    /// </summary>
    public class Introduction : Form
    {
        public string ReturnName = string.Empty;
        public string ReturnValue = string.Empty;

        private Label NameLabel;
        private TextBox NameText;
        private Label IntroductionLabel;
        private TextBox IntroductionText;
        private Button Btn_Ok;
        private Button Btn_Cancel;

        public Introduction(string name)
        {
            // This must run first, because the text lookups below write into controls that it
            // creates.
            InitializeComponent();
            this.Text = MultiLanguage.LoadSingle("Introductionforms", "Title", MultiLanguage.GetDefaultLanguage());
            this.NameLabel.Text = MultiLanguage.LoadSingle("Introductionforms", "NameLabel", MultiLanguage.GetDefaultLanguage());
            this.IntroductionLabel.Text = MultiLanguage.LoadSingle("Introductionforms", "IntroductionLabel", MultiLanguage.GetDefaultLanguage());
            this.Btn_Ok.Text = MultiLanguage.LoadSingle("Introductionforms", "Btn_Ok", MultiLanguage.GetDefaultLanguage());
            this.Btn_Cancel.Text = MultiLanguage.LoadSingle("Introductionforms", "Btn_Cancel", MultiLanguage.GetDefaultLanguage());
            this.NameText.Text = name;
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            // The text is copied here, before the dialog closes, so the fields still hold "" after
            // a cancel.
            ReturnName = NameText.Text;
            ReturnValue = IntroductionText.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.NameLabel = new Label();
            this.NameText = new TextBox();
            this.IntroductionLabel = new Label();
            this.IntroductionText = new TextBox();
            this.Btn_Ok = new Button();
            this.Btn_Cancel = new Button();
            this.SuspendLayout();

            this.NameLabel.AutoSize = true;
            this.NameLabel.Location = new System.Drawing.Point(12, 15);
            this.NameLabel.Name = "NameLabel";
            this.NameText.Location = new System.Drawing.Point(100, 12);
            this.NameText.Name = "NameText";
            this.NameText.Size = new System.Drawing.Size(260, 21);
            this.IntroductionLabel.AutoSize = true;
            this.IntroductionLabel.Location = new System.Drawing.Point(12, 45);
            this.IntroductionLabel.Name = "IntroductionLabel";
            this.IntroductionText.Location = new System.Drawing.Point(100, 42);
            this.IntroductionText.Multiline = true;
            this.IntroductionText.Name = "IntroductionText";
            this.IntroductionText.ScrollBars = ScrollBars.Vertical;
            this.IntroductionText.Size = new System.Drawing.Size(260, 120);
            this.Btn_Ok.Location = new System.Drawing.Point(204, 175);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(75, 28);
            this.Btn_Ok.Click += new EventHandler(this.Btn_Ok_Click);
            this.Btn_Cancel.DialogResult = DialogResult.Cancel;
            this.Btn_Cancel.Location = new System.Drawing.Point(285, 175);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 28);

            this.AcceptButton = this.Btn_Ok;
            this.CancelButton = this.Btn_Cancel;
            this.ClientSize = new System.Drawing.Size(374, 215);
            this.Controls.Add(this.NameLabel);
            this.Controls.Add(this.NameText);
            this.Controls.Add(this.IntroductionLabel);
            this.Controls.Add(this.IntroductionText);
            this.Controls.Add(this.Btn_Ok);
            this.Controls.Add(this.Btn_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Introduction";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
