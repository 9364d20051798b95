/*
 * Hosts a Python script editor page in a WebBrowser, plus a tree of callable functions and stored
 * data, build, run and stop buttons, and two console panes, all for the one script selected by ID.
 * After the page loads, DocumentCompleted fills it with the stored main code. Build and Run both
 * save the editor text to the project's .py file first. Build then passes that path to a native
 * build call and shows the stderr log. Run launches a separate console process. A 50 ms timer
 * thread polls the parent's robot and sends a status line to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using MiviVia.Baseclass;
using MiviVia.ControlModule.Module;
using MiviVia.FileHelp;
using Microsoft.Win32;
using System.IO;
using ConsoleControl;
using System.Threading;
using MiviVia.ControlModule;
using MiviVia.ControlModule.ModuleProperty;
using System.Timers;

namespace MiviVia.ControlModule.MyControl
{
    [ComVisible(true), PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public partial class PythonScriptControl : UserControl
    {
        /// <summary>
        /// Order matters here. parent is assigned before updateUserData, which reads it. SetIE
        /// writes the emulation setting before Url is set, so the page loads in that mode. The
        /// Console tab starts cmd.exe at once, but the Output console stays idle until P_Run_Click
        /// starts a process in it.
        /// </summary>
        public PythonScriptControl(ControlModuleClass Parent, string id)
        {
            InitializeComponent();
            SetIE(IeVersion.标准ie9);
            // The class is ComVisible and is set as ObjectForScripting, so the page's script can
            // call its public methods, such as ShowMessage, through window.external.
            PythonEditer.ObjectForScripting = (object)this;
            Uri url = new Uri(AppDomain.CurrentDomain.BaseDirectory + "html/PythonEditer.html");
            PythonEditer.Url = url;
            Realtimecoordinates.Width = 1000;
            parent = Parent;
            ID = id;
            consoleControl = new ConsoleControl.ConsoleControl();
            consoleControl.IsInputEnabled = true;  //Setting the "IsInputEnabled" property to true will allow you to interact with the console 
            consoleControl.Dock = DockStyle.Fill;  //Dock it the the panel
            consoleControl.StartProcess("cmd.exe", string.Empty);  //Start the process.
            PyConsole.Controls.Add(consoleControl);
            PythonRunoutput = new ConsoleControl.ConsoleControl();  //Initialize a new instance of a console control
            PythonRunoutput.IsInputEnabled = true;  //Setting the "IsInputEnabled" property to true will allow you to interact with the console 
            PythonRunoutput.Dock = DockStyle.Fill;  //Dock it the the panel
            python_output.Controls.Add(PythonRunoutput);
            updateUserData();
            // Elapsed runs on a thread-pool thread, so timeout has to marshal its label update
            // onto the UI thread itself.
            t = new System.Timers.Timer(50);   //实例化Timer类，设置间隔时间为50；（单位：毫秒）； 
            t.Elapsed += new System.Timers.ElapsedEventHandler(timeout);   //到达时间的时候执行事件； 
            t.AutoReset = true;   //设置是执行一次（false）还是一直执行(true)； 
            t.Enabled = true;     //是否执行System.Timers.Timer.Elapsed事件；  
            System.Threading.Thread.Sleep(100);
        }

        public void ShowMessage(string message)
        {
            MessageBox.Show(message);
        }

        //更新控制模块内置函数和保存的数据
        public void updateUserData()
        {
            /*------------------------------------点位信息-------------------------------------------*/
            List<Position> PositionList = this.parent.GetPositionList();
            // Adds up to three top-level nodes after the designer's robot and log nodes. A group
            // is created only when its list is non-empty. Every call appends new nodes and removes
            // none, so calling it again duplicates them.
            if (PositionList.Count > 0)
            {
                TreeNode PositionNode = new TreeNode();
                PositionNode.Name = "position";
                PositionNode.Text = "position";
                PositionNode.ForeColor = Color.DeepSkyBlue;
                this.CustomFunction.Nodes.Add(PositionNode);
                foreach (Position poi in PositionList)
                {
                    // ISChinese leaves out names that contain a CJK ideograph or begin with a
                    // digit.
                    if (!ISChinese(poi.name))
                    {
                        // For example, a point named home with x 10, y 20, z 5, r 0 and hand 1
                        // shows as home={'x':10,'y':20,'z':5,'r':0,'hand':1}.
                        PositionNode.Nodes.Add(poi.name + "={'x':" + poi.x + ",'y':" + poi.y + ",'z':" + poi.z + ",'r':" + poi.r + ",'hand':" + poi.hand + "}");
                    }
                }
            }
            /*------------------------------------料盘信息-------------------------------------------*/
            List<Pallet> PalletList = this.parent.GetPalletList();
            if (PalletList.Count > 0)
            {
                TreeNode PalletNode = new TreeNode();
                PalletNode.Name = "pallet";
                PalletNode.Text = "pallet";
                PalletNode.ForeColor = Color.Green;
                this.CustomFunction.Nodes.Add(PalletNode);
                foreach (Pallet pal in PalletList)
                {
                    if (!ISChinese(pal.name))
                    {
                        TreeNode pal_name_node = new TreeNode();
                        pal_name_node.Name = pal.name;
                        pal_name_node.Text = pal.name;
                        // Columns form the outer loop and GetPosition takes the row first. For a
                        // 2×2 pallet the children come in (row, column) order (0,0), (1,0), (0,1),
                        // (1,1). A pallet with no filled cells still gets an empty node.
                        for (int j = 0; j < pal.Columncount; j++)   //列
                        {
                            for (int k = 0; k < pal.Rowcount; k++)  //行
                            {
                                if (pal.GetPosition(k, j) != null)
                                {
                                    Position pos = pal.GetPosition(k, j);
                                    pal_name_node.Nodes.Add(pos.name + "={'x':" + pos.x + ",'y':" + pos.y + ",'z':" + pos.z + ",'r':" + pos.r + ",'hand':" + pos.hand + "}");
                                }
                            }
                        }
                        PalletNode.Nodes.Add(pal_name_node);
                    }
                }
            }
            /*------------------------------------变量信息-------------------------------------------*/
            List<Hint> inttable = this.parent.GetintList();
            List<Hfloat> floattable = this.parent.GetfloatList();
            List<HBool> Booltable = this.parent.GetBoolList();
            // A single var node lists ints, then floats, then bools, each with a type prefix. For
            // example, an int named count shows as int_count.
            if (inttable.Count > 0 || floattable.Count > 0 || Booltable.Count>0)
            {
                TreeNode VarNode = new TreeNode();
                VarNode.Name = "var";
                VarNode.Text = "var";
                VarNode.ForeColor = Color.Brown;
                if (inttable.Count > 0)
                {
                    foreach (Hint hi in inttable)
                    {
                        if (!ISChinese(hi.name))
                        {
                            VarNode.Nodes.Add("int_" + hi.name);
                        }
                    }
                }
                if (floattable.Count > 0)
                {
                    foreach (Hfloat hf in floattable)
                    {
                        if (!ISChinese(hf.name))
                        {
                            VarNode.Nodes.Add("float_" + hf.name);
                        }
                    }
                }
                if (Booltable.Count > 0)
                {
                    foreach (HBool hb in Booltable)
                    {
                        if (!ISChinese(hb.name))
                        {
                            VarNode.Nodes.Add("bool_" + hb.name);
                        }
                    }
                }
                this.CustomFunction.Nodes.Add(VarNode);
            }
        }

        //读取log文件内容
        public string read_log_file(string filePath)
        {
            // A missing file returns an empty string, the same as an empty file, and P_Build_Click
            // treats that as a clean build.
            if (!File.Exists(filePath))
                return "";

            StreamReader sr = new StreamReader(filePath, Encoding.UTF8);
            string line;
            string log_str = "";
            // ReadLine strips line endings, so each line is rejoined with a single \n, whatever
            // line endings the file used.
            while ((line = sr.ReadLine()) != null)
            {
                log_str += line + "\n";
            }
            sr.Close();
            return log_str;
        }

        /// <summary>
        /// Returns true when the word contains any character in U+4E00–U+9FA5 or starts with a
        /// digit. For example, 'p1' gives false and '1p' gives true. A null word makes
        /// Regex.IsMatch throw.
        /// </summary>
        public bool ISChinese(string strWord)
        {
            string pattern = @"[\u4e00-\u9fa5]";
            string pattern2 = @"^[0-9]+";
            return System.Text.RegularExpressions.Regex.IsMatch(strWord, pattern) || System.Text.RegularExpressions.Regex.IsMatch(strWord, pattern2);
        }


        #region//执行定时传输
        /// <summary>
        /// get_scara_param is called before the fields are read. The text is built in the shared
        /// robot_state field and posted with Invoke, which blocks until the UI thread runs it.
        /// Every exception is swallowed, including one from Invoke before the handle exists, so the
        /// timer keeps firing.
        /// </summary>
        private void timeout(object source, ElapsedEventArgs e)
        {
            if (this.parent.robot == null)
            {
                return;
            }
            try
            {
                parent.robot.get_scara_param();
                robot_state = string.Empty;
                robot_state += "x:" + parent.robot.x.ToString() + "  ";
                robot_state += "y:" + parent.robot.y.ToString() + "  ";
                robot_state += "z:" + parent.robot.z.ToString() + "  ";
                robot_state += "r:" + parent.robot.rotation.ToString() + "  ";
                robot_state += "j5:" + parent.robot.j5_parameter.ToString() + "  ";
                robot_state += "Angle1:" + parent.robot.angle1.ToString() + "  ";
                robot_state += "Angle2:" + parent.robot.angle2.ToString() + "  ";
                robot_state += "hand:" + (parent.GetHand() == 1 ? "Right" : "Left") + "  ";
                robot_state += "connect:" + parent.robot.communicate_success.ToString() + "  ";
                robot_state += "initial:" + parent.robot.initial_finish.ToString() + "  ";
                this.Realtimecoordinates.Invoke(new Action(() =>
                {
                    Realtimecoordinates.Text = robot_state;
                }));
            }
            catch(Exception)
            {
                
            }
            
        }
        #endregion

        private void CustomFunction_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

        }

        #region//功能描述信息的说明
        /// <summary>
        /// Copies the selected node's full text to the description box. For example, picking
        /// movel_xyz shows its whole parameter list.
        /// </summary>
        private void CustomFunction_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (sender == null)
                return;
            FunctionDescription.Text = e.Node.Text;
        }
        #endregion

        /// <summary>
        /// Writes a DWORD named after the running executable under the current user's
        /// FEATURE_BROWSER_EMULATION key. The WebBrowser control reads this value to choose its
        /// rendering mode. Any enum value not listed falls to the default branch.
        /// </summary>
        private void SetIE(IeVersion ver)
        {
            string appName = AppDomain.CurrentDomain.SetupInformation.ApplicationName;
            object value;
            switch (ver)
            {
                case IeVersion.标准ie7:
                    value = 0x1B58;
                    break;
                case IeVersion.标准ie8:
                    value = 0x1F40;
                    break;
                case IeVersion.强制ie8:
                    value = 0x22B8;
                    break;
                case IeVersion.标准ie9:
                    value = 0x2328;
                    break;
                case IeVersion.强制ie9:
                    value = 0x270F;
                    break;
                case IeVersion.标准ie10:
                    value = 0x2710;
                    break;
                case IeVersion.强制ie10:
                    value = 0x2711;
                    break;
                default:
                    value = 0x1F40;
                    break;
            }
            RegistryKey Regkey = Registry.CurrentUser;
            string mainKey = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION\";
            // Creating the per-application subkey also creates the missing parent path, so
            // OpenSubKey below can find mainKey. The value itself is stored on mainKey under the
            // application name.
            RegistryKey key2 = Regkey.CreateSubKey(mainKey + appName);
            if (key2 != null)
            {
                key2.Close();
                key2.Dispose();
            }
            RegistryKey key3 = Regkey.OpenSubKey(mainKey, true);
            if (key3 != null)
                key3.SetValue(appName, value, RegistryValueKind.DWord);
        }
        private enum IeVersion
        {
            强制ie10,
            标准ie10,
            强制ie9,
            标准ie9,
            强制ie8,
            标准ie8,
            标准ie7
        }


        bool keyisdown = false;
        //python 封装
        TestNamespace.testClass pythoncontrol = new TestNamespace.testClass();
        //路径
        public string dir = AppDomain.CurrentDomain.BaseDirectory;
        private string robot_state = string.Empty;

        private bool TextChange = false;

        private bool openfilestate = false;

        private static object logLocker = new object();


        #region//机械臂状态判断
        private System.Timers.Timer t;   //实例化Timer类
        #endregion

        #region/python_project进程相关
        private System.Threading.Thread PythonEx;
        private ConsoleControl.ConsoleControl consoleControl;
        private ConsoleControl.ConsoleControl PythonRunoutput;
        public ControlModuleClass parent;
        public string ID;
        #endregion

        #region/析构函数
        ~PythonScriptControl()
        {
            CloseProcess();
            this.PythonEditer.Dispose();
        }
        #endregion

        #region//editor控件表格实现
        /// <summary>
        /// Pushes the stored main code for this ID into the page. Detaching before attaching keeps
        /// a repeated load from leaving two copies of each handler on the body.
        /// </summary>
        private void PythonEditer_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            PythonEditerWriteCode(parent.PythonScriptpropertylist.Find(item => item.id == ID).readMainCode());
            Application.DoEvents();
            //赋值绑定函数
            this.PythonEditer.Document.Body.DetachEventHandler("oncopy", OnCopy);
            this.PythonEditer.Document.Body.AttachEventHandler("oncopy", OnCopy);
            this.PythonEditer.Document.Body.DetachEventHandler("onpaste", OnPaste);
            this.PythonEditer.Document.Body.AttachEventHandler("onpaste", OnPaste);
        }

        /// <summary>
        /// 赋值重载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCopy(object sender, EventArgs e)
        {
            dynamic document = PythonEditer.Document.DomDocument;
            string str = document.selection.createRange().text;
        }

        private void OnPaste(object sender, EventArgs e)
        {
            string str = Clipboard.GetText();
            //赋值到剪贴板
            Clipboard.SetData(DataFormats.Text, str);
        }
        #endregion

        #region//更新主程序编辑界面代码
        /// <summary>
        /// Writes to python/project/ID/ID.py under the base directory; for example, ID main gives
        /// python/project/main/main.py. FileMode.Create replaces old content, and the folder must
        /// already exist or FileStream throws. Encoding.UTF8 makes the writer emit a byte-order
        /// mark.
        /// </summary>
        public void UpdateMainCode(string sourcode)
        {
            String pypath = AppDomain.CurrentDomain.BaseDirectory + "python/project/" + ID + "/" + ID + ".py";
            //创建py文件
            FileStream fs = new FileStream(pypath, FileMode.Create);
            //写入
            StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
            sw.Write(sourcode);
            sw.Flush();
            //关闭
            sw.Close();
            fs.Close();
        }
        #endregion

        #region//開啟專案
        /// <summary>
        /// Selects the Output tab. If a process is already running and StopProcess does not return
        /// 1, the run is abandoned; otherwise the robot's queued moves are cleared. The process
        /// argument is ID|robotID, so ID main with robot 2 gives main|2. Exceptions are swallowed
        /// silently.
        /// </summary>
        private void P_Run_Click(object sender, EventArgs e)
        {
            try
            {
                tabControl1.SelectedIndex = 0;
                if (PythonRunoutput.IsProcessRunning)
                {
                    int result = PythonRunoutput.StopProcess();
                    if (result != 1)
                    {
                        MessageBox.Show("Closing the current process failed");
                        return;
                    }
                    MessageBox.Show("Close the current running process successfully. Open the new process");
                    parent.robot.clear_move_list_buf();
                }
                PythonRunoutput.ClearOutput();
                parent.robot.wait_stop();
                UpdateMainCode(PythonEditerReadCode());
                PythonRunoutput.StartProcess("PythonOutputConsole.exe", ID + "|" + parent.robot.robotID.ToString());//打开新进程
            }
            catch (Exception)
            {

            }
         }
        #endregion

        #region/编译
        /// <summary>
        /// Selects the Error tab, saves the code and empties py_stderr.log. It then passes the .py
        /// path, encoded in the default code page, to Python_Scripts_build as a pointer. The fixed
        /// block pins the array during the call. Whatever the log then holds becomes the error
        /// text; an empty log shows a green success message.
        /// </summary>
        private unsafe void P_Build_Click(object sender, EventArgs e)
        {
            try
            {
                tabControl1.SelectedIndex = 1;
                UpdateMainCode(PythonEditerReadCode());
                byte[] data = Encoding.Default.GetBytes(AppDomain.CurrentDomain.BaseDirectory + "python/project/" + ID + "/" + ID + ".py");
                fixed (byte* p = data)
                {
                    LogHelp.save_log_file(AppDomain.CurrentDomain.BaseDirectory + "python/py_stderr.log", "");
                    rt_error.Text = "clear history";
                    int result = pythoncontrol.Python_Scripts_build(p);/*编译Python文档*/
                    rt_error.Text = read_log_file(AppDomain.CurrentDomain.BaseDirectory + "python/py_stderr.log");
                    if (rt_error.Text == "" || rt_error.Text == string.Empty)
                    {
                        rt_error.ForeColor = Color.Green;
                        rt_error.Text = "Build Successfully!";
                    }
                    Console.WriteLine(result);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region//停止脚本
        /// <summary>
        /// Stops robot motion before aborting the thread, but only in the listed thread states. The
        /// field is nulled in every case, so a second call returns at once.
        /// </summary>
        private void adortThread()
        {
            if (PythonEx == null)
                return;
            if ((PythonEx.ThreadState == ThreadState.Running ||
               PythonEx.ThreadState == ThreadState.WaitSleepJoin ||
               PythonEx.ThreadState == ThreadState.Stopped) ||
               PythonEx.ThreadState == ThreadState.StopRequested)
            {
                parent.robot.new_stop_move();
                PythonEx.Abort();
            }
            PythonEx = null;
        }

        /// <summary>
        /// The robot's move buffer is cleared even when StopProcess does not return 1.
        /// </summary>
        private void P_Stop_Click(object sender, EventArgs e)
        {
            try
            {
                if (PythonRunoutput.IsProcessRunning)
                {
                    int result = PythonRunoutput.StopProcess();
                    if (result != 1)
                        MessageBox.Show("Closing process failed");
                    parent.robot.clear_move_list_buf();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion

        #region//窗体关闭停止脚本
        /// <summary>
        /// Because of &amp;&amp;, the Output process is stopped only when stopping cmd.exe returned
        /// 1, and the success box needs both calls to return 1. The early return happens only when
        /// both fields are already null.
        /// </summary>
        public void CloseProcess()
        {
            try
            {
                if (consoleControl == null && PythonRunoutput == null)
                    return;
                if (consoleControl.StopProcess() == 1 && PythonRunoutput.StopProcess() == 1)
                    MessageBox.Show("Closing process succeeded");
                consoleControl = null;
                PythonRunoutput = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        #endregion

        #region//Editer操作
        #region//写入
        /// <summary>
        /// This needs a loaded document, which is why PythonEditer_DocumentCompleted is where it
        /// gets called.
        /// </summary>
        public void PythonEditerWriteCode(string sourcecode)
        {
            this.PythonEditer.Document.InvokeScript("WriteCode", new object[] { sourcecode });
        }
        #endregion

        #region//读取
        public string PythonEditerReadCode()
        {
            // Without a page engine (WebBrowser under Mono) Document stays null; the code is then
            // the one the page would have been given, the package file's text.
            if (this.PythonEditer.Document == null)
                return parent.PythonScriptpropertylist.Find(item => item.id == ID).readMainCode();
            // Every tab becomes four spaces, so "\tx = 1" is returned as "    x = 1" and the saved
            // file is indented with spaces only.
            object nos = this.PythonEditer.Document.InvokeScript("ReadCode");
            string txtcode = (string)nos;
            string ctxt="";
            foreach(char i in txtcode)
            {
                if (i == '\t')
                    ctxt += "    ";
                else
                    ctxt += i;
            }
            return ctxt;
        }
        #endregion
        #endregion
    }
}
