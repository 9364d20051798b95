/*
 * Event handlers for the module editor window. They cover the data grids (row numbering,
 * data-error messages, default values for new rows and right-click selection), dragging the
 * process-control strip to resize the canvas against the data tabs, and the canvas and label
 * context menus. The canvas handlers share state: DrawPanel mouse down and move set start_point
 * and end_point. Module_menu_Operate_Click reads these to find the labels inside the dragged
 * rectangle. labelDictionary_Temp works as a clipboard, filled by copy, cut and the label menu,
 * and read once by paste.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CSharpGL;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Linq;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;
using MiviVia.ControlModule;
using MiviVia.ControlModule.ModuleProperty;
using System.Xml.Linq;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region 窗体
        /// <summary>
        /// Runs for each grid on a mouse press. It first syncs the Beyond_Limit menu item with the
        /// SafeArea_Enble flag of the first start/end entry. If StartorEndpropertylist is empty,
        /// that index throws, and the empty catch ends the handler without any message.
        /// </summary>
        private void dg_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (StartorEndpropertylist[0].SafeArea_Enble)
                {
                    DataGridView_IO_dg_menu_Beyond_Limit.Enabled = true;
                }
                else
                {
                    DataGridView_IO_dg_menu_Beyond_Limit.Enabled = false;
                }
                DataGridView dg = (DataGridView)sender;

                // Header cells report -1 for the row or column index, so the range check below
                // keeps clicks on headers from reaching the row logic.
                int rowindex = e.RowIndex;
                int cloumnindex = e.ColumnIndex;

                //鼠标右击
                if (rowindex >= 0 && rowindex <= dg.RowCount && cloumnindex >= 0 && cloumnindex <= dg.ColumnCount)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        // A right click on a row that is not selected selects only that row. A
                        // right click inside an existing multi-row selection leaves the selection
                        // as it is, so the menu acts on all of those rows. The grid makes the
                        // clicked cell current and (under Mono) selects it alone after this event,
                        // so the rows are selected once the grid is done.
                        bool inselection = dg.Rows[rowindex].Selected;
                        DataGridViewSelectedRowCollection selected = dg.SelectedRows;
                        dg.BeginInvoke((MethodInvoker)delegate
                        {
                            if (!inselection)
                            {
                                dg.ClearSelection();
                                dg.Rows[rowindex].Selected = true;
                            }
                            else foreach (DataGridViewRow row in selected) row.Selected = true;
                        });
                    }

                    // This runs before the deferred selection code, so the count is the selection
                    // as it stood when the button went down. Only a single selected row makes the
                    // clicked cell current.
                    if (dg.SelectedRows.Count == 1)
                    {
                        dg.CurrentCell = dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    }
                }
            }
            catch {}
             

        }
        /// <summary>
        /// Draws the zero-based row index into the row header, right-aligned and vertically
        /// centred; row 0 shows "0". The width, font and colour always come from DataGridView_P,
        /// whichever grid raised the event. The 4 px taken off the header width keeps the digits
        /// off the header's right edge.
        /// </summary>
        private void dg_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                Rectangle headerBounds = new Rectangle(e.RowBounds.Location.X, e.RowBounds.Location.Y, DataGridView_P.RowHeadersWidth - 4, e.RowBounds.Height);
                TextRenderer.DrawText(e.Graphics, (e.RowIndex).ToString(), DataGridView_P.RowHeadersDefaultCellStyle.Font, headerBounds, DataGridView_P.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Picks a localized message template by which grid failed and fills in row index, column
        /// index and exception text. A grid not named here gets no message from this handler.
        /// </summary>
        private void dg_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView dg = (DataGridView)sender;
            if (dg == DataGridView_Var)
            {
                MessageBox.Show(String.Format((string)MyHashMessageText["VarTableError"], e.RowIndex.ToString(), e.ColumnIndex.ToString(), e.Exception.Message));
            }
            else if (dg == DataGridView_P)
            {
                MessageBox.Show(String.Format((string)MyHashMessageText["PTableErrort"], e.RowIndex.ToString(), e.ColumnIndex.ToString(), e.Exception.Message));
            }
            else if (dg == DataGridView_IO)
            {
                MessageBox.Show(String.Format((string)MyHashMessageText["IOTableError"], e.RowIndex.ToString(), e.ColumnIndex.ToString(), e.Exception.Message));
            }
            else if (dg == DataGridView_VarAssignment)
            {
                MessageBox.Show(String.Format((string)MyHashMessageText["VarAssignTableError"], e.RowIndex.ToString(), e.ColumnIndex.ToString(), e.Exception.Message));
            }
        }
        /// <summary>
        /// Fills a new row's cells with starting values, chosen by grid. Each "Named" entry gets
        /// its own GetRadomStr suffix, so the DI and DO names of one IO row come from separate
        /// calls. Cells are found by column name; if a name is missing, the lookup throws and the
        /// empty catch skips the remaining defaults for that row.
        /// </summary>
        private void dg_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                DataGridView dg = (DataGridView)sender;
                if(dg == DataGridView_P)
                {
                    e.Row.Cells["DataGridView_P_Name"].Value = "Named"+ GetRadomStr();
                    e.Row.Cells["DataGridView_P_X"].Value = 0.00;
                    e.Row.Cells["DataGridView_P_Y"].Value = 0.00;
                    e.Row.Cells["DataGridView_P_Z"].Value = 0.00;
                    e.Row.Cells["DataGridView_P_R"].Value = 0.00;
                    e.Row.Cells["DataGridView_P_Hand"].Value = "Right";
                }
                else if (dg == DataGridView_IO)
                {
                    e.Row.Cells["DataGridView_IO_DI"].Value = "";
                    e.Row.Cells["DataGridView_IO_DIName"].Value = "Named" + GetRadomStr();
                    e.Row.Cells["DataGridView_IO_DIMark"].Value = " ";
                    e.Row.Cells["DataGridView_IO_DO"].Value = "";
                    e.Row.Cells["DataGridView_IO_DOName"].Value = "Named" + GetRadomStr();
                    e.Row.Cells["DataGridView_IO_DOMark"].Value = " ";
                }
                else if (dg == DataGridView_Pa)
                {
                    e.Row.Cells["DataGridView_PaName"].Value = "Named"+GetRadomStr();
                    e.Row.Cells["DataGridView_Pa_Row"].Value = 0;
                    e.Row.Cells["DataGridView_Pa_Column"].Value = 0;
                    e.Row.Cells["DataGridView_Pa_Hand"].Value = "Right";
                    e.Row.Cells["DataGridView_Pa_Mark"].Value = " ";
                }
                else if (dg == DataGridView_Var)
                {
                    e.Row.Cells["DataGridView_Var_Type"].Value = "int";
                    e.Row.Cells["DataGridView_Var_Name"].Value = "Named" + GetRadomStr();
                    e.Row.Cells["DataGridView_Var_Value"].Value = 0;
                    e.Row.Cells["DataGridView_Var_Mark"].Value = " ";
                }
            }
            catch {}
          
        }
        /// <summary>
        /// Shows the vertical-resize cursor only when the pointer enters within the top 10 px of
        /// the strip and at X 250 or more. MouseMove checks for this cursor, so this is the only
        /// place a drag-resize can be enabled.
        /// </summary>
        private void panel_ProcessControl_MouseEnter(object sender, EventArgs e)
        {
            Point point = panel_ProcessControl.PointToClient(Control.MousePosition);
            if (point.Y >= 0 && point.Y <= 10 && point.X>=250)
                panel_ProcessControl.Cursor = Cursors.SizeNS;
            else
                panel_ProcessControl.Cursor = Cursors.Default;
        }
        private void panel_ProcessControl_MouseDown(object sender, MouseEventArgs e)
        {
            //记录鼠标的坐标
            if (e.Button == MouseButtons.Left)
            {
                is_panelmousedown = true;
                // Saves the client Y of the press in g_y; is_panelmousedown is what gates the drag
                // in MouseMove.
                g_y = panel_ProcessControl.PointToClient(Control.MousePosition).Y;
            }
        }
        private void panel_ProcessControl_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs the whole layout update under mlocker, so the position and size changes are
            // applied as one step against other code locking the same object.
            lock (mlocker)
            {
                if (e.Button == MouseButtons.Left && is_panelmousedown && panel_ProcessControl.Cursor==Cursors.SizeNS)
                {
                    Point before_center = new Point(panel_ProcessControl.Location.X, panel_ProcessControl.Location.Y);
                    Point center = before_center;
                    // e.Y is relative to the strip, so the new top is the old top plus e.Y, and
                    // offset equals e.Y. For example, a strip at Y 500 dragged to e.Y = -20 moves
                    // to 480 with offset -20.
                    center.Offset(0, e.Y);
                    int offset = center.Y - before_center.Y;
                    // Keeps the strip's top within 300..700 in parent coordinates. A move that
                    // would leave this range changes nothing.
                    if (center.Y < 300 || center.Y > 700)
                        return;
                    panel_ProcessControl.Location = center;
                    // The data tabs start 30 px below the strip. The drawing panel grows by the
                    // offset while the tabs shrink by the same amount, so their combined height
                    // stays the same.
                    TabControl_Data.Location = new Point(TabControl_Data.Location.X, center.Y+30);
                    BackDrawPanel.Size = new Size(BackDrawPanel.Size.Width, BackDrawPanel.Size.Height + offset);
                    TabControl_Data.Size = new Size(TabControl_Data.Size.Width, TabControl_Data.Size.Height - offset);

                    // These heights are taken from the tab control after its new height is set,
                    // less the offset again. With tabs at 300 and offset -20, the tabs become 320
                    // and each inner panel becomes 340.
                    panel_DataGridView_P.Size = new Size(panel_DataGridView_P.Size.Width, TabControl_Data.Size.Height - offset);
                    panel_DataGridView_Pa.Size = new Size(panel_DataGridView_Pa.Size.Width, TabControl_Data.Size.Height - offset);
                    panel_DataGridView_IO.Size = new Size(panel_DataGridView_IO.Size.Width, TabControl_Data.Size.Height - offset);
                    panel_DataGridView_Var.Size = new Size(panel_DataGridView_Var.Size.Width, TabControl_Data.Size.Height - offset);
                    panel_DataGridView_Pa_Operation.Size = new Size(panel_DataGridView_Pa_Operation.Size.Width, TabControl_Data.Size.Height - offset);
                    panel_DataGridView_IO_Operation.Size = new Size(panel_DataGridView_IO_Operation.Size.Width, TabControl_Data.Size.Height - offset);
                    panel_DataGridView_Var_Operation.Size = new Size(panel_DataGridView_Var_Operation.Size.Width, TabControl_Data.Size.Height - offset);
                    panel_ProcessControl.Refresh();
                    panel_DataGridView_P.Refresh();
                    panel_DataGridView_Pa.Refresh();
                }
            }

        }
        private void panel_ProcessControl_MouseUp(object sender, MouseEventArgs e)
        {
            is_panelmousedown = false;
        }
        private void panel_ProcessControl_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // Fills the strip with a horizontal gradient from dark grey on the left to a lighter
            // grey on the right.
            LinearGradientBrush linear_back = new LinearGradientBrush(panel_ProcessControl.ClientRectangle, Color.FromArgb(50, 50, 50), Color.FromArgb(100, 100, 100), LinearGradientMode.Horizontal);
            graphics.FillRectangle(linear_back, panel_ProcessControl.ClientRectangle);
        }

        private void CurrentStatus_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // Uses the reverse gradient of the process-control strip, lighter on the left, with
            // the brush sized to CurrentStatus's client area.
            LinearGradientBrush linear_back = new LinearGradientBrush(CurrentStatus.ClientRectangle, Color.FromArgb(100, 100, 100), Color.FromArgb(50, 50, 50), LinearGradientMode.Horizontal);
            graphics.FillRectangle(linear_back, panel_ProcessControl.ClientRectangle);
        }

        /// <summary>
        /// Redraws every tab header on each call, not only the tab in e.Index. Each header gets the
        /// control background colour and centred bold 8 pt black text.
        /// </summary>
        private void TabControl_Data_DrawItem(object sender, DrawItemEventArgs e)
        {
            StringFormat strft = new StringFormat();
            strft.LineAlignment = StringAlignment.Center;
            strft.Alignment = StringAlignment.Center;
            SolidBrush forebrush = new SolidBrush(SystemColors.Control);
            SolidBrush sbrushfore = new SolidBrush(Color.Black);
            Font ft = new Font("微软雅黑", (int)(8), System.Drawing.FontStyle.Bold);
            for (int i = 0; i < TabControl_Data.TabPages.Count; i++)
            {
                Rectangle recttab = this.TabControl_Data.GetTabRect(i);
                e.Graphics.FillRectangle(forebrush, recttab);
                e.Graphics.DrawString(TabControl_Data.TabPages[i].Text, ft, sbrushfore, recttab, strft);
            }
        }

        private void Btn_IO_Click(object sender, EventArgs e)
        {
            // Uses the button's current localized caption as the toggle state, so a caption
            // changed elsewhere decides which branch runs.
            if(Btn_IO.Text == (string)(MyHashText["Btn_IO"]))
            {
                Btn_IO.Text = (string)MyHashText["Btn_IO_Other"];
                // Gives the drawing panel 9/13 of Tab_change's height to make room for the IO tab.
                // For example, 650 becomes 450. The float cast keeps 9/13 from becoming 0 in
                // integer division.
                BackDrawPanel.Height = (int)(((float)(9)) / 13 * Tab_change.Height);
                // Both branches leave TabPage_IO as the only page in the data tab control; the two
                // branches differ only in visibility and heights.
                TabControl_Data.Controls.Clear();
                TabControl_Data.Controls.Add(TabPage_IO);
                TabControl_Data.Visible = true;
                Realtimecoordinates.Visible = true;
                refresh("");
            }
            else
            {
                Btn_IO.Text = (string)MyHashText["Btn_IO"];
                BackDrawPanel.Height = Tab_change.Height;
                TabControl_Data.Controls.Clear();
                TabControl_Data.Controls.Add(TabPage_IO);
                TabControl_Data.Visible = false;
                Realtimecoordinates.Visible = false;
                refresh("");
            }
        }
        #endregion

        #region 菜单
        /// <summary>
        /// Handles the canvas context menu. Copy, cut and delete first collect into the clipboard
        /// every label whose top-left corner lies strictly inside the dragged rectangle. Paste
        /// recreates clipboard entries at the mouse position.
        /// </summary>
        private void Module_menu_Operate_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem action = (ToolStripMenuItem)sender;//通过该按钮类型的参数sender引用被单击的按钮由sender参数指代
                if (action == null) return;

                if (action.Name == Module_Copy.Name || action.Name == Module_delete.Name || action.Name == Module_Cut.Name)
                {
                    Module_menu.Close();
                    refresh("");
                    // The clipboard is replaced, not added to, on each copy, cut or delete.
                    labelDictionary_Temp.Clear();
                    foreach (KeyValuePair<string, Label> pe in labelDictionary)
                    {
                        int x = pe.Value.Location.X;
                        int y = pe.Value.Location.Y;
                        // The four clauses cover the four drag directions, so the rectangle works
                        // whichever corner the drag started from. The inequalities are strict, so
                        // a label exactly on an edge is left out. A click with no drag (start
                        // equals end) selects nothing.
                        if (start_point.X < x && x < end_point.X && start_point.Y < y && y < end_point.Y
                            || start_point.X < x && x < end_point.X && end_point.Y < y && y < start_point.Y
                            || end_point.X < x && x < start_point.X && start_point.Y < y && y < end_point.Y
                            || end_point.X < x && x < start_point.X && end_point.Y < y && y < start_point.Y)
                        {
                            labelDictionary_Temp.Add(pe.Key, pe.Value);
                        }
                    }

                    if (action.Name == Module_Cut.Name || action.Name == Module_delete.Name)
                    {
                        Module_menu.Close();
                        refresh("");
                        // Passed as the Delta of the synthetic event: the first label handed on
                        // gets 0 and every later one gets 1.
                        int y = 0;
                        foreach (KeyValuePair<string, Label> pe in labelDictionary_Temp)
                        {
                            int x = pe.Value.Location.X;
                            int j = pe.Value.Location.Y;
                            if (start_point.X < x && x < end_point.X && start_point.Y < j && j < end_point.Y
                                || start_point.X < x && x < end_point.X && end_point.Y < j && j < start_point.Y
                                || end_point.X < x && x < start_point.X && start_point.Y < j && j < end_point.Y
                                || end_point.X < x && x < start_point.X && end_point.Y < j && j < start_point.Y)
                            {
                                // Only labels still in labelDictionary are handed on, and names
                                // ending in "Start", "PR", "PaR" or "AA" are skipped. Each Remove
                                // call keeps only the name's last 5, 2 or 3 characters. A name in
                                // the dictionary shorter than 5 characters makes Remove throw, and
                                // the outer catch shows the message.
                                if (labelDictionary.ContainsKey(pe.Value.Name) && pe.Value.Name.Remove(0, pe.Value.Name.Length - 5) != "Start" && pe.Value.Name.Remove(0, pe.Value.Name.Length - 2) != "PR" && pe.Value.Name.Remove(0, pe.Value.Name.Length - 3) != "PaR" && pe.Value.Name.Remove(0, pe.Value.Name.Length - 2) != "AA")
                                {
                                    // Handed to label_MouseDoubleClick as a right-button
                                    // double-click, the same path that label_menu_Operate_Click
                                    // uses for cut and delete.
                                    label_MouseDoubleClick(pe.Value, new MouseEventArgs(MouseButtons.Right, 2, 0, 0, y));
                                    y = 1;
                                }
                            }
                        }
                        // Delete empties the clipboard, so DrawPanel_MouseUp leaves paste
                        // disabled. Cut keeps the entries so they can be pasted.
                        if (action.Name == Module_delete.Name)
                        {
                            labelDictionary_Temp.Clear();
                        }
                    }
                }
                else if (action.Name == Modulet_paste.Name)
                {
                    if (labelDictionary_Temp.Count > 0)
                    {
                        // The target offset is the mouse position less start_point, shifted by 50
                        // and 235. Together with firstx and firsty, this puts the first enumerated
                        // label at the mouse position minus (50, 235). The other labels keep their
                        // offsets from that first label.
                        int xtemp = DrawPanel.PointToClient(Control.MousePosition).X - (int)start_point.X - 50;
                        int ytemp = DrawPanel.PointToClient(Control.MousePosition).Y - (int)start_point.Y - 235;
                        bool first = true;
                        int firstx = 0;
                        int firsty = 0;
                        foreach (KeyValuePair<string, Label> pe in labelDictionary_Temp)
                        {
                            if (first)
                            {
                                // Worked example: start_point (100,100), first label at (120,130),
                                // mouse at (400,500). Then xtemp is 250, ytemp is 165, firstx is
                                // 20 and firsty is 30. The first label is recreated at
                                // (120+250-20, 130+165-30) = (350, 265).
                                firstx = pe.Value.Location.X - (int)start_point.X;
                                firsty = pe.Value.Location.Y - (int)start_point.Y;
                                first = false;
                            }
                            // The kind of module is chosen from the key's last one or two
                            // characters. The one-letter tests (P, O, E, S) cannot catch
                            // two-letter suffixes such as "Pa" or "PY", because their last letters
                            // differ. A key with any other suffix is skipped.
                            if (pe.Key.Remove(0, pe.Key.Length - 1) == "P")
                            {
                                // Each copy is a fresh property object with only its location set,
                                // so the new module starts from that type's defaults rather than
                                // the source's settings.
                                Positionproperty p = new Positionproperty();
                                p.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                PositionModule(p, "P", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 1) == "O")
                            {
                                Outputproperty o = new Outputproperty();
                                o.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                OutputModule(o, "O", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 1) == "E")
                            {
                                EFGproperty efg = new EFGproperty();
                                efg.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                EFGModule(efg, "E", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 2) == "Pa")
                            {
                                Palletproperty p = new Palletproperty();
                                p.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                PalletModule(p, "Pa", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 2) == "DV")
                            {
                                DelayorVarproperty d = new DelayorVarproperty();
                                d.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                DelayorVarModule(d, "DV", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 2) == "VC")
                            {
                                VisualCommunicationproperty k = new VisualCommunicationproperty();
                                k.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                VisualCommunicationModule(k, "VC", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 2) == "RC")
                            {
                                Recombinationproperty r = new Recombinationproperty();
                                r.Loction= new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                // Unlike the other module calls, the recombination call passes
                                // null as its last argument.
                                RecombinationModule(r, "RC", "", null);

                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 2) == "RL")
                            {
                                ResetLogicproperty r = new ResetLogicproperty();
                                r.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                ResetLogicModule(r, "RL", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 1) == "S")
                            {
                                Serialproperty r = new Serialproperty();
                                r.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                SerialModule(r, "S", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 2) == "PY")
                            {
                                PythonScriptproperty r = new PythonScriptproperty();
                                r.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                PythonScriptModule(r, "PY", "", false);
                            }
                            else if (pe.Key.Remove(0, pe.Key.Length - 2) == "PU")
                            {
                                Pauseproperty r = new Pauseproperty();
                                r.Loction = new Point(pe.Value.Location.X + xtemp - firstx, pe.Value.Location.Y + ytemp - firsty);
                                PauseModule(r, "PU", "", false);
                            }
                        }
                        // Pasting empties the clipboard, so each copy or cut can be pasted only
                        // once.
                        labelDictionary_Temp.Clear();
                        
                    }
                }

            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles the context menu of a single label, taken from the menu's SourceControl. Copy,
        /// cut and delete put just that label in the clipboard, replacing any earlier selection.
        /// Template saves the label's sub-process to subprocess.template.
        /// </summary>
        private void label_menu_Operate_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem action = (ToolStripMenuItem)sender;//通过该按钮类型的参数sender引用被单击的按钮由sender参数指代
                Label label = (Label)label_menu.SourceControl;
                if (action == null || label == null) return;

                labelDictionary_Temp.Clear();
                int beginflage = 0;
                if (action.Name == label_Copy.Name || action.Name == label_delete.Name || action.Name == label_Cut.Name)
                {
                    labelDictionary_Temp.Add(label.Name, label);

                    if (action.Name == label_Cut.Name || action.Name == label_delete.Name)
                    {
                        if(action.Name == label_Cut.Name)
                            beginflage = 1;
                        label_MouseDoubleClick(label, new MouseEventArgs(MouseButtons.Right, 2, 0, 0,beginflage));
                    }
                    if (action.Name == label_delete.Name)
                    {
                        labelDictionary_Temp.Clear();
                    }
                }
                else if (action.Name == label_property.Name)
                {
                    // Property opens through the same label_MouseDoubleClick path, but as a
                    // left-button double-click.
                    label_MouseDoubleClick(label, new MouseEventArgs(MouseButtons.Left, 2, 0, 0,beginflage));
                }
                else if (action.Name == label_template.Name)
                {
                    TemplateSubprocess Temp = new TemplateSubprocess(); 
                    Temp.Name = label.Text;
                    Temp.ID = label.Name;
                    MiviVia.UI.Introduction Introduction = new MiviVia.UI.Introduction(label.Text);
                    // If the dialog is not confirmed, the template keeps the label text as its
                    // name and gets no introduction.
                    if(Introduction.ShowDialog() == DialogResult.OK)
                    {
                        Temp.Name = Introduction.ReturnName;
                        Temp.Introduction = Introduction.ReturnValue;
                    }
                    // Gathers from each property list the entries whose id field reads "<label
                    // name>-<something>". Start/end entries use _startid, arrows use label_id and
                    // the rest use _id.
                    loadtemplate<StartorEndproperty>(StartorEndpropertylist, "_startid", label.Name, ref Temp.StartorEndpropertylist);
                    loadtemplate(Positionpropertylist, "_id", label.Name, ref Temp.Positionpropertylist);
                    loadtemplate(Palletpropertylist, "_id", label.Name, ref Temp.Palletpropertylist);
                    loadtemplate(Outputpropertylist, "_id", label.Name, ref Temp.Outputpropertylist);
                    loadtemplate(EFGpropertylist, "_id", label.Name, ref Temp.EFGpropertylist);
                    loadtemplate(DelayorVarpropertylist, "_id", label.Name, ref Temp.DelayorVarpropertylist);
                    loadtemplate(Arrowpropertylist, "label_id", label.Name, ref Temp.Arrowpropertylist);
                    loadtemplate(VisualCommunicationpropertylist, "_id", label.Name, ref Temp.VisualCommunicationpropertylist);
                    loadtemplate(Serialpropertylist, "_id", label.Name, ref Temp.Serialpropertylist);
                    loadtemplate(PythonScriptpropertylist, "_id", label.Name, ref Temp.PythonScriptpropertylist);
                    loadtemplate(Pausepropertylist, "_id", label.Name, ref Temp.Pausepropertylist);

                    TemplateSubprocessData PluginSubprocess;
                    // The file path is relative, so it resolves against the process's current
                    // directory. An existing file is read and deserialized, and the new template
                    // is appended to its list.
                    if (File.Exists("subprocess.template"))
                    {
                        string value = LoadParameter("subprocess.template");
                        PluginSubprocess = Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateSubprocessData>(value);
                        PluginSubprocess.templateSubprocesseslist.Add(Temp);
                    }
                    else
                    {
                        PluginSubprocess = new TemplateSubprocessData();
                        PluginSubprocess.templateSubprocesseslist.Add(Temp);
                    }
                    // FileMode.Create truncates the file, so the whole collection, old templates
                    // plus the new one, is written back as one UTF-8 JSON document.
                    FileStream fs = new FileStream("subprocess.template", FileMode.Create);
                    StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                    sw.Write(Newtonsoft.Json.JsonConvert.SerializeObject(PluginSubprocess));
                    sw.Flush();//缓冲区数据全部输出
                    sw.Close();
                    fs.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Copies into loadobj each item of list whose public string field named propertyName
        /// splits on '-' into exactly two parts, with the first part equal to RecombineID. For
        /// example, "RC3-5" matches "RC3", but "RC3-5-1" does not.
        /// </summary>
        private void loadtemplate<T>(List<T> list, string propertyName, string RecombineID, ref List<T> loadobj)
        {
            try
            {
                // GetField with no binding flags finds only public fields. A missing field leaves
                // field null, so the first GetValue throws and the catch shows the exception.
                FieldInfo field = typeof(T).GetField(propertyName);
                foreach (T obj in list)
                {
                    string value = (string)field.GetValue(obj);
                    // A null id stops the scan of the remaining items, not just this one.
                    if (value == null)
                        return ;

                    if (value.Split('-').Length == 2 && value.Split('-')[0] == RecombineID)
                    {
                        loadobj.Add(obj);
                    }
                }
            }
            catch(Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        #endregion
        #region Drawpanel
        /// <summary>
        /// Draws a light grid with 20 px spacing on a Graphics from CreateGraphics, not on
        /// e.Graphics. The line counts are integer quotients. For example, a 410 px width gives 20
        /// vertical lines at 0 to 380, and no line at 400.
        /// </summary>
        private void DrawPanel_Paint(object sender, PaintEventArgs e)
        {
            Pen drawpen = new Pen(Color.FromArgb(100, 100, 100), 20 * (0.005f));
            Graphics g = DrawPanel.CreateGraphics();
            
            int intNumberOfColumns = DrawPanel.Width / 20;
            int intNumberOfRows = DrawPanel.Height / 20;
            for (int i = 0; i < intNumberOfRows; i++)
                g.DrawLine(drawpen, 0, i * 20, DrawPanel.Width, i * 20);
            for (int i = 0; i < intNumberOfColumns; i++)
                g.DrawLine(drawpen, i * 20, 0, i * 20, DrawPanel.Height);
        }

        private void DrawPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right press in the bottom 34 px or right 64 px strip, scaled by AutoScaling,
                // attaches no menu. With AutoScaling 1.5 these strips are 51 and 96 px.
                if (DrawPanel.PointToClient(Control.MousePosition).Y > DrawPanel.Height - (34 * AutoScaling) || DrawPanel.PointToClient(Control.MousePosition).X > DrawPanel.Width - (64 * AutoScaling))
                    return;
                DrawPanel.ContextMenuStrip = Module_menu;
            }
            else
            {
                mouseisdown = true;
                refresh("");
                // Starts a new selection. Both corners are set to the press point, so a click
                // without a drag leaves an empty rectangle for the copy/cut/delete test.
                end_point = start_point = DrawPanel.PointToClient(Control.MousePosition);
            }
        }

        private void DrawPanel_Mouse_Move(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && mouseisdown)
            {
                Pen drawpen = new Pen(Color.FromArgb(100, 100, 100), 4);
                Graphics g = DrawPanel.CreateGraphics();
                // end_point is updated on every move, even below the 60 px threshold. A short drag
                // therefore still defines the rectangle used by the menu, though no outline is
                // drawn for it.
                end_point = DrawPanel.PointToClient(Control.MousePosition);
                // The outline is drawn only once the drag reaches more than 60 px in straight-line
                // distance. For example, 40 across and 50 down gives about 64 px, so it draws.
                if (Math.Sqrt((start_point.X - end_point.X) * (start_point.X - end_point.X) + (start_point.Y - end_point.Y) * (start_point.Y - end_point.Y)) > 60)
                {
                    // Five points, with the start repeated at the end, make DrawLines close the
                    // rectangle.
                    List<PointF> drwlist = new List<PointF>(5);
                    drwlist.Add(start_point);
                    drwlist.Add(new PointF(start_point.X, end_point.Y));
                    drwlist.Add(end_point);
                    drwlist.Add(new PointF(end_point.X, start_point.Y));
                    drwlist.Add(start_point);
                    // Redraws first so the previous outline is cleared, then draws the new one on
                    // gra.
                    refresh("");
                    gra.DrawLines(drawpen, drwlist.ToArray());
                }
            }
        }

        private void DrawPanel_MouseUp(object sender, MouseEventArgs e)
        {
            mouseisdown = false;
            if (e.Button == MouseButtons.Right)
            {
                // Detaches the menu on release, so Module_menu is attached only by a right press
                // that passed the check in MouseDown. Copy, cut and delete are re-enabled each
                // time; paste is enabled only when the clipboard holds entries.
                DrawPanel.ContextMenuStrip = null;
                Module_Copy.Enabled = true;
                Module_Cut.Enabled = true;
                Module_delete.Enabled = true;
                if (labelDictionary_Temp.Count > 0)
                    Modulet_paste.Enabled = true;
                else
                    Modulet_paste.Enabled = false;
            }
        }

        private void DrawPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            refresh("");
        }
        #endregion

        /// <summary>
        /// Sets which label-menu items show before the menu opens. The ContainsKey tests run first,
        /// so a label missing from labelDictionary never reaches Remove and falls to the else
        /// branch. A listed name shorter than 5 characters throws in Remove, and the catch shows
        /// the exception.
        /// </summary>
        private void label_menu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                Label label = (Label)label_menu.SourceControl;
                if (label == null)
                    return;
                if (labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 5) != "Start" && labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 2) != "PR" && labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 3) != "PaR")
                {
                    // Labels ending in "AT" can be deleted but not copied or cut.
                    if (labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 2) == "AT")
                    {
                        label_Copy.Visible = false;
                        label_Cut.Visible = false;
                    }
                    else
                    {
                        label_Copy.Visible = true;
                        label_Cut.Visible = true;
                    }
                    // Only labels ending in "RC" offer saving as a template, which
                    // label_menu_Operate_Click handles.
                    if (labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 2) == "RC")
                        label_template.Visible = true;
                    else
                        label_template.Visible = false;
                    label_delete.Visible = true;
                    // Labels ending in "PU" keep copy, cut and delete, but their property item is
                    // disabled.
                    if (labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 2) == "PU")
                        label_property.Enabled = false;
                    else
                        label_property.Enabled = true;
                }
                else
                {
                    // Labels ending in "Start", "PR" or "PaR", and labels not in labelDictionary,
                    // cannot be copied, cut, deleted or saved as templates. "AA" is not excluded
                    // here, unlike in the canvas cut/delete path.
                    label_Copy.Visible = false;
                    label_Cut.Visible = false;
                    label_delete.Visible = false;
                    label_template.Visible = false;
                    // The property item is disabled only for a "Start" label whose name contains
                    // exactly one '-'. Every other label reaching this branch keeps it enabled.
                    if (labelDictionary.ContainsKey(label.Name) && label.Name.Remove(0, label.Name.Length - 5) == "Start" && label.Name.Split('-').Length == 2)
                        label_property.Enabled=false; 
                    else
                        label_property.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
