/*
 * Holds the settings of a single point block: a target Position, motion mode and speed, per-joint
 * acceleration ratios, drawing location and the endpoint of a calibration service. Clientinit
 * creates or adopts a Tcpclient. Request_PointRedress then clears PointRedressArry, registers
 * ReceiveCallback and sends a pointredress request, and the callback fills the four calibration
 * values and sets Response_State. Loction and RedressLoction share one stored point, offset by
 * 64*Scaling. Clone makes a shallow copy, while DeepClone round-trips the object through JSON.
 */
using MiviVia.Baseclass;
using MiviVia.Lang;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace MiviVia.ControlModule.ModuleProperty
{

    public class Positionproperty:ICloneable
    {

        public string _id = "";
        /// <summary>
        /// Built once per instance from "lab", the local time formatted as yyyyMMddHHmmssfff, and
        /// "PR". DeepClone overwrites the fresh value with the serialized Redressid.
        /// </summary>
        private string _redressid = ("lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PR");
        private int _robotid = 0;
        private string _Name = MultiLanguage.LoadSingle("Modules", "Point", MultiLanguage.GetDefaultLanguage());
        private string _RedressName = "C";
        private string _MoveMode = "MoveJ";
        private float _MoveSpeed = 100.0F;
        private bool _rough = false;
        private bool _checkpoint = true;
        private bool _redresspoint = false;
        private Position _targetposition = null;
        private Point _loction;
        private bool _iscreateArrow = false;//是否生成箭头
        /// <summary>
        /// Defaults to "XYZ" and is stored and returned as text with no check here.
        /// </summary>
        private string _Isolations = "XYZ";//是否隔离
        [JsonIgnore]
        public Tcpclient Client;
        private string _ClientIP = "192.168.0.1";
        private int _ClientPort = 80;
        /// <summary>
        /// Four calibration values, written in place by ReceiveCallback from reply fields 3 to 6
        /// and zeroed by each Request_PointRedress.
        /// </summary>
        private float[] _PointRedressArry = new float[4];
        public Dictionary<string,string> VarDictionary = new Dictionary<string,string>();
        private float _Scaling = 1;
        /// <summary>
        /// Makes RedressLoction ignore its first assignment after construction. In DeepClone that
        /// first assignment is the serialized RedressLoction, so the deserialized Loction is kept
        /// as read.
        /// </summary>
        private bool isfirst=true;
        private int _J1_acc_ratio = 80;
        private int _J2_acc_ratio = 80;
        private int _J3_acc_ratio = 80;
        private int _J4_acc_ratio = 80;
        /// <summary>
        /// Last reply text with whitespace removed, cleared at the start of each ReceiveCallback
        /// run; a fully accepted reply leaves response_state at 0.
        /// </summary>
        public string msg = string.Empty;
        private int response_state = 0;

        public Positionproperty()
        {
            // Waits 5 ms after the field initializers have stamped _redressid, so an instance
            // constructed right after this one takes its stamp no earlier than that.
            Thread.Sleep(5);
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
        public Position targetposition
        {
            set { _targetposition = value; }
            get { return _targetposition; }
        }

        public float[] PointRedressArry
        {
            set { _PointRedressArry = value; }
            get { return _PointRedressArry; }
        }
        /// <summary>
        /// 请求校准字符串
        /// </summary>
        public string Positionredress_String {
            // For id "lab1" and Robotid 2 this gives "lab1,2,pointredress;", the same text
            // Request_PointRedress sends.
            get { return id + "," + Robotid + ",pointredress;"; }
        }
        /// <summary>
        /// 返回校准相应
        /// </summary>
        public string Positionredress_ResponseString
        {
            get { return msg; }
        }

        /// <summary>
        /// Response状态，0：上一次请求无相应，1，响应空值，2，响应信息少于3个，3，响应对象不符，4，响应数据结构不符
        /// </summary>
        public int Response_State { get { return response_state; } }
        
        public string MoveMode
        {
            set { _MoveMode = value; }
            get { return _MoveMode; }
        }
        public float MoveSpeed
        {
            set { _MoveSpeed = value; }
            get { return _MoveSpeed; }
        }
        public bool rough
        {
            set { _rough = value; }
            get { return _rough; }
        }
        public bool checkpoint
        {
            set { _checkpoint = value; }
            get { return _checkpoint; }
        }
        public bool Redresspoint
        {
            set { _redresspoint = value; }
            get { return _redresspoint; }
        }
        /// <summary>
        /// Canvas画图点
        /// </summary>
        public Point Loction
        {
            set
            {
                // A negative X is replaced by 10; Y is stored as given.
                if(value.X<0) value.X = 10;
                _loction = value;
            }
            get
            {
                return _loction;
            }
        }

        /// <summary>
        /// 校准标识UI点
        /// </summary>
        public Point RedressLoction
        {
            // The first assignment after construction is dropped. Later ones clamp X to at least
            // 74*Scaling and store it 64*Scaling to the left in the shared _loction. With Scaling
            // 1, an X of 50 becomes 74, Loction.X becomes 10, and the getter returns 74.
            set {
                if (isfirst) isfirst = false;
                else
                {
                    if (value.X < (int)(74 * Scaling)) value.X = (int)(74 * Scaling);
                    _loction = value;
                    _loction.X -= (int)(64 * Scaling);
                }
            }
            get { Point reddresslocation = _loction; reddresslocation.X += (int)(64 * Scaling); return reddresslocation; }
        }

        public bool iscreateArrow
        {
            set { _iscreateArrow = value; }
            get { return _iscreateArrow; }
        }

        public string Isolations {
            set { _Isolations =value; }
            get { return _Isolations; }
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
            get { return _Scaling; }
            set { _Scaling = value; }
        }
        public int J1_acc_ratio
        {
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
        public bool Clientinit()
        {
            bool iscreateConnection = false;
            try
            {
                // Client is assigned before the connection attempt, so it stays set even when
                // createConn returns false. Exceptions are shown in a message box and reported as
                // false.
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
                // Adopts the caller's client instead of building one from ClientIP and ClientPort.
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
        /// 发送"id,robot,pointredress;"字符串，并返回 True
        /// </summary>
        /// <returns> 若连接失败或错误返回 False</returns>
        public bool Request_PointRedress()
        {
            // Zeroes the calibration values first, so a request that cannot be sent still leaves
            // them at 0, 0, 0, 0.
            for(int i=0;i<_PointRedressArry.Length;i++)
                _PointRedressArry[i] = 0;
            if (Client == null) return false;
            //注册委托，赋值          
            Client.setCallback(ReceiveCallback);
            // The result is whatever senddata reports, and the reply is parsed later by
            // ReceiveCallback.
            return Client.senddata(Encoding.UTF8.GetBytes(id + "," + Robotid + ",pointredress;"));
        }

       /// <summary>
       /// Decodes the first effective bytes as UTF-8, strips all whitespace and splits on commas.
       /// Fewer than three fields gives state 2, and a mismatched id or Robotid gives state 3. Only
       /// a pointredress reply of exactly 7 fields is accepted, so "lab1,2,pointredress,0.5,-1,0,2"
       /// sets the array to 0.5, -1, 0 and 2. Any other count, an unknown command or an exception
       /// gives state 4.
       /// </summary>
       void ReceiveCallback(byte[] data, int effective)
        {
            try
            {
                msg = string.Empty;
                response_state = 0;
                msg = Encoding.UTF8.GetString(data, 0, effective);
                //去除匹配字符串中的回车，制表符，换行字符，空格等
                msg = Regex.Replace(msg, @"\s", "");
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
                        case "pointredress":
                            if (strarr.Length != 7) { response_state = 4;break; }
                            for (int k = 3; k < strarr.Length; k++)
                            {
                                // Writes go into the live array. A field that fails to parse
                                // leaves its slot at 0 while the later fields are still parsed.
                                if (!float.TryParse(strarr[k], out _PointRedressArry[k - 3])) {
                                    response_state = 4; 
                                }                               
                            }                           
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
            if(Client!=null) { Client.close_connection(); }
        }
        /// <summary>
        /// Serializes with Newtonsoft defaults and reads the text into a new instance, so
        /// targetposition, PointRedressArry and VarDictionary are rebuilt from JSON rather than
        /// shared. Client is skipped through JsonIgnore, and private state with no settable member,
        /// such as response_state and isfirst, starts from its defaults. The constructor's 5 ms
        /// pause runs again.
        /// </summary>
        public Positionproperty DeepClone()
        {
            Object retval = null;
            string json = JsonConvert.SerializeObject(this);
            retval = JsonConvert.DeserializeObject<Positionproperty>(json);
            return (Positionproperty)retval;
        }
        public Object Clone()
        {           
            // Shallow copy: the clone shares Client, targetposition, PointRedressArry and
            // VarDictionary with the original.
            return this.MemberwiseClone();          
        }
        ~Positionproperty()
        {

        }
    }


}
