/*
 * Lets the user add and paste modules on the Recombine_Back canvas through a right-click menu.
 * Recombine_AddModule_menu fills and wires Recombine_Module_menu. The MouseDown handler attaches
 * that menu only when the press lands away from the bottom and right margins, and MouseUp detaches
 * it and recomputes whether paste is enabled. Picking an entry builds a property object at the
 * mouse position. Paste rebuilds each label held in labelDictionary_Temp from its key suffix. Both
 * paths hand the object, a type prefix and RcCombineID to the matching *Module method.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiviVia.ControlModule;
using MiviVia.ControlModule.MyControl;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region 流程重组操作区域

        /// <summary>
        /// MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Recombine_Back_MouseDown(Object sender, MouseEventArgs e)
        {
            // The menu is not attached for presses in the bottom strip or the right strip of the
            // canvas. Both strips scale with AutoScaling: at 1.5 they are 51 px high and 96 px
            // wide. Both tests use the current cursor position converted to canvas client
            // coordinates, not e.Location.
            if (Recombine_Back.PointToClient(Control.MousePosition).Y > Recombine_Back.Height - 34 * AutoScaling
                || Recombine_Back.PointToClient(Control.MousePosition).X > Recombine_Back.Width - 64 * AutoScaling)
                return;
            // The menu is attached only for the duration of the press; MouseUp removes it again.
            Recombine_Back.ContextMenuStrip = Recombine_Module_menu;
        }
        /// <summary>
        /// MouseUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Recombine_Back_MouseUp(Object sender, MouseEventArgs e)
        {
            // Detaching on every mouse-up keeps the menu from appearing for presses that the
            // margin check rejected.
            Recombine_Back.ContextMenuStrip = null;
            // Paste is enabled only while copied labels are waiting in labelDictionary_Temp; the
            // paste handler empties it, so paste is disabled again after the next mouse-up.
            if (labelDictionary_Temp.Count > 0)
                Recombine_Module_paste.Enabled = true;
            else
                Recombine_Module_paste.Enabled = false;
        }
        /// <summary>
        /// Any wheel movement redraws the canvas for RcCombineID; the delta in e is not read.
        /// </summary>
        private void Recombine_Back_MouseWheel(Object sender, MouseEventArgs e)
        {
            //刷新
            this.refresh(this.RcCombineID, true);
        }

        /// <summary>
        /// 流程重组专属的　添加模块右键菜单
        /// </summary>
        /// <returns></returns>
        private ContextMenuStrip Recombine_AddModule_menu()
        {
            // Any exception is shown in a message box, and the menu field is still returned,
            // possibly only partly set up.
            try
            {
                #region 添加菜单项
                // These Name values matter: Recombine_Module_menu_Click compares the clicked
                // item's Name with the Names of the Module_* items. Renaming an entry here stops
                // it from creating anything.
                this.Recombine_Module_Position.Name = "Module_Position";
                this.Recombine_Module_Position.Size = new Size(112, 22);
                this.Recombine_Module_Position.Text = "点位";
                this.Recombine_Module_Position.Click += new EventHandler(this.Recombine_Module_menu_Click);

                this.Recombine_Module_Output.Name = "Module_Output";
                this.Recombine_Module_Output.Size = new Size(112, 22);
                this.Recombine_Module_Output.Text = "输出信号";
                this.Recombine_Module_Output.Click += new EventHandler(this.Recombine_Module_menu_Click);

                this.Recombine_Module_Pallet.Name = "Module_Pallet";
                this.Recombine_Module_Pallet.Size = new Size(112, 22);
                this.Recombine_Module_Pallet.Text = "托盘";
                this.Recombine_Module_Pallet.Click += new EventHandler(this.Recombine_Module_menu_Click);

                this.Recombine_Modulet_EFG.Name = "Modulet_EFG";
                this.Recombine_Modulet_EFG.Size = new Size(112, 22);
                this.Recombine_Modulet_EFG.Text = "电动夹爪";
                this.Recombine_Modulet_EFG.Click += new EventHandler(this.Recombine_Module_menu_Click);

                this.Recombine_Module_DelayorVar.Name = "Module_DelayorVar";
                this.Recombine_Module_DelayorVar.Size = new Size(112, 22);
                this.Recombine_Module_DelayorVar.Text = "延时或赋值";
                this.Recombine_Module_DelayorVar.Click += new EventHandler(this.Recombine_Module_menu_Click);

                this.Recombine_Module_Client.Name = "Module_Client";
                this.Recombine_Module_Client.Size = new Size(112, 22);
                this.Recombine_Module_Client.Text = "客户端";
                this.Recombine_Module_Client.Click += new EventHandler(this.Recombine_Module_menu_Click);

                this.Recombine_Module_SerialPort.Name = "Module_SerialPort";
                this.Recombine_Module_SerialPort.Size = new Size(112, 22);
                this.Recombine_Module_SerialPort.Text = "串 口";
                this.Recombine_Module_SerialPort.Click += new EventHandler(this.Recombine_Module_menu_Click);

                this.Recombine_Module_PythonScript.Name = "Module_PythonScript";
                this.Recombine_Module_PythonScript.Size = new Size(112, 22);
                this.Recombine_Module_PythonScript.Text = "脚 本";
                this.Recombine_Module_PythonScript.Click += new EventHandler(this.Recombine_Module_menu_Click);

                this.Recombine_Module_Pause.Name = "Module_Pause";
                this.Recombine_Module_Pause.Size = new Size(112, 22);
                this.Recombine_Module_Pause.Text = "暂停流程";
                this.Recombine_Module_Pause.Click += new EventHandler(this.Recombine_Module_menu_Click);

                // Paste goes to the operate handler, not the creation handler, so it never reaches
                // the type dispatch below.
                this.Recombine_Module_paste.Name = "Module_paste";
                this.Recombine_Module_paste.Size = new Size(112, 22);
                this.Recombine_Module_paste.Text = "粘贴";
                this.Recombine_Module_paste.Click += new EventHandler(this.Recombine_Module_menu_Operate_Click);
                #endregion

                this.Recombine_Module_menu.SuspendLayout();
                // Items are shown in the order listed, with paste placed after the separator
                // entries.
                this.Recombine_Module_menu.Items.AddRange(new ToolStripItem[] {
                    this.Recombine_Module_Position,
                    this.Recombine_Module_Output,
                    this.Recombine_Module_Pallet,
                    this.Recombine_Modulet_EFG,
                    this.Recombine_Module_DelayorVar,
                    this.Recombine_Module_Client,
                    this.Recombine_Module_SerialPort,
                    this.Recombine_Module_PythonScript,
                    this.Recombine_Module_Pause,
                    this.Recombine_Module_Separator,
                    this.Recombine_Module_Separator,
                    this.Recombine_Module_paste});
                this.Recombine_Module_menu.Name = "Module_menu";
                // Bold 10 pt font for the whole menu; the fixed item Size values are set in
                // unscaled pixels.
                this.Recombine_Module_menu.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                this.Recombine_Module_menu.Size = new Size(113, 92);
                this.Recombine_Module_menu.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                // The message box is the only report; the caller still gets the menu below.
                MessageBox.Show(ex.Message);
            }
            // Returned even after a failure, so callers always receive the shared
            // Recombine_Module_menu instance.
            return this.Recombine_Module_menu;
        }

        /// <summary>
        /// 添加模块菜单点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Recombine_Module_menu_Click(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a ToolStripMenuItem throws InvalidCastException here, which
                // the catch turns into a message box.
                ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;

                #region 添加实例化
                // Dispatch compares Names with the Module_* items, not with the Recombine_* items
                // themselves. A Name that matches no branch creates nothing.
                if (toolStripMenuItem.Name == this.Module_Position.Name)
                {
                    Positionproperty model = new Positionproperty();
                    // The cursor is converted to canvas client coordinates so the new module
                    // appears where the menu was opened.
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    model.Loction.Offset(30, 30);
                    // The prefix passed here ("P", "O", "E", "Pa", "DV", "VC", "S", "PY", "PU" in
                    // the branches below) is the same suffix the paste handler later reads from
                    // dictionary keys to choose the type.
                    this.PositionModule(model, "P", this.RcCombineID, true);
                }
                else if (toolStripMenuItem.Name == this.Module_Output.Name)
                {
                    Outputproperty model = new Outputproperty();
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    this.OutputModule(model, "O", this.RcCombineID, true);
                }
                else if (toolStripMenuItem.Name == this.Module_EFG.Name)
                {
                    EFGproperty model = new EFGproperty();
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    this.EFGModule(model, "E", this.RcCombineID, true);
                }
                else if (toolStripMenuItem.Name == this.Module_Pallet.Name)
                {
                    Palletproperty model = new Palletproperty();
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    this.PalletModule(model, "Pa", this.RcCombineID, true);
                }
                else if (toolStripMenuItem.Name == this.Module_DelayorVar.Name)
                {
                    DelayorVarproperty model = new DelayorVarproperty();
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    this.DelayorVarModule(model, "DV", this.RcCombineID, true);
                }
                else if (toolStripMenuItem.Name == this.Module_Client.Name)
                {
                    VisualCommunicationproperty model = new VisualCommunicationproperty();
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    this.VisualCommunicationModule(model, "VC", this.RcCombineID, true);
                }
                else if (toolStripMenuItem.Name == this.Module_SerialPort.Name)
                {
                    Serialproperty model = new Serialproperty();
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    this.SerialModule(model, "S", this.RcCombineID, true);
                }
                else if (toolStripMenuItem.Name == this.Module_PythonScript.Name)
                {
                    PythonScriptproperty model = new PythonScriptproperty();
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    this.PythonScriptModule(model, "PY", this.RcCombineID, true);
                }
                else if (toolStripMenuItem.Name == this.Module_Pause.Name)
                {
                    Pauseproperty model = new Pauseproperty();
                    model.Loction = Recombine_Back.PointToClient(Control.MousePosition);
                    this.PauseModule(model, "PU", this.RcCombineID, true);
                }
                #endregion
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 模块操作菜单点击实现的操作处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Recombine_Module_menu_Operate_Click(object sender, EventArgs e)
        {
            try
            {
                // The cast fails for non-menu senders and is caught below; only a null sender
                // reaches the return that follows.
                ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
                if (toolStripMenuItem == null)
                    return;

                #region 粘贴
                // Only the paste entry is handled; clicks on any other item routed here do
                // nothing.
                if (toolStripMenuItem.Name == Recombine_Module_paste.Name)
                {
                    // With nothing copied, the click has no effect and the dictionary is left as
                    // it is.
                    if (labelDictionary_Temp.Count > 0)
                    {
                        // The paste anchor is the cursor shifted 50 px left and 110 px up, in
                        // canvas client coordinates.
                        int _pointtox = Recombine_Back.PointToClient(Control.MousePosition).X - 50;
                        int _pointtoy = Recombine_Back.PointToClient(Control.MousePosition).Y - 110;
                        // This flag lets the first entry the foreach yields record its label's
                        // location as the reference point X, Y. Every pasted module is then
                        // shifted by the same amount.
                        bool _loction = true;
                        int X = 0;
                        int Y = 0;
                        foreach (KeyValuePair<String, Label> item in labelDictionary_Temp)
                        {
                            if (_loction)
                            {
                                X = item.Value.Location.X;
                                Y = item.Value.Location.Y;
                                _loction = false;
                            }
                            // The type comes from the key's last one or two characters, taken by
                            // removing everything before them. One-character suffixes are tested
                            // before and between the two-character ones. This still never
                            // misfires: "Pa", "DV", "VC", "PY" and "PU" end in letters that no
                            // single-character test looks for.
                            if (item.Key.Remove(0, item.Key.Length - 1) == "P")
                            {
                                Positionproperty model = new Positionproperty();
                                // For example, with the cursor at (400, 500) the anchor is (350,
                                // 390). A first label at (200, 300) lands at (350, 390), and a
                                // second at (260, 300) lands at (410, 390), so the copied layout
                                // keeps its shape.
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                this.PositionModule(model, "P", this.RcCombineID, true);
                            }
                            else if (item.Key.Remove(0, item.Key.Length - 1) == "O")
                            {
                                Outputproperty model = new Outputproperty();
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                this.OutputModule(model, "O", this.RcCombineID, true);
                            }
                            else if (item.Key.Remove(0, item.Key.Length - 1) == "E")
                            {
                                EFGproperty model = new EFGproperty();
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                this.EFGModule(model, "E", this.RcCombineID, true);
                            }
                            else if (item.Key.Remove(0, item.Key.Length - 2) == "Pa")
                            {
                                Palletproperty model = new Palletproperty();
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                // Only the location is carried over from the copied label; a fresh
                                // property object is created, so other settings start from the
                                // type's defaults.
                                this.PalletModule(model, "Pa", this.RcCombineID, true);
                            }
                            else if (item.Key.Remove(0, item.Key.Length - 2) == "DV")
                            {
                                DelayorVarproperty model = new DelayorVarproperty();
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                this.DelayorVarModule(model, "DV", this.RcCombineID, true);
                            }
                            else if (item.Key.Remove(0, item.Key.Length - 2) == "VC")
                            {
                                VisualCommunicationproperty model = new VisualCommunicationproperty();
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                this.VisualCommunicationModule(model, "VC", this.RcCombineID, true);
                            }
                            else if (item.Key.Remove(0, item.Key.Length - 1) == "S")
                            {
                                Serialproperty model = new Serialproperty();
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                this.SerialModule(model, "S", this.RcCombineID, true);
                            }
                            else if (item.Key.Remove(0, item.Key.Length - 2) == "PY")
                            {
                                PythonScriptproperty model = new PythonScriptproperty();
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                this.PythonScriptModule(model, "PY", this.RcCombineID, true);
                            }
                            else if (item.Key.Remove(0, item.Key.Length - 2) == "PU")
                            {
                                Pauseproperty model = new Pauseproperty();
                                model.Loction = new Point(item.Value.Location.X + _pointtox - X, item.Value.Location.Y + _pointtoy - Y);
                                this.PauseModule(model, "PU", this.RcCombineID, true);
                            }
                        }
                        // Clearing after a complete pass makes each copy pasteable once. The next
                        // mouse-up then disables the paste entry.
                        labelDictionary_Temp.Clear();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Errors from any module creation end the paste at that entry and are only shown
                // to the user.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
