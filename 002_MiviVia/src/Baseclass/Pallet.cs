using System;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// A pallet: a Rowcount by Columncount grid of points spanned by four corner points, taken
    /// round the grid: p1 is row 0 column 0, p2 row 0 last column, p3 last row last column,
    /// p4 last row column 0. Travels in the .hi JSON files.
    /// </summary>
    public class Pallet
    {
        public string name = "";
        public Position p1;
        public Position p2;
        public Position p3;
        public Position p4;
        public int Rowcount;
        public int Columncount;
        public int hand = 1;
        public string des = "";

        public Pallet()
        {
        }

        public Pallet(string name, Position p1, Position p2, Position p3, Position p4, int Rowcount, int Columncount, int hand, string des)
        {
            this.name = name;
            this.p1 = p1;
            this.p2 = p2;
            this.p3 = p3;
            this.p4 = p4;
            this.Rowcount = Rowcount;
            this.Columncount = Columncount;
            this.hand = hand;
            this.des = des;
        }

        /// <summary>
        /// The point at zero-based row and column, interpolated between the four corners (x, y,
        /// z and r alike); null when row or column is outside the grid or a corner is missing.
        /// Its name is "pallet_row_column" and its index counts columns outer, rows inner, the
        /// order in which the run walks the pallet.
        /// </summary>
        public Position GetPosition(int row, int column)
        {
            if (row < 0 || row >= Rowcount || column < 0 || column >= Columncount)
                return null;
            if (p1 == null || p2 == null || p3 == null || p4 == null)
                return null;
            float u = Columncount > 1 ? (float)column / (Columncount - 1) : 0;
            float v = Rowcount > 1 ? (float)row / (Rowcount - 1) : 0;
            return new Position(column * Rowcount + row, name + "_" + row + "_" + column,
                Mix(p1.x, p2.x, p3.x, p4.x, u, v), Mix(p1.y, p2.y, p3.y, p4.y, u, v),
                Mix(p1.z, p2.z, p3.z, p4.z, u, v), Mix(p1.r, p2.r, p3.r, p4.r, u, v),
                0, 0, hand, des);
        }

        private static float Mix(float a1, float a2, float a3, float a4, float u, float v)
        {
            float top = a1 + (a2 - a1) * u;
            float bottom = a4 + (a3 - a4) * u;
            return top + (bottom - top) * v;
        }
    }
}
