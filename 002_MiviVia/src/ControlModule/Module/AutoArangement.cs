/*
 * Snaps the labels in CM.labelDictionary onto the nearest free point of a fixed grid laid over
 * CM.DrawPanel. AutoArangement_Method builds the grid from the panel size and marks every point
 * free. It then walks the dictionary twice: first it places each label whose name ends in none of
 * the skipped suffixes, then it places the AT labels into whatever points remain. Each placed
 * label claims its point, so no later label can land on it. After each move,
 * CM.triggerlabel_MouseMove is called for the label.
 */
using System;
using System.Collections.Generic;

namespace MiviVia.ControlModule.Module
{
    class AutoArangement
    {
        /// <summary>
        /// Each label name must be at least five characters long, because the suffix test uses
        /// Name.Remove(0, Length - 5), and String.Remove throws when that count is negative.
        /// </summary>
        public static void AutoArangement_Method(ControlModuleClass CM)
        {
            Dictionary<string, System.Windows.Forms.Label> labelDictionary = CM.labelDictionary;
            int W = CM.DrawPanel.Width;
            int H = CM.DrawPanel.Height;
            // Grid spacing is 80 px across and 70 px down, so a 400 x 300 panel yields 400/80 = 5
            // columns and 300/70 = 4 rows, 20 points in all.
            int M = 80;
            int N = 70;
            int aaw = W / M;
            int aah = H / N;
            Dictionary<System.Drawing.Point, bool> DIR = new Dictionary<System.Drawing.Point, bool>();
            for (int i = 0; i < aaw; i++)
            {
                for (int j = 0; j < aah; j++)
                {
                    // Points start one cell in from the origin, so for 5 columns the X values are
                    // 80, 160, 240, 320 and 400. A value of true means the point is free.
                    DIR.Add(new System.Drawing.Point(i * M + 80, j * N + 70), true);
                }
            }
            foreach (KeyValuePair<string, System.Windows.Forms.Label> test_global3 in labelDictionary)
            {
                // Labels ending in Start, End, AA, PR, AT or PaR are left where they are in this
                // pass; AT labels are handled by the second loop.
                if (test_global3.Value.Name.Remove(0, test_global3.Value.Name.Length - 5) == "Start" || test_global3.Value.Name.Remove(0, test_global3.Value.Name.Length - 3) == "End" || test_global3.Value.Name.Remove(0, test_global3.Value.Name.Length - 2) == "AA" || test_global3.Value.Name.Remove(0, test_global3.Value.Name.Length - 2) == "PR" || test_global3.Value.Name.Remove(0, test_global3.Value.Name.Length - 2) == "AT" || test_global3.Value.Name.Remove(0, test_global3.Value.Name.Length - 3) == "PaR")
                {
                    continue;
                }
                else
                {
                    float distance_from_last = 0;
                    System.Drawing.Point mm = test_global3.Value.Location;
                    // The first free point met seeds the running minimum, so the comparison below
                    // has a real distance to beat.
                    bool first = true;
                    foreach (KeyValuePair<System.Drawing.Point, bool> test_global4 in DIR)
                    {
                        if (!test_global4.Value)
                            continue;
                        float distance_from_now = (float)Math.Sqrt((test_global3.Value.Location.X - test_global4.Key.X) * (test_global3.Value.Location.X - test_global4.Key.X) +
                            (test_global3.Value.Location.Y - test_global4.Key.Y) * ((test_global3.Value.Location.Y - test_global4.Key.Y))
                            );
                        if (first)
                        {
                            distance_from_last = distance_from_now;
                            mm = test_global4.Key;
                            first = false;
                        }
                        // Because the test is strict less-than, a tie keeps the point met earlier
                        // in the dictionary's enumeration.
                        if (distance_from_now < distance_from_last)
                        {
                            distance_from_last = distance_from_now;
                            mm = test_global4.Key;
                        }
                    }
                    // If no point is free, mm is still the label's own location. The indexer then
                    // adds that location as a new, already-taken key, and the label does not move.
                    DIR[mm] = false;
                    test_global3.Value.Location = mm;
                    // A synthetic left-button MouseEventArgs with one click at (0, 0) is passed
                    // for the moved label.
                    CM.triggerlabel_MouseMove(test_global3.Value, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 2));
                    
                }
            }
            foreach (KeyValuePair<string, System.Windows.Forms.Label> test_global3 in labelDictionary)
            {
                // AT labels are placed last, so they only get grid points that the other labels
                // left free.
                if (test_global3.Value.Name.Remove(0, test_global3.Value.Name.Length - 2) != "AT")
                {
                    continue;
                }
                else
                {
                    float distance_from_last = 0;
                    System.Drawing.Point mm = test_global3.Value.Location;
                    bool first = true;
                    foreach (KeyValuePair<System.Drawing.Point, bool> test_global4 in DIR)
                    {
                        if (!test_global4.Value)
                            continue;
                        float distance_from_now = (float)Math.Sqrt((test_global3.Value.Location.X - test_global4.Key.X) * (test_global3.Value.Location.X - test_global4.Key.X) +
                            (test_global3.Value.Location.Y - test_global4.Key.Y) * ((test_global3.Value.Location.Y - test_global4.Key.Y))
                            );
                        if (first)
                        {
                            distance_from_last = distance_from_now;
                            mm = test_global4.Key;
                            first = false;
                        }
                        if (distance_from_now < distance_from_last)
                        {
                            distance_from_last = distance_from_now;
                            mm = test_global4.Key;
                        }
                    }
                    DIR[mm] = false;
                    test_global3.Value.Location = mm;
                    CM.triggerlabel_MouseMove(test_global3.Value, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 0, 0, 2));
                }
            }
        }
        public void FindMax()
        {
        }
        public void FindMin()
        {
        }
    }
}
