/*
 * Settable record of a load parameter set with a name, a generated id, four float values and two
 * flags, plus a shallow Clone.
 */
using System;

namespace MiviVia.ControlModule.ModuleProperty
{
    public class LoadPara
    {
        private string _name = "";
        /// <summary>
        /// The id is "load", then a 17-digit timestamp down to milliseconds, then "ld". Two
        /// instances created within the same millisecond therefore get equal ids.
        /// </summary>
        private string _id = "load" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "ld";
        private float[] _para_value = new float[4];
        private bool _is_standard_Flange = true;
        private bool _isCreateUI = false;
        public string name
        {
            get => _name;
            set => _name = value;
        }
        public string id
        {
            get => _id;
            set => _id = value;
        }
        public float[] para_value
        {
            get => _para_value;
            set => _para_value = value;
        }
        public bool is_standard_Flange
        {
            get => _is_standard_Flange;
            set => _is_standard_Flange = value;
        }
        public bool isCreateUI
        {
            get => _isCreateUI;
            set => _isCreateUI = value;
        }
        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the same para_value array, and writing
        /// an element through either object changes both.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
