using System;
using System.Drawing;
using System.IO.Ports;
using MiviVia.Lang;
using Newtonsoft.Json;
namespace MiviVia.ControlModule.ModuleProperty
{
    /// <summary>
    /// Serial block settings and its port: running the block sends Sendcom and expects Checkrev
    /// back. Clone gives the copy a port of its own.
    /// </summary>
    public class Serialproperty
    {
        private Point _loction;
        public string id { get { return _id; } set { _id = value; } }
        public string _id = "";

        public string Name { get { return _Name; } set { _Name = value; } }
        private string _Name = MultiLanguage.LoadSingle("ControlModuleClass", "Controls", "Module_SerialPort", MultiLanguage.GetDefaultLanguage());

        /// <summary>
        /// Id of the block that is coloured while this one runs: the block itself, or for a step
        /// of a sub-process ("parent-child") the sub-process block.
        /// </summary>
        public string fatherlabelname { get { return id.Split('-')[0]; } }

        public string SerialPortName { get { return _SerialPortName; } set { _SerialPortName = value; } }
        private string _SerialPortName = "";

        public int SerialPortBuad { get { return _SerialPortBuad; } set { _SerialPortBuad = value; } }
        private int _SerialPortBuad = 9600;

        public int SerialPortDataBit { get { return _SerialPortDataBit; } set { _SerialPortDataBit = value; } }
        private int _SerialPortDataBit = 8;

        public StopBits SerialPortStopBit { get { return _SerialPortStopBit; } set { _SerialPortStopBit = value; } }
        private StopBits _SerialPortStopBit = StopBits.One;

        public Parity SerialPortParity { get { return _SerialPortParity; } set { _SerialPortParity = value; } }
        private Parity _SerialPortParity = Parity.None;

        /// <summary>
        /// Text sent as it stands, with no line ending added.
        /// </summary>
        public string Sendcom { get { return _Sendcom; } set { _Sendcom = value; } }
        private string _Sendcom = "";

        /// <summary>
        /// The reply the block expects.
        /// </summary>
        public string Checkrev { get { return _Checkrev; } set { _Checkrev = value; } }
        private string _Checkrev = "";

        /// <summary>
        /// Milliseconds to wait before each read of the reply.
        /// </summary>
        public int Cycletime { get { return _Cycletime; } set { _Cycletime = value; } }
        private int _Cycletime = 100;

        public bool iscreateArrow { get { return _iscreateArrow; } set { _iscreateArrow = value; } }
        private bool _iscreateArrow = false;

        /// <summary>
        /// Not saved with the block; the settings above are applied to it on opening.
        /// </summary>
        [JsonIgnore]
        public SerialPort m_SerialPort = new SerialPort();

        public Point Loction
        {
            get { return _loction; }
            set
            {
                // A negative X is replaced by 10. Y is stored as given.
                if (value.X < 0)
                    value.X = 10;
                _loction = value;
            }
        }

        /// <summary>
        /// Opens the port with the block's settings; true when it is open afterwards. A port
        /// already open is left as it is.
        /// </summary>
        public bool Open_SerialPort()
        {
            try
            {
                if (m_SerialPort.IsOpen)
                    return true;
                m_SerialPort.PortName = SerialPortName;
                m_SerialPort.BaudRate = SerialPortBuad;
                m_SerialPort.DataBits = SerialPortDataBit;
                m_SerialPort.StopBits = SerialPortStopBit;
                m_SerialPort.Parity = SerialPortParity;
                m_SerialPort.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the port is closed afterwards, also when it was not open.
        /// </summary>
        public bool Close_SerialPort()
        {
            try
            {
                if (m_SerialPort.IsOpen)
                    m_SerialPort.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool write(string text)
        {
            try
            {
                m_SerialPort.Write(text);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// What has arrived since the last read, without waiting; "" when nothing has or the port
        /// is not open. Leading and trailing white space, such as a device's line ending, is cut
        /// off, as it is from Checkrev.
        /// </summary>
        public string read()
        {
            try
            {
                return m_SerialPort.ReadExisting().Trim();
            }
            catch (Exception)
            {
                return "";
            }
        }

        public object Clone()
        {
            // Shallow copy with a new, closed port, so the copy and the original never share one.
            Serialproperty copy = (Serialproperty)this.MemberwiseClone();
            copy.m_SerialPort = new SerialPort();
            return copy;
        }

        ~Serialproperty()
        {
        }
    }
}
