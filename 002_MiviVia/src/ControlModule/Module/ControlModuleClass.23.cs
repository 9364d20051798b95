/*
 * Part of ControlModuleClass that snapshots the module's settings for saving and connects the
 * robot. SaveData calls LoadData, copies the property lists and the IO and variable lists into a
 * new ControlModuleData, then calls updatepublicVarDictionary, refreshes every Python script
 * property with the same lists and writes the file log. InitializeRobot gets the robot by the
 * first start/end property's id, initializes it and sets accelerations, marking Robot_init only
 * when initialization succeeds. LoadParameter is a static helper that reads a whole text file into
 * one string.
 */
using CSharpGL;
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using TcpserverExDll;
using Math = CSharpGL.Mathf;
using MiviVia.ControlModule.ModuleProperty;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Net.Sockets;
using MiviVia.Data;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        /// <summary>
        /// Lines are joined with no separator, so line breaks are lost: lines "ab" and "cd" give
        /// "abcd", and an empty file gives "". Each line costs a 5 ms sleep, so read time grows
        /// with the line count.
        /// </summary>
        private static string LoadParameter(string path)
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            string line;
            string text = "";
            while ((line = sr.ReadLine()) != null)
            {
                Thread.Sleep(5);    // 一个一个的读   line是一行读﹑全部读完是赋为空
                text += line;
            }
            sr.Close();
            return text;  //返回读取到的返回。
        }

        #region Project parameter save
        /// <summary>
        /// On any exception a message box is shown and the partly filled object is still returned,
        /// so callers get a non-null result either way.
        /// </summary>
        public ControlModuleData SaveData()
        {
            ControlModuleData mControlModuleData = new ControlModuleData();
            try
            {
                // Runs before any field is copied, so the snapshot holds the values it loads.
                LoadData();//此处加载变量
                mControlModuleData.ControlModuleid = ControlModuleid;
                mControlModuleData.is_standard_Flange = is_standard_Flange;
                mControlModuleData.open_torque_detection = open_torque_detection;
                // Only the first start/end property supplies the robot id; an empty list throws
                // here and ends in the catch below.
                mControlModuleData.robotid = StartorEndpropertylist[0].Robotid;
                mControlModuleData.processName = processName;
                mControlModuleData.AutoScaling = AutoScaling;
                mControlModuleData.Positionpropertylist = Positionpropertylist;
                mControlModuleData.StartorEndpropertylist = StartorEndpropertylist;
                mControlModuleData.Palletpropertylist = Palletpropertylist;
                mControlModuleData.Outputpropertylist = Outputpropertylist;
                mControlModuleData.EFGpropertylist = EFGpropertylist;
                mControlModuleData.Arrowpropertylist = Arrowpropertylist;
                mControlModuleData.Trackpropertylist = Trackpropertylist;
                mControlModuleData.DelayorVarpropertylist = DelayorVarpropertylist;
                mControlModuleData.VisualCommunicationpropertylist = VisualCommunicationpropertylist;
                mControlModuleData.Recombinationpropertylist = Recombinationpropertylist;
                mControlModuleData.ResetLogicpropertylist = ResetLogicpropertylist;
                mControlModuleData.Serialpropertylist = Serialpropertylist;
                mControlModuleData.PythonScriptpropertylist = PythonScriptpropertylist;
                mControlModuleData.Pausepropertylist = Pausepropertylist;
                mControlModuleData.PositionList = GetPositionList();
                mControlModuleData.DIList = HDIlist;
                mControlModuleData.DOList = HDOlist;
                mControlModuleData.IntList = Hintlist;
                mControlModuleData.FloatList = Hfloatlist;
                mControlModuleData.BoolList = HBoollist;
                mControlModuleData.loadParaList = loadParaList;
                mControlModuleData.PalletList = GetPalletList();

                updatepublicVarDictionary();//此处保存变量
                // Every script gets the first start/end robot id and the same position, pallet,
                // int, float and bool lists stored in the snapshot.
                foreach (var p in PythonScriptpropertylist)
                {
                    p.Robotid = StartorEndpropertylist[0].Robotid;
                    p.UpdateScriptPackage(mControlModuleData.PositionList, mControlModuleData.PalletList,
                      mControlModuleData.IntList, mControlModuleData.FloatList, mControlModuleData.BoolList);
                }
                writefilelog();
                return mControlModuleData;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString());
                return mControlModuleData;
            }
        }
        #endregion

        ~ControlModuleClass()
        {
        }

        #region Method 初始化

        /// <summary>
        /// These locks and the reset event are static, so one set is shared by all instances of the
        /// class.
        /// </summary>
        static object check_iolocker = new object(), initlocker = new object(), uplocker = new object();
        static AutoResetEvent myResetEvent = new AutoResetEvent(false);
        static object outputlocker = new object(), locker = new object(), locker_refresh = new object(), locker_log = new object(), locker_log_server = new object();
        static object movelocker = new object(), mlocker = new object(), tcpserverlocker = new object(), locker_request = new object();
        /// <summary>
        /// Initialization of robot
        /// </summary>
        void InitializeRobot()//驱动器初始化
        {
            try
            {
                robot = TcpserverEx.get_robot(StartorEndpropertylist[0].Robotid);
                // The three-joint flag is set before the SCARA parameters are read, and they are
                // read again after initialization.
                robot.is_three_joint(StartorEndpropertylist[0].IsthreeAxle);
                robot.get_scara_param();
                int res = 1;
                // Result 1 goes on to unlock and configure, 3 logs the init error, and any other
                // value just returns without setting Robot_init.
                res = robot.initial(5, 160f);
                if (res == 1)
                {
                    robot.unlock_position();
                    double acc = 50;
                    // If the "Acceleration" text does not parse, including when it is null,
                    // TryParse leaves acc at 0, so the else branch uses the literal 50 rather than
                    // acc. For example, "80" sets joint and Cartesian acceleration to 80.
                    if (double.TryParse((string)MyHashMessageText["Acceleration"], out acc))
                    {
                        robot.set_Tmovej_acc(acc, acc, acc, acc);//六轴关节加减速度
                        robot.set_Tmovel_acc(acc);//笛卡尔加速度
                    }
                    else
                    {
                        robot.set_Tmovej_acc(50, 50, 50, 50);//六轴加减速度
                        robot.set_Tmovel_acc(50);//笛卡尔加速度
                    }
                    robot.new_set_acc(50, 50, 50, 50);//设置轴加速度,与上个命令最终加速度相等
                    // robottype is read only after a successful initial call.
                    robottype = robot.meachine_genartion;
                    robot.get_scara_param();

                    print_log((string)MyHashMessageText["Init"] + "id=" + StartorEndpropertylist[0].Robotid.ToString());
                    Robot_init = true;

                }
                else if (res == 3)
                {
                    print_log((string)MyHashMessageText["InitError"]);
                }
                return;
            }
            catch (Exception err)
            {
                // Robot_init is not set on this path, so the robot stays uninitialized.
                MessageBox.Show(err.Message);
            }
        }
        #endregion
    }
}
