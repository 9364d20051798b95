/*
 * Copies a ControlModuleData snapshot into the module's four editing grids: positions, IO ports,
 * variables and pallets. The position, variable and pallet grids are cleared and rebuilt with one
 * row per list entry. The IO grid keeps its existing rows, and only the cells at each port's
 * stored index are overwritten. Named system signals are marked by checking their context-menu
 * items and locking their name and description cells. Everything runs inside one try block, so a
 * failure in any section ends the refresh with a dialog and leaves the grids filled only up to
 * that point.
 */
using MiviVia.Data;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        /// <summary>
        /// Expects CMD and all of its lists to be non-null. The IO grid must already hold a row for
        /// every di_index and do_index. In the cleared grids, rows are addressed by the loop
        /// counter right after Rows.Add, which relies on each cleared grid growing in step with its
        /// list.
        /// </summary>
        public void RefrushData(ControlModuleData CMD)
        {
            try
            {
                //平台数据
                DataGridView_P.Rows.Clear();
                for (int i = 0; i < CMD.PositionList.Count; i++)
                {
                    DataGridView_P.Rows.Add();
                    DataGridView_P.Rows[i].Cells[0].Value = CMD.PositionList[i].name;
                    DataGridView_P.Rows[i].Cells[1].Value = CMD.PositionList[i].x.ToString();
                    DataGridView_P.Rows[i].Cells[2].Value = CMD.PositionList[i].y.ToString();
                    DataGridView_P.Rows[i].Cells[3].Value = CMD.PositionList[i].z.ToString();
                    DataGridView_P.Rows[i].Cells[4].Value = CMD.PositionList[i].r.ToString();
                    // Only a hand value of exactly 1 shows as Right; 0, 2 or any other value shows
                    // as Left.
                    DataGridView_P.Rows[i].Cells[5].Value = CMD.PositionList[i].hand == 1 ? "Right" : "Left";
                    DataGridView_P.Rows[i].Cells[6].Value = CMD.PositionList[i].des;
                }

                //IO端口
                for (int i = 0; i < CMD.DIList.Count; i++)
                {
                    // These name checks only ever set Checked and ReadOnly to true. Nothing in
                    // this method sets them back for ports that no longer carry a system name.
                    if (CMD.DIList[i].di_name == "System_IO_Init")
                    {
                        DataGridView_IO_dg_menu_Init.Checked = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[1].ReadOnly = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[2].ReadOnly = true;
                    }
                    if (CMD.DIList[i].di_name == "System_IO_Run")
                    {
                        DataGridView_IO_dg_menu_Run.Checked = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[1].ReadOnly = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[2].ReadOnly = true;
                    }
                    if (CMD.DIList[i].di_name == "System_IO_Pause")
                    {
                        DataGridView_IO_dg_menu_pause.Checked = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[1].ReadOnly = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[2].ReadOnly = true;
                    }
                    if (CMD.DIList[i].di_name == "System_IO_Stop")
                    {
                        DataGridView_IO_dg_menu_Stop.Checked = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[1].ReadOnly = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[2].ReadOnly = true;
                    }
                    if (CMD.DIList[i].di_name == "System_IO_Reset")
                    {
                        DataGridView_IO_dg_menu_Reset.Checked = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[1].ReadOnly = true; DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[2].ReadOnly = true;
                    }
                    // The DI index picks the grid row directly, so an index at or beyond the row
                    // count throws and ends the whole refresh through the catch. DI data goes in
                    // cells 1 and 2, and DO data in cells 5 and 6 of the same rows.
                    DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[1].Value = CMD.DIList[i].di_name;
                    DataGridView_IO.Rows[CMD.DIList[i].di_index].Cells[2].Value = CMD.DIList[i].di_des;
                }
                for (int i = 0; i < CMD.DOList.Count; i++)
                {
                    if (CMD.DOList[i].do_name == "System_IO_Initfinish")
                    {
                        DataGridView_IO_dg_menu_Initfinish.Checked = true; DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[5].ReadOnly = true; DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[6].ReadOnly = true;
                    }
                    if (CMD.DOList[i].do_name == "System_IO_Error")
                    {
                        DataGridView_IO_dg_menu_Error.Checked = true; DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[5].ReadOnly = true; DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[6].ReadOnly = true;
                    }
                    if (CMD.DOList[i].do_name == "System_IO_Beyond_Limit")
                    {
                        DataGridView_IO_dg_menu_Beyond_Limit.Checked = true; DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[5].ReadOnly = true; DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[6].ReadOnly = true;
                    }
                    if (CMD.DOList[i].do_name == "System_IO_Process_State")
                    {
                        DataGridView_IO_dg_menu_ProcessState.Checked = true; DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[5].ReadOnly = true; DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[6].ReadOnly = true;
                    }
                    DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[5].Value = CMD.DOList[i].do_name;
                    DataGridView_IO.Rows[CMD.DOList[i].do_index].Cells[6].Value = CMD.DOList[i].do_des;
                }
                // Runs after the DO loop, so any DO entry with index 12 is replaced by this
                // reserved text, and the cells are locked and greyed. The grid needs at least 13
                // rows for this to succeed.
                DataGridView_IO.Rows[12].Cells[5].Value = "SystemTakesUp";
                DataGridView_IO.Rows[12].Cells[5].ReadOnly = true;
                DataGridView_IO.Rows[12].Cells[5].Style.BackColor = Color.Gray;
                DataGridView_IO.Rows[12].Cells[6].Value = "Ban";
                DataGridView_IO.Rows[12].Cells[6].ReadOnly = true;
                DataGridView_IO.Rows[12].Cells[6].Style.BackColor = Color.Gray;

                //变量
                DataGridView_Var.Rows.Clear();
                // Int, float and bool variables share one grid, stacked in that order. ij holds
                // the row where each later block starts.
                int ij = 0;
                for (int i = 0; i < CMD.IntList.Count; i++)
                {
                    DataGridView_Var.Rows.Add();
                    DataGridView_Var.Rows[i].Cells[0].Value = "int";
                    DataGridView_Var.Rows[i].Cells[1].Value = CMD.IntList[i].name;
                    // ValueType is set before Value so the cell formats and parses its content as
                    // that type rather than as text.
                    DataGridView_Var.Rows[i].Cells[2].ValueType = typeof(int);
                    DataGridView_Var.Rows[i].Cells[2].Value = CMD.IntList[i].value;
                }
                // When the grid shows the new-row line a DataGridView adds while users may add
                // rows, RowCount counts that line too, so RowCount - 1 is the index the next
                // Rows.Add fills. For example, with 2 ints RowCount is 3 and ij is 2, so 3 floats
                // go to rows 2 to 4, reading FloatList[0] to FloatList[2].
                ij = DataGridView_Var.RowCount - 1;
                for (int i = ij; i < CMD.FloatList.Count + ij; i++)
                {
                    DataGridView_Var.Rows.Add();
                    DataGridView_Var.Rows[i].Cells[0].Value = "float";
                    DataGridView_Var.Rows[i].Cells[1].Value = CMD.FloatList[i - ij].name;
                    DataGridView_Var.Rows[i].Cells[2].ValueType = typeof(float);
                    DataGridView_Var.Rows[i].Cells[2].Value = CMD.FloatList[i - ij].value;
                }
                ij = DataGridView_Var.RowCount - 1;
                // Recomputed after the floats: continuing the example, RowCount is 6 and the bools
                // start at row 5, reading BoolList from index 0.
                for (int i = ij; i < CMD.BoolList.Count + ij; i++)
                {
                    DataGridView_Var.Rows.Add();
                    DataGridView_Var.Rows[i].Cells[0].Value = "bool";
                    DataGridView_Var.Rows[i].Cells[1].Value = CMD.BoolList[i - ij].name;
                    DataGridView_Var.Rows[i].Cells[2].ValueType = typeof(bool);
                    DataGridView_Var.Rows[i].Cells[2].Value = CMD.BoolList[i - ij].value;
                }

                //托盘
                DataGridView_Pa.Rows.Clear();
                // Each pallet refers to four positions by their stored point objects; only their
                // names are shown here.
                for (int i = 0; i < CMD.PalletList.Count; i++)
                {
                    DataGridView_Pa.Rows.Add();
                    DataGridView_Pa.Rows[i].Cells[0].Value = CMD.PalletList[i].name;
                    // The cast requires columns 1 to 4 to be combo-box columns; otherwise it
                    // throws, and the catch reports it.
                    DataGridViewComboBoxCell cb1 = (DataGridViewComboBoxCell)DataGridView_Pa.Rows[i].Cells[1];
                    // Each combo is reduced to a single item, the pallet's own point name. That
                    // item is added before Value is set, so the value is always one of the cell's
                    // items.
                    cb1.Items.Clear();
                    cb1.Items.Add(CMD.PalletList[i].p1.name);
                    cb1.Value = CMD.PalletList[i].p1.name;
                    DataGridViewComboBoxCell cb2 = (DataGridViewComboBoxCell)DataGridView_Pa.Rows[i].Cells[2];
                    cb2.Items.Clear();
                    cb2.Items.Add(CMD.PalletList[i].p2.name);
                    cb2.Value = CMD.PalletList[i].p2.name;
                    DataGridViewComboBoxCell cb3 = (DataGridViewComboBoxCell)DataGridView_Pa.Rows[i].Cells[3];
                    cb3.Items.Clear();
                    cb3.Items.Add(CMD.PalletList[i].p3.name);
                    cb3.Value = CMD.PalletList[i].p3.name;
                    DataGridViewComboBoxCell cb4 = (DataGridViewComboBoxCell)DataGridView_Pa.Rows[i].Cells[4];
                    cb4.Items.Clear();
                    cb4.Items.Add(CMD.PalletList[i].p4.name);
                    cb4.Value = CMD.PalletList[i].p4.name;
                    // The row and column counts are written as stored values, not as strings,
                    // unlike the position coordinates above.
                    DataGridView_Pa.Rows[i].Cells[5].Value = CMD.PalletList[i].Rowcount;
                    DataGridView_Pa.Rows[i].Cells[6].Value = CMD.PalletList[i].Columncount;
                    DataGridView_Pa.Rows[i].Cells[7].Value = CMD.PalletList[i].hand == 1 ? "Right" : "Left";
                    DataGridView_Pa.Rows[i].Cells[8].Value = CMD.PalletList[i].des;
                }
            }
            catch (Exception e)
            {
                // Every exception from any section ends up here. Rows already written stay in
                // place, and the method neither rethrows nor returns a status.
                MessageBox.Show(e.Message.ToString());
            }
        }
    }
}
