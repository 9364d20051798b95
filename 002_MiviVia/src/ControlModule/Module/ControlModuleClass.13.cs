/*
 * Turns shared state into editor controls, and control changes back into shared state, for a robot
 * flow editor. A dictionary of comma-separated "value,choice,flag" strings fills the
 * variable-assignment grid with one row per int, float and bool variable. Left clicks on flowchart
 * labels refresh the property panel and create at most one outgoing arrow per label, with the
 * arrow state kept in the per-type property lists. Jog, pick-up and pallet buttons check the
 * robot's state, then start delegates that move the robot in three steps. Safe-area and
 * second-coordinate edits are written into the first start/end property entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region 传输变量解析功能相关函数
        /// <summary>
        /// 参数传输过来的变量字典，进行解析为控件内容
        /// </summary>
        private void refrushDataGridView_VarAssignment_Client(Dictionary<string, string> VarDictionary)
        {
            //给DataGridView加载变量
            try
            {
                // The grid is rebuilt from nothing on each call. Only the name column and the
                // checkbox column stay visible; the value and choice cells are still filled below.
                DataGridView_VarAssignment.Rows.Clear();
                DataGridView_VarAssignment.Columns[1].Visible = false;
                DataGridView_VarAssignment.Columns[2].Visible = false;
                DataGridView_VarAssignment.Columns[3].Visible = true;
                // Holds the row index where each later variable block starts, so that i - rowindex
                // is the index into that block's list.
                int rowindex = 0;//行下标
                //整型值
                for (int i = 0; i < GetintList().Count; i++)
                {
                    // The row name doubles as the dictionary key, so VarDictionary must use the
                    // same "int-"+name form for a stored entry to be found.
                    string cellName = "int-" + GetintList()[i].name;
                    DataGridView_VarAssignment.Rows.Add();//增加一行 
                    // Rows[i] is written straight after Rows.Add(), which needs the int rows to
                    // start at index 0; the Clear() above sets that up.
                    DataGridView_VarAssignment.Rows[i].Cells[0].Value = cellName;
                    // The value column gets a per-row ValueType, so one column holds int, float
                    // and bool cells.
                    DataGridView_VarAssignment.Rows[i].Cells[1].ValueType = typeof(int);
                    if (VarDictionary.ContainsKey(cellName))
                    {
                        // An entry such as "5,+1,True" splits into value "5", choice "+1" and
                        // checkbox "True"; the loop below reads the parts by position.
                        string[] str = VarDictionary[cellName].Split(',');//值，变量的枚举，布尔值
                        int num = 0;
                        // A value of "null", an empty value or one that does not parse leaves the
                        // value cell empty. For example, "abc,+1,True" still sets the choice and
                        // the checkbox.
                        if (str[0] != "null" && str[0] != string.Empty && str[0] != ""&& int.TryParse(str[0],out num))
                        {
                            DataGridView_VarAssignment.Rows[i].Cells[1].Value = int.Parse(str[0]);
                        }
                        // An entry with no comma sets only the value; the choice and checkbox
                        // cells keep what Rows.Add() gave them and do not get the defaults from
                        // the else branch.
                        if(str.Length>1)
                        {
                            DataGridView_VarAssignment.Rows[i].Cells[2].Value = str[1];
                            DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)DataGridView_VarAssignment.Rows[i].Cells[3];
                            bool selectedchecked = false;
                            // A third part that is not "True" or "False" leaves the checkbox as it
                            // was; no error is shown.
                            if (bool.TryParse(str[2], out selectedchecked)) chk.Value = selectedchecked;
                        }
                    }
                    else
                    {
                        // A variable with no entry starts empty, set to the "VarValue" choice and
                        // unchecked.
                        DataGridView_VarAssignment.Rows[i].Cells[1].Value = null;
                        DataGridView_VarAssignment.Rows[i].Cells[2].Value = (string)MyHashMessageText["VarValue"];
                        DataGridView_VarAssignment.Rows[i].Cells[3].Value = false;
                    }
                    // The combo items are refilled for every row. Int rows get four choices, and
                    // the last two are the literal "+1" and "-1".
                    DataGridViewComboBoxCell Combox = (DataGridViewComboBoxCell)DataGridView_VarAssignment.Rows[i].Cells[2];
                    Combox.Items.Clear();
                    Combox.Items.AddRange(new object[] { (string)MyHashMessageText["NotVarValue"], (string)MyHashMessageText["VarValue"], "+1", "-1" });
                }
                // With 3 int rows and a RowCount of 4, rowindex becomes 3 and the first float row
                // is written at Rows[3]. The -1 depends on RowCount counting one row past the data
                // rows.
                rowindex = DataGridView_VarAssignment.RowCount - 1;
                //浮点值
                for (int i = rowindex; i < GetfloatList().Count + rowindex; i++)
                {
                    // i - rowindex maps grid row i back to position 0, 1, … in GetfloatList().
                    string cellName = "float-" + GetfloatList()[i - rowindex].name;
                    DataGridView_VarAssignment.Rows.Add();//增加一行  
                    DataGridView_VarAssignment.Rows[i].Cells[0].Value = cellName;
                    DataGridView_VarAssignment.Rows[i].Cells[1].ValueType = typeof(float);
                    if (VarDictionary.ContainsKey(cellName))
                    {
                        // Same "value,choice,flag" layout as the int rows; only the parsing type
                        // differs.
                        string[] str = VarDictionary[cellName].Split(',');//值，变量的枚举，布尔值
                        float num = 0;
                        // TryParse and Parse both use the current culture, so "1.5" and "1,5"
                        // parse differently by locale. A comma inside the value has already been
                        // taken by Split as a separator.
                        if (str[0] != "null" && str[0] != string.Empty && str[0] != "" && float.TryParse(str[0], out num))
                        {
                            DataGridView_VarAssignment.Rows[i].Cells[1].Value = float.Parse(str[0]);
                        }
                        if (str.Length > 1)
                        {
                            DataGridView_VarAssignment.Rows[i].Cells[2].Value = str[1];
                            DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)DataGridView_VarAssignment.Rows[i].Cells[3];
                            bool selectedchecked = false;
                            if (bool.TryParse(str[2], out selectedchecked)) chk.Value = selectedchecked;
                        }
                    }
                    else
                    {
                        DataGridView_VarAssignment.Rows[i].Cells[1].Value = null;
                        DataGridView_VarAssignment.Rows[i].Cells[2].Value = (string)MyHashMessageText["VarValue"];
                        DataGridView_VarAssignment.Rows[i].Cells[3].Value = false;
                    }
                    DataGridViewComboBoxCell Combox = (DataGridViewComboBoxCell)DataGridView_VarAssignment.Rows[i].Cells[2];
                    Combox.Items.Clear();
                    // Float rows offer only the two localized choices, without "+1" and "-1".
                    Combox.Items.AddRange(new object[] { (string)MyHashMessageText["NotVarValue"], (string)MyHashMessageText["VarValue"] });
                }
                // Recomputed the same way, so the bool rows start right after the float rows.
                rowindex = DataGridView_VarAssignment.RowCount - 1;
                //布尔值
                for (int i = rowindex; i < GetBoolList().Count + rowindex; i++)
                {
                    string cellName = "bool-" + GetBoolList()[i - rowindex].name;
                    DataGridView_VarAssignment.Rows.Add();//增加一行   
                    DataGridView_VarAssignment.Rows[i].Cells[0].Value = cellName;
                    DataGridView_VarAssignment.Rows[i].Cells[1].ValueType = typeof(bool);
                    if (VarDictionary.ContainsKey(cellName))
                    {
                        string[] str = VarDictionary[cellName].Split(',');//值，变量的枚举，布尔值
                        bool num = false;
                        // The value must be "True" or "False" (case-insensitive) to be shown; any
                        // other text leaves the cell empty.
                        if (str[0] != "null" && str[0] != string.Empty && str[0] != "" && bool.TryParse(str[0], out num))
                        {
                            DataGridView_VarAssignment.Rows[i].Cells[1].Value = bool.Parse(str[0]);
                        }
                        if (str.Length > 1)
                        {
                            DataGridView_VarAssignment.Rows[i].Cells[2].Value = str[1];
                            DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)DataGridView_VarAssignment.Rows[i].Cells[3];
                            bool selectedchecked = false;
                            if (bool.TryParse(str[2], out selectedchecked)) chk.Value = selectedchecked;
                        }
                    }
                    else
                    {
                        DataGridView_VarAssignment.Rows[i].Cells[1].Value = null;
                        DataGridView_VarAssignment.Rows[i].Cells[2].Value = (string)MyHashMessageText["VarValue"];
                        DataGridView_VarAssignment.Rows[i].Cells[3].Value = false;
                    }
                    DataGridViewComboBoxCell Combox = (DataGridViewComboBoxCell)DataGridView_VarAssignment.Rows[i].Cells[2];
                    Combox.Items.Clear();
                    // Bool rows, like float rows, get only the two localized choices.
                    Combox.Items.AddRange(new object[] { (string)MyHashMessageText["NotVarValue"], (string)MyHashMessageText["VarValue"] });
                }
                DataGridView_VarAssignment.Refresh();
                
            }
            catch (Exception ex)
            {
                // Any exception stops the rebuild partway; the rows added so far stay in the grid
                // and the message is shown to the user.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region 标签点击事件及重连记忆相关函数
        //标签点击事件
        private void label_MouseClick(object sender, MouseEventArgs e)
            {
            // Clicks do nothing while runsate is set.
            if (runsate) return;
            Label clab = (Label)sender;
            if (clab == null) return;
            // The property container is emptied before refresh_part or an early return, so even a
            // click that makes no arrow clears the old properties.
            Propertycon.Controls.Clear();
            // A name with no '-' is a top-level label, so the attached property panel is hidden.
            // Names of the form "group-id" belong to a recombined group.
            if (clab.Name.Split('-').Length == 1)
                Propertycon_attached.Visible = false;
            if (e.Button == MouseButtons.Right)
                { }
            else if (e.Button == MouseButtons.Left)
            {
                // Remove(0, Length - k) keeps the last k characters, so these tests match name
                // suffixes. Labels ending in AA, End, PR or PaR never start an arrow; only AA
                // refreshes its properties.
                if (clab.Name.Remove(0, clab.Name.Length - 2) == "AA" || clab.Name.Remove(0, clab.Name.Length - 3) == "End" ||
                    clab.Name.Remove(0, clab.Name.Length - 2) == "PR" || clab.Name.Remove(0, clab.Name.Length - 3) == "PaR")
                    {
                    if (clab.Name.Remove(0, clab.Name.Length - 2) == "AA") refresh_part(clab.Name);
                }
                else
                {
                    // Properties are refreshed before the arrow checks, so a label that already
                    // has its arrow still shows its properties.
                    refresh_part(clab.Name);
                    // Each branch picks the property list from the name suffix. Its iscreateArrow
                    // flag is tested and then set, so a label gets its outgoing arrow only on the
                    // first click. A name with none of these suffixes has no flag and gets a new
                    // arrow on every click.
                    if (clab.Name.Remove(0, clab.Name.Length - 5) == "Start")
                    {
                        // The branch order matters. "Start" is tested before the one-letter
                        // suffixes, "Pa" does not match "P" because its last letter is "a", and
                        // "T" skips names ending in "AT" so that the condition branch below can be
                        // reached.
                        if (StartorEndpropertylist.Find(item => item.Startid == clab.Name).isStartcreateArrow) return;
                        StartorEndpropertylist.Find(item => item.Startid == clab.Name).isStartcreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 1) == "P")
                    {
                        if (Positionpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        Positionpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 1) == "O")
                    {
                        if (Outputpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        Outputpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 2) == "Pa")
                    {
                        if (Palletpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        Palletpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 1) == "E")
                    {
                        if (EFGpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        EFGpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 1) == "T" && clab.Name.Remove(0, clab.Name.Length - 2) != "AT")
                    {
                        if (Trackpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        Trackpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 2) == "DV")
                    {
                        if (DelayorVarpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        DelayorVarpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 2) == "VC")
                    {
                        if (VisualCommunicationpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        VisualCommunicationpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 2) == "RC")
                    {
                        if (Recombinationpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        Recombinationpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 2) == "RL")
                    {
                        if (ResetLogicpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        ResetLogicpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 1) == "S")
                    {
                        if (Serialpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        Serialpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 2) == "PY")
                    {
                        if (PythonScriptpropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        PythonScriptpropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 2) == "PU")
                    {
                        if (Pausepropertylist.Find(item => item.id == clab.Name).iscreateArrow) return;
                        Pausepropertylist.Find(item => item.id == clab.Name).iscreateArrow = true;
                    }
                    else if (clab.Name.Remove(0, clab.Name.Length - 2) == "AT")//条件控件名称
                    {
                        // The arrow owned by the condition label is brought to the front on every
                        // click. A new arrow is made only while elsechecked is true and none has
                        // been created yet.
                        labelDictionary[Arrowpropertylist.Find(item => item.labelid == clab.Name).arrowid].BringToFront();
                        if (Arrowpropertylist.Find(item => item.labelid == clab.Name).iscreateArrow) return;
                        if (!Arrowpropertylist.Find(item => item.labelid == clab.Name).elsechecked) return;
                        Arrowpropertylist.Find(item => item.labelid == clab.Name).iscreateArrow = true;
                    }
                    //绘制箭头线
                    Arrowproperty arrowProperty = new Arrowproperty();
                    arrowProperty.tailcorrelationlabelid = clab.Name;
                    // The tail starts at the bottom centre of the label. For a label at (100,200)
                    // that is 80×30, the start is (140,230) and the default end is (140,262).
                    arrowProperty.startPoint = new System.Drawing.PointF(clab.Location.X + clab.Width / 2, clab.Location.Y + clab.Height);
                    if (clab.Name.Remove(0, clab.Name.Length - 2) == "AT")//条件控件名称
                    {
                        // Condition labels draw their arrow down and to the right. With the same
                        // label the end is (190,250), 50 px right and 20 px down.
                        arrowProperty.endPoint = new System.Drawing.PointF(clab.Location.X + clab.Width / 2 + 50, clab.Location.Y + clab.Height + 20);
                    }
                    else
                    {
                        arrowProperty.endPoint = new System.Drawing.PointF(clab.Location.X + clab.Width / 2, clab.Location.Y + clab.Height + 32);
                    }
                    // A two-part name means the label is inside a recombined group, so the arrow
                    // is created in the context of RcCombineID.
                    if (clab.Name.Split('-').Length == 2)
                        ArrowModuleModule(arrowProperty, "A", RcCombineID, true);
                    else
                        ArrowModuleModule(arrowProperty, "A", "", false);
                    // The UI thread is blocked for 100 ms after each arrow is created.
                    System.Threading.Thread.Sleep(100);
                }
            }

        }

        //用来将组合控件内的东西加到Control元素里面去//传过去的list必须是有序的
        private void Load_Control_ReCombine<T>(List<T> list, string propertyName, string RecombineID)
        {
            try
            {
                // GetField finds only public fields, so propertyName must name a public string
                // field of T that holds the label id.
                FieldInfo fieldInfoGet = typeof(T).GetField(propertyName);
                foreach (T item in list)
                {
                    // The id is read through reflection, so this one method works with every
                    // property list type.
                    string LabelID = (string)fieldInfoGet.GetValue(item);
                    // A null id ends the whole method, not just the current item, so later items
                    // in the list are never moved.
                    if (LabelID == null) return;
                    // Only ids of the form "RecombineID-xxx" are taken, for example "G1-3P" when
                    // RecombineID is "G1". Ids with more dashes or another group prefix are
                    // skipped.
                    if (LabelID.Split('-').Length == 2 && LabelID.Split('-')[0] == RecombineID)
                    {
                        // Adding the label to Recombine_Back.Controls moves it out of its current
                        // parent, because a WinForms control has only one parent.
                        Recombine_Back.Controls.Add(labelDictionary[LabelID]);
                        // Position and pallet labels each have a companion label found by
                        // Redressid, and it moves into the container with them.
                        if (LabelID.Remove(0, LabelID.Length - 1) == "P")
                        {
                            Recombine_Back.Controls.Add(labelDictionary[Positionpropertylist.Find(item2 => item2.id == LabelID).Redressid]);
                        }
                        else if (LabelID.Remove(0, LabelID.Length - 2) == "Pa")
                        {
                            Recombine_Back.Controls.Add(labelDictionary[Palletpropertylist.Find(item2 => item2.id == LabelID).Redressid]);
                        }
                        // The End label sets the container height to its own top plus 50 px. An
                        // End label at Y=400 gives a height of 450.
                        if (LabelID.Remove(0, LabelID.Length - 3) == "End") Recombine_Back.Height = labelDictionary[LabelID].Location.Y + 50;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed lookup or reflection error shows a message, and the labels moved before
                // it stay in the container.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region 一些属性绑定后的事件及功能函数
        //SCRBot的各种控制按钮
        private void Btn_RobotOpearate_Paint(object sender, PaintEventArgs e)
        {
        }
        private void Btn_RobotOpearate_Click(object sender, EventArgs e)
        {
            // A sender that is not a Button throws here, so the null test only catches a null
            // sender.
            Button cbtn = (Button)sender;
            if (cbtn == null) return;
            // The step value is read before any check but is not used by the two buttons handled
            // below.
            float StepValue = (float)NumStepValue.Value;
            // positionmove is set before the checks, so it stays set even when a check below
            // returns early.
            positionmove = true;
            if (robot == null)
            {
                MessageBox.Show((string)MyHashMessageText["RobotNull"]);
                print_log((string)MyHashMessageText["RobotNull"]);
                return;
            }
            // The robot parameters are refreshed before the checks. The checks then run in a fixed
            // order (connected, initialised, no collision), and each failure shows a message,
            // writes the log and stops.
            robot.get_scara_param();
            if (!robot.is_connected())
            {
                MessageBox.Show((string)MyHashMessageText["Notconnected"]);
                print_log((string)MyHashMessageText["Notconnected"]);
                return;
            }
            if (!robot.initial_finish)
            {
                MessageBox.Show((string)MyHashMessageText["Notinit"]);
                print_log((string)MyHashMessageText["Notinit"]);
                return;
            }
            if (robot.is_collision())//是否碰撞
            {
                MessageBox.Show((string)MyHashMessageText["RobotCollision"]);
                print_log((string)MyHashMessageText["RobotCollision"]);
                return;
            }
            if (cbtn == Btn_OutputClear)
            {
                //主动全部清除输出按钮
                for (int i = 0; i < IN_COUNT; i++)
                    set_output(i, false);
            }
            else if (cbtn == Btn_Palletperform)
            {
                // A pallet move needs both a pallet and a "row,col" cell chosen, because
                // Palletperform_content parses that cell text.
                if (Palletselection.Text == string.Empty)
                {
                    MessageBox.Show((string)MyHashMessageText["SelectPallet"]);
                    return;
                }
                if (PalletPositionID.Text == string.Empty)
                {
                    MessageBox.Show((string)MyHashMessageText["IDSelect"]);
                    return;
                }
                // Palletperform returns at once; the move runs on the delegate started there.
                Palletperform();
            }
        }
        //点位点击事件及功能函数
        private void PickUp_Point_Click(object sender, EventArgs e)
        {
            try
            {
                if (robot != null)
                {
                    robot.get_scara_param();
                    // A judge_in_range result of 1 means the current angles are in range. Only
                    // then are the robot's x, y, z copied into Robot_Coordinate.
                    if (robot.judge_in_range(robot.angle1, robot.angle2, robot.rotation) == 1)
                    {
                        // Connection and initialisation share one "Notinit" message, so the user
                        // cannot tell which one failed.
                        if (robot.is_connected() && robot.initial_finish)
                        {
                            // The parameters are read a second time right before the copy, so the
                            // stored point is the newest reading.
                            robot.get_scara_param();
                            Robot_Coordinate.SetData(new float[] { robot.x, robot.y, robot.z });
                        }
                        else
                        {
                            MessageBox.Show((string)MyHashMessageText["Notinit"]);
                        }
                    }
                    else
                    {
                        // Codes 3 to 8 each name a joint and the limit it passed. Any other
                        // out-of-range code shows nothing.
                        switch (robot.judge_in_range(robot.angle1, robot.angle2, robot.rotation))
                        {
                            case 3:
                                MessageBox.Show(string.Format((string)MyHashMessageText["BeyondRange"], "1", "Angle1", "<", "90"));
                                break;
                            case 4:
                                MessageBox.Show(string.Format((string)MyHashMessageText["BeyondRange"], "1", "Angle1", ">", "-90"));
                                break;
                            case 5:
                                // For joint 2 the message shows the current angle2 reading and not
                                // a fixed limit.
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
                    }
                }
            }
            catch
            {
            }
        }
        #endregion
        #region 点位功能函数
        /// <summary>
        /// The completion callback is empty; EndInvoke is never called for the position move.
        /// </summary>
        void CallBack3(IAsyncResult ar)
        {
        }
        void CallBack4(IAsyncResult ar)
        {
        }
        private void Positionperform()
        {
            System.Action act = new System.Action(Positionperform_content);
            // Delegate BeginInvoke runs Positionperform_content on a thread-pool thread in .NET
            // Framework, so the click handler does not wait for the moves.
            IAsyncResult ar = act.BeginInvoke(new AsyncCallback(CallBack3), null);
        }
        /// <summary>
        /// The selected point is reached in three moves, each waited out with wait_stop. From
        /// (0,0,50) to target (100,20,10) with offset 30, the robot goes to (0,0,40), then
        /// (100,20,40), then (100,20,10).
        /// </summary>
        private void Positionperform_content()
        {
            Position showposition = GetPosition(Positionselection.Text);
            if (showposition != null)
            {
                if (Mode.Text == "MoveJ")
                {
                    robot.get_scara_param();
                    // The first move changes only height and rotation at the current x,y, using
                    // GetHand() for the hand setting.
                    robot.movej_xyz_lr(robot.x, robot.y, showposition.z + (float)HeightOffset.Value, showposition.r, (float)Speed.Value, 0, GetHand());
                    robot.wait_stop();
                    // The position is read again so the sideways move keeps the height just
                    // reached. The last two moves use the target point's own hand.
                    robot.get_scara_param();
                    robot.movej_xyz_lr(showposition.x, showposition.y, robot.z, showposition.r, (float)Speed.Value, 0, showposition.hand);
                    robot.wait_stop();
                    robot.movej_xyz_lr(showposition.x, showposition.y, showposition.z, showposition.r, (float)Speed.Value, 0, showposition.hand);
                    robot.wait_stop();
                }
                else if (Mode.Text == "MoveL")
                {
                    robot.get_scara_param();
                    robot.movel_xyz(robot.x, robot.y, showposition.z + (float)HeightOffset.Value, showposition.r, (float)Speed.Value);
                    robot.wait_stop();
                    robot.get_scara_param();
                    robot.movel_xyz(showposition.x, showposition.y, robot.z, showposition.r, (float)Speed.Value);
                    robot.wait_stop();
                    robot.movel_xyz(showposition.x, showposition.y, showposition.z, showposition.r, (float)Speed.Value);
                    robot.wait_stop();
                }
            }
            else
            {
                MessageBox.Show((string)MyHashMessageText["Notpoint"]);
            }
        }
        //码盘功能函数
        private void Palletperform()
        {
            System.Action act = new System.Action(Palletperform_content);
            // Like Positionperform, this starts the pallet move without waiting for it; CallBack4
            // is empty.
            IAsyncResult ar = act.BeginInvoke(new AsyncCallback(CallBack4), null);
        }
        private void Palletperform_content()
        {
            Pallet showposition = GetPallet(Palletselection.Text);
            if (showposition != null)
            {
                // The cell text has the "row,col" form built by PalletPositionID_Click. Text that
                // is not two integers makes int.Parse throw.
                string[] t = PalletPositionID.Text.Split(',');
                // The pallet turns the row and column into a Position, or null if it has no point
                // for that cell.
                Position palletPosition = showposition.GetPosition(int.Parse(t[0]), int.Parse(t[1]));
                if (palletPosition != null)
                {
                    if (Mode.Text == "MoveJ")
                    {
                        robot.get_scara_param();
                        // Same three-step approach as a single point, but the raised height uses
                        // PalletHeightOffset.
                        robot.movej_xyz_lr(robot.x, robot.y, palletPosition.z + (float)PalletHeightOffset.Value, palletPosition.r, (float)Speed.Value, 0, GetHand());
                        robot.wait_stop();
                        robot.get_scara_param();
                        robot.movej_xyz_lr(palletPosition.x, palletPosition.y, robot.z, palletPosition.r, (float)Speed.Value, 0, palletPosition.hand);
                        robot.wait_stop();
                        robot.movej_xyz_lr(palletPosition.x, palletPosition.y, palletPosition.z, palletPosition.r, (float)Speed.Value, 0, palletPosition.hand);
                        robot.wait_stop();
                    }
                    else if (Mode.Text == "MoveL")
                    {
                        robot.get_scara_param();
                        robot.movel_xyz(robot.x, robot.y, palletPosition.z + (float)PalletHeightOffset.Value, palletPosition.r, (float)Speed.Value);
                        robot.wait_stop();
                        robot.get_scara_param();
                        robot.movel_xyz(palletPosition.x, palletPosition.y, robot.z, palletPosition.r, (float)Speed.Value);
                        robot.wait_stop();
                        robot.movel_xyz(palletPosition.x, palletPosition.y, palletPosition.z, palletPosition.r, (float)Speed.Value);
                        robot.wait_stop();
                    }
                }
                else
                {
                    MessageBox.Show((string)MyHashMessageText["Notpoint"]);
                }
            }
            else
            {
                MessageBox.Show((string)MyHashMessageText["NotPallet"]);
            }
        }
        /// <summary>
        /// The cell list is rebuilt each time it is clicked, so it always matches the chosen
        /// pallet's current size.
        /// </summary>
        private void PalletPositionID_Click(object sender, EventArgs e)
        {
            if (Palletselection.Text == string.Empty)
            {
                MessageBox.Show((string)MyHashMessageText["SelectPallet"]);
                return;
            }
            Pallet showposition = GetPallet(Palletselection.Text);
            if (showposition != null)
            {
                int rowcount = showposition.Rowcount;
                int columncount = showposition.Columncount;
                PalletPositionID.Items.Clear();
                // Row-major order: a 2×3 pallet lists 0,0 0,1 0,2 1,0 1,1 1,2, the form
                // Palletperform_content splits on the comma.
                for (int i = 0; i < showposition.Rowcount; i++)
                {
                    for (int j = 0; j < showposition.Columncount; j++)
                    {
                        PalletPositionID.Items.Add(i.ToString() + "," + j.ToString());
                    }
                }

            }
            else
            {
                MessageBox.Show((string)MyHashMessageText["NotPallet"]);
            }
        }
        #endregion
        #region 数据表相关控件功能函数
        //鼠标经过弹出窗体
        private void Panel_3D_MouseEnter(object sender, EventArgs e)
        {
            // ShowFrom stays non-null once created, so only one floating window is made and later
            // mouse entries do nothing.
            if (is3dSHOW && ShowFrom == null)
            {
                ShowFrom = new Form();
                ShowFrom.Width = 540;
                ShowFrom.Height = 380;
                ShowFrom.StartPosition = FormStartPosition.Manual;
                // The window position uses Panel_3D's current Y before the panel is moved to (0,0)
                // below, so this line has to come first.
                ShowFrom.Location = new System.Drawing.Point(Propertycon.Location.X - 150, Panel_3D.Location.Y + 100);
                Panel_3D.Width = ShowFrom.Width;
                Panel_3D.Height = ShowFrom.Height;
                Panel_3D.Location = new System.Drawing.Point(0, 0);
                // Adding Panel_3D to the new form takes it out of its old parent and puts it in
                // the floating window.
                ShowFrom.Controls.Add(Panel_3D);
                ShowFrom.FormClosing += new FormClosingEventHandler(ShowFrom_FormClosing);
                ShowFrom.SizeChanged += new EventHandler(ShowFrom_SizeChanged);
                ShowFrom.Show();
            }
        }

        #endregion
        #region control控件们相关事件和功能（以ModelCheck检测为主）
        private void SafeArea_Changed(object sender, EventArgs e)
        {
            // The handler does nothing unless propertyrefrushlocker is true; the values are then
            // written into entry 0 of StartorEndpropertylist.
            if (!propertyrefrushlocker) return;
            StartorEndpropertylist[0].SafeArea_Enble = SafeArea_Enble.Checked;
            // When the safe area is turned off, every IO row bound to "System_IO_Beyond_Limit" is
            // unbound. Columns 5 and 6 are cleared and become editable again, and the menu item is
            // unchecked.
            if (!StartorEndpropertylist[0].SafeArea_Enble)
            {
               for(int i=0; i< DataGridView_IO.RowCount; i++)
                    {
                    if (DataGridView_IO.Rows[i].Cells[5].Value != null && DataGridView_IO.Rows[i].Cells[5].Value.ToString() == "System_IO_Beyond_Limit")
                    {
                        DataGridView_IO_dg_menu_Beyond_Limit.Checked = false;
                        DataGridView_IO.Rows[i].Cells[5].Value = "";
                        DataGridView_IO.Rows[i].Cells[6].Value = "";
                        DataGridView_IO.Rows[i].Cells[5].ReadOnly = false;
                        DataGridView_IO.Rows[i].Cells[6].ReadOnly = false;
                        }
                    }
            }
            // All eight bounds are copied on any change, so one edit also stores the other fields.
            StartorEndpropertylist[0].SafeArea_X_Min = (float)SafeArea_X_Min.Value;
            StartorEndpropertylist[0].SafeArea_X_Max = (float)SafeArea_X_Max.Value;
            StartorEndpropertylist[0].SafeArea_Y_Min = (float)SafeArea_Y_Min.Value;
            StartorEndpropertylist[0].SafeArea_Y_Max = (float)SafeArea_Y_Max.Value;
            StartorEndpropertylist[0].SafeArea_Z_Min = (float)SafeArea_Z_Min.Value;
            StartorEndpropertylist[0].SafeArea_Z_Max = (float)SafeArea_Z_Max.Value;
            StartorEndpropertylist[0].SafeArea_R_Min = (float)SafeArea_R_Min.Value;
            StartorEndpropertylist[0].SafeArea_R_Max = (float)SafeArea_R_Max.Value;
            // The hand is stored as the combo box's SelectedIndex, which is -1 if nothing is
            // selected.
            StartorEndpropertylist[0].SafeArea_hand = SafeArea_hand.SelectedIndex;
            StartorEndpropertylist[0].SafeArea_Stop_Enble = SafeArea_Stop_Enble.Checked;

            // Every safe-area change blocks the UI thread for 100 ms.
            System.Threading.Thread.Sleep(100);
        }
        private void Second_Coordinate_System_Offset_Changed(object sender, EventArgs e)
        {
            // Like the safe-area handler, this writes only to entry 0 and only while
            // propertyrefrushlocker is true.
            if (!propertyrefrushlocker) return;
            StartorEndpropertylist[0].Second_Coordinate_System_Offset_Enble = Second_Coordinate_System_Offset_Enble.Checked;
            // Both reference points are read from their coordinate controls on every change.
            StartorEndpropertylist[0].Robot_Reference_Point = Robot_Coordinate.ReturnData();
            StartorEndpropertylist[0].Second_Coordinate_System_Reference_Point = Second_Coordinate_System_Coordinate.ReturnData();
            // The offsets are read after both points are assigned, and the label shows
            // Offset_Coordinate's X, Y and Z, each on its own indented line.
            Offset_Show.Text =
                "\n        X_Offset:" + StartorEndpropertylist[0].Offset_Coordinate[0].ToString() +
                "\n        Y_Offset:" + StartorEndpropertylist[0].Offset_Coordinate[1].ToString() +
                "\n        Z_Offset:" + StartorEndpropertylist[0].Offset_Coordinate[2].ToString();
            // The UI thread pauses for 100 ms after each update.
            System.Threading.Thread.Sleep(100);
        }
        #endregion
    }
}
