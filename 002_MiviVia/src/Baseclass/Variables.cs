using System;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// An int variable of the variable table.
    /// </summary>
    public class Hint
    {
        public string name = "";
        public int value;
        public string des = "";
    }

    /// <summary>
    /// A float variable of the variable table.
    /// </summary>
    public class Hfloat
    {
        public string name = "";
        public float value;
        public string des = "";
    }

    /// <summary>
    /// A bool variable of the variable table.
    /// </summary>
    public class HBool
    {
        public string name = "";
        public bool value;
        public string des = "";
    }
}
