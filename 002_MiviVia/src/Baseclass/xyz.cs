/*
 * Three labelled NumericUpDown boxes in a row hold x, y and z with three decimals, each between
 * -100000 and 100000, and ReturnData reads them back as floats. The setting flag silences the
 * change events of the single boxes while SetData fills all three.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiviVia.Baseclass
{
    /// <summary>
    /// Entry of a point's x, y and z. xyzEvent is raised once per change, by the user or by
    /// SetData.
    /// </summary>
    public class xyz : UserControl
    {
        public event EventHandler xyzEvent;

        private readonly NumericUpDown[] values = new NumericUpDown[3];
        /// <summary>
        /// True while SetData writes the boxes, so Value_Changed raises nothing per box; SetData
        /// raises xyzEvent once afterward.
        /// </summary>
        private bool setting = false;

        public xyz()
        {
            string[] names = { "X", "Y", "Z" };
            for (int i = 0; i < 3; i++)
            {
                Label label = new Label();
                label.Text = names[i];
                label.TextAlign = ContentAlignment.MiddleRight;
                // Each label takes the first 18 px of its 100 px slot, and its box the 75 px
                // starting at 20, so Z's box starts at x 220.
                label.SetBounds(i * 100, 2, 18, 22);
                values[i] = new NumericUpDown();
                values[i].DecimalPlaces = 3;
                values[i].Minimum = -100000;
                values[i].Maximum = 100000;
                values[i].SetBounds(i * 100 + 20, 0, 75, 22);
                values[i].ValueChanged += Value_Changed;
                this.Controls.Add(label);
                this.Controls.Add(values[i]);
            }
            this.Size = new Size(300, 26);
        }

        /// <summary>
        /// Shows data[0..2] as x, y and z.
        /// </summary>
        public void SetData(float[] data)
        {
            setting = true;
            for (int i = 0; i < 3; i++)
                values[i].Value = (decimal)data[i];
            setting = false;
            Value_Changed(this, EventArgs.Empty);
        }

        public float[] ReturnData()
        {
            return new float[] { (float)values[0].Value, (float)values[1].Value, (float)values[2].Value };
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            if (!setting && xyzEvent != null)
                xyzEvent(this, EventArgs.Empty);
        }
    }
}
