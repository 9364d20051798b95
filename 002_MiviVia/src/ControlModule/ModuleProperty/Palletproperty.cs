/*
 * Holds the settings of a pallet block drawn on a canvas and runs its calibration and array-index
 * exchange with a remote service over a Tcpclient. Most members are plain get/set pairs with
 * defaults, some loaded from MultiLanguage text. Storing a Pallet fills ArryID_Excute with one
 * entry per pallet cell, and it also resets PalletStartID when the grid changes. A caller runs
 * Clientinit first, then Request_PalletRedress or Request_PalletArrayID. Each request registers
 * ReceiveCallback before sending, and the callback parses the reply into PalletRedressArry or
 * PalletArrayID and sets Response_State. Loction and RedressLoction share one stored point, offset
 * by a scaled width.
 */
using MiviVia.Baseclass;
using MiviVia.Lang;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace MiviVia.ControlModule.ModuleProperty
{
    public class Palletproperty:ICloneable
    {

        public string _id = "";
        /// <summary>
        /// Built once per instance from "lab", the local time formatted as yyyyMMddHHmmssfff, and
        /// "PaR"; the Redressid setter can replace it.
        /// </summary>
        private string _redressid =("lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PaR");
        private int _robotid = 0;
        /// <summary>
        /// Default display text is loaded from the Modules section in the default language when the
        /// instance is created, as for the executive mode and output name below.
        /// </summary>
        private string _Name = MultiLanguage.LoadSingle("Modules", "Pallet", MultiLanguage.GetDefaultLanguage());
        private string _RedressName = "C";
        private string _movemode = "MoveJ";
        private float _movespeed = 100.0F;
        /// <summary>
        /// Stays null until the Pallet setter first receives a non-null value; that first store
        /// follows its own rules for ArryID_Excute.
        /// </summary>
        private Pallet _Pallet = null;
        private float _PalletSafeHeight = 0;
        private int _LayerCount = 1;//层数
        private float _LayerDistance = 0;//层间距
        private int _Direction = 0;//生成行列模式
        private int _StartLayer = 0;//开始绘制的层
        private string _executivemode = MultiLanguage.LoadSingle("Modules", "Executivemode", MultiLanguage.GetDefaultLanguage());
        private Point _loction;
        private bool _iscreateArrow = false;
        private string _PalletStartID = "0";
        private string _PalletOutputName =MultiLanguage.LoadSingle("Modules","Output",MultiLanguage.GetDefaultLanguage());
        private string _PalletOutputContent = "";
        private int _Delay = 500;
        private float _upratio = 100;
        private float _ratio = 50;
        private string _EFGType = "";
        private string _EFGTrip = "";
        private int _EFGDelay = 500;
        [Newtonsoft.Json.JsonIgnore]
        public Tcpclient Client;
        /// <summary>
        /// Endpoint that the parameterless Clientinit connects to.
        /// </summary>
        private string _ClientIP = "192.168.0.1";
        private int _ClientPort = 80;
        private bool _palletredress = false;//托盘校准
        /// <summary>
        /// Four calibration values written in place by ReceiveCallback from reply fields 3 to 6.
        /// Replacing the array through PalletRedressArry sends later writes to the new array.
        /// </summary>
        private float[] _PalletRedressArry = new float[4];
        private int _PalletArrayID = 0;
        private bool _Palletredress_Enable = false;
        private bool _PalletArrayID_Enable = false;
        private float _Scaling = 1;
        /// <summary>
        /// True until the Pallet setter first stores a non-null pallet. While it is true, an
        /// ArryID_Excute that already holds entries is kept rather than rebuilt.
        /// </summary>
        private bool isfirst = true;
        public Dictionary<string, string> VarDictionary = new Dictionary<string, string>();
        /// <summary>
        /// One entry per pallet cell, keyed 0 to Rowcount*Columncount-1. Every entry is set to true
        /// whenever the Pallet setter rebuilds the map.
        /// </summary>
        public Dictionary<int, bool> ArryID_Excute = new Dictionary<int, bool>();
        private int _J1_acc_ratio = 80;
        private int _J2_acc_ratio = 80;
        private int _J3_acc_ratio = 80;
        private int _J4_acc_ratio = 80;
        private bool _isLiftHeight = false;
        /// <summary>
        /// Makes RedressLoction ignore its first assignment after construction.
        /// </summary>
        private bool isfirst_other = true;
        /// <summary>
        /// Last reply text with whitespace removed. It is cleared at the start of each
        /// ReceiveCallback run and read back through Pallet_ResponseString.
        /// </summary>
        public string msg = string.Empty;
        /// <summary>
        /// A reply that passes every check leaves this at 0, the same value it is set to when
        /// parsing starts.
        /// </summary>
        private int response_state = 0;
        public Palletproperty()
        {
            // Waits 5 ms after the field initializers have stamped _redressid, so an instance
            // constructed right after this one takes its stamp no earlier than that.
            Thread.Sleep(5);
        }

        public string EFGType
        {
            set { _EFGType = value; }
            get { return _EFGType; }
        }
        public string EFGTrip
        {
            set { _EFGTrip = value; }
            get { return _EFGTrip; }
        }
        public int EFGDelay
        {
            set { _EFGDelay = value; }
            get { return _EFGDelay; }
        }
        public string PalletStartID
        {
            set { _PalletStartID = value; }
            get { return _PalletStartID; }
        }
        public string PalletOutputContent
        {
            set { _PalletOutputContent = value; }
            get { return _PalletOutputContent; }
        }
        public int Delay
        {
            set { _Delay = value; }
            get { return _Delay; }
        }
        public float UpRatio
        {
            set { _upratio = value; }
            get { return _upratio; }
        }
        public float Ratio
        {
            set { _ratio = value; }
            get { return _ratio; }
        }
        public string PalletOutputName
        {
            set { _PalletOutputName = value; }
            get { return _PalletOutputName; }
        }
        public string id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string Redressid
        {
            set { _redressid = value; }
            get { return _redressid; }
        }
        public int Robotid
        {
            set { _robotid = value; }
            get { return _robotid; }
        }
        public string Name
        {
            set { _Name = value; }
            get { return _Name; }
        }
        /// <summary>
        /// Id of the block that is coloured while this one runs: the block itself, or for a step
        /// of a sub-process ("parent-child") the sub-process block.
        /// </summary>
        public string fatherlabelname { get { return id.Split('-')[0]; } }
        public string RedressName
        {
            set { _RedressName = value; }
            get { return _RedressName; }
        }
        public string Movemode
        {
            set { _movemode = value; }
            get { return _movemode; }
        }
        public float Movespeed
        {
            set { _movespeed = value; }
            get { return _movespeed; }
        }
        public Pallet Pallet
        {
            // While nothing is stored, the first non-null value is taken as is, and ArryID_Excute
            // is rebuilt with PalletStartID reset to "0" unless this is the first store and the
            // map already holds entries. After that, a new pallet rebuilds the map only when its
            // Rowcount, Columncount or name differs. For example, a 3 x 4 pallet replaced by a 4 x
            // 4 one gives keys 0 to 15, all true.
            set {
                try
                {
                    if (_Pallet == null)
                    {
                        _Pallet = value;
                        // Assigning null while nothing is stored changes nothing and leaves
                        // isfirst as it was.
                        if (_Pallet == null) return;
                        if (isfirst == false || ArryID_Excute.Count == 0)
                        {
                            ArryID_Excute.Clear();
                            for (int i = 0; i < _Pallet.Columncount * _Pallet.Rowcount; i++)
                            {
                                ArryID_Excute.Add(i, true);
                            }
                            _PalletStartID = "0";
                        }
                        isfirst = false;
                        return;
                    }
                    // A null value here clears _Pallet but leaves ArryID_Excute and PalletStartID
                    // as they were.
                    Pallet pallet = (Pallet)value;
                    if (pallet != null)
                    {
                        if (pallet.Rowcount != _Pallet.Rowcount || pallet.Columncount != _Pallet.Columncount || pallet.name != _Pallet.name)
                        {
                            ArryID_Excute.Clear();
                            for (int i = 0; i < pallet.Columncount * pallet.Rowcount; i++)
                            {
                                ArryID_Excute.Add(i, true);
                            }
                            _PalletStartID = "0";
                        }
                    }
                    _Pallet = pallet;
                }catch(Exception p)
                {
                    // Any exception in the setter is shown in a message box instead of reaching
                    // the caller.
                    MessageBox.Show(p.ToString());
                }
                
            }
            get { return _Pallet; }

        }

        /// <summary>
        /// 托盘校准误差数组
        /// </summary>
        public float[] PalletRedressArry
        {
            set { _PalletRedressArry = value; }
            get { return _PalletRedressArry; }
        }

        /// <summary>
        /// 返回机器人第几次执行托盘
        /// </summary>
        public int PalletArrayID
        {
            set { _PalletArrayID = value; }
            get { return _PalletArrayID; }
        }
        /// <summary>
        /// 校准是否开启
        /// </summary>
        public bool Palletredress_Enable
        {
            set { _Palletredress_Enable = value; }
            get { return _Palletredress_Enable; }
        }
        /// <summary>
        /// 阵列ID是否开启
        /// </summary>
        public bool PalletArrayID_Enable
        {
            set { _PalletArrayID_Enable = value; }
            get { return _PalletArrayID_Enable; }
        }

        /// <summary>
        /// 请求校准字符串
        /// </summary>
        public string Palletredress_String
        {
            // For id "lab1" and Robotid 2 this gives "lab1,2,palletredress;", the same text
            // Request_PalletRedress sends.
            get { return id + "," + Robotid + ",palletredress;"; }
        }

        /// <summary>
        /// 请求阵列ID字符串
        /// </summary>
        public string PalletArrayID_String
        {
            get { return id + "," + Robotid + ",palletArrayID;"; }
        }
        /// <summary>
        /// 返回校准相应
        /// </summary>
        public string Pallet_ResponseString
        {
            get { return msg; }
        }

        /// <summary>
        /// Response状态，0：上一次请求无相应，1，响应空值，2，响应信息少于3个，3，响应对象不符，4，响应数据结构不符
        /// </summary>
        public int Response_State { get { return response_state; } }

        public float PalletSafeHeight
        {
            set { _PalletSafeHeight = value; }
            get { return _PalletSafeHeight; }
        }

        /// <summary>
        /// 图阵码层数
        /// </summary>
        public int LayerCount
        {
            set { _LayerCount = value; }
            get { return _LayerCount; }
        }
        /// <summary>
        /// 图阵码层间距
        /// </summary>
        public float LayerDistance
        {
            set { _LayerDistance = value; }
            get { return _LayerDistance; }
        }
        /// <summary>
        /// 图阵码行列
        /// </summary>
        public int Direction
        {
            set { _Direction = value; }
            get { return _Direction; }
        }
        /// <summary>
        /// 开始绘制的层
        /// </summary>
        public int StartLayer
        {
            set { _StartLayer = value; }
            get { return _StartLayer; }
        }
        public string Executivemode
        {
            set { _executivemode = value; }
            get { return _executivemode; }
        }

        /// <summary>
        /// Canvas上画图点
        /// </summary>
        public Point Loction
        {
            set
            {
                // A negative X is replaced by 10, not by 0; Y is stored as given.
                if (value.X < 0) value.X = 10;
                _loction = value;
            }
            get { return _loction; }
        }

        /// <summary>
        /// 校准ui点
        /// </summary>
        public Point RedressLoction
        {
            // Shares _loction with Loction, and the marker sits 64*Scaling to the right of the
            // block. The first assignment after construction is dropped. Later ones clamp X to at
            // least 74*Scaling and store it shifted back by 64*Scaling. With Scaling 1.5, an X of
            // 100 becomes 111, Loction.X becomes 15, and this getter returns 111.
            set
            {
                if (isfirst_other) isfirst_other = false;
                else
                {
                    if (value.X < (int)(74* Scaling)) value.X = (int)(74*Scaling);
                    _loction = value;
                    _loction.X -= (int)(64*Scaling);
                }
            }
            get { Point reddresslocation = _loction; reddresslocation.X += (int)(64*Scaling); return reddresslocation; }
        }

        public bool iscreateArrow
        {
            set { _iscreateArrow = value; }
            get { return _iscreateArrow; }
        }

        public bool PalletRedress
        {
            get { return _palletredress; }
            set { _palletredress = value; }
        }

        public string ClientIP
        {
            set { _ClientIP = value; }
            get { return _ClientIP; }
        }
        public int ClientPort
        {
            get { return _ClientPort; }
            set { _ClientPort = value; }
        }

        public float Scaling {
            set { _Scaling = value; }
            get { return _Scaling; }
        }

        public int J1_acc_ratio {
            set { _J1_acc_ratio = value; }
            get { return _J1_acc_ratio; }
        }
        public int J2_acc_ratio
        {
            set { _J2_acc_ratio = value; }
            get { return _J2_acc_ratio; }
        }
        public int J3_acc_ratio
        {
            set { _J3_acc_ratio = value; }
            get { return _J3_acc_ratio; }
        }
        public int J4_acc_ratio
        {
            set { _J4_acc_ratio = value; }
            get { return _J4_acc_ratio; }
        }
        /// <summary>
        /// 是否抬起设置
        /// </summary>
        public bool isLiftHeight
        {
            set { _isLiftHeight = value; }
            get { return _isLiftHeight; }
        }

        public bool Clientinit()
        {
            bool iscreateConnection = false;
            try
            {
                // Client is assigned before the connection attempt, so after createConn returns
                // false it still holds the unconnected client. An exception from either call is
                // shown in a message box and reported as false.
                Client = new Tcpclient(ClientIP, ClientPort);
                iscreateConnection = Client.createConn();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return iscreateConnection;
        }
        public bool Clientinit(ref Tcpclient tcpclient)
        {
            bool iscreateConnection = false;
            try
            {
                // Adopts the caller's client instead of building one from ClientIP and ClientPort;
                // the ref parameter itself is not reassigned.
                Client = tcpclient;
                iscreateConnection = Client.createConn();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return iscreateConnection;
        }

        /// <summary>
        /// 发送"id,robot,palletredress;"字符串，并返回 True
        /// </summary>
        /// <returns> 若连接失败或错误返回 False</returns>
        public bool Request_PalletRedress()
        {
            // With no client, nothing is sent and false is returned.
            if (Client == null) return false;
            //注册委托，赋值
            Client.setCallback(ReceiveCallback);
            // Sends the same text as Palletredress_String, UTF-8 encoded. The result is whatever
            // senddata reports, and the reply arrives later through ReceiveCallback.
            return Client.senddata(Encoding.UTF8.GetBytes(id + "," + Robotid + ",palletredress;"));
        }

        public bool Request_PalletArrayID()
        {
            if (Client == null) return false;
            //注册委托，赋值
            Client.setCallback(ReceiveCallback);
            // The reply is expected as id,robot,palletArrayID,value,extra, and ReceiveCallback
            // stores value in PalletArrayID.
            return Client.senddata(Encoding.UTF8.GetBytes(id + "," + Robotid + ",palletArrayID;"));
        }


        /// <summary>
        /// Decodes the first effective bytes as UTF-8, removes every whitespace character and
        /// splits on commas. Fewer than three fields gives state 2, and a first or second field
        /// that differs from id or Robotid gives state 3. A palletredress reply needs exactly 7
        /// fields, so "lab1,2,palletredress,1.5,0,-2,0.3" fills PalletRedressArry with 1.5, 0, -2
        /// and 0.3. A palletArrayID reply needs exactly 5 fields. Any other count, an unknown
        /// command or an exception gives state 4.
        /// </summary>
        public void ReceiveCallback(byte[] data, int effective)
        {
            try
            {
                msg = string.Empty;
                response_state = 0;
                msg = Encoding.UTF8.GetString(data, 0, effective);
                //去除匹配字符串中的回车，制表符，换行字符，空格等
                msg = Regex.Replace(msg, @"\s", "");
                Console.WriteLine(msg);
                string[] strarr = msg.Split(',');
                if (strarr == null)
                {
                    response_state = 1;
                    return;
                }
                if (strarr.Length < 3)
                {
                    response_state = 2;
                    return;
                }
                if (strarr[0] == id && strarr[1] == Robotid.ToString())
                {
                    switch (strarr[2])
                    {
                        case "palletredress":
                            if (strarr.Length != 7) { response_state = 4; break; }
                            for (int k = 3; k < strarr.Length; k++)
                            {
                                // Values go straight into the live array. A field that fails to
                                // parse leaves its slot at 0 and sets state 4, and the loop still
                                // parses the remaining fields.
                                if (!float.TryParse(strarr[k], out _PalletRedressArry[k - 3])) response_state = 4;
                            }
                            break;
                        case "palletArrayID":
                            if (strarr.Length != 5) { response_state = 4; break; }
                            // On failure, TryParse has already set PalletArrayID to 0; field 4 of
                            // the reply is never read.
                            if (!int.TryParse(strarr[3], out _PalletArrayID)) 
                            { response_state = 4;break; }
                            break;
                        default:
                            response_state = 4;
                            break;
                    }

                }
                else
                    response_state = 3;
            }
            catch (Exception) { response_state = 4; }
        }
        public void Close()
        {
            // Closes the connection but keeps the Client reference.
            if (Client != null) Client.close_connection();
        }
        
        public Object Clone()
        {
            // Shallow copy: the clone shares Client, Pallet, ArryID_Excute, VarDictionary and
            // PalletRedressArry with the original, so a change made inside any of them through
            // either object is seen by both.
            return this.MemberwiseClone();
        }
        ~Palletproperty()
        {


        }
    }
}
