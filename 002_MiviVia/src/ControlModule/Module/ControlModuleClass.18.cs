/*
 * Turns UI events on the module editor into changes to the shared property lists. A context-menu
 * click places a new module of the chosen kind at the mouse position on DrawPanel. The global
 * controls copy their values into StartorEndpropertylist[0], which also drives the extension IO
 * card connection and a TCP server. Received TCP messages are parsed as a length-prefixed text
 * protocol to read or write the entries of publicVarDictionary. The per-module handlers write into
 * Positionpropertylist, Outputpropertylist or Palletpropertylist at the shared index, and nearly
 * all of them stop early while propertyrefrushlocker is false, so values loaded into the controls
 * are not written back.
 */
using CSharpGL;
using MiviVia.UI;
using System;
using System.Data;
using System.Drawing;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.ControlModule.ExIOCard;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region 右键菜单    
        /// <summary>
        /// 右键菜单选取菜单项，添加绘图模块
        /// </summary>
        /// <param name="sender">菜单按钮</param>
        /// <param name="e"></param>
        private void Module_menu_Click(object sender, EventArgs e)
        {
            // Any exception raised while a module is created is shown in a message box instead of
            // leaving the click handler.
            try
            {
                // A null sender casts to null and returns below; a sender of any other type throws
                // InvalidCastException, which the catch reports.
                ToolStripMenuItem sendertemp = (ToolStripMenuItem)sender;
                if (sendertemp == null)
                    return;
                // Both points are zeroed before the forced redraw, so the redraw runs with them
                // cleared.
                start_point = new PointF(0, 0);
                end_point = new PointF(0, 0);
                Module_menu.Close();
                refresh("", false);//强制重绘
                // Items are matched by Name against the menu item fields, and every branch follows
                // one pattern: a new property object, the mouse position in DrawPanel coordinates
                // adjusted by Obstacle_avoidance, then the matching loader with a short prefix
                // ("P", "O", "E", "T", "Pa", "DV", "VC", "RC", "RL", "S", "PY", "PU"). If no name
                // matches, nothing is added.
                if (sendertemp.Name == Module_Position.Name)//添加位置模块
                {
                    Positionproperty temp = new Positionproperty();
                    // Control.MousePosition is in screen coordinates and is read when the item is
                    // clicked; PointToClient converts it to DrawPanel coordinates.
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    // The point is passed by ref, so Obstacle_avoidance may move it before it is
                    // stored in Loction.
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    PositionModule(temp, "P", "", false);
                }
                else if (sendertemp.Name == Module_Output.Name)//添加输出流模块
                {
                    Outputproperty temp = new Outputproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    OutputModule(temp, "O", "", false);//载入模块
                }
                else if (sendertemp.Name == Module_EFG.Name)//添加EFG模块
                {
                    EFGproperty temp = new EFGproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    EFGModule(temp, "E", "", false);//载入模块
                }
                else if (sendertemp.Name == Module_Track.Name)//添加轨迹模块
                {
                    Trackproperty temp = new Trackproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    TrackModule(temp, "T", "", false);
                }
                else if (sendertemp.Name == Module_Pallet.Name)//添加码垛模块
                {
                    Palletproperty temp = new Palletproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    PalletModule(temp, "Pa", "", false);//载入模块
                }
                else if (sendertemp.Name == Module_DelayorVar.Name)//添加延时或赋值模块
                {
                    DelayorVarproperty temp = new DelayorVarproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    DelayorVarModule(temp, "DV", "", false);
                }
                else if (sendertemp.Name == Module_Client.Name)
                {
                    VisualCommunicationproperty temp = new VisualCommunicationproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    VisualCommunicationModule(temp, "VC", "", false);
                }
                else if (sendertemp.Name == Module_Recombine.Name)
                {
                    Recombinationproperty temp = new Recombinationproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    // This loader is the only one given null as its last argument where the others
                    // receive false.
                    RecombinationModule(temp, "RC", "", null);
                }
                else if (sendertemp.Name == Module_Reset.Name)
                {
                    ResetLogicproperty temp = new ResetLogicproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    ResetLogicModule(temp, "RL", "", false);
                }
                else if (sendertemp.Name == Module_SerialPort.Name)
                {
                    Serialproperty temp = new Serialproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    SerialModule(temp, "S", "", false);
                }
                else if (sendertemp.Name == Module_PythonScript.Name)
                {
                    PythonScriptproperty temp = new PythonScriptproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    PythonScriptModule(temp, "PY", "", false);
                }
                else if (sendertemp.Name == Module_Pause.Name)
                {
                    Pauseproperty temp = new Pauseproperty();
                    Point p = DrawPanel.PointToClient(Control.MousePosition);
                    Obstacle_avoidance(ref p);
                    temp.Loction = p;
                    PauseModule(temp, "PU", "", false);
                }
         
            }
            catch (Exception ex)
            {
                // Only the exception message is shown; the stack trace is not displayed.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region 全局属性
        /// <summary>
        /// 滑动条数值改变，确定运动步长
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Step_ValueChanged(object sender, EventArgs e)
        {
            // While propertyrefrushlocker is false, as ServerStartListenning sets it during
            // loading, the handler returns without writing anything.
            if (!propertyrefrushlocker)
                return;
            // The slider holds tenths of the step, so Step.Value 25 shows as 2.5 in the numeric
            // box.
            NumStepValue.Value = (decimal)(Step.Value / 10.0f);
            // Blocks the UI thread for 100 ms on every change; the same pause ends most handlers
            // below.
            System.Threading.Thread.Sleep(100);

        }
        /// <summary>
        /// 文本框数值改变，确定运动步长
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumStepValue_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // Values at or below 0.1 are raised to 0.1, so the slider gets at least 1; for example
            // 0.05 becomes 0.1 and Step becomes 1.
            if ((float)NumStepValue.Value <= 0.1)
            {
                NumStepValue.Value = 1m / 10m;
            }
            // The int cast truncates, so 3.27 gives 32; the product must stay inside Step's
            // Minimum..Maximum, because TrackBar.Value rejects values outside that range.
            Step.Value = (int)(NumStepValue.Value * 10);
            System.Threading.Thread.Sleep(100);

        }
        /// <summary>
        ///滑动条数值改变，确定速度倍率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Speed_ValueChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // Speed ratio maps one to one between slider and box.
            NumSpeedValue.Value = (decimal)Speed.Value;
            System.Threading.Thread.Sleep(100);
        }
        /// <summary>
        /// 文本框数值改变，确定速度倍率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NumSpeedValue_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // Values at or below 1 are reset to 1, and the cast truncates, so 7.9 puts the slider
            // at 7.
            if ((float)NumSpeedValue.Value <= 1)
            {
                NumSpeedValue.Value = 1;
            }
            Speed.Value = (int)NumSpeedValue.Value;
            System.Threading.Thread.Sleep(100);
        }
        /// <summary>
        ///  滑动条数值改变，确定全局速度倍率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GlobalSpeed_ValueChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // The slider is in percent, so 80 is stored as 0.8f in the global start/end settings,
            // which always live at index 0.
            StartorEndpropertylist[0].GlobalSpeedRatio = GlobalSpeed.Value / 100.0f;  //初始结束属性中设置全局变量值
            System.Threading.Thread.Sleep(100);
        }
        /// <summary>
        /// 模块自动排列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Autoalign_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            try
            {
                // Any exception from arranging is discarded with no message.
                AutoArangement.AutoArangement_Method(this);
            }
            catch (Exception)
            {

            }


        }
        /// <summary>
        /// 缩放比例选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Com_AutomaticScaling_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Indices 0, 1 and 2 select scales 1, 0.75 and 0.5; any other index, such as -1
                // when nothing is selected, changes nothing.
                switch (Com_AutomaticScaling.SelectedIndex)
                {
                    case (0):
                        AutomaticScaling.Scaling(this,1);
                        break;
                    case (1):
                        AutomaticScaling.Scaling(this, 0.75f);
                        break;
                    case (2):
                        AutomaticScaling.Scaling(this, 0.5f);
                        break;

                }
            }
            catch (Exception)
            {

            }

        }
        #endregion
        #region 外扩板卡
        /// <summary>
        /// 外扩IO板卡连接入口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExtendcardConnect_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // The enable flag, IP and port are saved first, because the connection set up below
            // reads them back from StartorEndpropertylist[0].
            StartorEndpropertylist[0].Extendcardenble = Extendcard.Checked;   //初始结束属性中设置外扩板卡启用
            StartorEndpropertylist[0].ExtendcardIP = ExtendcardIP.IpAddressString;    //初始结束属性中设置外扩板卡IP
            StartorEndpropertylist[0].ExtendcardPort = (int)ExtendcardPort.Value;  //初始结束属性中设置外扩板卡端口

            // An existing tcp517f is closed and reused; a new instance is created only when none
            // exists.
            if (tcp517f != null)
                tcp517f.Close();
            else
                tcp517f = new TCP517F();
            tcp517f.IP = StartorEndpropertylist[0].ExtendcardIP;
            tcp517f.PORT = StartorEndpropertylist[0].ExtendcardPort;
            //委托异步连接
            Action actDownloadfile = new Action(tcp517fclentinit);
            // Delegate BeginInvoke runs tcp517fclentinit on a thread-pool thread and calls
            // CallBackTCP when it ends, so the UI thread does not wait for the connection.
            IAsyncResult result = actDownloadfile.BeginInvoke(CallBackTCP, null);
            System.Threading.Thread.Sleep(100);
        }
        #endregion
        #region TCP服务器
        private void TCPServer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (!propertyrefrushlocker)
                    return;
                // Settings are saved before the start attempt, because Tcpserverinit builds the
                // server from StartorEndpropertylist[0].
                StartorEndpropertylist[0].TCPServer_Enable = TCPServer_Enable.Checked;
                StartorEndpropertylist[0].TCPServer_IP = TCPServer_IP.IpAddressString;  //初始结束属性中设置TCP服务器IP
                StartorEndpropertylist[0].TCPServer_Port = (int)TCPServer_Port.Value;  //初始结束属性中设置TCP服务器端口

                // Tcpserverinit runs only when the box is checked. On success the listen, IP and
                // port controls are disabled so the address cannot change while serving; otherwise
                // any server is closed and the controls are enabled again.
                if (TCPServer_Enable.Checked && Tcpserverinit())
                {
                    TCPServer_Listen.Enabled = false;
                    TCPServer_IP.Enabled = false;
                    TCPServer_Port.Enabled = false;
                }
                else
                {
                    if (server_var != null)
                        server_var.close();
                    TCPServer_Listen.Enabled = true;
                    TCPServer_IP.Enabled = true;
                    TCPServer_Port.Enabled = true;
                    // The box is unticked on this path, so a failed start leaves it showing that
                    // no server is running.
                    TCPServer_Enable.Checked = false;
                }
                 System.Threading.Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 重新提取变量字典并显示在变量看门狗中，以便于客户端向该字典中存取修改变量
        /// </summary>
        public void updatepublicVarDictionary()
        {
            // The dictionary is rebuilt from scratch each time. Rows need non-empty type, name and
            // value cells, and the key is "type-name", so a row int / count / 5 becomes
            // "int-count" = "5". Rows whose type is not int, float or bool are skipped, and two
            // rows with the same type and name make Dictionary.Add throw ArgumentException.
            publicVarDictionary.Clear();
            for (int i = 0; i < this.DataGridView_Var.RowCount; i++)
            {
                if (DataGridView_Var.Rows[i].Cells[0].Value == null || DataGridView_Var.Rows[i].Cells[1].Value == null || DataGridView_Var.Rows[i].Cells[2].Value == null)
                    continue;
                else
                {
                    if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == string.Empty || DataGridView_Var.Rows[i].Cells[1].Value.ToString() == string.Empty || DataGridView_Var.Rows[i].Cells[2].Value.ToString() == string.Empty)
                        continue;
                    if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "int")
                    {
                        publicVarDictionary.Add("int-" + DataGridView_Var.Rows[i].Cells[1].Value.ToString(), DataGridView_Var.Rows[i].Cells[2].Value.ToString());

                    }//添加全局变量键值对
                    else if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "float")
                    {
                        publicVarDictionary.Add("float-" + DataGridView_Var.Rows[i].Cells[1].Value.ToString(), DataGridView_Var.Rows[i].Cells[2].Value.ToString());
                    }
                    else if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "bool")
                    {
                        publicVarDictionary.Add("bool-" + DataGridView_Var.Rows[i].Cells[1].Value.ToString(), DataGridView_Var.Rows[i].Cells[2].Value.ToString());
                    }
                }
            }
            // Called only after the whole grid is read, so the watch view gets the full
            // dictionary.
            Refresh_PublicForWatch();
        }
        /// <summary>
        /// 加载记录时更新tcp配置及启动状态
        /// </summary>
        public void ServerStartListenning()
        {
            // With the gate false, setting TCPServer_Enable.Checked from the loaded record does
            // not run the write-back in TCPServer_TextChanged; the gate is reopened at the end.
            propertyrefrushlocker = false;
            TCPServer_Enable.Checked = StartorEndpropertylist[0].TCPServer_Enable;
            // Same branch as TCPServer_TextChanged, except that IP and port come straight from the
            // loaded StartorEndpropertylist[0] and are not read from the controls.
            if (TCPServer_Enable.Checked && Tcpserverinit())
            {
                TCPServer_Listen.Enabled = false;
                TCPServer_IP.Enabled = false;
                TCPServer_Port.Enabled = false;
            }
            else
            {
                if (server_var != null)
                    server_var.close();
                TCPServer_Listen.Enabled = true;
                TCPServer_IP.Enabled = true;
                TCPServer_Port.Enabled = true;
                TCPServer_Enable.Checked = false;
            }
            propertyrefrushlocker = true;
        }
        private bool Tcpserverinit()
        {
            try
            {
                // Any earlier server is closed first, so server_var holds at most one instance.
                if (server_var != null)
                    server_var.close();
                server_var = null;
                server_var = new TcpServer(StartorEndpropertylist[0].TCPServer_IP, StartorEndpropertylist[0].TCPServer_Port);//按照初始结属性中定义的内容初始化实例化服务器
                // The variable dictionary is built before Init and before the receive callback is
                // set, so requests are handled against current grid values.
                updatepublicVarDictionary();//添加全局变量字典
                server_var.Init();
                // Every received buffer is passed to TCPRecvCallBack.
                server_var.setTcpRecvCallback(TCPRecvCallBack);      //设置TCP服务回调处理方法：TCPRecvCallBack
                print_log(MyHashMessageText["TCPserverTipOne"].ToString());
                return true;
            }
            catch (Exception)
            {
                // Any exception, including a duplicate-key ArgumentException from the dictionary
                // rebuild, shows this message and returns false, which makes both callers
                // re-enable the fields and untick the box.
                MessageBox.Show(MyHashMessageText["TCPserverTipTwo"].ToString());
                return false;
            }
        }

        private void TCPServer_Listen_Click(object sender, EventArgs e)
        {
        }
        #region 接收外部命令
        /// <summary>
        /// 外部控制指令C#实现
        /// </summary>
        /// <param name="data">收到的外部指令</param>
        /// <param name="effective">指令字节数组的长度</param>
        private void TCPRecvCallBack(byte[] data, int effective)
        {
            //清空状态标识
            lock (tcpserverlocker)
            {
                // The lock makes callbacks run one at a time, because msg, response_state and
                // response_msg are shared fields. A request is "<length>,<payload>", where length
                // counts the characters after the first comma; "17,get_var,int-count" passes,
                // because "get_var,int-count" has 17 characters.
                try
                {
                    msg = String.Empty;
                    response_state = 0;
                    // Only the first effective bytes of the buffer are decoded as UTF-8.
                    msg = Encoding.UTF8.GetString(data, 0, effective);
                    print_log_server("  rev: " + msg);
                    //提取数据长度
                    int temp;
                    // If the first comma-separated field is not an integer, the reply is error,2.
                    if (!int.TryParse(msg.Split(',')[0], out temp))
                        response_msg = "error,2";
                    else
                    {

                        // The length is checked before CRLF is removed, so a trailing CRLF sent by
                        // the client counts: "19,get_var,int-count\r\n" is accepted.
                        if (msg.Replace(msg.Split(',')[0] + ",", "").Length != temp)//判断是否为此次的数据
                            response_msg = "error,2";
                        else
                        {
                            msg = Regex.Replace(msg, @"\r\n", "");
                            string[] strlistTemp = msg.Split(',');
                            // Field 1 is the command. A request such as "1" passes the length
                            // check but has no field 1; the IndexOutOfRangeException becomes
                            // error,5 in the catch.
                            switch (strlistTemp[1])
                            {
                                // Each later field is a full key such as "int-count", and the
                                // reply grows as "get_var,int-count#5,...". With no keys the reply
                                // is just "get_var".
                                case "get_var":
                                    response_msg = "get_var";
                                    for (int i = 2; i < strlistTemp.Length; i++)
                                    {
                                        if (publicVarDictionary.ContainsKey(strlistTemp[i]))
                                            response_msg += "," + strlistTemp[i] + "#" + publicVarDictionary[strlistTemp[i]];
                                        else
                                        {
                                            // The first unknown key replaces the whole reply with
                                            // error,3, and the break leaves the for loop, not the
                                            // switch.
                                            response_msg = "error,3";  //客户端请求获取的变量存在错误
                                            break;
                                        }
                                    }
                                    break;
                                // Each later field must be "key#value". On success the reply
                                // echoes each pair as it is stored, such as
                                // "set_var,int-count#12".
                                case "set_var":
                                    response_msg = "set_var";
                                    for (int i = 2; i < strlistTemp.Length; i++)
                                    {
                                        string[] temps = strlistTemp[i].Split('#');
                                        // The key must exist, the field must split into exactly
                                        // two parts and the value must be non-empty; the Length
                                        // test comes before temps[1] is read, so short-circuiting
                                        // guards that index.
                                        if (publicVarDictionary.ContainsKey(temps[0]) && temps.Length == 2 && temps[1] != "")
                                        {
                                            int tempinter = 0;
                                            float tempfloat = 0;
                                            bool tempbool = false;
                                            // The part of the key before '-' selects the parse
                                            // check. float.TryParse follows the current culture's
                                            // number format, and bool.TryParse accepts "true" or
                                            // "false" in any letter case.
                                            if ((temps[0].Split('-')[0] == "int" && int.TryParse(temps[1], out tempinter)) || (temps[0].Split('-')[0] == "float" && float.TryParse(temps[1], out tempfloat)) || (temps[0].Split('-')[0] == "bool" && bool.TryParse(temps[1], out tempbool)))
                                            {
                                                // The client's text is stored as sent, not the
                                                // parsed number, so "007" for an int key stays
                                                // "007".
                                                publicVarDictionary[temps[0]] = temps[1];
                                                Refresh_PublicForWatch();
                                                response_msg += "," + temps[0] + "#" + publicVarDictionary[temps[0]];
                                                response_state = 0;
                                            }
                                            else
                                            {
                                                // A value that fails its type check ends the loop
                                                // with error,4; pairs already written earlier in the
                                                // same request stay changed.
                                                response_msg = "error,4";
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            response_msg = "error,3";//客户端请求获取的变量存在错误
                                            break;
                                        }
                                    }
                                    break;
                                default:
                                    response_msg = "error,1";  //客户端请求功能不存在
                                    break;

                            }
                        }
                    }

                }
                catch (Exception)
                {
                    // Any exception while the request is handled turns the reply into error,5.
                    response_msg = "error,5"; //服务端处理客户端请求出错
                }
                finally
                {
                    // The finally block runs on every path, so each received buffer gets exactly
                    // one reply, errors included.
                    response_msg += "\r\n";
                    //将需要回馈的数据追加数据长度，然后打包发送
                    response_msg = response_msg.Length.ToString() + "," + response_msg;
                    server_var.SendMessage(response_msg);
                    print_log_server("  send: " + response_msg);
                }
            }

        }
        #endregion
        #endregion
        #region 位置模块
        private void Extendcard_TextChanged(object sender, EventArgs e)
        {
            // With the gate open, the connect, IP and port controls follow the checkbox, and all
            // three settings are saved in both branches; unticking also closes any open card
            // connection.
            if (propertyrefrushlocker)
            {
                if (Extendcard.Checked)
                {
                    ExtendcardConnect.Enabled = true;
                    ExtendcardIP.Enabled = true;
                    ExtendcardPort.Enabled = true;
                    StartorEndpropertylist[0].Extendcardenble = Extendcard.Checked;  //初始结束属性中设置外扩板卡使能
                    StartorEndpropertylist[0].ExtendcardIP = ExtendcardIP.IpAddressString;  //初始结束属性中设置外扩板卡IP
                    StartorEndpropertylist[0].ExtendcardPort = (int)ExtendcardPort.Value;  //初始结束属性中设置外扩板卡端口
                }
                else
                {
                    ExtendcardConnect.Enabled = false;
                    ExtendcardIP.Enabled = false;
                    ExtendcardPort.Enabled = false;
                    StartorEndpropertylist[0].Extendcardenble = Extendcard.Checked;
                    StartorEndpropertylist[0].ExtendcardIP = ExtendcardIP.IpAddressString;
                    StartorEndpropertylist[0].ExtendcardPort = (int)ExtendcardPort.Value;
                    if (tcp517f != null)
                    {
                        tcp517f.Close();
                    }
                }
            }
            // This block runs even while the gate is false, so loading a record with the card
            // enabled starts the async connect. tcp517f is used with no null check here, so it
            // must already exist whenever the saved setting is enabled.
            if (StartorEndpropertylist[0].Extendcardenble)
            {
                tcp517f.IP = StartorEndpropertylist[0].ExtendcardIP;
                tcp517f.PORT = StartorEndpropertylist[0].ExtendcardPort;
                Action actDownloadfile = new Action(tcp517fclentinit);
                IAsyncResult result = actDownloadfile.BeginInvoke(CallBackTCP, null);
            }
            System.Threading.Thread.Sleep(100);
        }
        /// <summary>
        /// 位置属性链接
        /// </summary>
        private void Positionproperty_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // Every edit goes to the module selected by index, and Robotid is copied from the
            // global settings on each change.
            Positionpropertylist[index].Robotid = StartorEndpropertylist[0].Robotid;
            Positionpropertylist[index].MoveMode = MoveMode.Text;
            // GetPosition resolves the typed text; when it returns null, the module name, panel
            // title and canvas label stay as they were.
            Positionpropertylist[index].targetposition = GetPosition(Targetposition.Text);
            if (Positionpropertylist[index].targetposition != null)
            {
                Positionpropertylist[index].Name = Positionpropertylist[index].targetposition.name;//加载位置名称
                PositionName.Text = string.Format(MyHashText["MoudleProperty"].ToString(), Positionpropertylist[index].targetposition.name);
                // labelDictionary is keyed by module id, so the module's canvas label shows the
                // position name.
                labelDictionary[Positionpropertylist[index].id].Text = Positionpropertylist[index].targetposition.name;

            }
            Positionpropertylist[index].rough = Rough.Checked;
            // Rough and CheckPoint exclude each other: ticking Rough clears CheckPoint before it
            // is saved, so checkpoint is stored false whenever rough is true.
            if (Rough.Checked)
                CheckPoint.Checked = false;
            Positionpropertylist[index].checkpoint = CheckPoint.Checked;
            Positionpropertylist[index].Isolations = Isolations.Text;
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// 位置移动参数
        /// </summary>
        private void MovePara_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // The dialog is seeded with the current mode, speed and four joint ratios; only speed
            // and ratios are written back, and only on OK, so Cancel leaves the module unchanged.
            MovementPara dialogmove = new MovementPara(Positionpropertylist[index].MoveMode, Positionpropertylist[index].MoveSpeed, Positionpropertylist[index].J1_acc_ratio, Positionpropertylist[index].J2_acc_ratio, Positionpropertylist[index].J3_acc_ratio, Positionpropertylist[index].J4_acc_ratio);
            if (dialogmove.ShowDialog() == DialogResult.OK)
            {
                Positionpropertylist[index].MoveSpeed = dialogmove.returnvalue.SpeedValue;
                Positionpropertylist[index].J1_acc_ratio = dialogmove.returnvalue.J1_acc_ratio_Value;
                Positionpropertylist[index].J2_acc_ratio = dialogmove.returnvalue.J2_acc_ratio_Value;
                Positionpropertylist[index].J3_acc_ratio = dialogmove.returnvalue.J3_acc_ratio_Value;
                Positionpropertylist[index].J4_acc_ratio = dialogmove.returnvalue.J4_acc_ratio_Value;
            }
            System.Threading.Thread.Sleep(100);
        }
        /// <summary>
        /// 视觉客户端更改
        /// </summary>
        private void PositionClient_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            Positionpropertylist[index].ClientIP = PositionClientIP.IpAddressString;
            Positionpropertylist[index].ClientPort = (int)PositionClientPort.Value;
            System.Threading.Thread.Sleep(100);
        }
        private void RedressPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // The redress marker is a separate label keyed by Redressid, shown only while the box
            // is ticked.
            if (RedressPoint.Checked)
                labelDictionary[Positionpropertylist[index].Redressid].Visible = true;
            else
                labelDictionary[Positionpropertylist[index].Redressid].Visible = false;
            Positionpropertylist[index].Redresspoint = RedressPoint.Checked;
            System.Threading.Thread.Sleep(100);
        }
        /// <summary>
        /// 视觉客户端连接
        /// </summary>
        private void PositionClientConnect_Click(object sender, EventArgs e)
        { 
            // Connection test only: on success the client is closed again at once, and on failure
            // nothing is left to close. This handler does not check the gate.
            if (!Positionpropertylist[index].Clientinit())
            {
                MessageBox.Show(MyHashMessageText["ConnectServerFailure"].ToString());
            }
            else
            {
                MessageBox.Show(MyHashMessageText["ConnectServerSuccess"].ToString());
                Positionpropertylist[index].Close();
            }
        }
        /// <summary>
        /// Completion callback for the debugging delegate; it does nothing when the run ends.
        /// </summary>
        private void CallBack_Manual(IAsyncResult ar)
        {
        }
        /// <summary>
        /// 位置调试
        /// </summary>
        private void PositionClientManualDebugging_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // The body runs on a thread-pool thread through BeginInvoke, and locker_request lets
            // only one debugging run proceed at a time. index is read when the delegate runs, not
            // when the button is clicked.
            Action act = new Action(() =>
                {
                    lock (locker_request)
                    {
                        // A new connection is made only when there is no client or its socket is
                        // not connected; a failed connect reports and ends the run.
                        if (Positionpropertylist[index].Client == null || !Positionpropertylist[index].Client.clientSocket.Connected)
                        {
                            if (!Positionpropertylist[index].Clientinit())
                            {
                                PositionClientDataFlow.AppendText(MyHashMessageText["ConnectServerFailure"].ToString() + "\n");
                                return;
                            }
                            PositionClientDataFlow.AppendText(MyHashMessageText["ConnectServerSuccess"].ToString() + "\n");
                        }
                        // The box is cleared after the connection message, so only the send and
                        // receive lines of this exchange remain.
                        PositionClientDataFlow.Clear();
                        PositionClientDataFlow.Refresh();
                        System.Threading.Thread.Sleep(100);
                        PositionClientDataFlow.Text = "Send:" + Positionpropertylist[index].Positionredress_String + "\n";
                        // A false result reports the generic response message. A true result with
                        // a nonzero Response_State shows the text for states 1 to 4 and returns
                        // before Close, so the connection stays open; other nonzero states print
                        // nothing.
                        if (Positionpropertylist[index].Request_PointRedress())
                        {
                            PositionClientDataFlow.AppendText("receive:" + Positionpropertylist[index].Positionredress_ResponseString + "\n");
                            if (Positionpropertylist[index].Response_State != 0)
                            {
                                switch (Positionpropertylist[index].Response_State)
                                {
                                    case (1):
                                        PositionClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorone"].ToString() + "\n");
                                        break;
                                    case (2):
                                        PositionClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrortwo"].ToString() + "\n");
                                        break;
                                    case (3):
                                        PositionClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorthree"].ToString() + "\n");
                                        break;
                                    case (4):
                                        PositionClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorfour"].ToString() + "\n");
                                        break;
                                }
                                return;
                            }
                        }
                        else
                        {
                            PositionClientDataFlow.AppendText("receive:" + MyHashMessageText["ClientResponse"].ToString() + "\n");
                        }
                        Positionpropertylist[index].Close();
                    }
                });
            IAsyncResult result1 = act.BeginInvoke(CallBack_Manual, null);
        }

        /// <summary>
        /// 位置变量赋值
        /// </summary>
        private void SavePositionVarAssignment_Click(object sender, EventArgs e)
        {
            // VarDictionary is rebuilt from the grid: column 0 is the "type-name" key, column 1
            // the value and column 2 extra text, stored together as "value,extra". Key
            // "float-speed", value "1.5" and extra "x" become "1.5,x".
            Positionpropertylist[index].VarDictionary.Clear();
            for (int i = 0; i < this.DataGridView_VarAssignment.RowCount; i++)
            {
                if (DataGridView_VarAssignment.Rows[i].Cells[0].Value == null)
                    continue;
                if (DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString() == string.Empty)
                    continue;
                 if (DataGridView_VarAssignment.Rows[i].Cells[1].Value == null)
                 {
                     // An empty value cell is stored as "null," plus column 2; column 2 must hold
                     // a value on every kept row, because its ToString is called with no null
                     // check.
                     Positionpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(),"null,"+ DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                     continue;
                 }
                    // The type is the text before the first '-' in the key.
                    string[] temp = DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString().Split('-');
                int tempinter = 0;
                float tempfloat = 0;
                bool tempbool = false;
                // A value that does not parse as its type is dropped with no message, and a key
                // that appears twice makes Add throw ArgumentException.
                if ((temp[0] == "int" && int.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out tempinter)) || (temp[0] == "float" && float.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out tempfloat)) || (temp[0] == "bool" && bool.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out tempbool)))
                {
                    Positionpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString() + "," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                }
            }
        }
        #endregion

        #region 流传输模块
        private void Outputproperty_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // Content, delay and the Checkmes flag are copied into the output module selected by
            // index.
            Outputpropertylist[index].OutputContent = OutputContent.Text;
            Outputpropertylist[index].Delay = (int)OutputDelay.Value;
            Outputpropertylist[index].Checkmes = Outputcheckbox_Mes.Checked;
            System.Threading.Thread.Sleep(100);
        }
        private void SaveOutputVarAssignment_Click(object sender, EventArgs e)
        {
            // Same rebuild as SavePositionVarAssignment_Click, with the same "value,extra" and
            // "null,extra" formats, but it writes into the selected output module.
            Outputpropertylist[index].VarDictionary.Clear();
            for (int i = 0; i < this.DataGridView_VarAssignment.RowCount; i++)
            {
                if (DataGridView_VarAssignment.Rows[i].Cells[0].Value == null)
                    continue;
                if (DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString() == string.Empty)
                    continue;
                if (DataGridView_VarAssignment.Rows[i].Cells[1].Value == null)
                {
                    Outputpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), "null,"+DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                    continue;
                }
                string[] temp = DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString().Split('-');
                int tempinter = 0;
                float tempfloat = 0;
                bool tempbool = false;
                if ((temp[0] == "int" && int.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out tempinter)) || (temp[0] == "float" && float.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out tempfloat)) || (temp[0] == "bool" && bool.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out tempbool)))
                {
                    Outputpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString() + "," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                }
            }
        }
        #endregion

        #region 码垛模块
        private void Palletproperty_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // Same pattern as the position panel: Robotid comes from the global settings, and
            // GetPallet resolves the selected pallet text.
            Palletpropertylist[index].Robotid = StartorEndpropertylist[0].Robotid;
            Palletpropertylist[index].Pallet = GetPallet(PalletSelect.Text);
            // When no pallet matches, the module name, panel title and canvas label keep their old
            // values.
            if (Palletpropertylist[index].Pallet != null)
            {
                Palletpropertylist[index].Name = Palletpropertylist[index].Pallet.name;//加载位置名称
                PalletName.Text = string.Format(MyHashText["MoudleProperty"].ToString(), Palletpropertylist[index].Name);
                labelDictionary[Palletpropertylist[index].id].Text = Palletpropertylist[index].Name;
            }
            Palletpropertylist[index].Movemode = PalletMoveMode.Text;
            Palletpropertylist[index].Executivemode = Performlogical.Text;
            Palletpropertylist[index].UpRatio = (float)PalletUpratio.Value;
            Palletpropertylist[index].Ratio = (float)PalletDownratio.Value;
            Palletpropertylist[index].PalletOutputName = PalletOutputName.Text;
            Palletpropertylist[index].PalletOutputContent = PalletOutputContent.Text;
            Palletpropertylist[index].Delay = (int)PalletOutputDelay.Value;
            Palletpropertylist[index].EFGType = PalletEFGtype.Text;
            Palletpropertylist[index].EFGTrip = PalletEFGtrip.Text;
            Palletpropertylist[index].EFGDelay = (int)PalletEFGDelay.Value;
            System.Threading.Thread.Sleep(100);
        }
        private void PalletArrayDrawing_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            try
            {
                // The dialog opens only when a pallet is selected; any exception it raises is
                // discarded.
                Palletproperty dd = Palletpropertylist[index];
                if (dd.Pallet == null)
                    return;
                ArryID TemDialog = new ArryID(ref dd);
                TemDialog.StartPosition = FormStartPosition.CenterScreen;
                TemDialog.ShowDialog();
            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// 码垛移动参数
        /// </summary>
        private void PalletMovePara_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // The dialog gets the pallet module's move mode, speed and joint ratios; speed and
            // ratios are written back only on OK.
            MovementPara dialogmove = new MovementPara(Palletpropertylist[index].Movemode, Palletpropertylist[index].Movespeed, Palletpropertylist[index].J1_acc_ratio, Palletpropertylist[index].J2_acc_ratio, Palletpropertylist[index].J3_acc_ratio, Palletpropertylist[index].J4_acc_ratio);
            if (dialogmove.ShowDialog() == DialogResult.OK)
            {
                Palletpropertylist[index].Movespeed = dialogmove.returnvalue.SpeedValue;
                Palletpropertylist[index].J1_acc_ratio = dialogmove.returnvalue.J1_acc_ratio_Value;
                Palletpropertylist[index].J2_acc_ratio = dialogmove.returnvalue.J2_acc_ratio_Value;
                Palletpropertylist[index].J3_acc_ratio = dialogmove.returnvalue.J3_acc_ratio_Value;
                Palletpropertylist[index].J4_acc_ratio = dialogmove.returnvalue.J4_acc_ratio_Value;
            }
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// 抬起高度
        /// </summary>

        private void liftHeight_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // Safe height, layer count, layer distance, direction, start layer and the lift flag
            // go into the dialog and all six are copied back only on OK.
            LiftHeight Lifheight = new LiftHeight(Palletpropertylist[index].PalletSafeHeight, Palletpropertylist[index].LayerCount, Palletpropertylist[index].LayerDistance, Palletpropertylist[index].Direction, Palletpropertylist[index].StartLayer, Palletpropertylist[index].isLiftHeight);
            if (Lifheight.ShowDialog() == DialogResult.OK)
            {

                Palletpropertylist[index].PalletSafeHeight = Lifheight.returnvalue.LiftHeightValue;
                Palletpropertylist[index].LayerCount = Lifheight.returnvalue.LayerCount;
                Palletpropertylist[index].LayerDistance = Lifheight.returnvalue.LayerDistance;
                Palletpropertylist[index].Direction = Lifheight.returnvalue.Direction;
                Palletpropertylist[index].StartLayer = Lifheight.returnvalue.StartLayer;
                Palletpropertylist[index].isLiftHeight = Lifheight.returnvalue.isliftheight;
            }


        }

        private void PalletRedress_CK_Checked(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker)
                return;
            // Shows or hides the pallet's redress label, keyed by Redressid, in step with the box,
            // then saves the flag.
            if (PalletRedress_CK.Checked)
                labelDictionary[Palletpropertylist[index].Redressid].Visible = true;
            else
                labelDictionary[Palletpropertylist[index].Redressid].Visible = false;
            Palletpropertylist[index].PalletRedress = PalletRedress_CK.Checked;
            System.Threading.Thread.Sleep(100);
        }

        #endregion



    }
}
