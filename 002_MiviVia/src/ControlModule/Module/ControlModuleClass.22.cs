/*
 * Declares all the state of one robot-arm editing and run page. Field initializers create the
 * WinForms controls for every property panel, context menu, data grid and status area. Alongside
 * them sit the per-module property lists, the IO edge-detection arrays, the log queues and the run
 * flags the page works on. C# runs every field initializer before the constructor body, so all
 * these objects already exist when the constructor passes its TabPage to UI_Init. Process_Init is
 * called only after UI_Init returns. Many lists, panels and flags are public, so any code holding
 * the instance can read or replace them directly.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.ControlModule.MyControl;
using TabControl = System.Windows.Forms.TabControl;
using ToolTip = System.Windows.Forms.ToolTip;

namespace MiviVia.ControlModule.Module
{
    /// <summary>
    /// 机械臂所具有的类
    /// </summary>
    public partial class ControlModuleClass
    {
        #region 机械臂UI基本变量和对象声明
        /// <summary>
        /// Instance field, so each ControlModuleClass built for its own TabPage keeps a separate
        /// identifier string. Changing one page's value never affects another page's.
        /// </summary>
        private string _controlModuleid = "";
        
        /// <summary>
        /// Starts true, so a newly constructed instance assumes the standard flange until something
        /// switches it. The constructor itself never changes it.
        /// </summary>
        private bool _is_standard_Flange = true;
        /// <summary>
        /// Starts false, so torque detection is off for a new instance until it is explicitly
        /// turned on.
        /// </summary>
        private bool _open_torque_detection = false;

        /// <summary>
        /// Scale factor held as a float and starting at 1.0f. A fractional choice such as 0.75f or
        /// 1.5f, presumably taken from Com_AutomaticScaling, can be stored without rounding to a
        /// whole number.
        /// </summary>
        private float _AutoScaling = 1.0f;
        
        
        /// <summary>
        /// 流程名称
        /// </summary>
        public string _processName = "流程名称";
        /// <summary>
        /// Python实例对象
        /// </summary>
        public TestNamespace.testClass PythonControl = new TestNamespace.testClass();

        /// <summary>
        /// 标签集
        /// </summary>
        public Dictionary<string, Label> labelDictionary = new Dictionary<string, Label>();//全局标签
        /// <summary>
        /// 变量集
        /// </summary>
        public Dictionary<string, string> publicVarDictionary = new Dictionary<string, string>();
        /// <summary>
        /// 位置
        /// </summary>
        public List<Positionproperty> Positionpropertylist = new List<Positionproperty>();
        /// <summary>
        /// 输出指令
        /// </summary>
        public List<Outputproperty> Outputpropertylist = new List<Outputproperty>();
        /// <summary>
        /// 贴片
        /// </summary>
        public List<Palletproperty> Palletpropertylist = new List<Palletproperty>();
        /// <summary>
        /// 夹爪
        /// </summary>
        public List<EFGproperty> EFGpropertylist = new List<EFGproperty>();
        /// <summary>
        /// 点位提抬    
        /// </summary>
        public List<StartorEndproperty> StartorEndpropertylist = new List<StartorEndproperty>();
        /// <summary>
        /// 箭头
        /// </summary>
        public List<Arrowproperty> Arrowpropertylist = new List<Arrowproperty>();
        /// <summary>
        /// 箭头
        /// </summary>
        public List<Arrowproperty> Arrowpropertylist_tmp = new List<Arrowproperty>();
        /// <summary>
        /// 轨迹
        /// </summary>
        public List<Trackproperty> Trackpropertylist = new List<Trackproperty>();
        /// <summary>
        /// 延时 或变量
        /// </summary>
        public List<DelayorVarproperty> DelayorVarpropertylist = new List<DelayorVarproperty>();
        /// <summary>
        /// 可视通讯
        /// </summary>
        public List<VisualCommunicationproperty> VisualCommunicationpropertylist = new List<VisualCommunicationproperty>();
        /// <summary>
        /// 串口
        /// </summary>
        public List<Serialproperty> Serialpropertylist = new List<Serialproperty>();
        /// <summary>
        /// Python脚本
        /// </summary>
        public List<PythonScriptproperty> PythonScriptpropertylist = new List<PythonScriptproperty>();
        /// <summary>
        /// 赋值组合
        /// </summary>
        public List<Recombinationproperty> Recombinationpropertylist = new List<Recombinationproperty>();
        /// <summary>
        /// 程序复位
        /// </summary>
        public List<ResetLogicproperty> ResetLogicpropertylist = new List<ResetLogicproperty>();
        /// <summary>
        /// 计时相关
        /// </summary>
        public List<Pauseproperty> Pausepropertylist = new List<Pauseproperty>();

        /// <summary>
        /// 机械臂数字输入IO点的集合
        /// </summary>
        public List<HDI> HDIlist = new List<HDI>();
        /// <summary>
        /// 机械臂数字输出IO点的集合
        /// </summary>
        public List<HDO> HDOlist = new List<HDO>();
        /// <summary>
        /// Hint数据结构的集合
        /// </summary>
        public List<Hint> Hintlist = new List<Hint>();
        /// <summary>
        /// Hfloat数据结构的集合
        /// </summary>
        public List<Hfloat> Hfloatlist = new List<Hfloat>();
        /// <summary>
        /// Hbool数据结构的集合
        /// </summary>
        public List<HBool> HBoollist = new List<HBool>();
        /// <summary>
        /// 加载参数集合
        /// </summary>
        public List<LoadPara> loadParaList = new List<LoadPara>(4);
        /// <summary>
        /// 系统输入IO输入检测值
        /// </summary>
        int[] io_in = new int[28];
        /// <summary>
        /// 系统输入IO输出状态值
        /// </summary>
        int[] io_out = new int[28];
        /// <summary>
        /// 系统输入IO检测数组（用于边沿触发的计算）
        /// </summary>
        int[] io_in_current = new int[28];
        /// <summary>
        /// 系统输入IO检测数组（用于边沿触发的计算）
        /// </summary>
        int[] io_in_last = new int[28];
        /// <summary>
        /// 系统输入IO边沿触发上升开启时间戳（防抖）
        /// </summary>
        long[] in_up_debangs = new long[28];
        /// <summary>
        /// 系统输入IO边沿触发下降开启时间戳（防抖）
        /// </summary>
        long[] in_down_debangs = new long[28];
        /// <summary>
        /// 是否开始运行
        /// </summary>
        public bool runsate = false;
        /// <summary>
        /// 功能名称和位置在Grid中所在行数对照组合
        /// </summary>
        Dictionary<string, int> pindexDictionary = new Dictionary<string, int>();
        /// <summary>
        /// 功能名称和所在Panel的Index的对照组合
        /// </summary>
        Dictionary<string, int> layerDictionary = new Dictionary<string, int>();
        /// <summary>
        /// 背景几何信息的颜色
        /// </summary>
        int RetColor = 5;
        /// <summary>
        /// 调试状态，默认为false
        /// </summary>
        bool DebugState = false;
        /// <summary>
        /// Public and starting false, so code outside this class can raise or clear the reset flag
        /// directly.
        /// </summary>
        public bool Reset_Flag = false;
        /// <summary>
        /// 日志队列
        /// </summary>
        Queue LogQ = new Queue();
        /// <summary>
        /// 日志队列的辅助队列
        /// </summary>
        Queue LogQ_tmp = new Queue();
        /// <summary>
        /// 日志队列
        /// </summary>
        Queue LogQ_server = new Queue();//向服务端
        /// <summary>
        /// 日志队列的辅助队列
        /// </summary>
        Queue LogQ_tmp_server = new Queue();
        /// <summary>
        /// 是否重连机制置位
        /// </summary>
        bool isrecover_connect = true;
        /// <summary>
        /// 快捷模块的右键菜单
        /// </summary>
        ContextMenuStrip Module_menu = new ContextMenuStrip();
        /// <summary>
        /// Main module menu items, one per module type. That makes twelve items from Position
        /// through Pause, including Recombine and Reset. A ToolStripItem can belong to only one
        /// ToolStrip at a time, because adding it to another strip removes it from the first. So
        /// these items cannot be shared with Recombine_Module_menu, which declares its own set.
        /// </summary>
        ToolStripMenuItem Module_Position = new ToolStripMenuItem();
        ToolStripMenuItem Module_Output = new ToolStripMenuItem();
        ToolStripMenuItem Module_EFG = new ToolStripMenuItem();
        ToolStripMenuItem Module_Track = new ToolStripMenuItem();
        ToolStripMenuItem Module_Pallet = new ToolStripMenuItem();
        ToolStripMenuItem Module_DelayorVar = new ToolStripMenuItem();
        ToolStripMenuItem Module_Client = new ToolStripMenuItem();
        ToolStripMenuItem Module_Recombine = new ToolStripMenuItem();
        ToolStripMenuItem Module_Reset = new ToolStripMenuItem();
        ToolStripMenuItem Module_SerialPort = new ToolStripMenuItem();
        ToolStripMenuItem Module_PythonScript = new ToolStripMenuItem();
        ToolStripMenuItem Module_Pause = new ToolStripMenuItem();

        /// <summary>
        /// Separator item for Module_menu. Like every ToolStripItem it can sit in only one strip,
        /// which is why Recombine_Module_menu has its own separator.
        /// </summary>
        ToolStripSeparator Module_Separator = new ToolStripSeparator();

        /// <summary>
        /// Edit actions for Module_menu: copy, cut, paste and delete. Modulet_paste keeps its
        /// spelling, so a search for Module_paste will not find it.
        /// </summary>
        ToolStripMenuItem Module_Copy = new ToolStripMenuItem();
        ToolStripMenuItem Module_Cut = new ToolStripMenuItem();
        ToolStripMenuItem Modulet_paste = new ToolStripMenuItem();
        ToolStripMenuItem Module_delete = new ToolStripMenuItem();
        /// <summary>
        /// 快捷标签右键菜单
        /// </summary>
        ContextMenuStrip label_menu = new ContextMenuStrip();
        /// <summary>
        /// Five items for label_menu: copy, cut, delete, property and template. They are separate
        /// instances from the Module_menu edit items because a ToolStripItem has only one owner
        /// strip.
        /// </summary>
        ToolStripMenuItem label_Copy = new ToolStripMenuItem();
        ToolStripMenuItem label_Cut = new ToolStripMenuItem();
        ToolStripMenuItem label_delete = new ToolStripMenuItem();
        ToolStripMenuItem label_property = new ToolStripMenuItem();
        ToolStripMenuItem label_template = new ToolStripMenuItem();
        /// <summary>
        /// 子模块显示页面
        /// </summary>
        public TabPage Tab_change = new TabPage();

        /// <summary>
        /// Public int starting at 0, so code holding the instance can switch the current user value
        /// without going through a property.
        /// </summary>
        public int Current_USER = 0;

        /// <summary>
        /// 自动展开画布按钮
        /// </summary>
        Button Autolayout = new Button();
        /// <summary>
        /// 放置了背景机械臂集合的空画布
        /// </summary>
        DrawPanel BackDrawPanel = new DrawPanel();
        /// <summary>
        /// 可视化操作中标签集合放置的画布
        /// </summary>
        public DrawPanel DrawPanel = new DrawPanel();

        /// <summary>
        /// 单个模块属性设置
        /// </summary>
        public Panel panel_Moudleproperty = new Panel();
        /// <summary>
        /// 附属操作面板
        /// </summary>
        public Panel panel_Moudleproperty_attached = new Panel();
        /// <summary>
        /// Four public pairs of panels, one grid panel and one _Operation panel each for P, Pa, IO
        /// and Var. Each Panel can have only one parent control, so each grid and its operation
        /// strip need their own.
        /// </summary>
        public Panel panel_DataGridView_P = new Panel();
        public Panel panel_DataGridView_Pa = new Panel();
        public Panel panel_DataGridView_IO = new Panel();
        public Panel panel_DataGridView_Var = new Panel();
        public Panel panel_DataGridView_P_Operation = new Panel();
        public Panel panel_DataGridView_Pa_Operation = new Panel();
        public Panel panel_DataGridView_IO_Operation = new Panel();
        public Panel panel_DataGridView_Var_Operation = new Panel();

        /// <summary>
        /// 流程控制面板
        /// </summary>
        public Panel panel_ProcessControl = new System.Windows.Forms.Panel();
        /// <summary>
        /// 数值数据展示窗口
        /// </summary>
        TabControl TabControl_Data = new TabControl();
        /// <summary>
        /// 状态栏
        /// </summary>
        StatusStrip CurrentStatus = new StatusStrip();

        /// <summary>
        /// Five pages meant for TabControl_Data: Log, P, IO, Pa and Var. They are separate from
        /// TabPage_Log's neighbours elsewhere because a TabPage can be in only one TabControl.
        /// </summary>
        TabPage TabPage_Log = new TabPage();
        TabPage TabPage_P = new TabPage();
        TabPage TabPage_IO = new TabPage();
        TabPage TabPage_Pa = new TabPage();
        TabPage TabPage_Var = new TabPage();

        /// <summary>
        /// Only the position grid is public; the IO, Pa, Var and VarAssignment grids stay private
        /// to this class. So outside code can reach row data for positions only.
        /// </summary>
        public DataGridView DataGridView_P = new DataGridView();//dg--1（位置）
        DataGridView DataGridView_IO = new DataGridView();//dg--2(I/O)
        /// <summary>
        /// Panel paired with the IO grid. Like the other container panels, it holds its child only
        /// once; adding the grid to another container would move it out of this one.
        /// </summary>
        Panel DataGridView_IO_Panel = new Panel();//dg--2(I/O)
        DataGridView DataGridView_Pa = new DataGridView();//dg--3（脉冲流）
        DataGridView DataGridView_Var = new DataGridView();//dg-填充变量
        DataGridView DataGridView_VarAssignment = new DataGridView();//dg--赋值变量
        /// <summary>
        /// Starts null and is not assigned by any initializer here. Any disposal code must check it
        /// for null before calling Dispose.
        /// </summary>
        private IContainer components = null;
        //dg--1
        ContextMenuStrip DataGridView_P_dg_menu = new ContextMenuStrip();
        /// <summary>
        /// Items for DataGridView_P_dg_menu. There are six row actions (delete, insert, insert_up,
        /// insert_down, copy, parse), then move, then six movement items: three movej and three
        /// movel, each with the suffixes xyz, xy_z and z_xy.
        /// </summary>
        ToolStripMenuItem DataGridView_P_dg_menu_delete = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_insert = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_insert_up = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_insert_down = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_copy = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_parse = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_move = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_movej_xyz = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_movej_xy_z = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_movej_z_xy = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_movel_xyz = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_movel_xy_z = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_P_dg_menu_movel_z_xy = new ToolStripMenuItem();

        //dg--2
        ContextMenuStrip DataGridView_IO_dg_menu = new ContextMenuStrip();
        /// <summary>
        /// Eleven items for the IO grid menu. Two add system input or output rows, and nine cover
        /// init, run, pause, stop, reset, init-finish, error, beyond-limit and process state.
        /// </summary>
        ToolStripMenuItem DataGridView_IO_dg_menu_AddSystemInput= new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_AddSystemOutput= new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_Init = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_Run= new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_pause= new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_Stop= new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_Reset= new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_Initfinish= new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_Error = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_Beyond_Limit= new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_IO_dg_menu_ProcessState = new ToolStripMenuItem();

        //dg--3
        ContextMenuStrip DataGridView_Pa_dg_menu = new ContextMenuStrip();
        /// <summary>
        /// Items for the Pa grid menu. They are the same six row actions as the position grid menu,
        /// without any move items. They are separate instances because a ToolStripItem belongs to
        /// one strip.
        /// </summary>
        ToolStripMenuItem DataGridView_Pa_dg_menu_delete = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Pa_dg_menu_insert = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Pa_dg_menu_insert_up = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Pa_dg_menu_insert_down = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Pa_dg_menu_copy = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Pa_dg_menu_parse = new ToolStripMenuItem();

        //dg--4
        ContextMenuStrip DataGridView_Var_dg_menu = new ContextMenuStrip();
        /// <summary>
        /// Items for the Var grid menu. These are again the six row actions, each a fresh instance
        /// for the same one-owner reason as the Pa menu items.
        /// </summary>
        ToolStripMenuItem DataGridView_Var_dg_menu_delete = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Var_dg_menu_insert = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Var_dg_menu_insert_up = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Var_dg_menu_insert_down = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Var_dg_menu_copy = new ToolStripMenuItem();
        ToolStripMenuItem DataGridView_Var_dg_menu_parse = new ToolStripMenuItem();

        /// <summary>
        /// Built with the parameterless ToolTip constructor, so it is not added to the components
        /// container and is not disposed along with it.
        /// </summary>
        private ToolTip ttpSettings = new System.Windows.Forms.ToolTip();//控件提示

        //机械臂初始化部分控件
        /// <summary>
        /// 机械臂标识——Label
        /// </summary>
        Label RobotidName = new System.Windows.Forms.Label();
        /// <summary>
        /// 机械臂标识——Select
        /// </summary>
        ComboBox Robotidselect = new System.Windows.Forms.ComboBox();
        /// <summary>
        /// 机械臂标识——Select
        /// </summary>
        CheckBox RobotType = new CheckBox();

        /// <summary>
        /// 机械臂状态按钮
        /// </summary>
        Button btn_robotinit = new System.Windows.Forms.Button();
        /// <summary>
        /// 载入按钮
        /// </summary>
        Button btn_Load = new System.Windows.Forms.Button();
        /// <summary>
        /// 调试按钮
        /// </summary>
        Button btn_Debug = new System.Windows.Forms.Button();
        /// <summary>
        /// 开始流程按钮
        /// </summary>
        Button btn_start = new System.Windows.Forms.Button();
        /// <summary>
        /// 暂停/继续运行流程按钮
        /// </summary>
        Button btn_pause = new XButton();
        /// <summary>
        /// 停止流程运行按钮
        /// </summary>
        Button btn_end = new System.Windows.Forms.Button();
        /// <summary>
        /// 机械臂加载参数按钮
        /// </summary>
        Button btn_loadpara = new System.Windows.Forms.Button();
        /// <summary>
        /// 流程日志置顶复选框 Label
        /// </summary>
        Label RunlogName = new System.Windows.Forms.Label();
        /// <summary>
        /// IOpanel弹出按钮
        /// </summary>
        Button Btn_IO = new System.Windows.Forms.Button();
        /// <summary>
        /// 流程日志置顶复选框
        /// </summary>
        CheckBox logc = new CheckBox();
        /// <summary>
        /// 运行日志显示窗
        /// </summary>
        RichTextBox Runlogtext = new System.Windows.Forms.RichTextBox();
        /// <summary>
        /// 专用客户端IP地址输入 前面的CheckBox
        /// </summary>
        CheckBox TCPServer_Enable = new CheckBox();
        /// <summary>
        /// 专用客户端IP输入控件
        /// </summary>
        IpInputBox TCPServer_IP = new IpInputBox(false);
        /// <summary>
        /// 专用客户端Port
        /// </summary>
        NumericUpDown TCPServer_Port = new NumericUpDown();
        /// <summary>
        /// 机械臂监听按钮
        /// </summary>
        Button TCPServer_Listen = new Button();



        /// <summary>
        /// 扩展器 CheckBox 是否启用扩展器
        /// </summary>
        CheckBox Extendcard = new CheckBox();
        /// <summary>
        /// 模式输入
        /// </summary>
        IpInputBox ExtendcardIP = new IpInputBox(false);
        /// <summary>
        /// 专用客户端Port
        /// </summary>
        NumericUpDown ExtendcardPort = new NumericUpDown();
        /// <summary>
        /// 机械臂监听按钮
        /// </summary>
        Button ExtendcardConnect = new Button();

        /// <summary>
        /// 手动按钮
        /// </summary>
        Button btn_MannulControl = new Button();


        /// <summary>
        /// 全局速度 标签
        /// </summary>
        Label GlobalSpeedName = new System.Windows.Forms.Label();

        /// <summary>
        /// 全局速度显示滑块控件
        /// </summary>
        TrackBar GlobalSpeed = new System.Windows.Forms.TrackBar();
        /// <summary>
        /// 自动对齐控件
        /// </summary>
        Button btn_Autoalign = new Button();
        /// <summary>
        /// 缩放倍数
        /// </summary>
        ComboBox Com_AutomaticScaling = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Safe-area enable label and checkbox. This checkbox is separate from SafeArea_Stop_Enble
        /// below, so enabling the area and enabling a stop on it are two independent switches.
        /// </summary>
        Label SafeArea_Name = new System.Windows.Forms.Label();
        CheckBox SafeArea_Enble = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// X-axis limits. Each axis X, Y, Z and R has a name label, a Min and a Max NumericUpDown
        /// and a trailing _toil label. A new NumericUpDown has Minimum 0, Maximum 100 and Value 0,
        /// and assigning Value outside that range throws ArgumentOutOfRangeException. So a limit of
        /// -50 is rejected until Minimum is lowered. Set the ranges before the values.
        /// </summary>
        Label SafeArea_X_Name = new System.Windows.Forms.Label();
        NumericUpDown SafeArea_X_Min = new System.Windows.Forms.NumericUpDown();
        NumericUpDown SafeArea_X_Max = new System.Windows.Forms.NumericUpDown();
        Label SafeArea_X_Name_toil = new System.Windows.Forms.Label();

        /// <summary>
        /// Y-axis limits follow the same pattern as X. Min and Max are independent controls, so
        /// nothing in them alone keeps Min at or below Max; any code reading them must compare the
        /// two.
        /// </summary>
        Label SafeArea_Y_Name = new System.Windows.Forms.Label();
        NumericUpDown SafeArea_Y_Min = new System.Windows.Forms.NumericUpDown();
        NumericUpDown SafeArea_Y_Max = new System.Windows.Forms.NumericUpDown();
        Label SafeArea_Y_Name_toil = new System.Windows.Forms.Label();

        /// <summary>
        /// Z-axis limits, same layout. The default NumericUpDown range of 0 to 100 applies here too
        /// until it is widened.
        /// </summary>
        Label SafeArea_Z_Name = new System.Windows.Forms.Label();
        NumericUpDown SafeArea_Z_Min = new System.Windows.Forms.NumericUpDown();
        NumericUpDown SafeArea_Z_Max = new System.Windows.Forms.NumericUpDown();
        Label SafeArea_Z_Name_toil = new System.Windows.Forms.Label();

        /// <summary>
        /// R-axis limits, built like X, Y and Z. NumericUpDown.Value is a decimal, so reading it
        /// into float or int code needs an explicit conversion.
        /// </summary>
        Label SafeArea_R_Name = new System.Windows.Forms.Label();
        NumericUpDown SafeArea_R_Min = new System.Windows.Forms.NumericUpDown();
        NumericUpDown SafeArea_R_Max = new System.Windows.Forms.NumericUpDown();
        Label SafeArea_R_Name_toil = new System.Windows.Forms.Label();

        /// <summary>
        /// Hand selection for the safe area is a ComboBox, not a CheckBox. It can hold more than
        /// two choices, and its SelectedIndex is -1 until an item is chosen.
        /// </summary>
        Label SafeArea_Hand_Name = new System.Windows.Forms.Label();
        ComboBox SafeArea_hand = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Separate from SafeArea_Enble, so the stop behaviour can be toggled without changing
        /// whether the area is enabled.
        /// </summary>
        CheckBox SafeArea_Stop_Enble = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// 偏移
        /// </summary>
        Label Second_Coordinate_System_Offset = new Label();
        /// <summary>
        /// Enables the second-coordinate-system offset shown by Second_Coordinate_System_Offset. A
        /// new CheckBox starts unchecked.
        /// </summary>
        CheckBox Second_Coordinate_System_Offset_Enble = new CheckBox();

        /// <summary>
        /// Robot-side reference point: a label, a coordinate entry of type xyz and a PickUp_Point
        /// button. It pairs with the second-system reference point below.
        /// </summary>
        Label Robot_Reference_Point_Name = new System.Windows.Forms.Label();//机械臂坐标系
        xyz Robot_Coordinate = new xyz();
        Button PickUp_Point = new Button();

        /// <summary>
        /// Second-system reference coordinate, held in its own xyz instance. It is compared against
        /// Robot_Coordinate to give the offset shown in Offset_Show.
        /// </summary>
        Label Second_Coordinate_System_Reference_Point_Name = new System.Windows.Forms.Label();//第二坐标系
        xyz Second_Coordinate_System_Coordinate = new xyz();

        Label Offset_Show = new Label();//偏移显示（z代表旋转角度）

        //坐标点模块的组件
        /// <summary>
        /// 位置模块——名称显示标签
        /// </summary>
        Label PositionName = new System.Windows.Forms.Label();
        /// <summary>
        /// 位置模块——MoveMode名称显示标签
        /// </summary>
        Label MoveModeName = new System.Windows.Forms.Label();
        /// <summary>
        /// 位置模块——MoveMode模式选择控件
        /// </summary>
        ComboBox MoveMode = new System.Windows.Forms.ComboBox();
        /// <summary>
        /// 位置模块——目标Target名称显示标签
        /// </summary>
        Label TargetpositionName = new System.Windows.Forms.Label();
        /// <summary>
        /// 位置模块——目标Target选择控件
        /// </summary>
        ComboBox Targetposition = new System.Windows.Forms.ComboBox();
        //参数设置
        Button MovePara = new System.Windows.Forms.Button();//运动参数
        /// <summary>
        /// 位置模块——输出名称显示标签
        /// </summary>
        Label RoughName = new System.Windows.Forms.Label();
        /// <summary>
        /// 位置模块——输出Rough选择
        /// </summary>
        CheckBox Rough = new System.Windows.Forms.CheckBox();
        /// <summary>
        /// 位置模块——骨架点选择
        /// </summary>
        CheckBox CheckPoint = new System.Windows.Forms.CheckBox();
        /// <summary>
        /// 位置模块——校准点选择
        /// </summary>
        CheckBox RedressPoint = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// Label and selector for Isolations in the position module. Its SelectedIndex stays -1
        /// until an item is added and picked.
        /// </summary>
        Label IsolationsName = new System.Windows.Forms.Label();
        ComboBox Isolations = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// 坐标变量赋值名称显示标签
        /// </summary>
        Label PositionVarAssignmentName = new System.Windows.Forms.Label();
        /// <summary>
        /// 坐标变量赋值画布
        /// </summary>
        Panel PositionVarAssignment = new Panel();
        /// <summary>
        /// 保存位置变量赋值
        /// </summary>
        Button SavePositionVarAssignment = new System.Windows.Forms.Button();
        /// <summary>
        /// IP连接相关组件
        /// </summary>
        Label PositionClientNme = new System.Windows.Forms.Label();
        /// <summary>
        /// IP地址域
        /// </summary>
        IpInputBox PositionClientIP = new IpInputBox(false);
        /// <summary>
        /// 端口地址域
        /// </summary>
        NumericUpDown PositionClientPort = new NumericUpDown();
        /// <summary>
        /// 保存IP和端口数据按钮
        /// </summary>
        Button PositionSaveIPandPort = new System.Windows.Forms.Button();
        /// <summary>
        /// 连接PC端客户端按钮
        /// </summary>
        Button PositionClientConnect = new System.Windows.Forms.Button();
        /// <summary>
        /// 客户端通讯连接数据流程显示富文本框
        /// </summary>
        RichTextBox PositionClientDataFlow = new System.Windows.Forms.RichTextBox();

        /// <summary>
        /// 手动调试-校准位置点
        /// </summary>
        Button PositionClientManualDebugging_PositionRedress = new System.Windows.Forms.Button();
        /// <summary>
        /// 屏位置校正相关解释
        /// </summary>
        Label PositionRedressExplain = new System.Windows.Forms.Label();
        /// <summary>
        /// 输出组件
        /// </summary>
        //输出指令名称显示
        Label OutputName = new System.Windows.Forms.Label();
        //输出指令文本输入框名称
        RichTextBox OutputContent = new RichTextBox();
        /// <summary>
        /// Output delay entry. With NumericUpDown defaults it accepts 0 to 100 in whole steps of 1,
        /// and no decimal places are shown.
        /// </summary>
        Label OutputDelayName = new System.Windows.Forms.Label();
        NumericUpDown OutputDelay = new NumericUpDown();

        /// <summary>
        /// Chooses the output entry. Its SelectedIndex is -1 whenever nothing is selected, so code
        /// reading it must handle that case.
        /// </summary>
        Label OutputSelectName = new System.Windows.Forms.Label();
        ComboBox OutputSelect = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Add and delete buttons for output entries in the standalone output module.
        /// </summary>
        Button btn_AddOutput = new System.Windows.Forms.Button();
        Button btn_DeleteOutput = new System.Windows.Forms.Button();
        //模拟数据输出勾选
        CheckBox Outputcheckbox_Mes = new System.Windows.Forms.CheckBox();
        /// <summary>
        /// 变量赋值名称显示标签
        /// </summary>
        Label OutputVarAssignmentName = new System.Windows.Forms.Label();
        /// <summary>
        /// 变量赋值画布
        /// </summary>
        Panel OutputVarAssignment = new System.Windows.Forms.Panel();
        /// <summary>
        /// 保存变量赋值
        /// </summary>
        Button SaveOutputVarAssignment = new System.Windows.Forms.Button();

        /// <summary>
        /// 贴片模块组件
        /// </summary>
        Label PalletName = new System.Windows.Forms.Label();
        /// <summary>
        /// Pallet module controls: an array-drawing button, the pallet selector and the move-mode
        /// selector. They are distinct from the position module's MoveMode because a control can
        /// have only one parent.
        /// </summary>
        Button PalletArrayDrawing = new System.Windows.Forms.Button();
        Label PalletSelectName = new System.Windows.Forms.Label();
        ComboBox PalletSelect = new System.Windows.Forms.ComboBox();
        Label PalletMoveModeName = new System.Windows.Forms.Label();
        ComboBox PalletMoveMode = new System.Windows.Forms.ComboBox();

        //参数设置
        Button PalletMovePara = new System.Windows.Forms.Button();

        /// <summary>
        /// Lift height is set through a Button rather than a NumericUpDown, so the value is not
        /// held in this control itself.
        /// </summary>
        Label liftHeightName = new System.Windows.Forms.Label();
        Button liftHeight = new System.Windows.Forms.Button();

        /// <summary>
        /// Selector for the pallet's perform-logic choice. Like other ComboBoxes, it returns -1
        /// from SelectedIndex until a choice is made.
        /// </summary>
        Label PerformlogicalName = new System.Windows.Forms.Label();
        ComboBox Performlogical = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Selector for the pallet start ID. It is separate from PalletPositionID further down.
        /// </summary>
        Label PalletStartIDName = new System.Windows.Forms.Label();
        ComboBox PalletStartID = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Up ratio entry. With default settings DecimalPlaces is 0, so a fractional ratio such as
        /// 0.5 is neither shown nor entered by spinning until DecimalPlaces and Increment are
        /// changed.
        /// </summary>
        Label PalletUpratioName = new System.Windows.Forms.Label();
        NumericUpDown  PalletUpratio = new System.Windows.Forms.NumericUpDown();

        /// <summary>
        /// Down ratio entry, with the same NumericUpDown defaults and limits as the up ratio.
        /// </summary>
        Label PalletDownratioName = new System.Windows.Forms.Label();
        NumericUpDown PalletDownratio = new System.Windows.Forms.NumericUpDown();

        /// <summary>
        /// Pallet redress option inside the property panel. It is a different checkbox from
        /// PalletRedress_Enable further down.
        /// </summary>
        CheckBox PalletRedress_CK = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// 模块附属操作面板
        /// </summary>
        TabControl ExternalControl = new System.Windows.Forms.TabControl();

        /// <summary>
        /// Pages for the ExternalControl tab control, one for pallet output and one for pallet EFG
        /// settings.
        /// </summary>
        TabPage Tabpage_output = new System.Windows.Forms.TabPage();
        TabPage Tabpage_EFG = new System.Windows.Forms.TabPage();

        /// <summary>
        /// Pallet-side copies of the output controls. They mirror OutputName, OutputContent and
        /// OutputDelay, but a Control can only have one parent. Because they sit on a tab page of
        /// ExternalControl, they must be separate instances.
        /// </summary>
        Label PalletOutputName = new System.Windows.Forms.Label();
        RichTextBox PalletOutputContent = new RichTextBox();
        Label PalletOutputDelayName = new System.Windows.Forms.Label();
        NumericUpDown PalletOutputDelay = new NumericUpDown();

        /// <summary>
        /// Pallet output selector, independent of OutputSelect. Selecting in one does not change
        /// the other.
        /// </summary>
        Label PalletOutputSelectName = new System.Windows.Forms.Label();
        ComboBox PalletOutputSelect = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Add and delete buttons for pallet outputs, separate from the standalone output module's
        /// buttons.
        /// </summary>
        Button btn_AddPalletOutput = new System.Windows.Forms.Button();
        Button btn_DeletePalletOutput = new System.Windows.Forms.Button();

        /// <summary>
        /// Pallet gripper settings: a name label, labels for the type and trip choices, and the two
        /// selectors. They duplicate the EFG module's controls for the same one-parent reason.
        /// </summary>
        Label PalletEFGName = new System.Windows.Forms.Label();
        Label PalletEFGtypeSelect = new System.Windows.Forms.Label();
        Label PalletEFGtripSelect = new System.Windows.Forms.Label();
        ComboBox PalletEFGtype = new System.Windows.Forms.ComboBox();
        ComboBox PalletEFGtrip = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Delay after the pallet gripper action. It has the default 0 to 100 range until that is
        /// changed.
        /// </summary>
        Label PalletEFGDelayName = new System.Windows.Forms.Label();
        NumericUpDown PalletEFGDelay = new NumericUpDown();

        /// <summary>
        /// 变量赋值名称显示标签
        /// </summary>
        Label PalletVarAssignmentName = new System.Windows.Forms.Label();
        /// <summary>
        /// 变量赋值画布
        /// </summary>
        Panel PalletVarAssignment = new Panel();
        /// <summary>
        /// 保存变量赋值
        /// </summary>
        Button SavePalletVarAssignment = new System.Windows.Forms.Button();
        /// <summary>
        /// IP连接相关组件
        /// </summary>
        Label PalletClientNme = new System.Windows.Forms.Label();
        /// <summary>
        /// IP地址域
        /// </summary>
        IpInputBox PalletClientIP = new IpInputBox(false);
        /// <summary>
        /// 端口地址域
        /// </summary>
        NumericUpDown PalletClientPort = new NumericUpDown();
        /// <summary>
        /// 保存IP和端口数据按钮
        /// </summary>
        Button PalletSaveIPandPort = new System.Windows.Forms.Button();
        /// <summary>
        /// 连接PC端客户端按钮
        /// </summary>
        Button PalletClientConnect = new System.Windows.Forms.Button();

        /// <summary>
        /// Two independent switches, one for pallet redress and one for the pallet array ID. They
        /// are not linked, so both can be on at once.
        /// </summary>
        CheckBox PalletRedress_Enable = new CheckBox();
        CheckBox PalletArrayID_Enable = new CheckBox();
        /// <summary>
        /// 客户端通讯连接数据流程显示富文本框
        /// </summary>
        RichTextBox PalletClientDataFlow = new System.Windows.Forms.RichTextBox();

        /// <summary>
        /// 手动调试-贴装校准
        /// </summary>
        Button PalletClientManualDebugging_PalletRedress = new System.Windows.Forms.Button();
        /// <summary>
        /// 手动调试-贴装位置
        /// </summary>
        Button PalletClientManualDebugging_PalletArrayID = new System.Windows.Forms.Button();
        /// <summary>
        /// 贴装校正相关解释
        /// </summary>
        Label PalletRedressExplain = new System.Windows.Forms.Label();

        /// <summary>
        /// Standalone gripper module: a name label, type and trip labels, and the type and trip
        /// selectors.
        /// </summary>
        Label EFGName = new System.Windows.Forms.Label();
        Label EFGtypeSelect = new System.Windows.Forms.Label();
        Label EFGtripSelect = new System.Windows.Forms.Label();
        ComboBox EFGtype = new System.Windows.Forms.ComboBox();
        ComboBox EFGtrip = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Gripper delay, bounded by the default NumericUpDown range until widened.
        /// </summary>
        Label EFGDelayName = new System.Windows.Forms.Label();
        NumericUpDown EFGDelay = new NumericUpDown();

        /// <summary>
        /// Label and panel for gripper variable assignment. The panel is a container, so assignment
        /// rows added to it are owned by it and removed along with it.
        /// </summary>
        Label EFGVarAssignmentName = new System.Windows.Forms.Label();
        Panel EFGVarAssignment = new Panel();
        /// <summary>
        /// 保存变量赋值
        /// </summary>
        Button SaveEFGVarAssignment = new System.Windows.Forms.Button();

        /// <summary>
        /// 轨迹类型
        /// </summary>
        Label TrackSelect = new System.Windows.Forms.Label();
        /// <summary>
        /// Track type selector under the TrackSelect label.
        /// </summary>
        ComboBox Tracktype = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Safe height, with the default NumericUpDown range of 0 to 100. A height of 150 would
        /// throw when assigned to Value unless Maximum is raised first.
        /// </summary>
        Label SafeHeightName = new System.Windows.Forms.Label();
        NumericUpDown SafeHeight = new NumericUpDown();

        /// <summary>
        /// Draw height, with the same range rule as SafeHeight. The two values are held separately,
        /// so nothing here orders them.
        /// </summary>
        Label DrawHeightName = new System.Windows.Forms.Label();
        NumericUpDown DrawHeight = new NumericUpDown();

        /// <summary>
        /// Draw speed entry. A speed of 0 is accepted by the default range, so any code dividing by
        /// it must check for zero.
        /// </summary>
        Label DrawSpeedName = new System.Windows.Forms.Label();
        NumericUpDown DrawSpeed = new NumericUpDown();

        /// <summary>
        /// TrackOutputName is a TextBox, unlike the Label used for OutputName and PalletOutputName,
        /// so its text can be edited. The content, delay label and delay entry follow the output
        /// pattern.
        /// </summary>
        TextBox TrackOutputName = new System.Windows.Forms.TextBox();
        RichTextBox TrackOutputContent = new RichTextBox();
        Label TrackOutputDelayName = new System.Windows.Forms.Label();
        NumericUpDown TrackOutputDelay = new NumericUpDown();

        /// <summary>
        /// Track output selector, a separate instance from OutputSelect and PalletOutputSelect.
        /// </summary>
        Label TrackOutputSelectName = new System.Windows.Forms.Label();
        ComboBox TrackOutputSelect = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Add and delete buttons for track outputs.
        /// </summary>
        Button btn_AddTrackOutput = new System.Windows.Forms.Button();
        Button btn_DeleteTrackOutput = new System.Windows.Forms.Button();

        /// <summary>
        /// 变量赋值名称显示标签
        /// </summary>
        Label TrackVarAssignmentName = new System.Windows.Forms.Label();
        /// <summary>
        /// 变量赋值画布
        /// </summary>
        Panel TrackVarAssignment = new Panel();
        /// <summary>
        /// 保存变量赋值
        /// </summary>
        Button SaveTrackVarAssignment = new System.Windows.Forms.Button();

        /// <summary>
        /// Name label for the delay-or-variable module.
        /// </summary>
        Label DelayorVarName = new System.Windows.Forms.Label();

        /// <summary>
        /// Delay value for that module. With default settings it holds whole numbers from 0 to 100.
        /// </summary>
        Label DelayorVarDelayName = new System.Windows.Forms.Label();
        NumericUpDown DelayorVarDelay = new NumericUpDown();

        /// <summary>
        /// Variable assignment area for the delay-or-variable module: a label, a container panel
        /// and a save button.
        /// </summary>
        Label DelayorVarVarAssignmentName = new System.Windows.Forms.Label();
        Panel DelayorVarVarAssignment = new Panel();
        Button SaveDelayorVarVarAssignment = new System.Windows.Forms.Button();

        /// <summary>
        /// Condition editor for arrows. There are if and else labels, a rich text box holding the
        /// condition text, and an Else checkbox that starts unchecked.
        /// </summary>
        Label ArrowName = new System.Windows.Forms.Label();
        Label iflab = new Label();
        RichTextBox ConditionsContent = new RichTextBox();
        Label elselab = new Label();
        CheckBox Else = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// Parts for building one comparison: the variable, the comparison symbol, and a value that
        /// can come either from a ComboBox or from a NumericUpDown. The two value controls hold
        /// separate values.
        /// </summary>
        ComboBox JudgeVar = new System.Windows.Forms.ComboBox();
        ComboBox Judgesymbol = new System.Windows.Forms.ComboBox();
        ComboBox ComJudgeValue = new System.Windows.Forms.ComboBox();
        NumericUpDown NumJudgeValue = new NumericUpDown();
        Button btn_addJudgeCondition = new System.Windows.Forms.Button();

        /// <summary>
        /// Selector and button for adding a joining relation between comparisons.
        /// </summary>
        ComboBox CoordinativeRelation = new System.Windows.Forms.ComboBox();
        Button btn_addCoordinativeRelation = new System.Windows.Forms.Button();

        /// <summary>
        /// Buttons that add left and right parentheses to the condition text. Nothing in these
        /// declarations checks that the parentheses balance.
        /// </summary>
        Button btn_addleftparentheses = new System.Windows.Forms.Button();
        Button btn_addrightparentheses = new System.Windows.Forms.Button();

        /// <summary>
        /// Two clear buttons: one labelled right-to-left and one for a full clear.
        /// </summary>
        Button btn_clear_righttoleft = new System.Windows.Forms.Button();
        Button btn_clear = new System.Windows.Forms.Button();

        /// <summary>
        /// Arrow-side checkbox_Mes, separate from Outputcheckbox_Mes in the output module.
        /// </summary>
        CheckBox checkbox_Mes = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// Mode label and selector for the arrow panel.
        /// </summary>
        Label ModeName = new System.Windows.Forms.Label();
        ComboBox Mode = new System.Windows.Forms.ComboBox();

        //通用 坐标点调试模块
        Label StepName = new Label();
        /// <summary>
        /// Step size set by both a TrackBar and a NumericUpDown. Each holds its own value, so
        /// keeping them equal needs copying both ways. Their defaults differ: a TrackBar spans 0 to
        /// 10 and a NumericUpDown spans 0 to 100. Until the ranges match, a numeric value of 50
        /// cannot be shown on the bar.
        /// </summary>
        TrackBar Step = new TrackBar();
        NumericUpDown NumStepValue = new NumericUpDown();

        /// <summary>
        /// Speed set by a TrackBar and a NumericUpDown pair, under the same rule as Step. The
        /// ranges must match before values are copied, or setting TrackBar.Value out of range
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        Label SpeedName = new Label();
        TrackBar Speed = new TrackBar();
        NumericUpDown NumSpeedValue = new NumericUpDown();

        /// <summary>
        /// 状态栏中实时坐标的Label
        /// </summary>
        ToolStripStatusLabel Realtimecoordinates = new ToolStripStatusLabel();
        /// <summary>
        /// 嵌入机械臂渲染窗口面板
        /// </summary>
        Panel Panel_3D = new System.Windows.Forms.Panel();

        /// <summary>
        /// 位置模块——偏置模式选择标签
        /// </summary>
        Label PositionselectionName = new Label();
        /// <summary>
        /// 位置模块——偏置模式选择控件
        /// </summary>
        ComboBox Positionselection = new System.Windows.Forms.ComboBox();
        /// <summary>
        /// 位置模块——高度偏置标签
        /// </summary>
        Label HeightOffsetName = new Label();
        /// <summary>
        /// 位置模块——高度偏置控件
        /// </summary>
        NumericUpDown HeightOffset = new System.Windows.Forms.NumericUpDown();
        /// <summary>
        /// 位置坐标点拖动执行按钮
        /// </summary>
        Button Btn_Positionperform = new System.Windows.Forms.Button();
        //清空日志按钮
        Button Btn_OutputClear = new System.Windows.Forms.Button();



        /// <summary>
        /// 贴片模块——偏置模式选择标签
        /// </summary>
        Label PalletselectionName = new Label();
        /// <summary>
        /// 贴片模块——偏置模式选择控件
        /// </summary>
        ComboBox Palletselection = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// 贴片Id选择标签
        /// </summary>
        Label PalletPositionIDName = new Label();
        /// <summary>
        /// 贴片Id选择控件
        /// </summary>
        ComboBox PalletPositionID = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// 位置模块——高度偏置标签
        /// </summary>
        Label PalletHeightOffsetName = new Label();
        /// <summary>
        /// 位置模块——高度偏置控件
        /// </summary>
        NumericUpDown PalletHeightOffset = new System.Windows.Forms.NumericUpDown();
        /// <summary>
        /// 贴片坐标点拖动执行按钮
        /// </summary>
        Button Btn_Palletperform = new System.Windows.Forms.Button();


        /// <summary>
        /// 网络名标签
        /// </summary>
        Label ClientNme = new System.Windows.Forms.Label();

        //是否启用客户端复选框
        CheckBox ClientEnble = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// IP地址域
        /// </summary>
        IpInputBox ClientIP = new IpInputBox(false);
        /// <summary>
        /// 端口地址域
        /// </summary>
        NumericUpDown ClientPort = new NumericUpDown();
        /// <summary>
        /// 保存IP和端口数据按钮
        /// </summary>
        Button SaveIPandPort = new System.Windows.Forms.Button();
        /// <summary>
        /// 连接PC端客户端按钮
        /// </summary>
        Button ClientConnect = new System.Windows.Forms.Button();
        /// <summary>
        /// 请求类型名称标签
        /// </summary>
        Label RequestTypeName = new Label();
        /// <summary>
        /// 请求类型选择
        /// </summary>
        ComboBox RequestType = new System.Windows.Forms.ComboBox();
        /// <summary>
        /// 客户端通讯连接数据流程显示富文本框
        /// </summary>
        RichTextBox ClientDataFlow = new System.Windows.Forms.RichTextBox();
        /// <summary>
        /// MoveMode名称显示标签
        /// </summary>
        Label ClientMoveModeName = new System.Windows.Forms.Label();
        /// <summary>
        /// MoveMode模式选择控件
        /// </summary>
        ComboBox ClientMoveMode = new System.Windows.Forms.ComboBox();
        //参数设置
        Button ClientMovePara = new System.Windows.Forms.Button();

        /// <summary>
        /// 模式Mode名称显示标签
        /// </summary>
        Label ClientMoveHandName = new Label();
        /// <summary>
        /// Hand selector for the client move, independent of SafeArea_hand.
        /// </summary>
        ComboBox ClientMoveHand = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// 模式Mode名称显示标签
        /// </summary>
        Label ClientIsolationsName = new Label();
        /// <summary>
        /// Isolations selector for the client move, independent of the position module's
        /// Isolations.
        /// </summary>
        ComboBox ClientIsolations = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// 手动调试-变量
        /// </summary>
        Button ClientManualDebugging_Position = new System.Windows.Forms.Button();

        /// <summary>
        /// 速度倍频解释
        /// </summary>
        Label ClientMoveSpeedExplain = new System.Windows.Forms.Label();
        /// <summary>
        /// 通讯变量控件区域
        /// </summary>
        Panel ClientVarPanel = new Panel();
        /// <summary>
        /// 保存通讯变量
        /// </summary>
        Button SaveClientVarVarAssignment = new System.Windows.Forms.Button();
        /// <summary>
        /// 通讯变量调试自定义变量接收控件
        /// </summary>
        Button ClientManualDebugging_ClientVar = new Button();
        /// <summary>
        /// 获取当前通信向量的解释
        /// </summary>
        Label ClientVarPanelExplain = new System.Windows.Forms.Label();



        /// <summary>
        /// 赋值组合
        /// </summary>
        Label RecombineName = new Label();
        /// <summary>
        /// Editable name for the recombine module, shown next to RecombineName.
        /// </summary>
        TextBox RecombineNameText = new TextBox();
        /// <summary>
        /// 可视通讯随时关闭重置模块
        /// </summary>
        public DrawPanel Recombine_Back = new DrawPanel();

        /// <summary>
        /// 程序复位变量赋值
        /// </summary>
        Label ResetName = new Label();
        /// <summary>
        /// Editable name for the reset module.
        /// </summary>
        TextBox ResetNameText = new TextBox();

        /// <summary>
        /// Reset logic editing: a rich text box for the content, a selector for the target object,
        /// and buttons to add to or clear the content.
        /// </summary>
        RichTextBox ResetContent = new RichTextBox();
        ComboBox Recombine_object = new ComboBox();
        Button AddResetContent = new Button();
        Button ClearResetContent = new Button();

        /// <summary>
        /// Label for the reset logic display.
        /// </summary>
        Label ResetLogic = new Label();

        /// <summary>
        /// 串口通讯相关
        /// </summary>
        Label SerialName = new Label();
        /// <summary>
        /// Editable name for the serial module.
        /// </summary>
        TextBox SerialNameText = new TextBox();

        /// <summary>
        /// Serial port name selector. Its Items list starts empty, so choices must be added before
        /// SelectedIndex can be anything other than -1.
        /// </summary>
        Label SerialPort_Name = new System.Windows.Forms.Label();
        ComboBox SerialPort_N = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Baud rate selector. The field is spelled SerialPortBuad, so a search for Baud will not
        /// find it.
        /// </summary>
        Label SerialPortBuadName = new System.Windows.Forms.Label();
        ComboBox SerialPortBuad = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Data bits selector.
        /// </summary>
        Label SerialPortDataBitName = new System.Windows.Forms.Label();
        ComboBox SerialPortDataBit = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Parity selector.
        /// </summary>
        Label SerialPortParityName = new System.Windows.Forms.Label();
        ComboBox SerialPortParity = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Stop bits selector.
        /// </summary>
        Label SerialPortStopBitName = new System.Windows.Forms.Label();
        ComboBox SerialPortStopBit = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Cycle time entry. With default settings it holds 0 to 100, and 0 is a valid value.
        /// </summary>
        Label SerialPortCycletimeName = new System.Windows.Forms.Label();
        NumericUpDown SerialPortCycletime = new NumericUpDown();

        /// <summary>
        /// Button for opening the serial port.
        /// </summary>
        Button Open_SerialPort = new Button();

        /// <summary>
        /// Text box for the content to send.
        /// </summary>
        Label SendContentName = new Label();
        RichTextBox SendContent = new RichTextBox();

        /// <summary>
        /// Text box for the content a reply is checked against.
        /// </summary>
        Label CheckRevContentName = new Label();
        RichTextBox CheckRevContent = new RichTextBox();

        /// <summary>
        /// Log text box and the manual debug button for the serial module.
        /// </summary>
        Label LogContentName = new Label();
        RichTextBox LogContent = new RichTextBox();
        Button MannulDebug = new Button();

        /// <summary>
        /// Python脚本
        /// </summary>
        Label PythonScriptName = new Label();
        /// <summary>
        /// Python script module: an editable name, a content label, a rich text box holding the
        /// script, and an edit button.
        /// </summary>
        TextBox PythonScriptNameText = new TextBox();
        Label PythonScriptContentName = new Label();
        RichTextBox PythonScriptContent = new RichTextBox();
        Button PythonScriptEdit = new Button();
        /// <summary>
        /// A plain bool that starts false. It gives no thread synchronization by itself, so it only
        /// guards re-entry on the thread that reads and writes it.
        /// </summary>
        bool propertyrefrushlocker = false;
        #region 可视机械手组合

        /// <summary>
        /// Context menu for the recombine canvas, with its own ten creation items from Position
        /// through Pause. Recombine and Reset are left out. These items cannot reuse the
        /// Module_menu items, since a ToolStripItem belongs to one strip only.
        /// </summary>
        ContextMenuStrip Recombine_Module_menu = new ContextMenuStrip();
        ToolStripMenuItem Recombine_Module_Position = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_Output = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Modulet_EFG = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_Track = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_Pallet = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_DelayorVar = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_Client = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_SerialPort = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_PythonScript = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_Pause = new ToolStripMenuItem();

        /// <summary>
        /// Separator between the creation items and the edit items of the recombine menu.
        /// </summary>
        ToolStripSeparator Recombine_Module_Separator = new ToolStripSeparator();

        /// <summary>
        /// Copy, cut, paste and delete for the recombine menu. Here paste keeps the plain
        /// Recombine_Module_paste spelling.
        /// </summary>
        ToolStripMenuItem Recombine_Module_Copy = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_Cut = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_paste = new ToolStripMenuItem();
        ToolStripMenuItem Recombine_Module_delete = new ToolStripMenuItem();

        #endregion

        /// <summary>
        /// Public string that any holder of the instance can read or replace. These declarations do
        /// not enforce the uniqueness rule stated in the trailing comment.
        /// </summary>
        public string RcCombineID = string.Empty;//三个组合框每一个id必须唯一，分为休眠A、连续B和服务C

        #region 可视机械手程序初始化
        /// <summary>
        /// 表头中文传英文
        /// </summary>
        public Hashtable MyHashText = new Hashtable();
        /// <summary>
        /// 表头中文传message
        /// </summary>
        public Hashtable MyhashHeaderText = new Hashtable();
        /// <summary>
        /// Non-generic Hashtable, so keys and values are typed as object and need casts. Its
        /// indexer returns null for a missing key instead of throwing, so a lookup miss shows up as
        /// null.
        /// </summary>
        public Hashtable MyHashMessageText = new Hashtable();

        /// <summary>
        /// Starts false, so a new instance begins without the short-motion mode.
        /// </summary>
        bool AT_MOVE = false;//true 表示短时间运动
        /// <summary>
        /// Public and starting false, so outside code can test or change whether the arm counts as
        /// initialized.
        /// </summary>
        public bool Robot_init = false;//机械臂初始化标识
        /// <summary>
        /// A plain int rather than an enum, so the compiler accepts any number. Code branching on
        /// it needs a fallback for values outside the three listed.
        /// </summary>
        int robottype = 1;//1、标准型  2、协作型  3、并联型
        /// <summary>
        /// The 100 passed to the constructor is only the initial capacity. The Queue grows past 100
        /// entries, so any cap on its length must be enforced by the code that enqueues.
        /// </summary>
        Queue<float[]> speed_tmp_Queue = new Queue<float[]>(100);//机械臂转速的辅助队列

        //坐标点调试模块
        string robot_state = string.Empty;
        /// <summary>
        /// State for dragging on a panel: a mouse-down flag and the last x and y position. The
        /// positions start at 0, 0, so a drag reading them before the first mouse-down starts from
        /// the origin.
        /// </summary>
        bool is_panelmousedown = false;
        int g_x = 0, g_y = 0;
        /// <summary>
        /// Separate from labelDictionary, so labels put here are not part of the main label set
        /// unless they are copied across.
        /// </summary>
        Dictionary<string, Label> labelDictionary_Temp = new Dictionary<string, Label>();


        #endregion

        /// <summary>
        /// Second mouse-down flag, independent of is_panelmousedown.
        /// </summary>
        bool mouseisdown = false;
        /// <summary>
        /// Public and null until assigned, so callers must check for null before using the server.
        /// </summary>
        public TcpServer server_var = null;
        /// <summary>
        /// Public message and response strings, readable and writable by any holder of the
        /// instance.
        /// </summary>
        public string msg = string.Empty;
        public string response_msg = string.Empty;
        /// <summary>
        /// Response state as an int starting at 0.
        /// </summary>
        int response_state = 0;

        /// <summary>
        /// Starts true, so position moves are allowed from construction onward.
        /// </summary>
        bool positionmove = true;


        /// <summary>
        /// Starts true, so 3D display is on for a new instance.
        /// </summary>
        bool is3dSHOW = true; 
        #endregion


        /// <summary>
        /// Each instance is built for one TabPage.
        /// </summary>
        public ControlModuleClass(TabPage TabPageMouble)
        {
            // All field initializers have already run at this point, so every control declared
            // above exists when UI_Init receives the TabPage.
            this.UI_Init(TabPageMouble);

            // Called only after UI_Init has returned.
            this.Process_Init();
        }
    }
}
