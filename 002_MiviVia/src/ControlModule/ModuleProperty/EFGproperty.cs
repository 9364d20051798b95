/*
 * Holds the parameters of an EFG block: id, display name, the EFGType and EFGTrip strings, a delay
 * that defaults to 500, a variable dictionary and a location. The name is loaded once from the
 * "Modules" language table in the default language when the object is created.
 */
using System.Collections.Generic;
using System.Drawing;
using MiviVia.Lang;
namespace MiviVia.ControlModule.ModuleProperty
{
    /// <summary>
    /// EFG参数类
    /// </summary>
    public class EFGproperty
    {
        private Point _loction;



        public string id { get { return _id; } set { _id = value; } }
        public string _id = "";

        public string Name { get { return _Name; } set { _Name = value; } }
        private string _Name = MultiLanguage.LoadSingle("Modules", "EFG", MultiLanguage.GetDefaultLanguage());

        /// <summary>
        /// Id of the block that is coloured while this one runs: the block itself, or for a step
        /// of a sub-process ("parent-child") the sub-process block.
        /// </summary>
        public string fatherlabelname { get { return id.Split('-')[0]; } }

        public string EFGType { get { return _EFGType; } set { _EFGType = value; } }
        private string _EFGType = "";

        public string EFGTrip { get { return _EFGTrip; } set { _EFGTrip = value; } }
        private string _EFGTrip = "";

        public int Delay { get { return _Delay; } set { _Delay = value; } }
        private int _Delay = 500;
        /// <summary>
        /// A negative X is stored as 10 and Y is unchanged; for example, (-3, 20) becomes (10, 20).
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

        public bool iscreateArrow { get { return _iscreateArrow; } set { _iscreateArrow = value; } }
        private bool _iscreateArrow = false;
        public Dictionary<string, string> VarDictionary = new Dictionary<string, string>();
        /// <summary>
        /// Shallow copy: the clone and the original hold the same VarDictionary instance, so
        /// changes through either one appear in both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        ~EFGproperty()
        {
        }
    }
}
