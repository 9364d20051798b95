/*
 * Holds the parameters of an output block: id, display name, the OutputContent text, a delay that
 * defaults to 500, a Checkmes flag, a variable dictionary and a location. Only the location setter
 * adds logic; every other member just stores a value.
 */
using System.Collections.Generic;
using System.Drawing;
using MiviVia.Lang;
namespace MiviVia.ControlModule.ModuleProperty
{
    public class Outputproperty
    {
        private Point _loction;
        public string id { get { return _id; } set { _id = value; } }
        public string _id = "";

        public bool Checkmes { get { return _checkmes; } set { _checkmes = value; } }
        private bool _checkmes = false;

        public string Name { get { return _Name; } set { _Name = value; } }
        private string _Name = MultiLanguage.LoadSingle("Modules", "Output", MultiLanguage.GetDefaultLanguage());

        /// <summary>
        /// Id of the block that is coloured while this one runs: the block itself, or for a step
        /// of a sub-process ("parent-child") the sub-process block.
        /// </summary>
        public string fatherlabelname { get { return id.Split('-')[0]; } }

        public string OutputContent { get { return _OutputContent; } set { _OutputContent = value; } }
        private string _OutputContent = "";

        public int Delay { get { return _Delay; } set { _Delay = value; } }
        private int _Delay = 500;

        public bool iscreateArrow { get { return _iscreateArrow; } set { _iscreateArrow = value; } }
        private bool _iscreateArrow = false;

        public Dictionary<string, string> VarDictionary = new Dictionary<string, string>();

        /// <summary>
        /// A negative X is clamped to 10 and Y is kept, so (-1, 7) is stored as (10, 7).
        /// </summary>
        public Point Loction
        {
            get { return _loction; }
            set
            {
                if (value.X < 0)
                    value.X = 10;
                _loction = value;

            }

        }

        /// <summary>
        /// Shallow copy: the clone and the original share one VarDictionary.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        ~Outputproperty()
        {
        }
    }
}
