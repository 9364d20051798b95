using System;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// One taught point of the point table: x, y, z and r of the tool, the arm's hand (1 right,
    /// -1 left) and a remark. angle1 and angle2 are the arm's two joint angles at the point; the
    /// point table does not fill them, so they are 0 there. Travels in the .hi JSON files.
    /// </summary>
    public class Position : ICloneable
    {
        public int index;
        public string name = "";
        public float x;
        public float y;
        public float z;
        public float r;
        public float angle1;
        public float angle2;
        public int hand = 1;
        public string des = "";

        public Position()
        {
        }

        public Position(int index, string name, float x, float y, float z, float r, float angle1, float angle2, int hand, string des)
        {
            this.index = index;
            this.name = name;
            this.x = x;
            this.y = y;
            this.z = z;
            this.r = r;
            this.angle1 = angle1;
            this.angle2 = angle2;
            this.hand = hand;
            this.des = des;
        }

        /// <summary>
        /// A copy whose coordinates can be shifted without touching the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
