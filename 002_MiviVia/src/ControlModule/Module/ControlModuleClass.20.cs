/*
 * Event handlers for the control-module editor: manual client debugging, the request-type layout,
 * name and content edits, serial port settings, the script editor, the else-arrow chain, drop-down
 * lists filled from grids and a folder, and rounded button shapes. Most handlers return at once
 * while propertyrefrushlocker is false, then write the edited control values into the selected
 * entry of a property list (chosen by index or index_rc) and, for names, into the matching label
 * in labelDictionary. The manual debugging handler runs on a background delegate under
 * locker_request. If the selected VisualCommunicationproperty has no connected client it connects
 * first. It then sends either the robot pose or the flagged global variables, checks
 * Response_State and, for coordinate requests, moves the robot by the configured move mode and
 * isolation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using MiviVia;
using System.Threading;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        /// <summary>
        /// Click handler for the manual debugging button of a visual-communication entry; the whole
        /// exchange runs in a delegate started with BeginInvoke, so the click handler itself
        /// returns at once.
        /// </summary>
        private void ClientManualDebugging_Position_Click(object sender, EventArgs e)
        {
            // While propertyrefrushlocker is false no request is started.
            if (!propertyrefrushlocker) return;
            // Holds the whole request/response exchange; it reads the selected entry through index
            // at the time it runs, not at the time of the click.
            Action refreshResponseUI = delegate
            {
                // locker_request serialises exchanges, so a second click waits until the first
                // delegate has released the lock.
                lock (locker_request)
                {
                    // The request kind is chosen by comparing the combo text with localised
                    // strings from MyHashText; any other text sends nothing, but the entry is
                    // still closed at the end.
                    if (RequestType.Text == MyHashText["RequestTypeCoordinates"] as string)
                    {
                        // A missing client or a socket that reports Connected == false triggers a
                        // new connection through Clientinit before anything is sent.
                        if (VisualCommunicationpropertylist[index].Client == null
                            || VisualCommunicationpropertylist[index].Client.clientSocket.Connected == false)
                        {
                            // If the connection fails the delegate stops here with a message in
                            // the log box and does not reach the Close call at the end.
                            if (VisualCommunicationpropertylist[index].Clientinit() == false)
                            {
                                ClientDataFlow.AppendText(MyHashMessageText["ConnectServerFailure"] as string + "\n");
                                return;
                            }
                            else
                            {
                                ClientDataFlow.AppendText(MyHashMessageText["ConnectServerSuccess"] as string + "\n");
                            }
                        }
                        // Clearing here also wipes the connect-success message just appended, so
                        // the log shows only the Send/Receive trace.
                        ClientDataFlow.Clear();
                        ClientDataFlow.Refresh();
                        Thread.Sleep(100);
                        // The robot checks come after the connection step, so a client may already
                        // be connected when one of these checks stops the request with a message
                        // box.
                        if (robot == null)
                        {
                            System.Windows.Forms.MessageBox.Show(MyHashMessageText["RobotNull"] as string);
                            return;
                        }
                        // The first parameter read happens before the connection and
                        // initialisation checks; both checks must pass before the pose is used.
                        robot.get_scara_param();
                        if (!robot.is_connected())
                        {
                            System.Windows.Forms.MessageBox.Show(MyHashMessageText["Notconnected"] as string);
                            return;
                        }
                        // Besides being connected, the robot must report initial_finish; an
                        // uninitialised robot stops the request.
                        if (!robot.initial_finish)
                        {
                            System.Windows.Forms.MessageBox.Show(MyHashMessageText["Notinit"] as string);
                            return;
                        }
                        // robot.get_scara_param is called again here, after both checks and
                        // immediately before robot.x, y, z and rotation are read into the message.
                        robot.get_scara_param();
                        // Message layout is prefix,x,y,z,rotation,hand followed by ';'; for
                        // example prefix "REQ" with x=100.5, y=20, z=-5 and rotation=90 gives
                        // "REQ,100.5,20,-5,90," plus the GetHand value and ";".
                        string requestjsonContent =
                            VisualCommunicationpropertylist[index].Request_PointCoordinates_string + ","
                            + robot.x + "," + robot.y + "," + robot.z + "," + robot.rotation + "," + GetHand() + ";";
                        // The exact outgoing text is echoed to the log before sending, prefixed
                        // with "Send:".
                        ClientDataFlow.AppendText("Send:" + requestjsonContent + "\n");
                        // A false return means the request itself failed; the else branch then
                        // logs the localised ClientResponse text instead of a reply.
                        if (VisualCommunicationpropertylist[index].Request_PointCoordinates(requestjsonContent))
                        {
                            ClientDataFlow.AppendText("Receive:" + VisualCommunicationpropertylist[index].Request_Responsestring + "\n");
                            // Response_State 0 means the reply can be acted on; any other value
                            // stops the request before a move.
                            if (VisualCommunicationpropertylist[index].Response_State != 0)
                            {
                                // States 1 to 4 each map to their own localised error text; any
                                // other non-zero state logs nothing extra but still returns.
                                switch (VisualCommunicationpropertylist[index].Response_State)
                                {
                                    case 1:
                                        ClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorone"] as string + "\n");
                                        break;
                                    case 2:
                                        ClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrortwo"] as string + "\n");
                                        break;
                                    case 3:
                                        ClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorthree"] as string + "\n");
                                        break;
                                    case 4:
                                        ClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorfour"] as string + "\n");
                                        break;
                                }
                                // Returning here skips both the robot move and the Close call at
                                // the end of the delegate.
                                return;
                            }
                            // The move reads Targetposition, speed, mode and isolation from this
                            // entry as they are now, after the reply has been handled by
                            // Request_PointCoordinates.
                            VisualCommunicationproperty requestproperty = VisualCommunicationpropertylist[index];
                            // Only "MoveL" and "MoveJ" move the robot; any other mode string falls
                            // through without a move.
                            switch (requestproperty.ClientMoveMode)
                            {
                                case "MoveL":
                                    // Isolation picks the axis order: "XYZ" moves all axes at
                                    // once, "XY-Z" moves XY and then the full target, "Z-XY" moves
                                    // Z and then the full target, "XY" or "Z" moves only that
                                    // part, and "XYZ-R" uses the rotation-aware move; an unknown
                                    // value moves nothing.
                                    switch (requestproperty.Isolations)
                                    {
                                        //XYZ XY-Z Z-XY XY Z XYZ-R
                                        case "XYZ":
                                            // Linear moves pass false and true as the last two
                                            // arguments in every isolation case.
                                            movL(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, false, true);
                                            print_log("MoveL-" + requestproperty.Targetposition.name);
                                            break;
                                        // Each partial linear step is preceded by get_scara_param,
                                        // so the robot parameters are read again before each of
                                        // the two moves.
                                        case "XY-Z":
                                            robot.get_scara_param();
                                            movL_XY(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, false, true);
                                            print_log("MoveL-" + requestproperty.Targetposition.name + "_XY");
                                            robot.get_scara_param();
                                            movL(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, false, true);
                                            print_log("MoveL-" + requestproperty.Targetposition.name);
                                            break;
                                        // The Z part runs first and the full move second; the
                                        // second log line carries the "_XY" suffix while the call
                                        // is the full movL.
                                        case "Z-XY":
                                            robot.get_scara_param();
                                            movL_Z(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, false, true);
                                            print_log("MoveL-" + requestproperty.Targetposition.name + "_Z");
                                            robot.get_scara_param();
                                            movL(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, false, true);
                                            print_log("MoveL-" + requestproperty.Targetposition.name + "_XY");
                                            break;
                                        case "XY":
                                            robot.get_scara_param();
                                            movL_XY(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, false, true);
                                            print_log("MoveL-" + requestproperty.Targetposition.name + "_XY");
                                            break;
                                        case "Z":
                                            robot.get_scara_param();
                                            movL_Z(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, false, true);
                                            print_log("MoveL-" + requestproperty.Targetposition.name + "_Z");
                                            break;
                                        // Unlike the other linear cases, "XYZ-R" makes no
                                        // get_scara_param call before its move.
                                        case "XYZ-R":
                                            movL_XYZ_R(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, false, true);
                                            print_log("MoveL-XYZ-R-" + requestproperty.Targetposition.name);
                                            break;
                                    }
                                    break;
                                case "MoveJ":
                                    // Joint moves use the same isolation strings as the linear
                                    // branch, but no case calls get_scara_param between steps.
                                    switch (requestproperty.Isolations)
                                    {
                                        //XYZ XY-Z Z-XY XY Z XYZ-R
                                        case "XYZ":
                                            // Joint moves pass 0 and true, followed by the
                                            // per-joint acceleration ratios J1 to J4 stored on the
                                            // entry.
                                            movJ(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, 0, true, requestproperty.J1_acc_ratio, requestproperty.J2_acc_ratio, requestproperty.J3_acc_ratio, requestproperty.J4_acc_ratio);
                                            print_log("MoveJ-" + requestproperty.Targetposition.name);
                                            break;
                                        // Two-step joint move: XY first, then the full target with
                                        // the same speed and acceleration ratios.
                                        case "XY-Z":
                                            movJ_XY(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, 0, true, requestproperty.J1_acc_ratio, requestproperty.J2_acc_ratio, requestproperty.J3_acc_ratio, requestproperty.J4_acc_ratio);
                                            print_log("MoveJ-" + requestproperty.Targetposition.name + "_XY");
                                            movJ(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, 0, true, requestproperty.J1_acc_ratio, requestproperty.J2_acc_ratio, requestproperty.J3_acc_ratio, requestproperty.J4_acc_ratio);
                                            print_log("MoveJ-" + requestproperty.Targetposition.name);
                                            break;
                                        case "Z-XY":
                                            movJ_Z(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, 0, true, requestproperty.J1_acc_ratio, requestproperty.J2_acc_ratio, requestproperty.J3_acc_ratio, requestproperty.J4_acc_ratio);
                                            print_log("MoveJ-" + requestproperty.Targetposition.name + "_Z");
                                            movJ(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, 0, true, requestproperty.J1_acc_ratio, requestproperty.J2_acc_ratio, requestproperty.J3_acc_ratio, requestproperty.J4_acc_ratio);
                                            print_log("MoveJ-" + requestproperty.Targetposition.name);
                                            break;
                                        case "XY":
                                            movJ_XY(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, 0, true, requestproperty.J1_acc_ratio, requestproperty.J2_acc_ratio, requestproperty.J3_acc_ratio, requestproperty.J4_acc_ratio);
                                            print_log("MoveJ-" + requestproperty.Targetposition.name + "_XY");
                                            break;
                                        case "Z":
                                            movJ_Z(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, 0, true, requestproperty.J1_acc_ratio, requestproperty.J2_acc_ratio, requestproperty.J3_acc_ratio, requestproperty.J4_acc_ratio);
                                            print_log("MoveJ-" + requestproperty.Targetposition.name + "_Z");
                                            break;
                                        case "XYZ-R":
                                            movJ_XYZ_R(requestproperty.Targetposition, requestproperty.ClientMoveSpeed, 0, true, requestproperty.J1_acc_ratio, requestproperty.J2_acc_ratio, requestproperty.J3_acc_ratio, requestproperty.J4_acc_ratio);
                                            print_log("MoveJ-XYZ-R-" + requestproperty.Targetposition.name);
                                            break;
                                    }
                                    break;
                                    
                            }
                        }
                        else
                        {
                            // Shown when Request_PointCoordinates returns false, in place of a
                            // received reply.
                            ClientDataFlow.AppendText("Receive:" + MyHashMessageText["ClientResponse"] as string + "\n");
                        }
                    }
                    else if (RequestType.Text == MyHashText["RequestTypeGlobalvars"] as string)
                    {
                        // The global-variable request uses the same connect-if-needed step as the
                        // coordinate request.
                        if (VisualCommunicationpropertylist[index].Client == null
                            || VisualCommunicationpropertylist[index].Client.clientSocket.Connected == false)
                        {
                            if (VisualCommunicationpropertylist[index].Clientinit() == false)
                            {
                                ClientDataFlow.AppendText(MyHashMessageText["ConnectServerFailure"] as string + "\n");
                                return;
                            }
                            else
                            {
                                ClientDataFlow.AppendText(MyHashMessageText["ConnectServerSuccess"] as string + "\n");
                            }
                        }
                        // As in the coordinate branch, the log is cleared after the connection
                        // messages and before the trace.
                        ClientDataFlow.Clear();
                        ClientDataFlow.Refresh();
                        Thread.Sleep(100);
                        // publicVarDictionary is rebuilt from the variable grid on every request,
                        // so values typed into the grid since the last click are picked up.
                        publicVarDictionary.Clear();
                        int id = 0;
                        // Each row holds type, name and value in cells 0, 1 and 2.
                        while (id < DataGridView_Var.RowCount)
                        {
                            // A row with any null cell is skipped; the index is advanced before
                            // continue so the loop cannot stall.
                            if (DataGridView_Var.Rows[id].Cells[0].Value == null
                                || DataGridView_Var.Rows[id].Cells[1].Value == null
                                || DataGridView_Var.Rows[id].Cells[2].Value == null)
                            {
                                id++;
                                continue;
                            }
                            // Rows with an empty type, name or value are also skipped.
                            if (DataGridView_Var.Rows[id].Cells[0].Value.ToString() != string.Empty
                                && DataGridView_Var.Rows[id].Cells[1].Value.ToString() != string.Empty
                                && DataGridView_Var.Rows[id].Cells[2].Value.ToString() != string.Empty)
                            {
                                // Keys are the type and name joined by '-', for example a row int,
                                // count, 5 gives key "int-count" with value "5"; types other than
                                // int, float and bool are ignored, and a repeated type-name pair
                                // makes Dictionary.Add throw.
                                if (DataGridView_Var.Rows[id].Cells[0].Value.ToString() == "int")
                                {
                                    publicVarDictionary.Add("int-"+DataGridView_Var.Rows[id].Cells[1].Value.ToString(), DataGridView_Var.Rows[id].Cells[2].Value.ToString());
                                }
                                else if (DataGridView_Var.Rows[id].Cells[0].Value.ToString() == "float")
                                {
                                    publicVarDictionary.Add("float-" + DataGridView_Var.Rows[id].Cells[1].Value.ToString(), DataGridView_Var.Rows[id].Cells[2].Value.ToString());
                                }
                                else if (DataGridView_Var.Rows[id].Cells[0].Value.ToString() == "bool")
                                {
                                    publicVarDictionary.Add("bool-" + DataGridView_Var.Rows[id].Cells[1].Value.ToString(), DataGridView_Var.Rows[id].Cells[2].Value.ToString());
                                }
                            }
                            id++;
                        }
                        // Collects ",key#value" pieces; it stays empty when no variable is
                        // flagged, leaving only the prefix and ';'.
                        string globalvarArray = string.Empty;
                        // VarDictionary holds comma-separated settings per variable key; only the
                        // third field decides whether the variable is sent.
                        foreach (KeyValuePair<string, string> v in VisualCommunicationpropertylist[index].VarDictionary)
                        {
                            string[] vlist=VisualCommunicationpropertylist[index].VarDictionary[v.Key].Split(',');
                            // The third field must be "True" or "true"; for key "int-count"
                            // flagged this way with grid value 5, the text ",int-count#5" is
                            // appended, and the key must also be present in publicVarDictionary
                            // for the lookup to succeed.
                            if (vlist[2] == "True" || vlist[2] == "true")
                                globalvarArray = globalvarArray + "," + v.Key + "#" + publicVarDictionary[v.Key];
                        }
                        // Final layout is the Request_GlobalVars_string prefix, the flagged pieces
                        // and a closing ';', for example prefix + ",int-count#5;".
                        string requestjsonContent = VisualCommunicationpropertylist[index].Request_GlobalVars_string + globalvarArray + ";";
                        // This assigns Text rather than appending, replacing whatever the log
                        // held.
                        ClientDataFlow.Text = "Send:" + requestjsonContent + "\n";
                        // Same result handling as the coordinate request, but no move follows a
                        // successful reply.
                        if (VisualCommunicationpropertylist[index].Request_GlobalVars(requestjsonContent))
                        {
                            ClientDataFlow.AppendText("Receive:" + VisualCommunicationpropertylist[index].Request_Responsestring + "\n");
                            if (VisualCommunicationpropertylist[index].Response_State != 0)
                            {
                                switch (VisualCommunicationpropertylist[index].Response_State)
                                {
                                    case 1:
                                        ClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorone"] as string + "\n");
                                        break;
                                    case 2:
                                        ClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrortwo"] as string + "\n");
                                        break;
                                    case 3:
                                        ClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorthree"] as string + "\n");
                                        break;
                                    case 4:
                                        ClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorfour"] as string + "\n");
                                        break;
                                }
                                return;
                            }
                        }
                        else
                        {
                            ClientDataFlow.AppendText("Receive:" + MyHashMessageText["ClientResponse"] as string + "\n");
                        }
                    }
                    // Reached when either request type finishes without an early return, and also
                    // when the request type matches neither option.
                    VisualCommunicationpropertylist[index].Close();
                }
            };
            // Starts the delegate asynchronously with CallBack_Manual as its completion callback;
            // the IAsyncResult is not used further.
            IAsyncResult begin = refreshResponseUI.BeginInvoke(CallBack_Manual, null);
        }
        /// <summary>
        /// Swaps the visible controls between coordinate mode and variable mode and stores the
        /// chosen text on the selected entry; unlike most handlers here it has no
        /// propertyrefrushlocker guard.
        /// </summary>
        private void RequestType_TextChanged(object sender, EventArgs e)
        {
            // Coordinate mode shows the move-mode, speed, hand and isolation controls and hides
            // the variable panel and its save button.
            if (RequestType.Text == MyHashText["RequestTypeCoordinates"] as string)
            {
                ClientMoveModeName.Visible = true;
                ClientMoveMode.Visible = true;
                ClientMovePara.Visible = true;
                ClientMoveSpeedExplain.Visible = true;
                ClientMoveHandName.Visible = true;
                ClientMoveHand.Visible = true;
                ClientIsolationsName.Visible = true;
                ClientIsolations.Visible = true;
                ClientVarPanel.Visible = false;
                ClientVarPanelExplain.Visible = false;
                SaveClientVarVarAssignment.Visible = false;
                // Coordinate mode places the log box at y 320 and the debug button at y 430;
                // variable mode moves them down to 360 and 460 to make room for the variable
                // panel.
                ClientDataFlow.Location = new System.Drawing.Point(10, 320);
                ClientManualDebugging_Position.Location = new System.Drawing.Point(90, 430);
            }
            else
            {
                ClientMoveModeName.Visible = false;
                ClientMoveMode.Visible = false;
                ClientMovePara.Visible = false;
                ClientMoveSpeedExplain.Visible = false;
                ClientMoveHandName.Visible = false;
                ClientMoveHand.Visible = false;
                ClientIsolationsName.Visible = false;
                ClientIsolations.Visible = false;
                ClientVarPanel.Visible = true;
                ClientVarPanelExplain.Visible = true;
                SaveClientVarVarAssignment.Visible = true;
                ClientDataFlow.Location = new System.Drawing.Point(10, 360);
                ClientManualDebugging_Position.Location = new System.Drawing.Point(90, 460);
            }
            // The raw combo text is stored, so later comparisons against the localised strings
            // depend on the same language table being loaded.
            VisualCommunicationpropertylist[index].RequestType = RequestType.Text;
        }
        /// <summary>
        /// Renames the selected subprocess (index_rc) and its label keyed by RcCombineID, unless
        /// another subprocess already has that name.
        /// </summary>
        private void Recombine_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            // The stored name still holds the old value while this loop runs, so only a clash with
            // an existing name is caught.
            foreach (Recombinationproperty item in Recombinationpropertylist)
            {
                if (item.Name == RecombineNameText.Text)
                {
                    MessageBox.Show(MyHashMessageText["SubprocessNameIsExist"] as string);
                    // Assigning a generated name raises this handler again; the new name is then
                    // checked and stored if it is unique.
                    RecombineNameText.Text = MyHashMessageText["SubprocessName"] as string + GetRadomStr();
                    return;
                }
            }
            Recombinationpropertylist[index_rc].Name = RecombineNameText.Text;
            labelDictionary[RcCombineID].Text = RecombineNameText.Text;
        }
        /// <summary>
        /// Same rename rule as subprocesses, applied to the selected reset-logic entry and its
        /// label found by the entry id.
        /// </summary>
        private void ResetNameText_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            foreach (ResetLogicproperty item in ResetLogicpropertylist)
            {
                if (item.Name == ResetNameText.Text)
                {
                    MessageBox.Show(MyHashMessageText["ResetNameIsExist"] as string);
                    // The replacement text re-enters this handler and is stored if no entry
                    // already has that name.
                    ResetNameText.Text = MyHashMessageText["ResetName"] as string + GetRadomStr();
                    return;
                }
            }
            ResetLogicpropertylist[index].Name = ResetNameText.Text;
            labelDictionary[ResetLogicpropertylist[index].id].Text = ResetNameText.Text;
        }
        /// <summary>
        /// Copies the reset content text straight into the selected reset-logic entry on every
        /// change.
        /// </summary>
        private void Reset_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            ResetLogicpropertylist[index].ResetLogicContent = ResetContent.Text;
        }
        /// <summary>
        /// Rebuilds the subprocess drop-down from the current Recombinationpropertylist each time
        /// it is clicked, so renamed or new subprocesses appear.
        /// </summary>
        private void Recombine_object_Click(object sender, EventArgs e)
        {
            Recombine_object.Items.Clear();
            foreach (Recombinationproperty item in Recombinationpropertylist)
            {
                Recombine_object.Items.Add(item.Name);
            }
        }
        /// <summary>
        /// Appends the chosen subprocess name to the reset content, using ';' as separator.
        /// </summary>
        private void AddResetContent_Click(object sender, EventArgs e)
        {
            // With nothing selected, only a message is shown.
            if (Recombine_object.Text == string.Empty)
            {
                MessageBox.Show(MyHashMessageText["SelectSubprocess"] as string);
            }
            else if (new Regex(Recombine_object.Text).Matches(ResetContent.Text).Count > 0)
            {
                // The selected name is used as a regular expression pattern against the content;
                // any match refuses the add, for example content "A;B;" with "B" selected.
                MessageBox.Show(MyHashMessageText["SubprocessSelected"] as string);
            }
            else ResetContent.AppendText(Recombine_object.Text + ";");
        }
        /// <summary>
        /// Empties the reset content box; Reset_TextChanged then stores the empty text on the
        /// entry.
        /// </summary>
        private void ClearResetContent_Click(object sender, EventArgs e)
        {
            ResetContent.Text = string.Empty;
        }
        /// <summary>
        /// Shared handler for the serial port combo, the open/close and manual debug buttons, and
        /// the name text box; unless it returns early, it saves every serial setting from the
        /// controls into the selected entry.
        /// </summary>
        private void Serial_click(object sender, EventArgs e)
        {
            // Any exception, including FormatException from int.Parse on the baud or data-bit
            // text, is shown in a message box and stops the save part-way.
            try
            {
                if (!propertyrefrushlocker) return;
                // Senders and event arguments are identified by their type names; only a mouse
                // click on the port combo refreshes the port list.
                if (sender != null && sender.GetType().ToString() == "System.Windows.Forms.ComboBox"
                    && e.GetType().ToString() == "System.Windows.Forms.MouseEventArgs")
                {
                    ComboBox comboBox = (ComboBox)sender;
                    if (comboBox == SerialPort_N)
                    {
                        //加载系统串口
                        SerialPort_N.Items.Clear();
                        // Port names come from the Visual Basic Computer.Ports.SerialPortNames
                        // collection; the list is refilled on every click.
                        Microsoft.VisualBasic.Devices.Computer MyComputer = new Microsoft.VisualBasic.Devices.Computer();
                        foreach (string sPortName in MyComputer.Ports.SerialPortNames)
                        {
                            SerialPort_N.Items.Add(sPortName);
                        }
                        // Returning here means a list refresh never saves the other settings.
                        return;
                    }
                }
                if (sender != null && sender.GetType().ToString() == "System.Windows.Forms.Button"
                    && e.GetType().ToString() == "System.Windows.Forms.MouseEventArgs")
                {
                    Button button = (Button)sender;
                    if (button == Open_SerialPort)
                    {
                        // The button caption decides the action: the open caption opens the port
                        // and the close caption closes it; the caption changes only if the call
                        // returns true.
                        if (Open_SerialPort.Text == MyHashText["Open_SerialPort"] as string)
                        {
                            if (Serialpropertylist[index].Open_SerialPort())
                                Open_SerialPort.Text = MyHashText["Close_SerialPort"] as string;
                        }
                        else
                        {
                            if (Serialpropertylist[index].Close_SerialPort())
                                Open_SerialPort.Text = MyHashText["Open_SerialPort"] as string;
                        }
                    }
                    else if (button == MannulDebug)
                    {
                        // Manual debug works only on an open port; otherwise nothing is sent and
                        // the settings below are still saved.
                        if (Serialpropertylist[index].m_SerialPort.IsOpen)
                        {
                            // The button is disabled for the whole send-and-wait loop and enabled
                            // again afterwards.
                            MannulDebug.Enabled = false;
                            // An empty Sendcom skips sending but still re-enables the button.
                            if (Serialpropertylist[index].Sendcom != string.Empty
                                && Serialpropertylist[index].Sendcom != "")
                            {
                                LogContent.Text = "";
                                LogContent.AppendText("send:" + Serialpropertylist[index].Sendcom);
                                if (Serialpropertylist[index].write(Serialpropertylist[index].Sendcom))
                                {
                                    // Timeout bookkeeping: value grows by CircleTimer (10) per
                                    // pass and the loop gives up once it exceeds maxvalue (3000),
                                    // which takes 301 passes.
                                    int value = 0;
                                    int maxvalue = 3000;
                                    int CircleTimer = 10;
                                    while (true)
                                    {
                                        // Each pass sleeps 500 ms before reading, so the 301
                                        // passes take at least 150.5 s before the timeout message.
                                        Thread.Sleep(500);
                                        string rev = Serialpropertylist[index].read();
                                        // The first non-empty read ends the wait and is logged
                                        // after "receive:".
                                        if (rev != "")
                                        {
                                            LogContent.AppendText("receive:" + rev);
                                            break;
                                        }
                                        wait(CircleTimer);
                                        value += CircleTimer;
                                        if (value > maxvalue)
                                        {
                                            LogContent.AppendText("receiveTimeout:");
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    LogContent.AppendText("send failure:");
                                }
                            }
                            MannulDebug.Enabled = true;
                        }
                    }
                }
                // Edits to the name box are checked against all serial entries; a clash shows a
                // message, sets a generated name and returns without saving.
                if(sender.GetType().ToString() == "System.Windows.Forms.TextBox")
                {
                    foreach (Serialproperty item in Serialpropertylist)
                    {
                        if (item.Name == SerialNameText.Text)
                        {
                            MessageBox.Show(MyHashMessageText["SerialPortNameIsExist"] as string);
                            SerialNameText.Text = MyHashMessageText["SerialPortName"] as string + GetRadomStr();
                            return;
                        }
                    }
                }
                // The name and its label are written first, before the numeric fields that may
                // fail to parse.
                Serialpropertylist[index].Name = SerialNameText.Text;
                labelDictionary[Serialpropertylist[index].id].Text = SerialNameText.Text;
                Serialpropertylist[index].SerialPortName = SerialPort_N.Text;
                // int.Parse throws on non-numeric baud or data-bit text; the catch below reports
                // it and leaves the later fields unsaved.
                Serialpropertylist[index].SerialPortBuad = int.Parse(SerialPortBuad.Text);
                Serialpropertylist[index].SerialPortDataBit = int.Parse(SerialPortDataBit.Text);
                Serialpropertylist[index].Cycletime = (int)SerialPortCycletime.Value;
                // Parity text maps onto System.IO.Ports.Parity by member name; an unrecognised
                // text leaves the previously stored parity.
                switch (SerialPortParity.Text)
                {
                    case "Even":
                        Serialpropertylist[index].SerialPortParity = System.IO.Ports.Parity.Even;
                        break;
                    case "Mark":
                        Serialpropertylist[index].SerialPortParity = System.IO.Ports.Parity.Mark;
                        break;
                    case "None":
                        Serialpropertylist[index].SerialPortParity = System.IO.Ports.Parity.None;
                        break;
                    case "Odd":
                        Serialpropertylist[index].SerialPortParity = System.IO.Ports.Parity.Odd;
                        break;
                    case "Space":
                        Serialpropertylist[index].SerialPortParity = System.IO.Ports.Parity.Space;
                        break;
                    default:
                        break;
                }
                // Stop-bit text maps onto System.IO.Ports.StopBits the same way; unknown text
                // keeps the earlier value.
                switch (SerialPortStopBit.Text)
                {
                    case "None":
                        Serialpropertylist[index].SerialPortStopBit = System.IO.Ports.StopBits.None;
                        break;
                    case "One":
                        Serialpropertylist[index].SerialPortStopBit = System.IO.Ports.StopBits.One;
                        break;
                    case "OnePointFive":
                        Serialpropertylist[index].SerialPortStopBit = System.IO.Ports.StopBits.OnePointFive;
                        break;
                    case "Two":
                        Serialpropertylist[index].SerialPortStopBit = System.IO.Ports.StopBits.Two;
                        break;
                    default:
                        break;
                }
                // Send and check texts are stored trimmed of surrounding whitespace.
                Serialpropertylist[index].Sendcom = SendContent.Text.Trim();
                Serialpropertylist[index].Checkrev = CheckRevContent.Text.Trim();
            }
            catch (Exception r)
            {
                MessageBox.Show(r.Message);
            }
        }
        private void PythonScript_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Colours every occurrence of each keyword in the script box by selecting its span and
        /// setting SelectionColor.
        /// </summary>
        private void drawKeyWordColor(string[] keyword, Color color)
        {
            for (int i = 0; i < keyword.Length; i++)
            {
                // Each keyword is compiled as a regular expression pattern and matched over the
                // full script text.
                Regex r = new Regex(keyword[i]);
                MatchCollection mc = r.Matches(PythonScriptContent.Text);
                for (int j = 0; j < mc.Count; j++)
                {
                    // The selection length is the keyword's own length rather than the match
                    // length, which agrees only when the pattern matches itself literally.
                    PythonScriptContent.Select(mc[j].Index, keyword[i].Length);
                    PythonScriptContent.SelectionColor = color;
                }
            }
        }
        /// <summary>
        /// Opens the script editor dialog for the selected script entry; the robot must be
        /// initialised first.
        /// </summary>
        private void PythonScriptEdit_click(object sender, EventArgs e)
        {
            if (Robot_init == false)
            {
                MessageBox.Show(MyHashMessageText["Notinit"] as string);
                print_log(MyHashMessageText["Notinit"] as string);
                return;
            }
            // The dialog receives this module and the entry id; its result is read only after it
            // closes.
            UI.PythonScript pt = new UI.PythonScript(this, PythonScriptpropertylist[index].id);
            // Only an OK result copies the edited script back to the box and to the entry through
            // UpdateMainCode.
            if (pt.ShowDialog() == DialogResult.OK)
            {
                PythonScriptContent.Text = pt.returnvalue.PythonScript;
                PythonScriptpropertylist[index].UpdateMainCode(pt.returnvalue.PythonScript);
            }
        }
        /// <summary>
        /// Stores the condition text and else flag of the selected arrow, then creates or removes
        /// the else-branch arrow chain below the arrow's label.
        /// </summary>
        private void Arrowproperty_TextChanged(object sender, EventArgs e)
        {
            // Every exception in this handler is caught and ignored, so a failed lookup ends the
            // update without a message.
            try
            {
                if (!propertyrefrushlocker) return;
                Arrowpropertylist[index].ConditionsContent = ConditionsContent.Text;
                // elsechecked is written before the check below, so inside the checked branch it
                // always reads true.
                Arrowpropertylist[index].elsechecked = Else.Checked;
                Label label = labelDictionary[Arrowpropertylist[index].labelid];
                if (Else.Checked == true)
                {
                    // An entry that already created its else arrow returns here, which also skips
                    // storing the MES checkbox below.
                    if (Arrowpropertylist[index].iscreateArrow || !Arrowpropertylist[index].elsechecked)
                        return;
                    Arrowpropertylist[index].iscreateArrow = true;
                    label.Visible = true;
                    Arrowproperty arrow_temp = new Arrowproperty();
                    arrow_temp.tailcorrelationlabelid = label.Name;
                    // The new arrow starts at the bottom centre of the label; for a label at
                    // (100,200) sized 80x30 the start is (140,230).
                    arrow_temp.startPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y + label.Height);
                    // Labels whose names end in "AT" get an end point offset 50 right and 20 down,
                    // for example (190,250); others go 32 straight down to (140,262).
                    if (label.Name.Remove(0, label.Name.Length - 2) == ("AT"))
                        arrow_temp.endPoint = new PointF(label.Location.X + label.Width / 2 + 50, label.Location.Y + label.Height + 20);
                    else
                        arrow_temp.endPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y + label.Height + 32);
                    // A label name with exactly one '-' is treated as part of a subprocess, so the
                    // arrow is added to the subprocess RcCombineID instead of the main drawing.
                    if (label.Name.Split('-').Length == 2)//子流程
                        ArrowModuleModule(arrow_temp, "A", RcCombineID, true);
                    else
                        ArrowModuleModule(arrow_temp, "A", "", false);
                }
                else
                {
                    // Unchecking walks the chain of arrows whose tail is the current label and
                    // removes each one, following head labels until no arrow starts at the current
                    // label.
                    if (Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name) != null)
                    {
                        Label lt = label;
                        Label lab = label;
                        do
                        {
                            lab = lt;
                            if (Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name) == null)
                            {
                                break;
                            }
                            // The next label is looked up before the arrow entry is removed,
                            // because the removal drops the only link to it.
                            lt = labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid];
                            // Subprocess labels are removed from Recombine_Back and main-flow
                            // labels from DrawCon, matching where the arrow was added.
                            if (label.Name.Split('-').Length == 2)//子流程
                            {
                                Recombine_Back.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid]);
                                Recombine_Back.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).arrowid]);
                            }
                            else
                            {
                                DrawCon.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid]);
                                DrawCon.Controls.Remove(labelDictionary[Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).arrowid]);
                            }
                            // Both the head label and the arrow control are dropped from
                            // labelDictionary before the arrow entry itself is removed from the
                            // list.
                            labelDictionary.Remove(Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).labelid);
                            labelDictionary.Remove(Arrowpropertylist.Find(item => item.tailcorrelationlabelid == lab.Name).arrowid);
                            Arrowpropertylist.RemoveAt(Arrowpropertylist.FindIndex(item => item.tailcorrelationlabelid == lab.Name));
                        }
                        while (true);
                    }
                    // Clearing iscreateArrow lets a later re-check create the else arrow again.
                    Arrowpropertylist[index].iscreateArrow = false;
                    // The main drawing is always redrawn; the subprocess view is redrawn too when
                    // RcCombineID is set.
                    refresh("", false);
                    if (RcCombineID != string.Empty)
                        refresh(RcCombineID, true);
                }
                Arrowpropertylist[index].Checkmes = checkbox_Mes.Checked;
                Thread.Sleep(100);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reloads data through LoadData on each click.
        /// </summary>
        private void btn_Load_Click(object sender, EventArgs e)
        {
            LoadData();
        }
        /// <summary>
        /// Lists every file name in the "track/" folder under the application base directory; the
        /// list is rebuilt on each click.
        /// </summary>
        private void Tracktype_Click(object sender, EventArgs e)
        {
            Tracktype.Items.Clear();
            DirectoryInfo folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory+"track/");
            FileInfo[] files = folder.GetFiles();
            foreach (FileInfo f in files)
                Tracktype.Items.Add(f.Name);
            Thread.Sleep(100);
        }

        /// <summary>
        /// Refills the target list from column 0 of the point grid, skipping null and empty names.
        /// </summary>
        private void Targetposition_Click(object sender, EventArgs e)
        {
            Targetposition.Items.Clear();
            int id = 0;
            // The loop stops one short of RowCount, so the grid's last row is never listed.
            while (id < DataGridView_P.RowCount - 1)
            {
                try
                {
                    if (DataGridView_P.Rows[id].Cells[0].FormattedValue == null) { id++; continue; }
                    string value = DataGridView_P.Rows[id].Cells[0].FormattedValue.ToString();
                    if (value != string.Empty) Targetposition.Items.Add(value);
                }
                catch (Exception ex)
                {
                    // A failure on one row is shown and the loop moves on to the next row.
                    MessageBox.Show(ex.Message.ToString());
                }
                id++;
            }
            Thread.Sleep(100);
        }
        /// <summary>
        /// Same fill as the target list, for the position selection drop-down, also from the point
        /// grid.
        /// </summary>
        private void Positionselection_Click(object sender, EventArgs e)
        {
            Positionselection.Items.Clear();
            int id = 0;
            while (id < DataGridView_P.RowCount - 1)
            {
                try
                {
                    if (DataGridView_P.Rows[id].Cells[0].FormattedValue == null) { id++; continue; }
                    string value = DataGridView_P.Rows[id].Cells[0].FormattedValue.ToString();
                    if (value != string.Empty) Positionselection.Items.Add(value);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                }
                id++;
            }
            Thread.Sleep(100);
        }
        /// <summary>
        /// Fills the pallet selection from column 0 of the pallet grid, skipping its last row and
        /// null or empty names.
        /// </summary>
        private void Palletselection_Click(object sender, EventArgs e)
        {
            Palletselection.Items.Clear();
            int id = 0;
            while (id < DataGridView_Pa.RowCount - 1)
            {
                try
                {
                    if (DataGridView_Pa.Rows[id].Cells[0].FormattedValue == null) { id++; continue; }
                    string value = DataGridView_Pa.Rows[id].Cells[0].FormattedValue.ToString();
                    if (value != string.Empty) Palletselection.Items.Add(value);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                }
                id++;
            }
            Thread.Sleep(100);
        }
        /// <summary>
        /// A second drop-down filled from the same pallet grid with the same rules.
        /// </summary>
        private void PalletSelect_Click(object sender, EventArgs e)
        {
            PalletSelect.Items.Clear();
            int id = 0;
            while (id < DataGridView_Pa.RowCount - 1)
            {
                try
                {
                    if (DataGridView_Pa.Rows[id].Cells[0].FormattedValue == null) { id++; continue; }
                    string value = DataGridView_Pa.Rows[id].Cells[0].FormattedValue.ToString();
                    if (value != string.Empty) PalletSelect.Items.Add(value);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message.ToString());
                }
                id++;
            }
            Thread.Sleep(100);
        }

        /// <summary>
        /// Clips the painted button to a rounded rectangle of corner size 50 built by DrawRoundRect
        /// over the button's full width and height.
        /// </summary>
        private void button_Module_Paint(object sender, PaintEventArgs e)
        {
            Button btn = (Button)sender;
            System.Drawing.Pen myPen;
            myPen = new System.Drawing.Pen(System.Drawing.Color.Black, 4);
            GraphicsPath path = DrawRoundRect(0, 0, btn.Width, btn.Height, 50);
            // Setting Region hides the parts of the button outside the rounded path and limits
            // mouse hits to the same shape; it is reassigned on every paint.
            btn.Region = new Region(path);
        }
    }
}
