/*
 * Lets the user split processes out of the project passed in and combine processes from two saved
 * .hi files, writing the chosen ones to a new .hi file as JSON. Each area keeps a list of process
 * modules and a matching list of check boxes, which showprocess builds in a panel with one box per
 * module, named by the module's id. When saving, the module lists are walked and each module whose
 * box is ticked is matched by id and serialized into a fresh GlobalParameter holding one project.
 * The split area uses global and the combine area uses global_other, and each remembers the path
 * it last saved to.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MiviVia.ControlModule.Module;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System;
using Newtonsoft.Json;
using MiviVia.Data;
using MiviVia.Lang;
using MiviVia.FileHelp;
namespace MiviVia.UI
{
    public partial class combineandsplit : Form
    {
        /// <summary>
        /// CS1 holds the project's own modules and is replaced by the constructor's list, while CS2
        /// and CS3 hold modules built from the first and second browsed files. The starting
        /// capacity of 5 is only an initial size and sets no limit.
        /// </summary>
        private List<ControlModuleClass> ControlModuleList_CS1 = new List<ControlModuleClass>(5);
        private List<ControlModuleClass> ControlModuleList_CS2 = new List<ControlModuleClass>(5);
        private List<ControlModuleClass> ControlModuleList_CS3 = new List<ControlModuleClass>(5);
        /// <summary>
        /// Each box list is rebuilt by showprocess for its module list, with one box per module,
        /// and each box's Name is that module's ControlModuleid.
        /// </summary>
        private List<CheckBox> ProcessnameList1 = new List<CheckBox>();
        private List<CheckBox> ProcessnameList2 = new List<CheckBox>();
        private List<CheckBox> ProcessnameList3 = new List<CheckBox>();

        /// <summary>
        /// These hold the last built split output and combine output, and each carries its own
        /// remembered save path, so the two areas never write to each other's file.
        /// </summary>
        MiviVia.Data.GlobalParameter global = new MiviVia.Data.GlobalParameter();
        MiviVia.Data.GlobalParameter global_other = new MiviVia.Data.GlobalParameter();
        public combineandsplit(List<ControlModuleClass> LCM)
        {
            InitializeComponent();
            this.backgroundImage(this, @"picture/subprocess-other.png");
            this.backgroundImage(this.btn_close, @"picture/close.png");
            // The caller's list is held by reference, not copied, so the split area shows its
            // modules as they stand when the form loads.
            ControlModuleList_CS1 = LCM;
            this.label1.Text = string.Format(MultiLanguage.LoadSingle("combineandsplitforms", "Project", MultiLanguage.GetDefaultLanguage()), 1);
            this.label2.Text = string.Format(MultiLanguage.LoadSingle("combineandsplitforms", "Project", MultiLanguage.GetDefaultLanguage()), 2);
            this.groupBox_split.Text = MultiLanguage.LoadSingle("combineandsplitforms", "Sqit", MultiLanguage.GetDefaultLanguage());
            this.groupBox2.Text = MultiLanguage.LoadSingle("combineandsplitforms", "Combine", MultiLanguage.GetDefaultLanguage());
            this.groupBox_process1.Text = MultiLanguage.LoadSingle("combineandsplitforms", "ProcessSelect", MultiLanguage.GetDefaultLanguage());
            this.groupBox_process2.Text = MultiLanguage.LoadSingle("combineandsplitforms", "ProcessSelect", MultiLanguage.GetDefaultLanguage());
            this.groupBox_process3.Text = MultiLanguage.LoadSingle("combineandsplitforms", "ProcessSelect", MultiLanguage.GetDefaultLanguage());
            this.but_savespit.Text = MultiLanguage.LoadSingle("combineandsplitforms", "OtherSave", MultiLanguage.GetDefaultLanguage());
            this.but_savecombine.Text = MultiLanguage.LoadSingle("combineandsplitforms", "OtherSave", MultiLanguage.GetDefaultLanguage());
            this.but_find_one.Text = MultiLanguage.LoadSingle("combineandsplitforms", "Explore", MultiLanguage.GetDefaultLanguage());
            this.but_find_two.Text = MultiLanguage.LoadSingle("combineandsplitforms", "Explore", MultiLanguage.GetDefaultLanguage());
        }
        /// <summary>
        /// Loads the image from a path relative to the current working directory and gives the
        /// control a region shaped by that image. A missing file throws from Image.FromFile.
        /// </summary>
        private void backgroundImage(Control obj, string Path)
        {
            Image image = Image.FromFile(Path);
            // Stretched to the control, which InitializeComponent scaled to this system's font, so
            // the shape still holds the controls where that font differs from the designer's.
            Bitmap bitmap = new Bitmap(image, obj.ClientSize.Width, obj.ClientSize.Height);
            MiviVia.ControlModule.MyControl.BitmapRegion.CreateControlRegion(obj, bitmap);
        }
        private void combineandsplit_Load(object sender, EventArgs e)
        {
            // Only the split area is filled on load. The two combine panels stay empty until a
            // file is browsed.
            this.showprocess(ControlModuleList_CS1,ProcessnameList1,panel1,1);
        }
        /// <summary>
        /// Clears the box list and the panel, then adds one unticked box per module, four to a row,
        /// 200 pixels apart across and 50 down. For example, i = 5 gives x = 5 % 4 * 200 + 10 = 210
        /// and y = 5 / 4 * 50 + 20 = 70. The type value, 1, 2 or 3, picks which list's handler is
        /// attached, and any other value attaches none.
        /// </summary>
        private void showprocess(List<ControlModuleClass> LCMC,List<CheckBox> checkList,Panel Group,int type)
        {
            checkList.Clear();
            Group.Controls.Clear();
            for (int i = 0; i < LCMC.Count; i++)
            {
                checkList.Add(new CheckBox());
                checkList[i].Text = LCMC[i].processName;
                checkList[i].Name = LCMC[i].ControlModuleid;
                checkList[i].Checked = false;
                checkList[i].Width = 200;
                checkList[i].Location = new Point(i % 4 * 200 + 10, (i / 4) * 50 + 20);
                switch(type)
                {
                    case 1:
                        checkList[i].CheckedChanged += new System.EventHandler(check1_checkedchanged);
                        break;
                                
                    case 2:
                        checkList[i].CheckedChanged += new System.EventHandler(check2_checkedchanged);
                        break;
                    case 3:
                        checkList[i].CheckedChanged += new System.EventHandler(check3_checkedchanged);
                        break;
                }
                Group.Controls.Add(checkList[i]);
            }
        }
        /// <summary>
        /// Finds the first box in list 1 whose Name equals the sender's Name and copies the
        /// sender's state to it. When two modules share an id, that first box is the one the save
        /// step reads for both.
        /// </summary>
        private void check1_checkedchanged(object sender, EventArgs e)
        {
            CheckBox check = (CheckBox)sender;
            ProcessnameList1.Find(item => item.Name == check.Name).Checked = check.Checked;
        }
        private void check2_checkedchanged(object sender, EventArgs e)
        {
            CheckBox check = (CheckBox)sender;
            ProcessnameList2.Find(item => item.Name == check.Name).Checked = check.Checked;
        }
        private void check3_checkedchanged(object sender, EventArgs e)
        {
            CheckBox check = (CheckBox)sender;
            ProcessnameList3.Find(item => item.Name == check.Name).Checked = check.Checked;
        }
        /// <summary>
        /// The query is lazy, and Any only checks that at least one split box is ticked. With none
        /// ticked it shows a message and nothing is saved.
        /// </summary>
        private void but_savespit_Click(object sender, EventArgs e)
        {
            var whichsel = from ck in ProcessnameList1
                           where ck.Checked == true
                           select new
                           {
                               ck,
                               isSelect = ck.Checked,
                           };
            if (!whichsel.Any())
            {
                MessageBox.Show(MultiLanguage.LoadSingle("combineandsplitforms", "Messageone", MultiLanguage.GetDefaultLanguage()));
                return;
            }
            sync_view2data(false);
            // Once a path has been stored, later clicks rewrite that file without asking. The
            // dialog appears only while the stored path is the empty string.
            if (global.hi_svae_path != "")
            {
                save_json_for_hi(global.hi_svae_path);
                MessageBox.Show(MultiLanguage.LoadSingle("combineandsplitforms", "Messagetwo", MultiLanguage.GetDefaultLanguage()));
            }
             else
            {
               
                SaveFileDialog sf = new SaveFileDialog();
                //设置文件类型
                sf.Filter = "data（*.hi）|*.hi";
                sf.Title = MultiLanguage.LoadSingle("combineandsplitforms", "SaveTitle", MultiLanguage.GetDefaultLanguage());
                // If the dialog is cancelled, no path is stored and nothing is written. The
                // rebuilt global is still kept.
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    string file_path = sf.FileName;
                    global.hi_svae_path = file_path;
                    save_json_for_hi(file_path);
                    MessageBox.Show(MultiLanguage.LoadSingle("combineandsplitforms", "Messagetwo", MultiLanguage.GetDefaultLanguage()));
                }
            }                
        }
        /// <summary>
        /// Writes the whole of global, including its stored save path, as JSON text through
        /// ConfigHelp.
        /// </summary>
        private void save_json_for_hi(string path)
        {
            string result = JsonConvert.SerializeObject(global);
            ConfigHelp.save_config_file(path, result);
        }
        /// <summary>
        /// Replaces global with a new GlobalParameter that carries over only the save path and gets
        /// a single project of the ticked modules. Any other field has whatever value the
        /// GlobalParameter constructor gives it.
        /// </summary>
        private void sync_view2data(bool check_error)
        {
            MiviVia.Data.GlobalParameter global = new MiviVia.Data.GlobalParameter();
            global.hi_svae_path = this.global.hi_svae_path;
            global.ProjectDataList = GetProjectDataList();
            this.global = global;
        }
        /// <summary>
        /// Always returns a list holding exactly one project, even if that project has no modules.
        /// </summary>
        private List<ProjectData> GetProjectDataList()
        {
            MiviVia.Data.ProjectData project = new MiviVia.Data.ProjectData();
            List<MiviVia.Data.ProjectData> projectlist = new List<MiviVia.Data.ProjectData>();
            project.ControlModuleDataList = GetControlModuleDataList();
            projectlist.Add(project);
            return projectlist;
        }

        /// <summary>
        /// Keeps the order of ControlModuleList_CS1. Each module is looked up by its id among the
        /// boxes. That lookup returns null, and then throws, if a module has no box, so the box
        /// list must have been built from this same module list.
        /// </summary>
        private List<ControlModuleData> GetControlModuleDataList()
        {
            List<ControlModuleData> ControlModuleDataLists = new List<ControlModuleData>();
            foreach (var CM in this.ControlModuleList_CS1)
            {
                if (ProcessnameList1.Find(item => item.Name == CM.ControlModuleid).Checked)
               ControlModuleDataLists.Add(CM.SaveData());
            }
            return ControlModuleDataLists;
        }

        /// <summary>
        /// Parses the file as a GlobalParameter and takes modules from the first project only.
        /// Reading and parsing happen before the try, so errors there are not shown by the catch
        /// below it.
        /// </summary>
        private void but_find_one_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            //Filter属性用于过滤文件后缀名    
            openFileDialog.Filter = "processfile（*.hi）|*.hi";
            openFileDialog.Multiselect = false;
            openFileDialog.Title = MultiLanguage.LoadSingle("combineandsplitforms", "OpenTitle", MultiLanguage.GetDefaultLanguage());
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string file_path = openFileDialog.FileName;
                textBox_addr_one.Text = file_path;
                string data = LoadParameter(file_path);
                MiviVia.Data.GlobalParameter global = JsonConvert.DeserializeObject<MiviVia.Data.GlobalParameter>(data);
                global.hi_svae_path = file_path;
                try
                {
                   
                        // Project 1's module list is emptied before the count check, so a file
                        // with no modules leaves this panel empty.
                        ControlModuleList_CS2.Clear();

                    // An empty ProjectDataList throws here, and the catch below shows that error
                    // in a message box.
                    if (global.ProjectDataList[0].ControlModuleDataList.Count > 0)
                    {

                        foreach (var Cms in global.ProjectDataList[0].ControlModuleDataList)
                        {

                            MiviVia.ControlModule.Module.ControlModuleClass cm = LoadControlModule(Cms);
                            // Called on each rebuilt module before it is added to the list.
                            cm.ModuleThreadAdort();
                            ControlModuleList_CS2.Add(cm);
                        }
                    }
                    // Rebuilding the boxes unticks every box for project 1. The combine output
                    // only changes on the next save.
                    showprocess(ControlModuleList_CS2, ProcessnameList2, panel2, 2);
               }
                catch(Exception c)
                {
                    MessageBox.Show(c.ToString());
                }

            }
        }
        /// <summary>
        /// Works like the project 1 loader, except that the old modules are cleared only inside the
        /// count check.
        /// </summary>
        private void but_find_two_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            //Filter属性用于过滤文件后缀名    
            openFileDialog.Filter = "程序文件（*.hi）|*.hi";
            openFileDialog.Multiselect = false;
            openFileDialog.Title = MultiLanguage.LoadSingle("combineandsplitforms", "OpenTitle", MultiLanguage.GetDefaultLanguage());
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string file_path = openFileDialog.FileName;
                textBox_addr_two.Text = file_path;
                string data = LoadParameter(file_path);
                MiviVia.Data.GlobalParameter global = JsonConvert.DeserializeObject<MiviVia.Data.GlobalParameter>(data);
                global.hi_svae_path = file_path;
                try
                {
                    if (global.ProjectDataList[0].ControlModuleDataList.Count > 0)
                    {
                        // Because this clear sits inside the count check, a file with no modules
                        // leaves the modules from the previously browsed second file listed.
                        ControlModuleList_CS3.Clear();
                        foreach (var Cms in global.ProjectDataList[0].ControlModuleDataList)
                        {

                            MiviVia.ControlModule.Module.ControlModuleClass cm = LoadControlModule(Cms);
                            cm.ModuleThreadAdort();
                            ControlModuleList_CS3.Add(cm);
                        }
                    }
                    showprocess(ControlModuleList_CS3, ProcessnameList3, panel3, 3);
                }
                catch (Exception c)
                {
                    MessageBox.Show(c.ToString());
                }
            }
        }
        /// <summary>
        /// Saving is allowed when at least one box is ticked in either combine panel. The check
        /// does not look at the split area.
        /// </summary>
        private void but_savecombine_Click(object sender, EventArgs e)
        {
            var whichsel1 = from ck in ProcessnameList2
                            where ck.Checked == true
                            select new
                            {
                                ck,
                                isSelect = ck.Checked,
                            };
            var whichsel2 = from ck in ProcessnameList3
                            where ck.Checked == true
                            select new
                            {
                                ck,
                                isSelect = ck.Checked,
                            };
            if (!whichsel1.Any() && !whichsel2.Any())
            {

                MessageBox.Show(MultiLanguage.LoadSingle("combineandsplitforms", "Messageone", MultiLanguage.GetDefaultLanguage()));
                return;
            }
            sync_view2data_other();
            // Same path rule as the split save, but using global_other. After a first Save As,
            // later combine saves overwrite that file without a dialog.
            if (global_other.hi_svae_path != "")
            {
                save_json_for_hi_other(global_other.hi_svae_path);
                MessageBox.Show(MultiLanguage.LoadSingle("combineandsplitforms", "Messagetwo", MultiLanguage.GetDefaultLanguage()));
            }
            else
            {

                SaveFileDialog sf = new SaveFileDialog();
                //设置文件类型
                sf.Filter = "程序文件（*.hi）|*.hi";
                sf.Title = MultiLanguage.LoadSingle("combineandsplitforms", "SaveTitle", MultiLanguage.GetDefaultLanguage());
                if (sf.ShowDialog() == DialogResult.OK)
                {
                    string file_path = sf.FileName;
                    global_other.hi_svae_path = file_path;
                    save_json_for_hi_other(file_path);
                    MessageBox.Show(MultiLanguage.LoadSingle("combineandsplitforms", "Messagetwo", MultiLanguage.GetDefaultLanguage()));
                }
            }

        }
        /// <summary>
        /// Writes the whole of global_other, including its stored save path, as JSON text.
        /// </summary>
        private void save_json_for_hi_other(string path)
        {
            string result = JsonConvert.SerializeObject(global_other);
            ConfigHelp.save_config_file(path, result);
        }
        /// <summary>
        /// Rebuilds global_other from the ticked combine modules and carries over only its save
        /// path.
        /// </summary>
        private void sync_view2data_other()
        {
            MiviVia.Data.GlobalParameter global = new MiviVia.Data.GlobalParameter();
            global.hi_svae_path = this.global_other.hi_svae_path;
            global.ProjectDataList = GetProjectDataList_other();
            global_other = global;
        }
        private List<ProjectData> GetProjectDataList_other()
        {
            MiviVia.Data.ProjectData project = new MiviVia.Data.ProjectData();
            List<MiviVia.Data.ProjectData> projectlist = new List<MiviVia.Data.ProjectData>();
            project.ControlModuleDataList = GetControlModuleDataList_other();
            projectlist.Add(project);
            return projectlist;
        }

        /// <summary>
        /// Ticked modules from the first file come first, then those from the second, each in its
        /// file's order. If both files hold the same ids, both copies go into the output.
        /// </summary>
        private List<ControlModuleData> GetControlModuleDataList_other()
        {
            List<ControlModuleData> ControlModuleDataLists = new List<ControlModuleData>();
            foreach (var CM in this.ControlModuleList_CS2)
            {
                if (ProcessnameList2.Find(item => item.Name == CM.ControlModuleid).Checked)
                    ControlModuleDataLists.Add(CM.SaveData());
            }
            foreach (var CM in this.ControlModuleList_CS3)
            {
                if (ProcessnameList3.Find(item => item.Name == CM.ControlModuleid).Checked)
                    ControlModuleDataLists.Add(CM.SaveData());
            }
            return ControlModuleDataLists;        
         }
        /// <summary>
        /// Builds a process tab and its ControlModuleClass from one stored process; the tab lays
        /// itself out once, at the given size (the main window's tab area) or at this form's.
        /// </summary>
        public static MiviVia.ControlModule.Module.ControlModuleClass LoadControlModule(ControlModuleData Cms, Size? size = null)
        {
            // The tab page is named after the module id and titled with the process name, and the
            // module is then built on top of it.
            TabPage tabpage = new TabPage();
            tabpage.Location = new System.Drawing.Point(4, 28);
            tabpage.Name = Cms.ControlModuleid;
            // With no size given, the tab lays itself out at 1163 by 750.
            tabpage.Size = size ?? new System.Drawing.Size(1163, 750);
            tabpage.TabIndex = 0;
            tabpage.Text = Cms.processName;
            tabpage.UseVisualStyleBackColor = true;
            MiviVia.ControlModule.Module.ControlModuleClass cm = new MiviVia.ControlModule.Module.ControlModuleClass(tabpage);
            cm.ControlModuleid = Cms.ControlModuleid;
            cm.processName = Cms.processName;
            cm.HDIlist = Cms.DIList;
            cm.HDOlist = Cms.DOList;
            cm.Hintlist = Cms.IntList;
            cm.Hfloatlist = Cms.FloatList;
            cm.HBoollist = Cms.BoolList;
            // RefrushData gets the whole stored record only after the I/O and variable lists have
            // been assigned, and the public variable dictionary is updated right after it.
            cm.RefrushData(Cms);
            cm.updatepublicVarDictionary();
            cm.Arrowpropertylist = Cms.Arrowpropertylist;
            cm.Positionpropertylist = Cms.Positionpropertylist;
            cm.Palletpropertylist = Cms.Palletpropertylist;
            cm.Outputpropertylist = Cms.Outputpropertylist;
            cm.StartorEndpropertylist = Cms.StartorEndpropertylist;
            cm.Trackpropertylist = Cms.Trackpropertylist;
            cm.EFGpropertylist = Cms.EFGpropertylist;
            cm.DelayorVarpropertylist = Cms.DelayorVarpropertylist;
            cm.VisualCommunicationpropertylist = Cms.VisualCommunicationpropertylist;
            cm.Recombinationpropertylist = Cms.Recombinationpropertylist;
            cm.ResetLogicpropertylist = Cms.ResetLogicpropertylist;
            cm.Serialpropertylist = Cms.Serialpropertylist;
            cm.PythonScriptpropertylist = Cms.PythonScriptpropertylist;
            cm.Pausepropertylist = Cms.Pausepropertylist;
            cm.loadParaList = Cms.loadParaList;
            cm.is_standard_Flange = Cms.is_standard_Flange;
            cm.open_torque_detection = Cms.open_torque_detection;
            cm.AutoScaling = Cms.AutoScaling;

            // The property lists and flags are all set before these two refresh calls.
            cm.RefrusMouble(false);
            cm.refresh("", false);
            return cm;
        }
        /// <summary>
        /// Reads the file as UTF-8 line by line and joins the lines with no separator. This drops
        /// line breaks, which JSON parsing ignores between tokens. The 5 ms sleep on each line adds
        /// time in proportion to the file's length, for example 200 lines take at least one second.
        /// An exception while reading skips the Close call.
        /// </summary>
        public static string LoadParameter(string path)
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            string line;
            string data = "";
            while ((line = sr.ReadLine()) != null)
            {
                Thread.Sleep(5);
                data += line;
            }
            sr.Close();
            return data;
        }
        /// <summary>
        /// The designer sets this button as both AcceptButton and CancelButton, so Enter and Esc
        /// also close the form.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        
    }
}
