using System;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// A named digital input; di_index is its channel (the IO grid's row).
    /// </summary>
    public class HDI
    {
        public int di_index;
        public string di_name = "";
        public string di_des = "";
    }

    /// <summary>
    /// A named digital output; do_index is its channel (the IO grid's row).
    /// </summary>
    public class HDO
    {
        public int do_index;
        public string do_name = "";
        public string do_des = "";
    }

    /// <summary>
    /// One IO test of an arrow condition: the channel (-1 when the name is not assigned) and
    /// the value it must have.
    /// </summary>
    public class conditiondata
    {
        public int IOnumber;
        public int JudgeValue;
    }
}
