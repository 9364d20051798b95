using System;
using System.Drawing;
using System.Windows.Forms;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.Lang;

namespace MiviVia.UI
{
    /// <summary>
    /// Draws the pallet of a pallet block as Rowcount rows by Columncount columns of buttons and
    /// lets the user pick the position id the block starts from. Ids run column by column, the
    /// order the run builds its position list in: row r of column c is c * Rowcount + r. A click
    /// writes the id into the block's PalletStartID and closes with OK.
    /// </summary>
    public class ArryID : Form
    {
        private Palletproperty palletproperty;
        private Label Lab_Tip;

        public ArryID(ref Palletproperty Palletproperty)
        {
            palletproperty = Palletproperty;
            int rows = palletproperty.Pallet.Rowcount;
            int columns = palletproperty.Pallet.Columncount;
            int startid = int.Parse(palletproperty.PalletStartID);

            this.Lab_Tip = new Label();
            this.Lab_Tip.AutoSize = true;
            this.Lab_Tip.Location = new Point(10, 10);
            this.Lab_Tip.Name = "Lab_Tip";
            this.Lab_Tip.Text = MultiLanguage.LoadSingle("ArryIDforms", "Lab_Tip", MultiLanguage.GetDefaultLanguage());
            this.Controls.Add(this.Lab_Tip);
            for (int c = 0; c < columns; c++)
            {
                for (int r = 0; r < rows; r++)
                {
                    int id = c * rows + r;
                    Button cell = new Button();
                    cell.Name = "ArryID_" + id;
                    cell.Text = id.ToString();
                    cell.Tag = id;
                    cell.Size = new Size(44, 30);
                    cell.Location = new Point(10 + c * 48, 35 + r * 34);
                    cell.BackColor = id == startid ? Color.Orange : Color.WhiteSmoke;
                    cell.Click += new EventHandler(Cell_Click);
                    this.Controls.Add(cell);
                }
            }
            this.Text = string.Format(MultiLanguage.LoadSingle("ArryIDforms", "Title", MultiLanguage.GetDefaultLanguage()), palletproperty.Pallet.name);
            this.ClientSize = new Size(Math.Max(240, 20 + columns * 48), 45 + rows * 34);
            this.AutoScroll = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArryID";
        }

        private void Cell_Click(object sender, EventArgs e)
        {
            palletproperty.PalletStartID = ((int)((Button)sender).Tag).ToString();
            this.DialogResult = DialogResult.OK;
        }
    }
}
