/*
 * The main window keeps one tab page for each process and a matching ControlModuleClass in
 * ControlModuleList, in the same order. Because of that order, SelectedIndex is used directly as
 * the list index. The window fills the primary screen's working area and creates a first process
 * when it is shown. Save writes all processes to a .hi JSON file as one GlobalParameter holding
 * one ProjectData. Open reads such a file, aborts and clears the current processes, and rebuilds a
 * tab for each saved module.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using MiviVia.ControlModule.Module;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.Data;
using MiviVia.FileHelp;
using MiviVia.Lang;
using Newtonsoft.Json;

namespace MiviVia.UI
{
    /// <summary>
    /// The main window: a tab of processes, each a TabPage given to a ControlModuleClass.
    /// </summary>
    public class MainForm : Form
    {
        public TabControl tabControl_process;
        /// <summary>
        /// Entries line up with tabControl_process.TabPages by index. NewProcess, OpenProcesses and
        /// CloseProcesses change both together, so a page added or removed on one side alone would
        /// make the SelectedIndex lookups pick the wrong process.
        /// </summary>
        public List<ControlModuleClass> ControlModuleList = new List<ControlModuleClass>();
        private ToolStrip toolStrip_main;
        private ToolStripDropDownButton toolStripDropDownButton_tool;
        private ToolStripMenuItem toolStripMenuItem_new;
        private ToolStripMenuItem toolStripMenuItem_open;
        private ToolStripMenuItem toolStripMenuItem_save;
        private ToolStripMenuItem toolStripMenuItem_combine;
        private ToolStripMenuItem toolStripMenuItem_offline;
        private ToolStripDropDownButton toolStripDropDownButton_template;
        private ToolStripDropDownButton toolStripDropDownButton_language;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The language menu lists every *.xml file in the "Lang" folder under the working
        /// directory, except "readme". The tab area is sized from the client area after Bounds is
        /// set and is anchored on all sides, so it follows later resizes.
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStrip_main = new ToolStrip();
            this.toolStripDropDownButton_tool = new ToolStripDropDownButton();
            this.toolStripMenuItem_new = new ToolStripMenuItem("新建流程", null, toolStripMenuItem_new_Click, "toolStripMenuItem_new");
            this.toolStripMenuItem_open = new ToolStripMenuItem("打开", null, toolStripMenuItem_open_Click, "toolStripMenuItem_open");
            this.toolStripMenuItem_save = new ToolStripMenuItem("保存", null, toolStripMenuItem_save_Click, "toolStripMenuItem_save");
            this.toolStripMenuItem_combine = new ToolStripMenuItem("合并与拆分", null, toolStripMenuItem_combine_Click, "toolStripMenuItem_combine");
            this.toolStripMenuItem_offline = new ToolStripMenuItem("离线下载", null, toolStripMenuItem_offline_Click, "toolStripMenuItem_offline");
            this.toolStripDropDownButton_template = new ToolStripDropDownButton();
            this.toolStripDropDownButton_language = new ToolStripDropDownButton();
            this.tabControl_process = new TabControl();
            this.toolStripDropDownButton_tool.Name = "toolStripDropDownButton_tool";
            this.toolStripDropDownButton_tool.Text = "文件";
            this.toolStripDropDownButton_tool.DropDownItems.AddRange(new ToolStripItem[] {
                toolStripMenuItem_new, toolStripMenuItem_open, toolStripMenuItem_save, toolStripMenuItem_combine, toolStripMenuItem_offline });
            this.toolStripDropDownButton_template.Name = "toolStripDropDownButton_template";
            this.toolStripDropDownButton_template.Text = "模板";
            this.toolStripDropDownButton_template.DropDownOpening += toolStripDropDownButton_template_DropDownOpening;
            this.toolStripDropDownButton_language.Name = "toolStripDropDownButton_language";
            this.toolStripDropDownButton_language.Text = "Language";
            foreach (string file in Directory.GetFiles("Lang", "*.xml"))
            {
                string language = Path.GetFileNameWithoutExtension(file);
                if (language != "readme")
                    this.toolStripDropDownButton_language.DropDownItems.Add(language, null, language_Click);
            }
            this.toolStrip_main.Name = "toolStrip_main";
            this.toolStrip_main.Items.AddRange(new ToolStripItem[] { toolStripDropDownButton_tool, toolStripDropDownButton_template, toolStripDropDownButton_language });
            this.StartPosition = FormStartPosition.Manual;
            this.Bounds = Screen.PrimaryScreen.WorkingArea;
            this.tabControl_process.Name = "tabControl_process";
            this.tabControl_process.Location = new System.Drawing.Point(0, 28);
            this.tabControl_process.Size = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - 28);
            this.tabControl_process.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.Name = "MainForm";
            this.Text = "MiviVia";
            this.Controls.Add(this.tabControl_process);
            this.Controls.Add(this.toolStrip_main);
            this.FormClosing += MainForm_FormClosing;
            this.Shown += (s, e) => NewProcess();
        }

        /// <summary>
        /// A new process tab with its start and end blocks.
        /// </summary>
        public ControlModuleClass NewProcess()
        {
            // The tab lays itself out once, from the size it is given: the window's whole tab area.
            TabPage tabpage = new TabPage();
            tabpage.Size = tabControl_process.DisplayRectangle.Size;
            // The name counts the open processes: with two open, the new one becomes "process3".
            tabpage.Name = "process" + (ControlModuleList.Count + 1);
            tabpage.Text = tabpage.Name;
            tabControl_process.TabPages.Add(tabpage);
            ControlModuleClass cm = new ControlModuleClass(tabpage);
            // The id and processName both take the tab name, and offline download later names its
            // file after processName.
            cm.ControlModuleid = tabpage.Name;
            cm.processName = tabpage.Name;
            ControlModuleList.Add(cm);
            // The page is selected only after the module is in the list, so its index already
            // matches.
            tabControl_process.SelectedTab = tabpage;
            return cm;
        }

        /// <summary>
        /// Writes every open process into one .hi file, as combineandsplit does.
        /// </summary>
        public void SaveProcesses(string path)
        {
            // One project holds every open process in list order; hi_svae_path also records the
            // target path inside the saved file.
            GlobalParameter global = new GlobalParameter();
            ProjectData project = new ProjectData();
            foreach (ControlModuleClass cm in ControlModuleList)
                project.ControlModuleDataList.Add(cm.SaveData());
            global.ProjectDataList.Add(project);
            global.hi_svae_path = path;
            ConfigHelp.save_config_file(path, JsonConvert.SerializeObject(global));
        }

        /// <summary>
        /// Replaces the open processes with those of a .hi file.
        /// </summary>
        public void OpenProcesses(string path)
        {
            // Reading and parsing happen before CloseProcesses, so an unreadable file throws
            // (shown by the open handler) while the current processes are still untouched. Only
            // the first project of the file is loaded.
            GlobalParameter global = JsonConvert.DeserializeObject<GlobalParameter>(combineandsplit.LoadParameter(path));
            CloseProcesses();
            foreach (ControlModuleData Cms in global.ProjectDataList[0].ControlModuleDataList)
            {
                // The module is given the same tab area size that NewProcess uses and comes back
                // with its own TabPage, Tab_change, which is added here.
                ControlModuleClass cm = combineandsplit.LoadControlModule(Cms, tabControl_process.DisplayRectangle.Size);
                tabControl_process.TabPages.Add(cm.Tab_change);
                ControlModuleList.Add(cm);
            }
        }

        private void CloseProcesses()
        {
            // ModuleThreadAdort is called on each module before the list and pages are dropped, as
            // on closing the window.
            foreach (ControlModuleClass cm in ControlModuleList)
                cm.ModuleThreadAdort();
            ControlModuleList.Clear();
            // Under Mono, clearing the pages while one of them holds the focus throws.
            tabControl_process.Focus();
            tabControl_process.TabPages.Clear();
        }

        private void toolStripMenuItem_new_Click(object sender, EventArgs e)
        {
            NewProcess();
        }

        private void toolStripMenuItem_open_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "processfile（*.hi）|*.hi";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    OpenProcesses(openFileDialog.FileName);
                }
                catch (Exception c)
                {
                    MessageBox.Show(c.ToString());
                }
            }
        }

        private void toolStripMenuItem_save_Click(object sender, EventArgs e)
        {
            SaveFileDialog sf = new SaveFileDialog();
            sf.Filter = "data（*.hi）|*.hi";
            if (sf.ShowDialog() == DialogResult.OK)
                SaveProcesses(sf.FileName);
        }

        private void toolStripMenuItem_combine_Click(object sender, EventArgs e)
        {
            new combineandsplit(ControlModuleList).ShowDialog();
        }

        private void toolStripMenuItem_offline_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no tab exists; otherwise it is the process's index in
            // ControlModuleList.
            int index = tabControl_process.SelectedIndex;
            if (index < 0)
                return;
            ControlModuleClass cm = ControlModuleList[index];
            string json = JsonConvert.SerializeObject(cm.SaveData());
            // Both keys must be present in the application config: a missing port value makes
            // int.Parse throw here, outside any try.
            string ip = ConfigurationManager.AppSettings["OfflineControllerIp"];
            int port = int.Parse(ConfigurationManager.AppSettings["OfflineControllerPort"]);
            // Only the selected process is sent, as the JSON of its SaveData, under a name such as
            // "process1.hi".
            new OfflineRobotForm(cm.processName + ".hi", json, ip, port).ShowDialog();
        }

        /// <summary>
        /// Lists the templates that "save as template" wrote, by name.
        /// </summary>
        private void toolStripDropDownButton_template_DropDownOpening(object sender, EventArgs e)
        {
            // The list is rebuilt on each opening, so templates saved since the last opening
            // appear. "subprocess.template" is looked up in the working directory.
            toolStripDropDownButton_template.DropDownItems.Clear();
            if (!File.Exists("subprocess.template"))
                return;
            TemplateSubprocessData data = JsonConvert.DeserializeObject<TemplateSubprocessData>(combineandsplit.LoadParameter("subprocess.template"));
            foreach (TemplateSubprocess temp in data.templateSubprocesseslist)
                toolStripDropDownButton_template.DropDownItems.Add(temp.Name, null, template_Click).Tag = temp;
        }

        /// <summary>
        /// Adds the chosen template to the selected process as a new sub-process block, at a free
        /// spot of its canvas.
        /// </summary>
        private void template_Click(object sender, EventArgs e)
        {
            int index = tabControl_process.SelectedIndex;
            if (index < 0)
                return;
            ControlModuleClass cm = ControlModuleList[index];
            Recombinationproperty prop = new Recombinationproperty();
            // p is passed by ref, so Loction receives the position after Obstacle_avoidance has
            // moved it; Loction also turns a negative X into 10.
            System.Drawing.Point p = new System.Drawing.Point(20, 20);
            cm.Obstacle_avoidance(ref p);
            prop.Loction = p;
            cm.RecombinationModule(prop, "RC", "Template", (TemplateSubprocess)((ToolStripItem)sender).Tag);
        }

        private void language_Click(object sender, EventArgs e)
        {
            string language = ((ToolStripItem)sender).Text;
            // The default is set first because other windows look their texts up through
            // GetDefaultLanguage. Then this window and each process are relabelled at once.
            MultiLanguage.SetDefaultLanguage(language);
            MultiLanguage.LoadLanguage(this, language);
            foreach (ControlModuleClass cm in ControlModuleList)
                MultiLanguage.LoadLanguage(cm, language);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every process gets the same ModuleThreadAdort call that CloseProcesses makes.
            foreach (ControlModuleClass cm in ControlModuleList)
                cm.ModuleThreadAdort();
        }
    }
}
