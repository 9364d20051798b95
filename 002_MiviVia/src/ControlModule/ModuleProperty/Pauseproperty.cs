using System.Drawing;
using MiviVia.Lang;
namespace MiviVia.ControlModule.ModuleProperty
{
    /// <summary>
    /// Pause block settings: running it suspends the process until Resume.
    /// </summary>
    public class Pauseproperty
    {
        private Point _loction;
        public string id { get { return _id; } set { _id = value; } }
        public string _id = "";

        public string Name { get { return _Name; } set { _Name = value; } }
        private string _Name = MultiLanguage.LoadSingle("ControlModuleClass", "Controls", "Module_Pause", MultiLanguage.GetDefaultLanguage());

        /// <summary>
        /// Id of the block that is coloured while this one runs: the block itself, or for a step
        /// of a sub-process ("parent-child") the sub-process block.
        /// </summary>
        public string fatherlabelname { get { return id.Split('-')[0]; } }

        public bool iscreateArrow { get { return _iscreateArrow; } set { _iscreateArrow = value; } }
        private bool _iscreateArrow = false;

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

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        ~Pauseproperty()
        {
        }
    }
}
