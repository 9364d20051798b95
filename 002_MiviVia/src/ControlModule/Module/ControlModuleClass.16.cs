/*
 * Handles context-menu clicks and cell events for the tables of the robot control screen. It binds
 * fixed system signal names to rows of the IO table, and it inserts, deletes, copies and pastes
 * rows in the position and variable tables. It also teaches point coordinates from the live robot,
 * fills position drop-downs from point names and drives outputs. Each menu handler first finds the
 * first selected row and stops if there is none. Copy stores a detached row in
 * DataGridView_Pa_dg_row_in_parst or DataGridView_Var_dg_row_in_parst, and the matching paste
 * reads it later, so copy must come before paste.
 */
#region 引用库
using System;


using System.Windows.Forms;
using System.Net.Sockets;

using System.Drawing;
using Microsoft.VisualBasic;

using Newtonsoft.Json;


using System.Reflection;

using System.Web;
using System.Security.Cryptography;

#endregion
namespace MiviVia.ControlModule.Module
{
  /// <summary>
  /// 机器人控制部分
  /// </summary>
  public partial class ControlModuleClass
  {
        /// <summary>
        /// IO列 右键点击事件代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_IO_dg_menu_Click(object sender, EventArgs e)
        {
            // Every menu item of the IO table comes here, and the handler tells the items apart by
            // comparing the sender's Name with each known item. Input-side items (Init, Run,
            // pause, Stop, Reset) write columns 1 and 2. Output-side items (Initfinish, Error,
            // Beyond_Limit, ProcessState) write columns 5 and 6. Any exception is shown in a
            // message box and is not passed back to the menu.
            try
            {
                // The cast expects a ToolStripMenuItem sender; any other sender throws
                // InvalidCastException, which the catch at the end reports.
                ToolStripMenuItem itemClicked = (ToolStripMenuItem)sender;
                // index becomes the first selected row, or stays -1 when no row is selected. It
                // only gates the handler and the row-12 check, while every cell edit targets
                // CurrentRow.
                int index = -1;
                for (int i = 0; i < DataGridView_IO.Rows.Count; i++)
                {
                    if (DataGridView_IO.Rows[i].Selected == true)
                    {
                        index = i;
                        break;
                    }
                }
                // With nothing selected the click does nothing, and the item's Checked state is
                // left as it is.
                if (index == -1)
                    return;

                // Each signal block follows the same pattern. The item's Checked value decides
                // whether the click binds or releases. When the request can't be honoured, the
                // handler flips Checked back before returning, so the tick matches the cell.
                if (itemClicked.Name == DataGridView_IO_dg_menu_Init.Name)//TCP/IP初始化
                {
                    // Binding path: column 1 may hold at most one of the five input-side system
                    // names. If any of them is already there, this one included, the tick is
                    // removed and nothing is written.
                    if (DataGridView_IO_dg_menu_Init.Checked == true) //（暂时不允许用户更改信号名称，信号名称与功能绑定）
                    {
                        // A null cell counts as free; Value is tested for null before ToString so
                        // empty cells don't throw.
                        if (DataGridView_IO.CurrentRow.Cells[1].Value != null &&
                            (DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Init" ||
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Run" ||
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Pause" ||
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Stop" ||
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Reset"))

                        {
                            // This return also happens when the row already holds
                            // "System_IO_Init", so the item ends unticked while the cell still
                            // reads Init.
                            DataGridView_IO_dg_menu_Init.Checked = false;
                            return;
                        }
                        else
                        {
                            // Example: a row whose column 1 reads "Sensor" becomes
                            // "System_IO_Init", column 2 gets a single space, and both cells turn
                            // read-only so the bound name and note can't be typed over.
                            DataGridView_IO.CurrentRow.Cells[1].Value = "System_IO_Init";
                            DataGridView_IO.CurrentRow.Cells[2].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Release path: only the item whose own name is in column 1 may clear it.
                        // For a null cell or a different name, the tick is put back and the row
                        // stays unchanged.
                        if (DataGridView_IO.CurrentRow.Cells[1].Value == null || (DataGridView_IO.CurrentRow.Cells[1].Value != null && DataGridView_IO.CurrentRow.Cells[1].Value.ToString() != "System_IO_Init"))
                        {
                            DataGridView_IO_dg_menu_Init.Checked = true;
                            return;
                        }
                        else
                        {
                            // Clearing writes empty strings, not the single space used when
                            // binding, and unlocks both cells so a name can be typed again.
                            DataGridView_IO.CurrentRow.Cells[1].Value = "";
                            DataGridView_IO.CurrentRow.Cells[2].Value = "";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = false;
                        }
                    }
                }
                else if (itemClicked.Name == DataGridView_IO_dg_menu_Run.Name)//TCP/IP运行
                {
                    // Same rules as Init, with "System_IO_Run" as the name. For example, a row
                    // already bound to "System_IO_Pause" refuses Run, and the Run tick is cleared.
                    if (DataGridView_IO_dg_menu_Run.Checked == true)
                    {
                        if (DataGridView_IO.CurrentRow.Cells[1].Value != null && 
                            (DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Init" ||
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Run" || 
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Pause" ||
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Stop" || 
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Reset"))
                        {
                            // Because Run is in this list too, clicking a ticked Run on a row
                            // already bound to Run only removes the tick; the binding stays.
                            DataGridView_IO_dg_menu_Run.Checked = false;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[1].Value = "System_IO_Run";
                            DataGridView_IO.CurrentRow.Cells[2].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Unticking Run on a row that holds "System_IO_Init" re-ticks Run and
                        // leaves Init in place, because only the matching name can be released.
                        if (DataGridView_IO.CurrentRow.Cells[1].Value == null || (DataGridView_IO.CurrentRow.Cells[1].Value != null && DataGridView_IO.CurrentRow.Cells[1].Value.ToString() != "System_IO_Run"))
                        {
                            DataGridView_IO_dg_menu_Run.Checked = true;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[1].Value = "";
                            DataGridView_IO.CurrentRow.Cells[2].Value = "";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = false;
                        }
                    }
                }
                else if (itemClicked.Name == DataGridView_IO_dg_menu_pause.Name)//TCP/IP暂停
                {
                    // Same pattern for "System_IO_Pause". Binding is refused whenever column 1
                    // already holds any input-side system name.
                    if (DataGridView_IO_dg_menu_pause.Checked == true)
                    {
                        if (DataGridView_IO.CurrentRow.Cells[1].Value != null && (
                              DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Init" || 
                              DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Run" || 
                              DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Pause" ||
                              DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Stop" || 
                              DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Reset"))
                        {
                            DataGridView_IO_dg_menu_pause.Checked = false;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[1].Value = "System_IO_Pause";
                            DataGridView_IO.CurrentRow.Cells[2].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Releasing Pause needs column 1 to equal "System_IO_Pause" exactly. The
                        // test is case-sensitive string equality, so a hand-typed
                        // "system_io_pause" does not count.
                        if (DataGridView_IO.CurrentRow.Cells[1].Value == null || (DataGridView_IO.CurrentRow.Cells[1].Value != null && DataGridView_IO.CurrentRow.Cells[1].Value.ToString() != "System_IO_Pause"))
                        {
                            DataGridView_IO_dg_menu_pause.Checked = true;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[1].Value = "";
                            DataGridView_IO.CurrentRow.Cells[2].Value = "";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = false;
                        }
                    }
                }
                else if (itemClicked.Name == DataGridView_IO_dg_menu_Stop.Name)//TCP/IP停止
                {
                    // Same pattern for "System_IO_Stop". The five names tested in these lists are
                    // the full set of input-side names the handler writes, so a new name must be
                    // added to every block's list.
                    if (DataGridView_IO_dg_menu_Stop.Checked == true)
                    {
                        if (DataGridView_IO.CurrentRow.Cells[1].Value != null && (
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Init" || 
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Run" || 
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Pause" ||
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Stop" || 
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Reset"))
                        {
                            DataGridView_IO_dg_menu_Stop.Checked = false;
                            return;
                        }
                        else
                        {
                            // Binding Stop sets ReadOnly on these two cells only; the rest of the
                            // row stays editable.
                            DataGridView_IO.CurrentRow.Cells[1].Value = "System_IO_Stop";
                            DataGridView_IO.CurrentRow.Cells[2].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = true;
                        }
                    }
                    else
                    {
                        if (DataGridView_IO.CurrentRow.Cells[1].Value == null || (DataGridView_IO.CurrentRow.Cells[1].Value != null && DataGridView_IO.CurrentRow.Cells[1].Value.ToString() != "System_IO_Stop"))
                        {
                            DataGridView_IO_dg_menu_Stop.Checked = true;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[1].Value = "";
                            DataGridView_IO.CurrentRow.Cells[2].Value = "";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = false;
                        }
                    }
                }
                else if (itemClicked.Name == DataGridView_IO_dg_menu_Reset.Name)//TCP/IP复位
                {
                    // Same pattern for "System_IO_Reset", the last of the five input-side names.
                    if (DataGridView_IO_dg_menu_Reset.Checked == true)
                    {
                        if (DataGridView_IO.CurrentRow.Cells[1].Value != null && (
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Init" || 
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Run" || 
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Pause" ||
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Stop" || 
                            DataGridView_IO.CurrentRow.Cells[1].Value.ToString() == "System_IO_Reset"))
                        {
                            DataGridView_IO_dg_menu_Reset.Checked = false;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[1].Value = "System_IO_Reset";
                            DataGridView_IO.CurrentRow.Cells[2].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Unticking Reset when column 1 is null re-ticks the item, so a row never
                        // bound to Reset can't be cleared through it.
                        if (DataGridView_IO.CurrentRow.Cells[1].Value == null || (DataGridView_IO.CurrentRow.Cells[1].Value != null && DataGridView_IO.CurrentRow.Cells[1].Value.ToString() != "System_IO_Reset"))
                        {
                            DataGridView_IO_dg_menu_Reset.Checked = true;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[1].Value = "";
                            DataGridView_IO.CurrentRow.Cells[2].Value = "";
                            DataGridView_IO.CurrentRow.Cells[1].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[2].ReadOnly = false;
                        }
                    }
                }
                else if (itemClicked.Name == DataGridView_IO_dg_menu_Initfinish.Name)//初始化完成
                {
                    // Output-side items first refuse row index 12, the thirteenth row. The tick is
                    // cleared and nothing is written, before the checked state is even looked at.
                    if(index==12)
                    {
                        DataGridView_IO_dg_menu_Initfinish.Checked = false;
                        return;
                    }
                    if (DataGridView_IO_dg_menu_Initfinish.Checked == true)
                    {
                        // Output-side binding uses column 5 and its note column 6. It is refused
                        // if column 5 already holds any of the four output-side names.
                        if (DataGridView_IO.CurrentRow.Cells[5].Value != null &&
                           (DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Initfinish" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Error" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Beyond_Limit" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Process_State"))
                        {
                            DataGridView_IO_dg_menu_Initfinish.Checked = false;
                            return;
                        }
                        else
                        {
                            // Example: binding Initfinish on row 3 writes "System_IO_Initfinish"
                            // into column 5 and a space into column 6, and locks both. Columns 1
                            // and 2 are untouched, so one row can carry an input-side and an
                            // output-side signal at once.
                            DataGridView_IO.CurrentRow.Cells[5].Value = "System_IO_Initfinish";
                            DataGridView_IO.CurrentRow.Cells[6].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[5].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[6].ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Release mirrors the input side: only "System_IO_Initfinish" in column 5
                        // lets this item clear and unlock columns 5 and 6.
                        if (DataGridView_IO.CurrentRow.Cells[5].Value == null || (DataGridView_IO.CurrentRow.Cells[5].Value != null && DataGridView_IO.CurrentRow.Cells[5].Value.ToString() != "System_IO_Initfinish"))
                        {
                            DataGridView_IO_dg_menu_Initfinish.Checked = true;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[5].Value = "";
                            DataGridView_IO.CurrentRow.Cells[6].Value = "";
                            DataGridView_IO.CurrentRow.Cells[5].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[6].ReadOnly = false;
                        }
                    }
                }
                else if (itemClicked.Name == DataGridView_IO_dg_menu_Error.Name)//错误
                {
                    // Same row-12 guard and column 5 and 6 rules, with "System_IO_Error" as the
                    // name.
                    if (index == 12)
                    {
                        DataGridView_IO_dg_menu_Error.Checked = false;
                        return;
                    }
                    if (DataGridView_IO_dg_menu_Error.Checked == true)
                    {
                        if (DataGridView_IO.CurrentRow.Cells[5].Value != null &&
                           (DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Initfinish" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Error" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Beyond_Limit" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Process_State"))
                        {
                            DataGridView_IO_dg_menu_Error.Checked = false;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[5].Value = "System_IO_Error";
                            DataGridView_IO.CurrentRow.Cells[6].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[5].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[6].ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Unticking Error on a row holding "System_IO_Beyond_Limit" restores the
                        // Error tick and changes nothing.
                        if (DataGridView_IO.CurrentRow.Cells[5].Value == null || (DataGridView_IO.CurrentRow.Cells[5].Value != null && DataGridView_IO.CurrentRow.Cells[5].Value.ToString() != "System_IO_Error"))
                        {
                            DataGridView_IO_dg_menu_Error.Checked = true;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[5].Value = "";
                            DataGridView_IO.CurrentRow.Cells[6].Value = "";
                            DataGridView_IO.CurrentRow.Cells[5].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[6].ReadOnly = false;
                        }
                    }
                }
                else if (itemClicked.Name == DataGridView_IO_dg_menu_Beyond_Limit.Name)//超限
                {
                    // Same row-12 guard and column 5 and 6 rules for "System_IO_Beyond_Limit".
                    if (index == 12)
                    {
                        DataGridView_IO_dg_menu_Beyond_Limit.Checked = false;
                        return;
                    }
                    if (DataGridView_IO_dg_menu_Beyond_Limit.Checked == true)
                    {
                        if (DataGridView_IO.CurrentRow.Cells[5].Value != null &&
                           (DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Initfinish" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Error" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Beyond_Limit" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Process_State"))
                        {
                            DataGridView_IO_dg_menu_Beyond_Limit.Checked = false;
                            return;
                        }
                        else
                        {
                            // The name written here must match the string tested in every
                            // output-side list, or a bound row would no longer block other
                            // bindings.
                            DataGridView_IO.CurrentRow.Cells[5].Value = "System_IO_Beyond_Limit";
                            DataGridView_IO.CurrentRow.Cells[6].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[5].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[6].ReadOnly = true;
                        }
                    }
                    else
                    {
                        if (DataGridView_IO.CurrentRow.Cells[5].Value == null || (DataGridView_IO.CurrentRow.Cells[5].Value != null && DataGridView_IO.CurrentRow.Cells[5].Value.ToString() != "System_IO_Beyond_Limit"))
                        {
                            DataGridView_IO_dg_menu_Beyond_Limit.Checked = true;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[5].Value = "";
                            DataGridView_IO.CurrentRow.Cells[6].Value = "";
                            DataGridView_IO.CurrentRow.Cells[5].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[6].ReadOnly = false;
                        }
                    }
                }
                else if (itemClicked.Name == DataGridView_IO_dg_menu_ProcessState.Name)//模块状态
                {
                    // This item writes "System_IO_Process_State", with an underscore between the
                    // words, and its checks compare against that exact string.
                    if (index == 12)
                    {
                        DataGridView_IO_dg_menu_ProcessState.Checked = false;
                        return;
                    }
                    if (DataGridView_IO_dg_menu_ProcessState.Checked == true)
                    {
                        if (DataGridView_IO.CurrentRow.Cells[5].Value != null &&
                           (DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Initfinish" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Error" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Beyond_Limit" ||
                           DataGridView_IO.CurrentRow.Cells[5].Value.ToString() == "System_IO_Process_State"))
                        {
                            DataGridView_IO_dg_menu_ProcessState.Checked = false;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[5].Value = "System_IO_Process_State";
                            DataGridView_IO.CurrentRow.Cells[6].Value = " ";
                            DataGridView_IO.CurrentRow.Cells[5].ReadOnly = true;
                            DataGridView_IO.CurrentRow.Cells[6].ReadOnly = true;
                        }
                    }
                    else
                    {
                        // Only a column 5 value of "System_IO_Process_State" can be released here;
                        // any other value, or null, re-ticks the item.
                        if (DataGridView_IO.CurrentRow.Cells[5].Value == null || (DataGridView_IO.CurrentRow.Cells[5].Value != null && DataGridView_IO.CurrentRow.Cells[5].Value.ToString() != "System_IO_Process_State"))
                        {
                            DataGridView_IO_dg_menu_ProcessState.Checked = true;
                            return;
                        }
                        else
                        {
                            DataGridView_IO.CurrentRow.Cells[5].Value = "";
                            DataGridView_IO.CurrentRow.Cells[6].Value = "";
                            DataGridView_IO.CurrentRow.Cells[5].ReadOnly = false;
                            DataGridView_IO.CurrentRow.Cells[6].ReadOnly = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors such as a null CurrentRow end up here and are shown to the user. Cells
                // written before the failure keep their new values.
                MessageBox.Show((ex.Message).ToString());
            }
        }

        /// <summary>
        /// 位置列 右键点击事件代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_Pa_dg_menu_Click(object sender, EventArgs e)
        {
            // Position-table menu offering delete, insert above, insert below, copy and paste,
            // each acting on the first selected row.
            try
            {
                ToolStripMenuItem itemClicked = (ToolStripMenuItem)sender;

                // Same selection scan as the IO table: first selected row or -1, and nothing
                // happens with no selection.
                int index = -1;
                for (int i = 0; i < DataGridView_Pa.Rows.Count; i++)
                {
                    if (DataGridView_Pa.Rows[i].Selected == true)
                    {
                        index = i;
                        break;
                    }
                }
                if (index == -1)
                    return;

                // Delete removes the selected row, and the rows below it shift up by one.
                if (itemClicked.Name == DataGridView_Pa_dg_menu_delete.Name)
                    DataGridView_Pa.Rows.RemoveAt(index);
                else if (itemClicked.Name == DataGridView_Pa_dg_menu_insert_up.Name)
                {
                    // Insert above puts a new row at index, so the selected row moves to index + 1
                    // and the new row is filled in place. For example, selecting row 2 leaves the
                    // new row at 2 and the old one at 3.
                    DataGridView_Pa.Rows.Insert(index);
                    // The default name is "Named" followed by GetRadomStr(). Row and column start
                    // at 0, hand at "Right", and the mark at a single space.
                    DataGridView_Pa.Rows[index].Cells["DataGridView_PaName"].Value = "Named" + GetRadomStr();
                    DataGridView_Pa.Rows[index].Cells["DataGridView_Pa_Row"].Value = 0;
                    DataGridView_Pa.Rows[index].Cells["DataGridView_Pa_Column"].Value = 0;
                    DataGridView_Pa.Rows[index].Cells["DataGridView_Pa_Hand"].Value = "Right";
                    DataGridView_Pa.Rows[index].Cells["DataGridView_Pa_Mark"].Value = " ";
                }
                else if (itemClicked.Name == DataGridView_Pa_dg_menu_insert_down.Name)
                {
                    // Insert below uses index + 1, so with row 2 selected the new row is row 3 and
                    // the selected row keeps its place. The defaults match insert above.
                    DataGridView_Pa.Rows.Insert(index + 1);
                    DataGridView_Pa.Rows[index + 1].Cells["DataGridView_PaName"].Value = "Named" + GetRadomStr();
                    DataGridView_Pa.Rows[index + 1].Cells["DataGridView_Pa_Row"].Value = 0;
                    DataGridView_Pa.Rows[index + 1].Cells["DataGridView_Pa_Column"].Value = 0;
                    DataGridView_Pa.Rows[index + 1].Cells["DataGridView_Pa_Hand"].Value = "Right";
                    DataGridView_Pa.Rows[index + 1].Cells["DataGridView_Pa_Mark"].Value = " ";
                }
                else if (itemClicked.Name == DataGridView_Pa_dg_menu_copy.Name)
                {
                    // DataGridViewRow.Clone copies the row's cells and their settings but not
                    // their values, so the loop below copies each Value across. The clone is
                    // detached from the grid and kept until the next copy replaces it.
                    DataGridView_Pa_dg_row_in_parst = (DataGridViewRow)DataGridView_Pa.Rows[index].Clone();
                    for (int i = 0; i < DataGridView_Pa_dg_row_in_parst.Cells.Count; i++)
                    {
                        DataGridView_Pa_dg_row_in_parst.Cells[i].Value = DataGridView_Pa.Rows[index].Cells[i].Value;
                    }
                }
                else if (itemClicked.Name == DataGridView_Pa_dg_menu_parse.Name)
                {
                    // Paste with an empty buffer shows the localised "Clipboard" text from
                    // MyHashMessageText and changes nothing.
                    if (DataGridView_Pa_dg_row_in_parst == null)
                    {
                        MessageBox.Show((string)MyHashMessageText["Clipboard"]);
                        return;
                    }
                    // Paste replaces the selected row: the buffered row goes in at index, which
                    // pushes the old row to index + 1, and that row is then removed. For example,
                    // with row 4 selected, the copy lands at 4 and the old row, now at 5, is
                    // deleted.
                    DataGridView_Pa.Rows.Insert(index, DataGridView_Pa_dg_row_in_parst);
                    DataGridView_Pa.Rows.RemoveAt(index + 1);
                }

            }
            catch (Exception ex)
            {
                // Any exception from the row operations is shown in a message box. Steps already
                // done are not undone.
                MessageBox.Show((ex.Message).ToString());
            }
        }

        /// <summary>
        /// 变量列 右键点击事件代理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_Var_dg_menu_Click(object sender, EventArgs e)
        {
            // Variable-table menu with the same five actions as the position table, using its own
            // buffer DataGridView_Var_dg_row_in_parst.
            try
            {
                ToolStripMenuItem itemClicked = (ToolStripMenuItem)sender;

                int index = -1;
                for (int i = 0; i < DataGridView_Var.Rows.Count; i++)
                {
                    if (DataGridView_Var.Rows[i].Selected == true)
                    {
                        index = i;
                        break;
                    }
                }
                if (index == -1)
                    return;

                // Delete removes the selected variable row, and the rows below it shift up by one.
                if (itemClicked.Name == DataGridView_Var_dg_menu_delete.Name)
                {
                    DataGridView_Var.Rows.RemoveAt(index);
                }
                else if (itemClicked.Name == DataGridView_Var_dg_menu_insert_up.Name)
                {
                    // New variables default to type "int", a "Named" + GetRadomStr() name, value 0
                    // and a single-space mark. DataGridView_Var_MouseUp later reads this type text
                    // to set the value cell's ValueType.
                    DataGridView_Var.Rows.Insert(index);
                    DataGridView_Var.Rows[index].Cells["DataGridView_Var_Type"].Value = "int";
                    DataGridView_Var.Rows[index].Cells["DataGridView_Var_Name"].Value = "Named" + GetRadomStr();
                    DataGridView_Var.Rows[index].Cells["DataGridView_Var_Value"].Value = 0;
                    DataGridView_Var.Rows[index].Cells["DataGridView_Var_Mark"].Value = " ";
                }
                else if (itemClicked.Name == DataGridView_Var_dg_menu_insert_down.Name)
                {
                    // Below-insert at index + 1; with the last selected row, the new row goes
                    // directly after it.
                    DataGridView_Var.Rows.Insert(index + 1);
                    DataGridView_Var.Rows[index + 1].Cells["DataGridView_Var_Type"].Value = "int";
                    DataGridView_Var.Rows[index + 1].Cells["DataGridView_Var_Name"].Value = "Named" + GetRadomStr();
                    DataGridView_Var.Rows[index + 1].Cells["DataGridView_Var_Value"].Value = 0;
                    DataGridView_Var.Rows[index + 1].Cells["DataGridView_Var_Mark"].Value = " ";
                }
                else if (itemClicked.Name == DataGridView_Var_dg_menu_copy.Name)
                {
                    // The copy fills a detached clone cell by cell, because the clone's values
                    // start empty.
                    DataGridView_Var_dg_row_in_parst = (DataGridViewRow)DataGridView_Var.Rows[index].Clone();
                    for (int i = 0; i < DataGridView_Var_dg_row_in_parst.Cells.Count; i++)
                    {
                        DataGridView_Var_dg_row_in_parst.Cells[i].Value = DataGridView_Var.Rows[index].Cells[i].Value;
                    }
                }
                else if (itemClicked.Name == DataGridView_Var_dg_menu_parse.Name)
                {
                    // With no earlier copy, the "Clipboard" message is shown and the table is left
                    // as it is.
                    if (DataGridView_Var_dg_row_in_parst == null)
                    {
                        MessageBox.Show((string)MyHashMessageText["Clipboard"]);
                        return;
                    }
                    // Insert-then-remove at index + 1 swaps the selected row for the buffered one.
                    DataGridView_Var.Rows.Insert(index, DataGridView_Var_dg_row_in_parst);
                    DataGridView_Var.Rows.RemoveAt(index + 1);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show((ex.Message).ToString());
            }
        }
        private void DataGridView_Var_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }
        private void DataGridView_Var_MouseUp(object sender, MouseEventArgs e)
        {
            // On mouse up, column 2 of each variable row is re-typed from the type text in column
            // 0, so the grid parses values as int, float or bool. Any exception is swallowed
            // silently.
            try
            {
                // The loop stops before the last row, so RowCount - 1 rows are processed. Rows
                // with an empty type are skipped, and unknown type strings leave ValueType
                // unchanged.
                for (int i = 0; i < DataGridView_Var.RowCount - 1; i++)
                {
                    if (DataGridView_Var.Rows[i].Cells[0].Value == null)
                    {
                        continue;
                    }
                    else if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "int")
                        DataGridView_Var.Rows[i].Cells[2].ValueType = typeof(int);
                    else if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "float")
                        DataGridView_Var.Rows[i].Cells[2].ValueType = typeof(float);
                    else if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "bool")
                    {
                        // For bool rows, a null, "0" or empty value is replaced by false. A row
                        // switched from int with value 0 becomes false, while a value of "1" is
                        // left as it is.
                        DataGridView_Var.Rows[i].Cells[2].ValueType = typeof(bool);
                        if (DataGridView_Var.Rows[i].Cells[2].Value == null || DataGridView_Var.Rows[i].Cells[2].Value.ToString() == "0" || DataGridView_Var.Rows[i].Cells[2].Value.ToString() == "")
                            DataGridView_Var.Rows[i].Cells[2].Value = false;
                    }
                }
            }
            catch { }
        }
        #region dg初始化

        

        /// <summary>
        /// One shared handler for all the grids: it commits the current cell as soon as the cell
        /// becomes dirty. Check-box and combo-box values therefore reach the cell at once, not when
        /// the cell loses focus. The cast means it should only be attached to DataGridView
        /// controls.
        /// </summary>
        private void dg_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            dg.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        #endregion

      

        #region 点位示教

        /// <summary>
        /// 获取点到点点位坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_P_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking column 6 of the point table copies the robot's current position into
            // CurrentRow. get_scara_param is called before the fields angle1, angle2, rotation, x,
            // y and z are read. Any exception is swallowed with no message.
            try
            {
                if (e.ColumnIndex == 6)
                {
                    if (robot != null)
                    {
                        robot.get_scara_param();
                        // A result other than 1 stops the teach. judge_in_range is evaluated again
                        // in the switch to pick the message, and codes without a case, such as 2,
                        // return without any message.
                        if (robot.judge_in_range(robot.angle1, robot.angle2, robot.rotation) != 1)
                        {
                            switch (robot.judge_in_range(robot.angle1, robot.angle2, robot.rotation))
                            {
                                // Each case formats the localised BeyondRange text with an axis
                                // label, an angle name, a comparison sign and a limit; for
                                // example, code 3 fills in "1", "Angle1", "<", "90".
                                case 3:
                                    MessageBox.Show(string.Format((string)MyHashMessageText["BeyondRange"],"1","Angle1", "<", "90"));
                                    break;
                                case 4:
                                    MessageBox.Show(string.Format((string)MyHashMessageText["BeyondRange"], "1", "Angle1", ">", "-90"));
                                    break;
                                case 5:
                                    // Codes 5 and 6 pass the robot's current angle2 value as the
                                    // limit text, not a fixed number.
                                    MessageBox.Show(string.Format((string)MyHashMessageText["BeyondRange"], "2", "Angle2", "<", robot.angle2.ToString()));
                                    break;
                                case 6:
                                    MessageBox.Show(string.Format((string)MyHashMessageText["BeyondRange"], "2", "Angle2", ">", robot.angle2.ToString()));
                                    break;
                                case 7:
                                    MessageBox.Show(string.Format((string)MyHashMessageText["BeyondRange"], "R", "Angle1", "<", "1080"));
                                    break;
                                case 8:
                                    MessageBox.Show(string.Format((string)MyHashMessageText["BeyondRange"], "R", "Angle1", ">", "-1080"));
                                    break;
                            }
                            return;
                        }
                        else
                        {
                            // Coordinates are written only when is_connected() is true and
                            // initial_finish is set. Otherwise the localised Notinit text is shown
                            // and the row is unchanged.
                            if(robot.is_connected()&&robot.initial_finish)
                            {
                                // When the offset flag on the first StartorEndpropertylist entry
                                // is set, Offset_Coordinate[0], [1] and [2] are added to x, y and
                                // z. For example, x 100 with offset 5 is stored as "105".
                                if(StartorEndpropertylist[0].Second_Coordinate_System_Offset_Enble)
                                {
                                    DataGridView_P.CurrentRow.Cells[1].Value = (robot.x+StartorEndpropertylist[0].Offset_Coordinate[0]).ToString();
                                    DataGridView_P.CurrentRow.Cells[2].Value = (robot.y + StartorEndpropertylist[0].Offset_Coordinate[1]).ToString();
                                    DataGridView_P.CurrentRow.Cells[3].Value = (robot.z + StartorEndpropertylist[0].Offset_Coordinate[2]).ToString();
                                }
                                else
                                {
                                    DataGridView_P.CurrentRow.Cells[1].Value = robot.x.ToString();
                                    DataGridView_P.CurrentRow.Cells[2].Value = robot.y.ToString();
                                    DataGridView_P.CurrentRow.Cells[3].Value = robot.z.ToString();
                                }
                                // Rotation is stored without any offset. All values go in as
                                // strings in columns 1 to 5.
                                DataGridView_P.CurrentRow.Cells[4].Value = robot.rotation.ToString();
                                // GetHand() returning 1 stores "Right"; any other value stores
                                // "Left".
                                if (GetHand() == 1)
                                    DataGridView_P.CurrentRow.Cells[5].Value = "Right";
                                else
                                    DataGridView_P.CurrentRow.Cells[5].Value = "Left";
                            }
                            else
                            {
                                MessageBox.Show((string)MyHashMessageText["Notinit"]);
                            }
                        }
                    }
                }
            }
            catch { }
        }

        #endregion

        #region 位置模块内部控件连动

        /// <summary>
        /// 位置列（表格内下拉框动态创建）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pallet_dg_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // For columns 1 to 4 of the position table, the clicked combo-box cell's drop-down is
            // rebuilt from the point names in column 0 of DataGridView_P. It offers the names that
            // exist at click time. Exceptions in the outer block are ignored.
            try
            {
                int rowindex = e.RowIndex;
                int columnindex = e.ColumnIndex;

                // When row 0 is selected, the current cell is moved to row 0, column 0.
                if (DataGridView_Pa.Rows[0].Selected == true)
    {
                    DataGridView_Pa.CurrentCell = DataGridView_Pa.Rows[0].Cells[0];
    }

                if (columnindex <= 4 && columnindex >= 1)
                {
                    // The cast expects combo-box cells in columns 1 to 4. Any other cell type
                    // throws, and the outer catch ignores the click.
                    DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)DataGridView_Pa.Rows[rowindex].Cells[columnindex];

                           // This pass looks for the cell's current value among the point names
                           // and stops at the first match. Rows whose formatted name is null are
                           // skipped.
                           for (int i = 0; i < DataGridView_P.RowCount - 1; i++)
                            {
                            if (DataGridView_P.Rows[i].Cells[0].FormattedValue == null)
                            {
                                continue;
                            }
                        if (cb.Value != null)
                        {
                                if (DataGridView_P.Rows[i].Cells[0].Value.ToString() == cb.Value.ToString())
                                {
                                    break;
                                }
                                if (i == DataGridView_P.RowCount - 1)
                                {
                                    MessageBox.Show(string.Format((string)MyHashMessageText["NameNoExist"],cb.Value.ToString()));
                                    cb.Value = null;
                                }
                        }
                    }
                    // Items are cleared and refilled on every click, so renamed or deleted points
                    // drop out of the list.
                    cb.Items.Clear();

                    // The last row of the point table is not read. Blank names are left out, and a
                    // failure on one row is shown before the loop moves on to the next.
                    for (int i = 0; i < DataGridView_P.RowCount-1; i++)
                    {
                        try
                        { 
                            if (DataGridView_P.Rows[i].Cells[0].FormattedValue == null)
                            {
                                continue;
                            }
                            // FormattedValue is used, so the items are the text each name cell
                            // displays.
                            string temp = DataGridView_P.Rows[i].Cells[0].FormattedValue.ToString();
                            if (temp != "")
                            {
                                cb.Items.Add(temp);
                            }
                        }catch(Exception ex)
                        {
                            MessageBox.Show(ex.Message.ToString());
                        }
                    }
                }
            }
            catch { }
        }
        #endregion

        #region IO列
        /// <summary>
        /// IO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void io_dg_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking column 4 of the IO table writes an output for that row through set_output.
            // The on/off value is chosen from the back colour of column 3.
            try
            {
                int rowindex = e.RowIndex;
                int columnindex = e.ColumnIndex;
                if (columnindex == 4)
                {
                    bool value = false;
                    // Gray means no write at all. Green sends true, Red sends false, and any other
                    // colour falls through with value still false.
                    if (DataGridView_IO.Rows[rowindex].Cells[3].Style.BackColor == Color.Gray)
                    {
                        return;
                    }
                    else if (DataGridView_IO.Rows[rowindex].Cells[3].Style.BackColor == Color.Green)
                    {
                        value = true;
                    }
                    else if (DataGridView_IO.Rows[rowindex].Cells[3].Style.BackColor == Color.Red)
                    {
                        value = false;
                    }
                    // Without a robot object nothing is sent. set_output gets the grid row index
                    // exactly as clicked.
                    if (robot != null)
                    {
                        set_output(rowindex, value);
                    }
                }
            }
            catch { }
        }
        #endregion
  }
}
