using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.ControlModule.MyControl;
using MiviVia.FileHelp;
using MiviVia.Lang;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region 界面搭建

        /// <summary>
        /// Builds the process tab: the robot operation region first (it makes robotControl, which
        /// CreateMoubleiframe places), then the canvas, grids and data tabs, the menus, the 3D
        /// view, the main start and end blocks, the administrator view and the language texts.
        /// </summary>
        private void UI_Init(TabPage TabPageMouble)
        {
            // The handlers draw on these surfaces: blocks on the canvas, block properties on the
            // property panel, a sub-process on the attached panel.
            this.DrawCon = this.DrawPanel;
            this.Propertycon = this.panel_Moudleproperty;
            this.Propertycon_attached = this.panel_Moudleproperty_attached;

            this.CreateRobotOpearateRegion();
            this.CreateMoubleiframe(TabPageMouble);

            // Module_menu and label_menu (shown by DrawPanel_MouseDown and on every block), and
            // the sub-process canvas menu shown by Recombine_Back_MouseDown.
            this.AddModule_menu();
            this.Recombine_AddModule_menu();
            this.Recombine_Back.MouseWheel += new MouseEventHandler(this.Recombine_Back_MouseWheel);

            // The arm model sits in Panel_3D on the log page; Panel_3D_SizeChanged keeps it
            // filling the panel and Panel_3D_MouseEnter pops it out into its own window.
            this.Panel_3D.SizeChanged += new EventHandler(this.Panel_3D_SizeChanged);
            this.Panel_3D.MouseEnter += new EventHandler(this.Panel_3D_MouseEnter);
            ModelPanel modelPanel = new ModelPanel(this);
            modelPanel.Location = new Point(0, 0);
            modelPanel.Size = this.Panel_3D.Size;
            // Releasing the model ends a drag: the arm stops, as on releasing a jog button.
            modelPanel.NotifyEventShaderDragEnd += () => { if (robot != null) robot.stop_move(); };
            this.Panel_3D.Controls.Add(modelPanel);
            this.TabPage_Log.Controls.Add(this.Panel_3D);
            this.Panel_3D.BringToFront();

            // Every process has a start and an end block on the main canvas, in the middle of
            // its visible part; the start/end record also holds the process settings (speed,
            // safe area, servers).
            StartorEndproperty startorEnd = new StartorEndproperty();
            int x = this.BackDrawPanel.Width / 2 - 32;
            startorEnd.StartLoction = new Point(x, 20);
            startorEnd.EndLoction = new Point(x, Math.Min(this.BackDrawPanel.Height, this.DrawPanel.Height) - 80);
            this.StartorEndModule(startorEnd, "StartorEnd", "", false);

            // There is no log-in, so the tab opens in the administrator view: the canvas can be
            // edited and all five data pages are shown.
            this.changeUI(TabPageMouble, 1);

            MultiLanguage.LoadLanguage(this, MultiLanguage.GetDefaultLanguage());

            // The controls now hold the process values, so their change handlers may write back.
            this.propertyrefrushlocker = true;
        }

        /// <summary>
        /// Shows the text of a run button (btn_robotinit, btn_Debug, btn_start, btn_end) as its
        /// tool tip; the language file keys them by the button's field name.
        /// </summary>
        private void Btn_MouseEnter(object sender, EventArgs e)
        {
            Button bt = sender as Button;
            if (bt == null) return;
            string key;
            if (bt == btn_robotinit)
                key = "btn_robotinit";
            else if (bt == btn_Debug)
                key = "btn_Debug";
            else if (bt == btn_start)
                key = "btn_start";
            else
                key = "btn_end";
            ttpSettings.SetToolTip(bt, MyHashText[key] as string);
        }

        #endregion

        #region 箭头绘制

        /// <summary>
        /// Redraws the arrows of the main canvas (id "") or of the sub-process id shown in
        /// Recombine_Back. Only the surface is repainted, not the blocks on it.
        /// </summary>
        public void refresh(string id, bool isReCombine = false)
        {
            // Recombine_Back shows one sub-process at a time; another id has nothing on screen.
            if (isReCombine && id != RcCombineID) return;
            Control surface = isReCombine ? (Control)Recombine_Back : DrawCon;
            if (surface == null) return;
            if (surface.InvokeRequired)
            {
                surface.BeginInvoke(new Action(() => refresh(id, isReCombine)));
                return;
            }
            surface.Invalidate();
            surface.Update();
        }

        /// <summary>
        /// Redraws the arrows of the surface the given block lives on: the sub-process canvas
        /// for an id "parent-block", the main canvas otherwise.
        /// </summary>
        private void refresh_part(string labelid)
        {
            if (labelid.Split('-').Length == 2)
                refresh(labelid.Split('-')[0], true);
            else
                refresh("", false);
        }

        /// <summary>
        /// Draws every arrow of one surface: parentid "" gives the main canvas arrows, a
        /// sub-process id the arrows inside it.
        /// </summary>
        private void DrawArrows(Graphics g, string parentid)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(Color.Black, 1.5F))
            {
                pen.CustomEndCap = new AdjustableArrowCap(3, 3, true);
                foreach (Arrowproperty arrow in Arrowpropertylist.ToArray())
                {
                    string[] part = arrow.labelid.Split('-');
                    if (parentid == "" ? part.Length != 1 : (part.Length != 2 || part[0] != parentid))
                        continue;
                    g.DrawLines(pen, arrow.Arrowposition.ToArray());
                }
            }
        }

        /// <summary>
        /// DrawPanel and the scrolling BackDrawPanel share this handler; the arrows belong to
        /// DrawPanel, so only its own paint draws them.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            if (sender != DrawCon) return;
            DrawArrows(e.Graphics, "");
        }

        /// <summary>
        /// Draws the arrows of the sub-process shown in Recombine_Back.
        /// </summary>
        private void Recombine_Back_Paint(object sender, PaintEventArgs e)
        {
            if (RcCombineID == string.Empty) return;
            DrawArrows(e.Graphics, RcCombineID);
        }

        private void BackDrawPanel_Scroll(object sender, ScrollEventArgs e)
        {
            refresh("", false);
        }

        private void panel_Moudleproperty_attached_Scroll(object sender, ScrollEventArgs e)
        {
            refresh(RcCombineID, true);
        }

        /// <summary>
        /// The attached panel holds the sub-process canvas; its arrows are drawn again with it.
        /// </summary>
        private void panel_Moudleproperty_attached_Paint(object sender, PaintEventArgs e)
        {
            Recombine_Back.Invalidate();
        }

        /// <summary>
        /// The arrow leaving a moved block starts again at the block's bottom centre; its
        /// condition label and the arrows leaving that label follow.
        /// </summary>
        private void dragMouble_createArrow(Label label)
        {
            Arrowproperty arrow = Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name);
            if (arrow == null) return;
            arrow.startPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y + label.Height);
            dragMouble_conditionlabel(arrow);
        }

        /// <summary>
        /// The arrows pointing at a moved block end again at its top centre, where the head
        /// handle ("AA") sits; their condition labels follow.
        /// </summary>
        private void dragMouble_headcorrelationlabelid(Label label)
        {
            foreach (Arrowproperty arrow in Arrowpropertylist.FindAll(item => item.headcorrelationlabelid == label.Name))
            {
                arrow.endPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y);
                labelDictionary[arrow.arrowid].Location = new Point((int)arrow.endPoint.X, (int)arrow.endPoint.Y);
                dragMouble_conditionlabel(arrow);
            }
        }

        /// <summary>
        /// Puts an arrow's condition label at the middle of the arrow, as label_MouseMove does,
        /// and moves the start of the arrow leaving that label (an else branch) with it, down the
        /// chain.
        /// </summary>
        private void dragMouble_conditionlabel(Arrowproperty arrow)
        {
            for (int i = 0; arrow != null && i < Arrowpropertylist.Count; i++)
            {
                Label condition = labelDictionary[arrow.labelid];
                condition.Location = new Point((int)(arrow.IntermediatePoint_two.X + arrow.IntermediatePoint_three.X) / 2, (int)(arrow.IntermediatePoint_two.Y + arrow.IntermediatePoint_three.Y) / 2);
                arrow = Arrowpropertylist.Find(item => item.tailcorrelationlabelid == condition.Name);
                if (arrow != null)
                    arrow.startPoint = new PointF(condition.Location.X + condition.Width / 2, condition.Location.Y + condition.Height);
            }
        }

        #endregion

        #region 运行着色

        /// <summary>
        /// Looks a block label up by id for the run colouring in CMC.2: TLPListparent gives the
        /// main canvas block, RCLListparent the sub-process block and RLListparent the reset
        /// block. The label given back carries the id; Convert colours the canvas label of that
        /// id.
        /// </summary>
        private sealed class ParentLabelList<T> where T : Label, new()
        {
            public T this[string id]
            {
                get
                {
                    T label = new T();
                    label.Name = id ?? string.Empty;
                    return label;
                }
            }
        }

        private readonly ParentLabelList<PositionLabel> TLPListparent = new ParentLabelList<PositionLabel>();
        private readonly ParentLabelList<RecombinationLabel> RCLListparent = new ParentLabelList<RecombinationLabel>();
        private readonly ParentLabelList<ResetLogicLabel> RLListparent = new ParentLabelList<ResetLogicLabel>();

        /// <summary>
        /// Colours the canvas block named by label (Blue while it runs, OrangeRed after) and
        /// repaints it at once. A name with no block on the canvas changes nothing.
        /// </summary>
        private void Convert(Label label, Color color)
        {
            Label block;
            if (label == null || !labelDictionary.TryGetValue(label.Name, out block))
                return;
            block.BackColor = color;
            block.Refresh();
        }

        #endregion

        #region 日志

        /// <summary>
        /// Adds a time-stamped line to the log page and to the process log file. Any thread may
        /// call it: the line is queued under locker_log and the page is updated on its own
        /// thread.
        /// </summary>
        public void print_log(string msg)
        {
            string line = DateTime.Now.ToString("HH:mm:ss.fff") + "  " + msg;
            lock (locker_log)
            {
                LogQ.Enqueue(line);
            }
            writefilelog();
            try
            {
                if (Runlogtext.IsHandleCreated)
                {
                    Runlogtext.BeginInvoke(new Action(() =>
                    {
                        Runlogtext.AppendText(line + "\n");
                        Runlogtext.ScrollToCaret();
                    }));
                }
                else
                {
                    // Before the page is shown the text is only kept, without touching a window.
                    lock (locker_log)
                    {
                        Runlogtext.Text += line + "\n";
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // The tab was closed while a thread still logged; the line is in the file.
            }
        }

        /// <summary>
        /// Adds a time-stamped line of the variable server's traffic to the server log file.
        /// </summary>
        private void print_log_server(string msg)
        {
            lock (locker_log_server)
            {
                LogQ_server.Enqueue(DateTime.Now.ToString("HH:mm:ss.fff") + "  " + msg);
            }
            writefilelog();
        }

        /// <summary>
        /// Writes every queued log line to today's files under Log (LogHelp), in queue order;
        /// the lines are moved to the helper queues first so callers are held only briefly.
        /// </summary>
        private void writefilelog()
        {
            lock (LogQ_tmp)
            {
                lock (locker_log)
                {
                    while (LogQ.Count > 0)
                        LogQ_tmp.Enqueue(LogQ.Dequeue());
                }
                if (LogQ_tmp.Count > 0)
                {
                    StringBuilder text = new StringBuilder();
                    while (LogQ_tmp.Count > 0)
                    {
                        if (text.Length > 0) text.Append(Environment.NewLine);
                        text.Append(LogQ_tmp.Dequeue());
                    }
                    LogHelp.WriteLog(text.ToString(), ControlModuleid);
                }
            }
            lock (LogQ_tmp_server)
            {
                lock (locker_log_server)
                {
                    while (LogQ_server.Count > 0)
                        LogQ_tmp_server.Enqueue(LogQ_server.Dequeue());
                }
                if (LogQ_tmp_server.Count > 0)
                {
                    StringBuilder text = new StringBuilder();
                    while (LogQ_tmp_server.Count > 0)
                    {
                        if (text.Length > 0) text.Append(Environment.NewLine);
                        text.Append(LogQ_tmp_server.Dequeue());
                    }
                    LogHelp.WriteServerLog(text.ToString(), ControlModuleid);
                }
            }
        }

        #endregion

        #region 变量

        /// <summary>
        /// The float rows of the variable grid, read like GetintList.
        /// </summary>
        public List<Hfloat> GetfloatList()
        {
            List<Hfloat> hfloatlist = new List<Hfloat>();
            for (int i = 0; i < DataGridView_Var.RowCount - 1; i++)
            {
                if (DataGridView_Var.Rows[i].Cells[0].Value == null) continue;
                if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == string.Empty) continue;
                if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "float")
                {
                    Hfloat hfloat = new Hfloat();
                    hfloat.name = DataGridView_Var.Rows[i].Cells[1].Value.ToString();
                    hfloat.value = float.Parse(DataGridView_Var.Rows[i].Cells[2].Value.ToString());
                    if (DataGridView_Var.Rows[i].Cells[3].Value == null)
                    {
                        hfloat.des = "";
                    }
                    else
                    {
                        hfloat.des = DataGridView_Var.Rows[i].Cells[3].Value.ToString();
                    }
                    hfloatlist.Add(hfloat);
                }
            }
            return hfloatlist;
        }

        /// <summary>
        /// The bool rows of the variable grid, read like GetintList.
        /// </summary>
        public List<HBool> GetBoolList()
        {
            List<HBool> hboollist = new List<HBool>();
            for (int i = 0; i < DataGridView_Var.RowCount - 1; i++)
            {
                if (DataGridView_Var.Rows[i].Cells[0].Value == null) continue;
                if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == string.Empty) continue;
                if (DataGridView_Var.Rows[i].Cells[0].Value.ToString() == "bool")
                {
                    HBool hbool = new HBool();
                    hbool.name = DataGridView_Var.Rows[i].Cells[1].Value.ToString();
                    hbool.value = bool.Parse(DataGridView_Var.Rows[i].Cells[2].Value.ToString());
                    if (DataGridView_Var.Rows[i].Cells[3].Value == null)
                    {
                        hbool.des = "";
                    }
                    else
                    {
                        hbool.des = DataGridView_Var.Rows[i].Cells[3].Value.ToString();
                    }
                    hboollist.Add(hbool);
                }
            }
            return hboollist;
        }

        /// <summary>
        /// Applies a block's variable assignments to the running variables. Each entry is
        /// "type-name" to "value,mode": the mode VarValue sets the value, "+1" and "-1" step an
        /// int, NotVarValue (and a "null" value) leaves the variable as it is.
        /// </summary>
        private void refresh_PublicVar(Dictionary<string, string> VarDictionary)
        {
            foreach (KeyValuePair<string, string> item in VarDictionary)
            {
                if (!publicVarDictionary.ContainsKey(item.Key)) continue;
                string[] s = item.Value.Split(',');
                if (s.Length < 2) continue;
                if (s[1] == (string)MyHashMessageText["VarValue"])
                {
                    if (s[0] != "null" && s[0] != string.Empty)
                        publicVarDictionary[item.Key] = s[0];
                }
                else if (s[1] == "+1" || s[1] == "-1")
                {
                    int value;
                    if (int.TryParse(publicVarDictionary[item.Key], out value))
                        publicVarDictionary[item.Key] = (value + int.Parse(s[1])).ToString();
                }
            }
        }

        /// <summary>
        /// Shows the running value of every variable in the monitor column (3) of the variable
        /// grid. Any thread may call it.
        /// </summary>
        private void Refresh_PublicForWatch()
        {
            if (DataGridView_Var.InvokeRequired)
            {
                try
                {
                    DataGridView_Var.BeginInvoke(new Action(Refresh_PublicForWatch));
                }
                catch (InvalidOperationException)
                {
                    // The tab was closed while the run or the server still worked.
                }
                return;
            }
            try
            {
                Dictionary<string, string> values = new Dictionary<string, string>(publicVarDictionary);
                for (int i = 0; i < DataGridView_Var.RowCount; i++)
                {
                    if (DataGridView_Var.Rows[i].Cells[0].Value == null || DataGridView_Var.Rows[i].Cells[1].Value == null)
                        continue;
                    string key = DataGridView_Var.Rows[i].Cells[0].Value.ToString() + "-" + DataGridView_Var.Rows[i].Cells[1].Value.ToString();
                    string value;
                    if (values.TryGetValue(key, out value))
                        DataGridView_Var.Rows[i].Cells[3].Value = value;
                }
            }
            catch (Exception)
            {
                // A grid being edited or filled at the same moment is shown at the next call.
            }
        }

        #endregion

        #region 数据表

        /// <summary>
        /// The points grid's menu: delete, insert above or below, copy and paste (replacing the
        /// selected row), like the pallet grid, and move the arm to the selected point. The moves
        /// run on a pool thread at the operation speed (Speed) with the point's hand: all axes
        /// together, XY then Z, or Z then XY, as joint or linear moves.
        /// </summary>
        private void DataGridView_P_dg_menu_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem itemClicked = (ToolStripMenuItem)sender;

                int index = -1;
                for (int i = 0; i < DataGridView_P.Rows.Count; i++)
                {
                    if (DataGridView_P.Rows[i].Selected == true)
                    {
                        index = i;
                        break;
                    }
                }
                if (index == -1)
                    return;

                if (itemClicked.Name == DataGridView_P_dg_menu_delete.Name)
                    DataGridView_P.Rows.RemoveAt(index);
                else if (itemClicked.Name == DataGridView_P_dg_menu_insert_up.Name || itemClicked.Name == DataGridView_P_dg_menu_insert_down.Name)
                {
                    // The new row gets the defaults of dg_DefaultValuesNeeded.
                    if (itemClicked.Name == DataGridView_P_dg_menu_insert_down.Name)
                        index++;
                    DataGridView_P.Rows.Insert(index);
                    DataGridView_P.Rows[index].Cells["DataGridView_P_Name"].Value = "Named" + GetRadomStr();
                    DataGridView_P.Rows[index].Cells["DataGridView_P_X"].Value = 0.00;
                    DataGridView_P.Rows[index].Cells["DataGridView_P_Y"].Value = 0.00;
                    DataGridView_P.Rows[index].Cells["DataGridView_P_Z"].Value = 0.00;
                    DataGridView_P.Rows[index].Cells["DataGridView_P_R"].Value = 0.00;
                    DataGridView_P.Rows[index].Cells["DataGridView_P_Hand"].Value = "Right";
                }
                else if (itemClicked.Name == DataGridView_P_dg_menu_copy.Name)
                {
                    DataGridView_P_dg_row_in_parst = (DataGridViewRow)DataGridView_P.Rows[index].Clone();
                    for (int i = 0; i < DataGridView_P_dg_row_in_parst.Cells.Count; i++)
                    {
                        DataGridView_P_dg_row_in_parst.Cells[i].Value = DataGridView_P.Rows[index].Cells[i].Value;
                    }
                }
                else if (itemClicked.Name == DataGridView_P_dg_menu_parse.Name)
                {
                    if (DataGridView_P_dg_row_in_parst == null)
                    {
                        MessageBox.Show((string)MyHashMessageText["Clipboard"]);
                        return;
                    }
                    // A row object can sit in one grid place only, so each paste inserts a copy.
                    DataGridViewRow row = (DataGridViewRow)DataGridView_P_dg_row_in_parst.Clone();
                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        row.Cells[i].Value = DataGridView_P_dg_row_in_parst.Cells[i].Value;
                    }
                    DataGridView_P.Rows.Insert(index, row);
                    DataGridView_P.Rows.RemoveAt(index + 1);
                }
                else
                {
                    Position p = GetPosition(DataGridView_P.Rows[index].Cells[0].Value.ToString());
                    if (p == null) return;
                    if (robot == null)
                    {
                        MessageBox.Show((string)MyHashMessageText["RobotNull"]);
                        return;
                    }
                    robot.get_scara_param();
                    if (!robot.is_connected() || !robot.initial_finish)
                    {
                        MessageBox.Show((string)MyHashMessageText["Notinit"]);
                        return;
                    }
                    float speed = Speed.Value;
                    string move = itemClicked.Name;
                    ThreadPool.QueueUserWorkItem(state => DataGridView_P_move(move, p, speed));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show((ex.Message).ToString());
            }
        }

        /// <summary>
        /// Moves the arm to p as the points grid's Move entry named by move says, waiting for the
        /// arm to stop after each stage.
        /// </summary>
        private void DataGridView_P_move(string move, Position p, float speed)
        {
            try
            {
                bool joint = move.StartsWith("DataGridView_P_dg_menu_movej");
                robot.get_scara_param();
                if (move.EndsWith("_xy_z"))
                {
                    // XY first at the present height.
                    if (joint)
                        robot.movej_xyz_lr(p.x, p.y, robot.z, p.r, speed, 0, p.hand);
                    else
                        robot.movel_xyz(p.x, p.y, robot.z, p.r, speed);
                    robot.wait_stop();
                }
                else if (move.EndsWith("_z_xy"))
                {
                    // Z first at the present XY.
                    if (joint)
                        robot.movej_xyz_lr(robot.x, robot.y, p.z, robot.rotation, speed, 0, GetHand());
                    else
                        robot.movel_xyz(robot.x, robot.y, p.z, robot.rotation, speed);
                    robot.wait_stop();
                }
                if (joint)
                    robot.movej_xyz_lr(p.x, p.y, p.z, p.r, speed, 0, p.hand);
                else
                    robot.movel_xyz(p.x, p.y, p.z, p.r, speed);
                robot.wait_stop();
                print_log((joint ? "MoveJ-" : "MoveL-") + p.name);
            }
            catch (Exception ex)
            {
                print_log(ex.Message);
            }
        }

        /// <summary>
        /// A point must keep a name of its own, since blocks and pallets find it by name.
        /// </summary>
        private void DataGridView_P_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
                KeepRowNameUnique(DataGridView_P, e.RowIndex, 0);
        }

        /// <summary>
        /// A pallet must keep a name of its own, since pallet blocks find it by name.
        /// </summary>
        private void DataGridView_Pa_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
                KeepRowNameUnique(DataGridView_Pa, e.RowIndex, 0);
        }

        /// <summary>
        /// A renamed signal takes effect at once: the input and output lists that GetDI and
        /// GetDO read are taken from the grid again.
        /// </summary>
        private void DataGridView_IO_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            HDIlist = GetDIList();
            HDOlist = GetDOList();
        }

        /// <summary>
        /// A variable must keep a name of its own within its type; its value cell takes the type
        /// of column 0, as DataGridView_Var_MouseUp does.
        /// </summary>
        private void DataGridView_Var_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1)
                KeepRowNameUnique(DataGridView_Var, e.RowIndex, 1);
            else if (e.ColumnIndex == 0)
                DataGridView_Var_MouseUp(DataGridView_Var, null);
            // The run, the script blocks and the command server read the variables from here.
            updatepublicVarDictionary();
        }

        /// <summary>
        /// Gives the row a generated name when its name cell is empty or names another row of
        /// the grid (of the same type in the variable grid).
        /// </summary>
        private void KeepRowNameUnique(DataGridView dg, int row, int column)
        {
            if (row < 0 || row >= dg.RowCount || dg.Rows[row].IsNewRow) return;
            object name = dg.Rows[row].Cells[column].Value;
            bool clash = name == null || name.ToString().Trim() == string.Empty;
            for (int i = 0; !clash && i < dg.RowCount; i++)
            {
                if (i == row || dg.Rows[i].IsNewRow || dg.Rows[i].Cells[column].Value == null) continue;
                if (column == 1 && !Equals(dg.Rows[i].Cells[0].Value, dg.Rows[row].Cells[0].Value)) continue;
                clash = dg.Rows[i].Cells[column].Value.ToString() == name.ToString();
            }
            if (clash)
                dg.Rows[row].Cells[column].Value = "Named" + GetRadomStr();
        }

        private static readonly Random radom = new Random();

        /// <summary>
        /// Five random letters or digits, the suffix of generated names ("Named" + 5 fits the
        /// 10-character name columns).
        /// </summary>
        private string GetRadomStr()
        {
            const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
            char[] str = new char[5];
            lock (radom)
            {
                for (int i = 0; i < str.Length; i++)
                    str[i] = chars[radom.Next(chars.Length)];
            }
            return new string(str);
        }

        #endregion

        #region 线程

        /// <summary>
        /// Stops this process's threads (IO polling, joint and safe-area checks and a running
        /// program) and writes out the log queue; used when a process is closed or loaded only
        /// for its data.
        /// </summary>
        public void ModuleThreadAdort()
        {
            foreach (Thread th in new Thread[] { io_thread, checkJoint_thread, Check_SafeARea_thread, Process_thread })
            {
                if (th == null || !th.IsAlive) continue;
                try
                {
                    // A suspended thread cannot be aborted until it is resumed.
                    if ((th.ThreadState & (ThreadState.Suspended | ThreadState.SuspendRequested)) != 0)
                        th.Resume();
                    th.Abort();
                }
                catch (Exception)
                {
                }
            }
            runsate = false;
            writefilelog();
        }

        #endregion

        /// <summary>
        /// Holds the ControlModuleClass that the colour callbacks (bi, bj, bk) work on.
        /// </summary>
        private sealed class av
        {
            public av()
            {
            }

            public MiviVia.ControlModule.Module.ControlModuleClass jn;
        }

        /// <summary>
        /// Holds one Python script block for the colour callbacks mh and mi.
        /// </summary>
        private sealed partial class bi
        {
            public bi()
            {
            }

            internal MiviVia.ControlModule.Module.ControlModuleClass.av me;
            public PythonScriptproperty PY_Instance;
        }
    }
}
