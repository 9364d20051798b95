/*
 * Holds the settings of a block that asks a TCP server for a target point or for global variables,
 * and parses the server's replies. Clientinit opens the connection. Request_PointCoordinates or
 * Request_GlobalVars then register ReceiveCallback and send a comma-separated request, and the
 * callback fills _PointCoordinatesArry or VarDictionary and sets Response_State. Targetposition
 * turns the stored coordinates and Hand into a Position, and Close ends the connection. Without a
 * prior Clientinit, the request methods return false.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using MiviVia.Baseclass;
using System.Windows.Forms;
using MiviVia.Lang;
namespace MiviVia.ControlModule.ModuleProperty
{
    [Serializable]

	public class VisualCommunicationproperty
	{

        private Position _targetposition=null;
        private Point _loction = new Point();
        /// <summary>
        /// Excluded from Json.NET serialization, so a deserialized instance has no client until
        /// Clientinit runs.
        /// </summary>
        [JsonIgnore]
        public Tcpclient Client = null ;

       public string id { get{return _id;}set{_id = value;}}
        public string _id = "";

        public int Robotid { get { return _robotid; } set { _robotid = value; } }
        private int _robotid = 0;

        public string Name { get { return _Name; } set { _Name = value; } }
        private string _Name = MultiLanguage.LoadSingle("Modules", "Client", MultiLanguage.GetDefaultLanguage());

        /// <summary>
        /// Id of the block that is coloured while this one runs: the block itself, or for a step
        /// of a sub-process ("parent-child") the sub-process block.
        /// </summary>
        public string fatherlabelname { get { return id.Split('-')[0]; } }
        
       

        /// <summary>
        /// 目标坐标
        /// </summary>
        public Position Targetposition 
        { 
            get 
            {
                // A new Position is built on each read, so later replies do not change one already
                // returned. Until a pointcoordinates reply has been parsed, x, y, z and r are 0.
                _targetposition = new Position();
                _targetposition.name = "Server Point";
                _targetposition.x = _PointCoordinatesArry[0];
                _targetposition.y = _PointCoordinatesArry[1];
                _targetposition.z = _PointCoordinatesArry[2];
                _targetposition.r = _PointCoordinatesArry[3];
                _targetposition.hand = Hand;

                return _targetposition; 
            } 
        }

        public string ClientMoveMode { get{return _ClientMoveMode;}set{_ClientMoveMode = value;}}
        private string _ClientMoveMode = "MoveJ";

        public float ClientMoveSpeed { get { return _ClientMoveSpeed; } set { _ClientMoveSpeed = value; } }
        private float _ClientMoveSpeed = 100.0f;

        /// <summary>
        /// Copied into the hand of every Position that Targetposition builds.
        /// </summary>
        public int Hand { get { return _hand; } set { _hand = value; } }
        private int _hand = 1;

        public bool rough { get { return _rough; } set { _rough = value; } }
        private bool _rough = false;

        public bool checkpoint { get { return _checkpoint; } set { _checkpoint = value; } }
        private bool _checkpoint = true;

        public string Isolations { get { return _Isolations; } set { _Isolations = value; } }
        private string _Isolations = "XYZ";

        public Point Loction 
        { 
            get{return _loction;}
            set 
            { 
                if(value.X<0)
                    value.X = 10;
                _loction = value;
            
            }
        
        }

        public bool iscreateArrow { get { return _iscreateArrow; } set { _iscreateArrow = value; } }
        private bool _iscreateArrow = false;

        public bool Clientenble { get { return _Clientenble; } set { _Clientenble = value; } }
        private bool _Clientenble = false;

        public string ClientIP { get { return _ClientIP; } set { _ClientIP = value; } }
        private string _ClientIP = "192.168.0.1";

        public int ClientPort { get { return _ClientPort; } set { _ClientPort = value; } }
        private int _ClientPort = 80;

        public string RequestType { get { return _requesttype; } set { _requesttype = value; } }
        private string _requesttype = MultiLanguage.LoadSingle("Modules", "requesttype", MultiLanguage.GetDefaultLanguage());

        /// <summary>
        /// Filled in the order x, y, z, r from fields 3 to 6 of a pointcoordinates reply; a field
        /// that fails to parse leaves 0 in its slot.
        /// </summary>
        private float[] _PointCoordinatesArry = new float[4];
        /// <summary>
        /// 记录找回的点位暂存变量字符串
        /// </summary>
        public Dictionary<string, string> VarDictionary = new Dictionary<string, string>();

        public int TimeOut { get { return _TimeOut; } set { _TimeOut = value; } }
        private int _TimeOut = 3000;

        public string Request_PointCoordinates_string 
        { 
            get 
            {
                // The request is id, Robotid and the keyword joined by commas; for example, id "5"
                // with robot 0 gives "5,0,pointcoordinates". The reply must begin with the same
                // two fields.
                return id + "," + Robotid.ToString() + ",pointcoordinates";
            } 
        }

        /// <summary>
        /// Whitespace-free text of the last reply, cleared at the start of each callback.
        /// </summary>
        public string msg = string.Empty;

        public string Request_Responsestring { get { return msg; } }

        /// <summary>
        /// Written only by ReceiveCallback. It starts at 0, so it reads as success before any reply
        /// arrives.
        /// </summary>
        private int response_state = 0;

        /// <summary>
        /// 反馈状态码
        /// 0.成功，1.无数据，2.数据不完整，3.客户端ID不匹配，4.数据异常
        /// </summary>
        public int Response_State { get { return response_state; } }


        public string Request_GlobalVars_string 
        { 
            get 
            {
                // Same layout as the point request, ending in "globalvars".
                return id + "," + Robotid.ToString() + ",globalvars";
            } 
        }

        /// <summary>
        /// 1关节加速度比率
        /// </summary>
        public int J1_acc_ratio { get { return _J1_acc_ratio; } set { _J1_acc_ratio = value; } }
        private int _J1_acc_ratio = 80;

        /// <summary>
        /// 2关节加速度比率
        /// </summary>
        public int J2_acc_ratio { get { return _J2_acc_ratio; } set { _J2_acc_ratio = value; } }
        private int _J2_acc_ratio = 80;

        /// <summary>
        /// 3关节加速度比率
        /// </summary>
        public int J3_acc_ratio { get { return _J3_acc_ratio; } set { _J3_acc_ratio = value; } }
        private int _J3_acc_ratio = 80;

        /// <summary>
        /// 4关节加速度比率
        /// </summary>
        public int J4_acc_ratio { get { return _J4_acc_ratio; } set { _J4_acc_ratio = value; } }
        private int _J4_acc_ratio = 80;

        /// <summary>
        /// 客户端初始化
        /// </summary>
        /// <returns></returns>
        public bool Clientinit()
        {
            bool state = false;
            try
            {
                // Each call makes a new Tcpclient from ClientIP and ClientPort and replaces
                // Client. An exception is shown in a message box and reported as false.
                Client = new Baseclass.Tcpclient(ClientIP, ClientPort);
                state = Client.createConn();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            return state;

        }

        /// <summary>
        /// 客户端初始化
        /// </summary>
        /// <param name="tcpclient"></param>
        /// <returns></returns>
        public bool Clientinit(ref Baseclass.Tcpclient tcpclient)
        {
            bool state = false;
            try
            {
                // Adopts the caller's client instead of creating one; the reference parameter
                // itself is not reassigned.
                Client = tcpclient;
                state = Client.createConn();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            
            return state;
        }

        /// <summary>
        /// 请求点位坐标
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Request_PointCoordinates(string data)
        {
            if (Client == null)
                return false;
            else
            {
                // The callback is registered before sending so the reply reaches ReceiveCallback.
                // The data argument is sent unchanged as UTF-8, and which branch parses the reply
                // depends on its third field, not on which request method sent it.
                Client.setCallback(ReceiveCallback);
                return Client.senddata(Encoding.UTF8.GetBytes( data));
            }
        }

        /// <summary>
        /// 请求全局变量
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool Request_GlobalVars(string data)
        {
            if (Client == null)
                return false;
            else
            {
                // Same steps as Request_PointCoordinates; the result is whatever senddata reports.
                Client.setCallback(ReceiveCallback);
                return Client.senddata(Encoding.UTF8.GetBytes(data));
            }
        }

        /// <summary>
        /// 解析客户端数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="effective"></param>
        private void  ReceiveCallback( byte[] data, int effective)
        {
            
            try
            {
                // Only the first effective bytes are decoded, and all whitespace is then removed,
                // so a reply such as "5, 0, pointcoordinates, 1.5, 2, 3, 90" still splits into
                // clean fields.
                msg = string.Empty;
                response_state = 0;
                msg = Encoding.UTF8.GetString(data, 0, effective);

                msg = Regex.Replace(msg, @"\s", "");

                string[] Response_arry = msg.Split(',');
                if (Response_arry == null)
                {
                    response_state = 1;
                    return;
                }

                // With fewer than three fields there is no id, robot id and keyword to check,
                // which is reported as 2.
                if (Response_arry.Length < 3)
                {
                    response_state = 2;
                    return;
                }

                // The fields are compared as text, so a Robotid of 0 must arrive as "0". A
                // mismatch in either field is reported as 3 and nothing is stored.
                if (Response_arry[0] == id && Response_arry[1] == Robotid.ToString())
                {

                    switch (Response_arry[2])
                    {
                        case "pointcoordinates":

                            // The reply must have exactly seven fields: id, robot id, keyword and
                            // four numbers, each parsed with float.TryParse in the current
                            // culture. A failure sets 4, but the loop continues, so the other
                            // slots are still updated. For example,
                            // "5,0,pointcoordinates,1.5,2,3,90" stores 1.5, 2, 3 and 90 with state
                            // 0.
                            if (Response_arry.Length == 7)
                            {
                                for (int i = 3; i < Response_arry.Length; i++)
                                {
                                    if (!float.TryParse(Response_arry[i], out _PointCoordinatesArry[i-3]))
                                    {
                                        response_state = 4;
                                    }
                                }
                            }
                            else
                            {
                                response_state = 4;
                            }

                            break;
                        case "globalvars":
                            // Each field after the keyword has the form name#value, and the part
                            // of the name before '-' selects int, float or bool. For example,
                            // "int-count#5" stores VarDictionary["int-count"] = "5,null,true".
                            for (int i = 3; i < Response_arry.Length; i++)
                            {
                                int value_int = 0;
                                float value_float = 0.0f;
                                bool value_bool = false;
                                bool parsed = false;
                                string value_name = Response_arry[i].Split('#')[0];
                                // A field without '#' makes the index-1 lookup throw; the catch
                                // below reports that as 4, and the remaining fields are not
                                // parsed.
                                string value_string = Response_arry[i].Split('#')[1];
                                switch (value_name.Split('-')[0])
                                {
                                    case "int":
                                        parsed = int.TryParse(value_string, out value_int);
                                        break;
                                    case "float":
                                        parsed = float.TryParse(value_string, out value_float);
                                        break;
                                    case "bool":
                                        parsed = bool.TryParse(value_string, out value_bool);
                                        break;
                                    default:
                                        parsed = false;
                                        break;
                                }
                                // Parsing only checks the value. The stored text is the raw
                                // value_string followed by ",null,true", and it overwrites any
                                // existing entry with the same name.
                                if (parsed)
                                {
                                    VarDictionary[value_name] = (value_string + ",null,true" );
                                    Console.WriteLine(VarDictionary[value_name] );
                                }
                                else
                                {
                                    // An unknown type prefix or an unparsable value sets 4, but
                                    // later fields are still processed.
                                    response_state = 4;
                                }
                            }

                            break;

                        default:
                            // Any other keyword is reported as 4.
                            response_state = 4;
                            break;
                    }


                }
                else
                {
                    response_state = 3;
                }
            }
            catch (Exception )
            {
                // Any exception during parsing is reported as 4, and values stored before it stay
                // in place.
                response_state = 4;
                return;

            }
           
            
    
        }

        public void Close()
        {
            // Client stays assigned after closing, so the request methods still pass their null
            // check.
            if(Client != null)
            {
                Client.close_connection();
            }
        }

        public object Clone()
        {
            // Shallow copy: the clone shares Client, VarDictionary and the coordinate array with
            // the original, so replies parsed by either instance show up in the Targetposition of
            // both.
            return this.MemberwiseClone();
        }

        ~VisualCommunicationproperty()
        {
        }


	}
}
