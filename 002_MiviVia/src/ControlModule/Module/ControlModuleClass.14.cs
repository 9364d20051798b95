/*
 * Runs the WinForms editor for building a condition expression, its output lists and the
 * simulation panel's layout. Clicking the variable, operator and value combo boxes fills them from
 * DataGridView_IO, DataGridView_Var and fixed robot entries, prefixing each name with a type tag.
 * The tag before the first '-' then picks the default operator and whether ComJudgeValue or
 * NumJudgeValue supplies the value. The add, relation, bracket and delete buttons append to or
 * trim ConditionsContent as plain text, checking only its last characters. Separate handlers keep
 * Panel_3D and ShowFrom the same size, build ';'-separated output lists, fill EFG trip choices and
 * set the shared isup/isdown mouse flags.
 */
using System;
using System.Windows.Forms;

namespace MiviVia.ControlModule.Module
{

    public partial class ControlModuleClass
    {
        //控制ShowFrom大小和仿真大小联动
        private void Panel_3D_SizeChanged(object sender, EventArgs e)
        {
            // Resizes only when the panel hosts exactly one child; with no children or several,
            // nothing is stretched.
            if (Panel_3D.Controls.Count == 1)
            {

                // The single child is made to fill the panel, and both are repainted so the new
                // size shows at once.
                Panel_3D.Controls[0].Width = Panel_3D.Width;
                Panel_3D.Controls[0].Height = Panel_3D.Height;
                Panel_3D.Controls[0].Refresh();
                Panel_3D.Refresh();
            }

        }

        /// <summary>
        /// Handles the pop-out window closing: its controls are cleared, and Panel_3D gets back its
        /// fixed 270x190 size at (5, 290) and is added to Propertycon again.
        /// </summary>
        private void ShowFrom_FormClosing(object sender, System.EventArgs e)
        {
            ShowFrom.Controls.Clear();
            ShowFrom.Close();
            Panel_3D.Width = 270;
            Panel_3D.Height = 190;
            Panel_3D.Location = new System.Drawing.Point(5, 290);
            this.Propertycon.Controls.Add(this.Panel_3D);
        }
        private void ShowFrom_SizeChanged(object sender, System.EventArgs e)
        {
            // Changing Panel_3D's size here raises Panel_3D_SizeChanged, which then stretches the
            // panel's single child, so all three sizes stay linked.
            Panel_3D.Width = ShowFrom.Width;
            Panel_3D.Height = ShowFrom.Height;
        }//窗体

        /// <summary>
        /// 验证括号是否成对
        /// </summary>
        private bool checkparentheses()
        {
            // The caller must pass non-empty text: with Length 0, Remove(0, -1) throws
            // ArgumentOutOfRangeException.
            string selectText = ConditionsContent.Text;
            // Remove(0, Length - 1) keeps only the last character, e.g. "abc" gives "c". So a
            // relation entry can match only if it is exactly one character long. When it matches,
            // that character is removed and false is returned.
            if (selectText.Remove(0, selectText.Length - 1) == (string)MyHashText["CoordinativeRelationone"] || selectText.Remove(0, selectText.Length - 1) == (string)MyHashText["CoordinativeRelationtwo"])
            {
                ConditionsContent.Text = ConditionsContent.Text.Remove(ConditionsContent.Text.Length - 1, 1);
                return false;
            }
            return true;
        }
        private void JudgeVar_Click(object sender, EventArgs e)
        {
            // The list is rebuilt on each click, so it shows the grids as they are now, and
            // earlier entries are not duplicated.
            JudgeVar.Items.Clear();
            //判断变量
            int row_IO = 0;
            string IO_name;


            // Column 1 holds input names. Empty names and the five System_IO control inputs are
            // skipped, and each remaining name is added as "input-" plus the name.
            while (row_IO < DataGridView_IO.RowCount)
            {
                // An exception on one row is shown in a message box, and the loop still goes on to
                // the next row.
                try
                {
                    if (DataGridView_IO.Rows[row_IO].Cells[1].Value != null)
                    {
                        IO_name = DataGridView_IO.Rows[row_IO].Cells[1].Value.ToString();
                        if (IO_name != "" && IO_name != "System_IO_Init" && IO_name != "System_IO_Run" && IO_name != "System_IO_Pause" && IO_name != "System_IO_Stop" && IO_name != "System_IO_Reset")
                            JudgeVar.Items.Add("input-" + IO_name);
                    }

                }
                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message.ToString());
                }
                row_IO++;
            }

            // A second pass over the same grid reads column 5, the output names, and skips empty
            // names and "SystemTakesUp".
            int row_IO_output = 0;
            string IO_outputname;
            while (row_IO_output < DataGridView_IO.RowCount)
            {
                try
                {
                    if (DataGridView_IO.Rows[row_IO_output].Cells[5].Value != null)
                    {
                        IO_outputname = DataGridView_IO.Rows[row_IO_output].Cells[5].Value.ToString();
                        if (IO_outputname != "" && IO_outputname != "SystemTakesUp")
                            JudgeVar.Items.Add("output-" + IO_outputname);
                    }
                }
                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message.ToString());
                }
                row_IO_output++;
            }

            // The variable grid gives the type in column 0 and the name in column 1. Only int,
            // float and bool rows are added, and any other type is ignored.
            int row_Var = 0;
            while (row_Var < DataGridView_Var.RowCount)
            {
                try
                {
                    if (DataGridView_Var.Rows[row_Var].Cells[0].Value != null && DataGridView_Var.Rows[row_Var].Cells[1].Value != null)
                    {
                        string Onlyname = DataGridView_Var.Rows[row_Var].Cells[1].Value.ToString();
                        if (DataGridView_Var.Rows[row_Var].Cells[0].Value.ToString() == "int")
                        {
                            if (Onlyname != "")
                                JudgeVar.Items.Add("int-" + Onlyname);
                        }
                        else if (DataGridView_Var.Rows[row_Var].Cells[0].Value.ToString() == "float")
                        {
                            if (Onlyname != "")
                                JudgeVar.Items.Add("float-" + Onlyname);
                        }


                        else if (DataGridView_Var.Rows[row_Var].Cells[0].Value.ToString() == "bool")
                        {
                            if (Onlyname != "")
                                JudgeVar.Items.Add("bool-" + Onlyname);
                        }
                    }
                }

                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message.ToString());
                }
                row_Var++;
            }

            // The seven robot entries are always added after the grid entries, whatever the grids
            // contain.
            JudgeVar.Items.Add("robot-x");
            JudgeVar.Items.Add("robot-y");
            JudgeVar.Items.Add("robot-z");
            JudgeVar.Items.Add("robot-r");
            JudgeVar.Items.Add("robot-Angle1");
            JudgeVar.Items.Add("robot-angle2");
            JudgeVar.Items.Add("robot-hand");
        }//计算条件
        private void JudgeVar_TextChanged(object sender, EventArgs e)
        {
            if (JudgeVar.Text == string.Empty)
                return;
            // The tag before the first '-' sets the defaults. Input/output and bool show the combo
            // with "==" and "0" or "True". Int and float show the numeric box with ">" and 0 or 2
            // decimals, e.g. "float-speed" gives ">" and 2 decimals.
            if (JudgeVar.Text.Split('-')[0] == "input" || JudgeVar.Text.Split('-')[0] == "output")
            {
                Judgesymbol.Text = "==";
                ComJudgeValue.Text = "0";
                ComJudgeValue.Visible = true;
                NumJudgeValue.Visible = false;
            }

            else if (JudgeVar.Text.Split('-')[0] == "bool")
            {
                Judgesymbol.Text = "==";
                ComJudgeValue.Text = "True";
                ComJudgeValue.Visible = true;
                NumJudgeValue.Visible = false;
            }
            else if (JudgeVar.Text.Split('-')[0] == "int")
            {
                Judgesymbol.Text = ">";
                ComJudgeValue.Visible = false;
                NumJudgeValue.Visible = true;
                NumJudgeValue.DecimalPlaces = 0;
            }
            else if (JudgeVar.Text.Split('-')[0] == "float")
            {
                Judgesymbol.Text = ">";
                ComJudgeValue.Visible = false;
                NumJudgeValue.Visible = true;
                NumJudgeValue.DecimalPlaces = 2;
            }
            else if (JudgeVar.Text.Split('-')[0] == "robot")
            {
                // For robot entries the part after '-' is checked. "hand" is discrete and gets
                // "==" and "right"; every axis or angle gets ">" and a numeric box with 4
                // decimals. Text "robot" with no '-' yields a one-element array, so index 1 throws
                // IndexOutOfRangeException.
                if (JudgeVar.Text.Split('-')[1] == "hand")
                {
                    Judgesymbol.Text = "==";
                    ComJudgeValue.Text = "right";
                    ComJudgeValue.Visible = true;
                    NumJudgeValue.Visible = false;
                }
                else
                {
                    Judgesymbol.Text = ">";
                    ComJudgeValue.Visible = false;
                    NumJudgeValue.Visible = true;
                    NumJudgeValue.DecimalPlaces = 4;
                }

            }
        }
        private void Judgesymbol_Click(object sender, EventArgs e)
        {
            if (JudgeVar.Text == string.Empty)
                return;
            // Discrete tags allow only "==", while numeric and robot tags get six comparison
            // operators. An unknown tag leaves the list empty.
            Judgesymbol.Items.Clear();
            if (JudgeVar.Text.Split('-')[0] == "input" || JudgeVar.Text.Split('-')[0] == "bool" || JudgeVar.Text.Split('-')[0] == "output")
            {

                Judgesymbol.Items.Add("==");

            }
            else if (JudgeVar.Text.Split('-')[0] == "int" || JudgeVar.Text.Split('-')[0] == "float" || JudgeVar.Text.Split('-')[0] == "robot")
            {
                Judgesymbol.Items.Add(">");
                Judgesymbol.Items.Add("<");
                Judgesymbol.Items.Add("==");
                Judgesymbol.Items.Add(">=");
                Judgesymbol.Items.Add("<=");
                Judgesymbol.Items.Add("!=");
            }

        }//判断方式
        private void ComJudgeValue_Click(object sender, EventArgs e)
        {
            if (JudgeVar.Text == string.Empty)
                return;
            // Input/output offer 0/1 and bool offers True/False. Any other tag falls to the check
            // on the part after '-', so only robot-hand gets right/left. Int and float leave the
            // list empty, since they use NumJudgeValue.
            ComJudgeValue.Items.Clear();
            if (JudgeVar.Text.Split('-')[0] == "input" || JudgeVar.Text.Split('-')[0] == "output")
            {
                ComJudgeValue.Items.Add("0");
                ComJudgeValue.Items.Add("1");
            }
            else if (JudgeVar.Text.Split('-')[0] == "bool")
            {
                ComJudgeValue.Items.Add("True");
                ComJudgeValue.Items.Add("False");
            }

            else if (JudgeVar.Text.Split('-')[1] == "hand")
            {
                ComJudgeValue.Items.Add("right");
                ComJudgeValue.Items.Add("left");

            }



        }//比较值
        private void but_addcondition_Click(object sender, EventArgs e)
        {
            string selectText = ConditionsContent.Text.ToString();
            if (selectText != string.Empty)
            {
                // A condition that was just added ends with a digit or with the 'e' of True/False.
                // In that case a relation must be added before another condition, and the add is
                // refused.
                if (System.Text.RegularExpressions.Regex.IsMatch(selectText.Remove(0, selectText.Length - 1), @"^\d+$") || selectText.Remove(0, selectText.Length - 1) == "e")
                {
                    MessageBox.Show((string)MyHashMessageText["Addcondition"]);
                    return;
                }
            }
            // Checks run in order: variable, operator, then the combo value for input, bool and
            // output. Only the first missing item is reported.
            if (JudgeVar.Text == string.Empty)
            {
                MessageBox.Show((string)MyHashMessageText["JudgeVar"]);
            }
            else if (Judgesymbol.Text == string.Empty)
            {
                MessageBox.Show((string)MyHashMessageText["Judgesymbol"]);
            }
            else if ((JudgeVar.Text.Split('-')[0] == "input" || JudgeVar.Text.Split('-')[0] == "bool" || JudgeVar.Text.Split('-')[0] == "output") && ComJudgeValue.Text == string.Empty) //ComJudgeValue空的
            {
                MessageBox.Show((string)MyHashMessageText["ComSelectValue"]);
            }
            else
            {
                // Discrete variables take the combo text and the rest take the numeric value, e.g.
                // "int-count", ">" and 5 append "int-count>5". Because of short-circuiting, index
                // 1 is read only when the tag is not input or bool.
                if (JudgeVar.Text.Split('-')[0] == "input" || JudgeVar.Text.Split('-')[0] == "bool" || JudgeVar.Text.Split('-')[1] == "hand" || JudgeVar.Text.Split('-')[0] == "output")
                { ConditionsContent.Text += JudgeVar.Text + Judgesymbol.Text + ComJudgeValue.Text; }
                else { ConditionsContent.Text += JudgeVar.Text + Judgesymbol.Text + NumJudgeValue.Value.ToString(); }
                // Blocks the UI thread for 100 ms after appending.
                System.Threading.Thread.Sleep(100);
            }
        }//添加条件
        private void but_addcondition_Relation_Click(object sender, EventArgs e)
        {
            string selectText = ConditionsContent.Text.ToString();
            if (selectText == string.Empty)
            {
                MessageBox.Show((string)MyHashMessageText["ConditionRelation"]);
            }
            else if (selectText.Remove(0, selectText.Length - 1) == (string)MyHashText["CoordinativeRelationone"] || selectText.Remove(0, selectText.Length - 1) == (string)MyHashText["CoordinativeRelationtwo"] || selectText.Remove(0, selectText.Length - 1) == "【")
            {
                MessageBox.Show((string)MyHashMessageText["ComJudgeValue"]);
            }
            else if (CoordinativeRelation.Text == string.Empty)
            {
                MessageBox.Show((string)MyHashMessageText["Relation"]);
            }
            else
            {
                ConditionsContent.Text += CoordinativeRelation.Text;
                System.Threading.Thread.Sleep(100);
            }
        }//添加条件并列关系、《并且》或《或者》
        private void but_delete_righttoleft_Click(object sender, EventArgs e)
        {
            if (ConditionsContent.Text == string.Empty)
                return;
            // The two relation texts from MyHashText are used as regex patterns, so any regex
            // metacharacters in them are treated as pattern syntax.
            System.Text.RegularExpressions.Regex regCoordinativeRelationone = new System.Text.RegularExpressions.Regex((string)MyHashText["CoordinativeRelationone"]);
            System.Text.RegularExpressions.Regex regCoordinativeRelationtwo = new System.Text.RegularExpressions.Regex((string)MyHashText["CoordinativeRelationtwo"]);
            string selectText = ConditionsContent.Text;
            System.Text.RegularExpressions.MatchCollection mcone = regCoordinativeRelationone.Matches(selectText);
            System.Text.RegularExpressions.MatchCollection mctwo = regCoordinativeRelationtwo.Matches(selectText);
            // A last character that is a digit, 'e' or 't' marks the end of a full condition
            // (number, True/False, right/left). In that case the whole last condition is removed,
            // not one character.
            if (System.Text.RegularExpressions.Regex.IsMatch(selectText.Remove(0, selectText.Length - 1), @"^\d+$") || selectText.Remove(0, selectText.Length - 1) == "e" || selectText.Remove(0, selectText.Length - 1) == "t")
            {
                if (mcone.Count > 0 && mctwo.Count > 0)
                {
                    // Cuts at whichever relation match starts later and drops it along with
                    // everything after it. For example, if that match starts at index 10,
                    // Remove(10) leaves the first 10 characters, so any 【 after the relation is
                    // removed too.
                    if (mcone[mcone.Count - 1].Index > mctwo[mctwo.Count - 1].Index)
                        ConditionsContent.Text = selectText.Remove(mcone[mcone.Count - 1].Index);
                    else
                        ConditionsContent.Text = selectText.Remove(mctwo[mctwo.Count - 1].Index);
                }
                else if (mcone.Count > 0 && mctwo.Count == 0)
                    ConditionsContent.Text = selectText.Remove(mcone[mcone.Count - 1].Index);
                else if (mcone.Count == 0 && mctwo.Count > 0)
                    ConditionsContent.Text = selectText.Remove(mctwo[mctwo.Count - 1].Index);
                else
                    ConditionsContent.Text = string.Empty;


            }
            else
            {
                // Otherwise the three-character literal "または" is removed as one unit if the text
                // ends with it. Anything else loses one character, such as a bracket or a
                // one-character relation.
                if (selectText.Length >= 3 && selectText.Remove(0, selectText.Length - 3) == "または")
                    ConditionsContent.Text = ConditionsContent.Text.Remove(ConditionsContent.Text.ToString().Length - 3, 3);
                else
                    ConditionsContent.Text = ConditionsContent.Text.Remove(ConditionsContent.Text.ToString().Length - 1, 1);
            }
            System.Threading.Thread.Sleep(100);

        }//去除右边条件
        private void but_clearcondition_Click(object sender, EventArgs e)
        {

            ConditionsContent.Text = string.Empty;
            System.Threading.Thread.Sleep(100);
        }//清空条件添加框
        private void but_addleftparentheses_Click(object sender, EventArgs e)
        {

            string selectText = ConditionsContent.Text.ToString();
            if (selectText != string.Empty)
            {
                // Refuses a bracket right after another bracket of either kind. Nothing checks
                // that 【 and 】 are balanced.
                if (selectText.Remove(0, selectText.Length - 1) == "【" || selectText.Remove(0, selectText.Length - 1) == "】")
                {
                    MessageBox.Show("不可连续添加括号，请先添加”条件或条件并列关系。“");
                    return;
                }
            }

            ConditionsContent.Text += "【";
            System.Threading.Thread.Sleep(100);

        }//添加左括号
        private void but_addrihtparentheses_Click(object sender, EventArgs e)
        {
            string selectText = ConditionsContent.Text.ToString();
            if (selectText != string.Empty)
            {
                if (selectText.Remove(0, selectText.Length - 1) == "【" || selectText.Remove(0, selectText.Length - 1) == "】")
                {
                    MessageBox.Show("不可连续添加括号，请先添加”条件或条件并列关系。“");
                    return;
                }
            }
            ConditionsContent.Text += "】";
            System.Threading.Thread.Sleep(100);

        }//添加右括号
        private void OutputSelect_Click(object sender, EventArgs e)
        {

            // The cast throws InvalidCastException for a sender that is not a ComboBox. The null
            // check only covers a null sender.
            var Onlytext = (ComboBox)sender;
            if (Onlytext == null)
                return;
            Onlytext.Items.Clear();
            int row_Var = 0;

            while (row_Var < DataGridView_IO.RowCount)
            {
                try
                {
                    // Reads FormattedValue of the output column, so the displayed text is used.
                    // Empty names and five reserved system outputs are skipped.
                    if (DataGridView_IO.Rows[row_Var].Cells[5].FormattedValue != null)
                    {
                        string Var_Name = DataGridView_IO.Rows[row_Var].Cells[5].FormattedValue.ToString();
                        if (Var_Name != "" && Var_Name != "System_IO_Initfinish" && Var_Name != "System_IO_Error" && Var_Name != "SystemTakesUp" && Var_Name != "System_IO_Beyond_Limit" && Var_Name != "System_IO_Process_State")
                        {
                            // Each output gives two choices, e.g. "Lamp" gives "Lamp==1" and
                            // "Lamp==0".
                            Onlytext.Items.Add(Var_Name + "==1");
                            Onlytext.Items.Add(Var_Name + "==0");
                        }
                    }
                }
                catch (Exception EX)
                {
                    MessageBox.Show(EX.Message.ToString());
                }
                row_Var++;
            }
            System.Threading.Thread.Sleep(100);

        }//计算输出值
        private void but_Output_Click(object sender, EventArgs e)
        {
            string selectText = OutputContent.Text.ToString();
            if (OutputSelect.Text == string.Empty)
            {
                MessageBox.Show((string)MyHashMessageText["AddOutput"]);
            }
            else
            {
                // Entries are joined with ';' but no separator goes before the first. Adding
                // "A==1" then "B==0" gives "A==1;B==0".
                if (selectText == string.Empty)
                    OutputContent.Text += OutputSelect.Text;
                else
                    OutputContent.Text += ";" + OutputSelect.Text;
                System.Threading.Thread.Sleep(100);
            }
        }//添加条件输出
        private void but_PalletOutput_Click(object sender, EventArgs e)
        {
            string selectText = PalletOutputContent.Text.ToString();
            if (PalletOutputSelect.Text == string.Empty)
            {
                MessageBox.Show((string)MyHashMessageText["AddOutput"]);
            }
            else
            {
                // Uses the same ';' joining as the condition output list, here for the pallet
                // output box.
                if (selectText == string.Empty)
                    PalletOutputContent.Text += PalletOutputSelect.Text;
                else
                    PalletOutputContent.Text += ";" + PalletOutputSelect.Text;
                System.Threading.Thread.Sleep(100);
            }
        }//添加栈板配置输出
        private void but_TrackOutput_Click(object sender, EventArgs e)
        {
            string selectText = TrackOutputContent.Text.ToString();
            if (TrackOutputSelect.Text == string.Empty)
            {
                MessageBox.Show((string)MyHashMessageText["AddTrackOutput"]);
            }
            else
            {
                // Uses the same ';' joining for the track output box, with its own
                // missing-selection message.
                if (selectText == string.Empty)
                    TrackOutputContent.Text += TrackOutputSelect.Text;
                else
                    TrackOutputContent.Text += ";" + TrackOutputSelect.Text;
                System.Threading.Thread.Sleep(100);
            }
        }//添加编码链输出
        private void but_deleteOutput_Click(object sender, EventArgs e)
        {
            // Clears the whole list at once. No single entry can be removed.
            OutputContent.Text = string.Empty;

        }//清除条件输出
        private void but_deletePalletOutput_Click(object sender, EventArgs e)
        {
            PalletOutputContent.Text = string.Empty;

        }//清除栈板配置输出
        private void but_deleteTrackOutput_Click(object sender, EventArgs e)
        {
            TrackOutputContent.Text = string.Empty;

        }//清除编码链输出
        private void PalletcomboBox_Click(object sender, EventArgs e)
        {
            PalletEFGtrip.Items.Clear();
            // EFG-8 allows trips 0 and 1, and EFG-20 allows 0 through 20 inclusive (21 items).
            // They are added as boxed ints, not strings. Any other type shows a message and leaves
            // the list empty.
            if (PalletEFGtype.Text == "EFG-8")
            {
                PalletEFGtrip.Items.Add(0);
                PalletEFGtrip.Items.Add(1);
            }
            else if (PalletEFGtype.Text == "EFG-20")
            {
                for (int i = 0; i <= 20; i++)
                {
                    PalletEFGtrip.Items.Add(i);

                }

            }
            else
            {
                MessageBox.Show((string)MyHashMessageText["PalletEFG"]);
            }
            System.Threading.Thread.Sleep(100);

        }
        private void comboBox_Click(object sender, EventArgs e)
        {
            EFGtrip.Items.Clear();
            // Same rule as the pallet gripper list, applied to EFGtype and EFGtrip.
            if (EFGtype.Text == "EFG-8")
            {
                EFGtrip.Items.Add(0);
                EFGtrip.Items.Add(1);
            }
            else if (EFGtype.Text == "EFG-20")
            {
                for (int i = 0; i <= 20; i++)
                {
                    EFGtrip.Items.Add(i);

                }

            }
            else
            {
                MessageBox.Show((string)MyHashMessageText["EFG"]);
            }
            System.Threading.Thread.Sleep(100);

        }
        private void label_MouseUp(object sender, MouseEventArgs e)
        {
            var label = (Label)sender;
            // Releasing the left button ends a press. isup and isdown are fields shared with
            // label_MouseMove.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                isup = true;
                isdown = false;
            }
        }
        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                isup = false;
                // Only a single-click press sets isdown. On the second press of a double-click
                // (Clicks == 2) isup is cleared, but isdown keeps its current value.
                if (e.Clicks == 1)
                {
                    isdown = true;
                }

            }
        }
        public void triggerlabel_MouseMove(Label obj, MouseEventArgs e)
        {
            // Sets isdown for the length of one label_MouseMove call so it acts as if dragging.
            // Afterwards isdown is always false, whatever it was before.
            isdown = true;
            label_MouseMove(obj, e);
            isdown = false;
        }
    }
}
