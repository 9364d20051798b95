/*
 * A modal editor window for one script block. The PythonScriptControl, built from the owning
 * ControlModuleClass and the block id, fills the window above a bottom strip of buttons. OK reads
 * the code from the control into a new ReturnPythonScriptValue, and Cancel only sets DialogResult.
 * FormClosing calls CloseProcess on every way out, including after OK.
 */
using System;
using System.Windows.Forms;
using MiviVia.ControlModule.Module;
using MiviVia.ControlModule.MyControl;
using MiviVia.Lang;

namespace MiviVia.UI
{
    /// <summary>
    /// Hosts the script editor of one Python script block. On OK, returnvalue.PythonScript holds
    /// the code read back from the editor; returnvalue stays null otherwise.
    /// </summary>
    public class PythonScript : Form
    {
        public ReturnPythonScriptValue returnvalue;

        private PythonScriptControl pythonScriptControl;
        private Panel panel_button;
        private Button Btn_Ok;
        private Button Btn_Cancel;

        public PythonScript(ControlModuleClass parent, string id)
        {
            // The parent and id go into InitializeComponent because the editor control is created
            // there. The button texts below need those buttons to exist already.
            InitializeComponent(parent, id);
            this.Text = MultiLanguage.LoadSingle("PythonScriptforms", "Title", MultiLanguage.GetDefaultLanguage());
            this.Btn_Ok.Text = MultiLanguage.LoadSingle("PythonScriptforms", "Btn_Ok", MultiLanguage.GetDefaultLanguage());
            this.Btn_Cancel.Text = MultiLanguage.LoadSingle("PythonScriptforms", "Btn_Cancel", MultiLanguage.GetDefaultLanguage());
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            returnvalue = new ReturnPythonScriptValue();
            // The code is read while the editor is still live, before the window closes and
            // FormClosing runs CloseProcess.
            returnvalue.PythonScript = pythonScriptControl.PythonEditerReadCode();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Stops the consoles the editor started, whichever way the window closes.
        /// </summary>
        private void PythonScript_FormClosing(object sender, FormClosingEventArgs e)
        {
            pythonScriptControl.CloseProcess();
        }

        /// <summary>
        /// The button positions are fixed for the 1366-wide client size and keep the default
        /// top-left anchor, so they do not follow a resize.
        /// </summary>
        private void InitializeComponent(ControlModuleClass parent, string id)
        {
            this.pythonScriptControl = new PythonScriptControl(parent, id);
            this.panel_button = new Panel();
            this.Btn_Ok = new Button();
            this.Btn_Cancel = new Button();
            this.SuspendLayout();

            this.pythonScriptControl.Dock = DockStyle.Fill;
            this.Btn_Ok.Location = new System.Drawing.Point(1190, 8);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(75, 28);
            this.Btn_Ok.Click += new EventHandler(this.Btn_Ok_Click);
            this.Btn_Cancel.DialogResult = DialogResult.Cancel;
            this.Btn_Cancel.Location = new System.Drawing.Point(1275, 8);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(75, 28);
            this.panel_button.Controls.Add(this.Btn_Ok);
            this.panel_button.Controls.Add(this.Btn_Cancel);
            this.panel_button.Dock = DockStyle.Bottom;
            this.panel_button.Height = 44;
            this.panel_button.Name = "panel_button";

            this.ClientSize = new System.Drawing.Size(1366, 747);
            this.Controls.Add(this.pythonScriptControl);
            this.Controls.Add(this.panel_button);
            this.Name = "PythonScript";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosing += new FormClosingEventHandler(this.PythonScript_FormClosing);
            this.ResumeLayout(false);
        }
    }

    public class ReturnPythonScriptValue
    {
        /// <summary>
        /// The value starts as "" rather than null, so a caller that gets this object always has a
        /// string unless it is set to null.
        /// </summary>
        private string _PythonScript = string.Empty;
        public string PythonScript
        {
            get { return _PythonScript; }
            set { _PythonScript = value; }
        }
    }
}
