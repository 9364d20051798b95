/*
 * Holds the settings of a process's start block and end block together: ids, names and drawing
 * points, the robot id and axis flag, an extension card endpoint, a TCP server endpoint, per-axis
 * safe-area limits, a second-coordinate-system offset and a global speed ratio. Every member is a
 * stored value except id and Offset_Coordinate, which are computed on each read. Clone makes a
 * shallow copy.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MiviVia.Lang;

namespace MiviVia.ControlModule.ModuleProperty
{
    public class StartorEndproperty:ICloneable
    {
        /// <summary>
        /// Default start and end names are loaded from the Modules section in the default language
        /// when the instance is created.
        /// </summary>
        private string _startName = MultiLanguage.LoadSingle("Modules", "Start", MultiLanguage.GetDefaultLanguage());
        private string _endName = MultiLanguage.LoadSingle("Modules", "End", MultiLanguage.GetDefaultLanguage());
        private int _robotid = 0;
        private bool _isthreeAxle = false;
        private bool _iscreateArrow = false;

        private bool _Extendcardenble = false;//拓展卡使能
        private string _ExtendcardIP = "192.168.1.75";//拓展卡IPADDRESS
        private int _ExtendcardPort = 502;//拓展卡Port

        private bool _TCPServer_Enable = false;//tcpserver使能
        private string _TCPServer__IP = "127.0.0.1";//TCPServer IP
        private int _TCPServer_Port = 1000;//TCPServer Port

        private bool _SafeArea_Enble = false;//安全区域使能
        /// <summary>
        /// The defaults span X -200 to 400, Y -400 to 400, Z -210 to 0 and R -1080 to 1080. Nothing
        /// in this class checks a point against these limits.
        /// </summary>
        private float _SafeArea_X_Min = -200;//安全区域Xmin
        private float _SafeArea_X_Max = 400;//安全区域Xmax
        private float _SafeArea_Y_Min = -400;//安全区域Ymin
        private float _SafeArea_Y_Max = 400;//安全区域YMax
        private float _SafeArea_Z_Min = -210;//安全区域Zmin
        private float _SafeArea_Z_Max = 0;//安全区域Zmax
        private float _SafeArea_R_Min = -1080;//安全区域Rmin
        private float _SafeArea_R_Max = 1080;//安全区域Rmax
        private int _SafeArea_hand = 0;
        private bool _SafeArea_Stop_Enble = true;


        /* 偏移坐标，默认不开启 */
        private bool _Second_Coordinate_System_Offset_Enble = false;//二次坐标系偏移使能
        /// <summary>
        /// Both reference points start as three zeros. Offset_Coordinate reads indexes 0 to 2 of
        /// each, so a replacement array needs at least three elements.
        /// </summary>
        private float[] _Robot_Reference_Point = new float[3];//机器人参考点
        private float[] _Second_Coordinate_System_Reference_Point = new float[3];//另一个坐标系中的参考点

        /*全局速度倍率*/
        private float _GlobalSpeedRatio = 1;
        public Dictionary<string, string> VarDictionary = new Dictionary<string, string>();
        /// <summary>
        /// 起点名字
        /// </summary>
        public string _startid;
        /// <summary>
        /// 终点名字
        /// </summary>
        public string _endid;
        private Point _startloction;
        private Point _endloction;
        /// <summary>
        /// The id the run finds a process's start and end by: the sub-process block's id for
        /// the start and end inside a sub-process ("parent-child"), else the start's own id.
        /// </summary>
        public string id { get { return (Startid ?? "").Split('-')[0]; } }
        /// <summary>
        /// 起点名字
        /// </summary>
        public string Startid
        {
            set { _startid = value; }
            get { return _startid; }
        }
        /// <summary>
        /// 终点名字
        /// </summary>
        public string Endid
        {
            set { _endid = value; }
            get { return _endid; }
        }
        /// <summary>
        /// 机器人ID
        /// </summary>
        public int Robotid
        {
            set { _robotid = value; }
            get { return _robotid; }
        }

        public bool IsthreeAxle
        {
            set { _isthreeAxle = value; }
            get { return _isthreeAxle; }
        }

        public string StartName
        {
            set { _startName = value; }
            get { return _startName; }
        }
        public string EndName
        {
            set { _endName = value; }
            get { return _endName; }
        }
        /// <summary>
        /// 起点的画图点
        /// </summary>
        public Point StartLoction
        {
            set
            {
                // A negative X is replaced by 10; EndLoction, unlike this setter, stores a
                // negative X as given.
                if (value.X < 0) value.X = 10;
                _startloction = value;
            }
            get { return _startloction; }
        }
        /// <summary>
        /// 终点的画图点
        /// </summary>
        public Point EndLoction
        {
            set
            {
                _endloction = value;
            }
            get { return _endloction; }
        }

        public bool isStartcreateArrow
        {
            set { _iscreateArrow = value; }
            get { return _iscreateArrow; }
        }


        public bool Extendcardenble
        {
            set { _Extendcardenble = value; }
            get { return _Extendcardenble; }
        }
        public string ExtendcardIP
        {
            set { _ExtendcardIP = value; }
            get { return _ExtendcardIP; }
        }
        public int ExtendcardPort
        {
            set { _ExtendcardPort = value; }
            get { return _ExtendcardPort; }
        }

        public bool TCPServer_Enable
        {
            set { _TCPServer_Enable = value; }
            get { return _TCPServer_Enable; }
        }

        public string TCPServer_IP
        {
            set { _TCPServer__IP = value; }
            get { return _TCPServer__IP; }
        }

        public int TCPServer_Port
        {
            set { _TCPServer_Port = value; }
            get { return _TCPServer_Port; }
        }

        public bool SafeArea_Enble
        {
            set { _SafeArea_Enble = value; }
            get { return _SafeArea_Enble; }
        }
        public float SafeArea_X_Min
        {
            set { _SafeArea_X_Min = value; }
            get { return _SafeArea_X_Min; }
        }
        public float SafeArea_X_Max
        {
            set { _SafeArea_X_Max = value; }
            get { return _SafeArea_X_Max; }
        }
        public float SafeArea_Y_Min
        {
            set { _SafeArea_Y_Min = value; }
            get { return _SafeArea_Y_Min; }
        }
        public float SafeArea_Y_Max
        {
            set { _SafeArea_Y_Max = value; }
            get { return _SafeArea_Y_Max; }
        }
        public float SafeArea_Z_Min
        {
            set { _SafeArea_Z_Min = value; }
            get { return _SafeArea_Z_Min; }
        }
        public float SafeArea_Z_Max
        {
            set { _SafeArea_Z_Max = value; }
            get { return _SafeArea_Z_Max; }
        }
        public float SafeArea_R_Min
        {
            set { _SafeArea_R_Min = value; }
            get { return _SafeArea_R_Min; }
        }

        public float SafeArea_R_Max
        {
            set { _SafeArea_R_Max = value; }
            get { return _SafeArea_R_Max; }
        }

        public int SafeArea_hand
        {
            set { _SafeArea_hand = value; }
            get { return _SafeArea_hand; }
        }
        public bool SafeArea_Stop_Enble
        {
            set { _SafeArea_Stop_Enble = value; }
            get { return _SafeArea_Stop_Enble; }
        }

        public bool Second_Coordinate_System_Offset_Enble
        {
            set { _Second_Coordinate_System_Offset_Enble = value; }
            get { return _Second_Coordinate_System_Offset_Enble; }
        }

        public float[] Robot_Reference_Point
        {
            set { _Robot_Reference_Point = value; }
            get { return _Robot_Reference_Point; }
        }

        public float[] Second_Coordinate_System_Reference_Point
        {
            set { _Second_Coordinate_System_Reference_Point = value; }
            get { return _Second_Coordinate_System_Reference_Point; }
        }

        /// <summary>
        /// 偏移坐标，单位：mm
        /// </summary>
        public float[] Offset_Coordinate
        {
            // A new array is built on each read by subtracting the robot point from the second
            // point element by element. For example, robot (10, 20, 30) and second (15, 18, 30)
            // give (5, -2, 0).
            get { return new float[] { Second_Coordinate_System_Reference_Point[0] - Robot_Reference_Point[0],
                Second_Coordinate_System_Reference_Point[1] - Robot_Reference_Point[1],
                Second_Coordinate_System_Reference_Point[2] - Robot_Reference_Point[2]};
            }
        }

        public float GlobalSpeedRatio
        {
            set { _GlobalSpeedRatio = value; }
            get { return _GlobalSpeedRatio; }
        }

        public Object Clone()
        {
            // Shallow copy: the clone shares both reference-point arrays and VarDictionary.
            // Setting an element of Robot_Reference_Point on the clone changes the original's as
            // well, while assigning a new array through the property does not.
            return this.MemberwiseClone();
        }
        ~StartorEndproperty()
        {


        }
    }
}
