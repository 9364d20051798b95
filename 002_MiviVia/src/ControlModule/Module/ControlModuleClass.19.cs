/*
 * Copies values from the property-panel controls into the entry at position index of each module's
 * property list: pallet, EFG, track, delay/variable and visual-communication client. Each handler
 * returns at once while propertyrefrushlocker is false, so the panel can be filled from the stored
 * entry without writing back into it. The Save*VarAssignment handlers each rebuild that entry's
 * VarDictionary from the rows of DataGridView_VarAssignment, keeping only typed values that parse.
 * The pallet and client buttons open a connection to test it or to send one request, print the
 * results and then close the connection.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MiviVia.ControlModule.MyControl;
using MiviVia.ControlModule.ModuleProperty;
using Newtonsoft.Json;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region/**托盘属性*/

        /// <summary>
        /// Copies the pallet client's address, port and the two enable check boxes into the
        /// selected pallet entry on every change of these controls.
        /// </summary>
        private void PalletClient_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;

            // IpAddressString and the port are stored as read, and the port is cast to int from
            // the control's decimal Value.
            Palletpropertylist[index].ClientIP = PalletClientIP.IpAddressString;
            Palletpropertylist[index].ClientPort = (int)PalletClientPort.Value;
            Palletpropertylist[index].Palletredress_Enable = PalletRedress_Enable.Checked;
            Palletpropertylist[index].PalletArrayID_Enable = PalletArrayID_Enable.Checked;
            //index在设置时会变化的,显示存储，之后睡眠等待那个过程其他页面无法访问
            Thread.Sleep(100);
        }

        /// <summary>
        /// Sends one pallet request chosen by the clicked button and shows the exchange in
        /// PalletClientDataFlow. The work runs as a delegate started with BeginInvoke, so the click
        /// handler returns before the exchange ends, and CallBack_Manual runs once the delegate
        /// finishes.
        /// </summary>
        private void PalletClientManualDebugging_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;

            Action action = new Action(() =>
            {
                // locker_request lets only one manual request run at a time, so two quick clicks
                // cannot interleave their sends and responses on the same client.
                lock (locker_request)
                {
                    // The sender is compared by reference with the two buttons, and each branch
                    // does the same steps except for the request string and the request method. A
                    // sender that matches neither button skips straight to Close.
                    var button = (Button)sender;
                    if (button == PalletClientManualDebugging_PalletRedress)
                    {
                        // Connects only when no client object exists yet or its socket is no
                        // longer connected, and otherwise reuses the open connection. If the
                        // connection attempt fails, the failure message is the only output and the
                        // method returns without calling Close.
                        if (Palletpropertylist[index].Client == null || !Palletpropertylist[index].Client.clientSocket.Connected)
                        {
                            if (!(Palletpropertylist[index].Clientinit()))
                            {
                                PalletClientDataFlow.AppendText(MyHashMessageText["ConnectServerFailure"] + "\n");
                                return;
                            }
                            else
                                PalletClientDataFlow.AppendText(MyHashMessageText["ConnectServerSuccess"] + "\n");
                        }

                        // Clears the connect message written just above, so the box ends up
                        // showing only the sent and received lines.
                        PalletClientDataFlow.Clear();
                        //因为当前在线程中，为实时变化需要执行下，无实际意义
                        PalletClientDataFlow.Refresh();
                        // Holds the cleared box on screen for 100 ms before the send line replaces
                        // it.
                        Thread.Sleep(100);
                        {
                            // Assigning Text, rather than appending it, makes the send line the
                            // first line of the box.
                            PalletClientDataFlow.Text = "Send:" + Palletpropertylist[index].Palletredress_String + "\n";
                            // A true result means a response arrived. Its raw text is printed, and
                            // Response_State tells whether it reported an error.
                            if (Palletpropertylist[index].Request_PalletRedress())
                            {
                                {
                                    PalletClientDataFlow.AppendText("Receive:" + Palletpropertylist[index].Pallet_ResponseString + "\n");
                                    // 0 means success. Codes 1 to 4 each add their own message,
                                    // and any other nonzero code adds nothing. In every nonzero
                                    // case the method returns here, so Close below is not reached.
                                    if (Palletpropertylist[index].Response_State != 0)
                                    {
                                        switch (Palletpropertylist[index].Response_State)
                                        {
                                            case 1:
                                                PalletClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorone"] + "\n");
                                                break;
                                            case 2:
                                                PalletClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrortwo"] + "\n");
                                                break;
                                            case 3:
                                                PalletClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorthree"] + "\n");
                                                break;
                                            case 4:
                                                PalletClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorfour"] + "\n");
                                                break;
                                        }
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // A false result from the request prints the generic
                                // ClientResponse message in place of a reply, and the method goes
                                // on to Close.
                                PalletClientDataFlow.AppendText("Receive:" + MyHashMessageText["ClientResponse"] + "\n");
                            }
                        }
                    }
                    else if (button == PalletClientManualDebugging_PalletArrayID)
                    {
                        // Same connect-or-reuse rule as the redress branch: on failure the method
                        // returns without closing.
                        if (Palletpropertylist[index].Client == null || !Palletpropertylist[index].Client.clientSocket.Connected)
                        {
                            if (!(Palletpropertylist[index].Clientinit()))
                            {
                                PalletClientDataFlow.AppendText(MyHashMessageText["ConnectServerFailure"] + "\n");
                                return;
                            }
                            else
                                PalletClientDataFlow.AppendText(MyHashMessageText["ConnectServerSuccess"] + "\n");
                        }

                        PalletClientDataFlow.Clear();
                        //因为当前在线程中，为实时变化需要执行下，无实际意义
                        PalletClientDataFlow.Refresh();
                        Thread.Sleep(100);
                        {
                            // Sends PalletArrayID_String through Request_PalletArrayID. The
                            // response handling below matches the redress branch.
                            PalletClientDataFlow.Text = "Send:" + Palletpropertylist[index].PalletArrayID_String + "\n";
                            if (Palletpropertylist[index].Request_PalletArrayID())
                            {
                                {
                                    PalletClientDataFlow.AppendText("Receive:" + Palletpropertylist[index].Pallet_ResponseString + "\n");
                                    // Same mapping as above: 0 falls through to Close, codes 1 to
                                    // 4 print their message, and every nonzero code returns before
                                    // Close.
                                    if (Palletpropertylist[index].Response_State != 0)
                                    {
                                        switch (Palletpropertylist[index].Response_State)
                                        {
                                            case 1:
                                                PalletClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorone"] + "\n");
                                                break;
                                            case 2:
                                                PalletClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrortwo"] + "\n");
                                                break;
                                            case 3:
                                                PalletClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorthree"] + "\n");
                                                break;
                                            case 4:
                                                PalletClientDataFlow.AppendText(MyHashMessageText["ClientResponseErrorfour"] + "\n");
                                                break;
                                        }
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // A failed array-ID request prints the generic message and then
                                // reaches Close.
                                PalletClientDataFlow.AppendText("Receive:" + MyHashMessageText["ClientResponse"] + "\n");
                            }
                        }
                    }
                    // Reached after a state-0 response, after a failed request, or when the sender
                    // matched neither button.
                    Palletpropertylist[index].Close();
                }
            });
            // The IAsyncResult is not used afterwards. Completion is handled only by
            // CallBack_Manual.
            IAsyncResult asyncResult = action.BeginInvoke(new AsyncCallback(CallBack_Manual), null);
        }

        /// <summary>
        /// Tests the pallet server connection with a message box. On success it closes the
        /// connection it opened, and on failure there is nothing to close. Unlike the other pallet
        /// handlers, it does not check propertyrefrushlocker.
        /// </summary>
        private void PalletClientConnect_Click(object sender, EventArgs e)
        {
            if (!(Palletpropertylist[index].Clientinit()))
                MessageBox.Show((string)MyHashMessageText["ConnectServerFailure"]);
            else
            {
                MessageBox.Show((string)MyHashMessageText["ConnectServerSuccess"]);
                Palletpropertylist[index].Close();
            }
        }

        /// <summary>
        /// Rebuilds the pallet entry's VarDictionary from the grid. Column 0 holds a name whose
        /// text before the first '-' is a type tag, column 1 holds the value, and column 2 holds
        /// text that is stored after a comma. For example, the row "int-Count", "5", "X" is stored
        /// as Count-key "int-Count" with value "5,X".
        /// </summary>
        private void SavePalletVarAssignment_Click(object sender, EventArgs e)
        {
            // Clearing first means rows that are skipped or fail to parse below are dropped, not
            // kept from an earlier save.
            Palletpropertylist[index].VarDictionary.Clear();
            for (int i = 0; i < DataGridView_VarAssignment.RowCount; i++)
            {
                // Rows with an empty or null name are ignored. This also skips the grid's blank
                // new-row line.
                if (DataGridView_VarAssignment.Rows[i].Cells[0].Value == null || DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString() == string.Empty)
                    continue;
                else
                {
                    // An empty value cell is stored as the literal "null" followed by column 2.
                    // Column 2 must not be null here, or ToString throws.
                    if (DataGridView_VarAssignment.Rows[i].Cells[1].Value == null)
                    {
                        Palletpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), "null," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                    }
                    else
                    {
                        // Only str[0], the text before the first '-', is checked. A name with no
                        // '-' uses its whole text as the tag.
                        var str = DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString().Split('-');
                        var interger = 0;
                        var single = 0f;
                        var Boolean = false;
                        // The && binds tighter than ||, so the row is kept only when its tag
                        // matches and its value parses as that type. For example, "float-Speed"
                        // with "abc" fails and is dropped, and so is any tag other than int, float
                        // or bool. The parsed values themselves are discarded.
                        if (str[0].Equals("int") && int.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out interger) ||
                            str[0].Equals("float") && float.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out single) ||
                            str[0].Equals("bool") && bool.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out Boolean))
                        {
                            // The original value text is stored, not the parsed value. Add throws
                            // if two rows share the same name.
                            Palletpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString() + "," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region/**EFG属性**/

        /// <summary>
        /// Writes the EFG type, trip and delay into the selected EFG entry. When both type and trip
        /// are non-empty, it also renames the module to "type(trip)"; for example, type "A" and
        /// trip "10" give "A(10)".
        /// </summary>
        private void EFGproperty_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            EFGpropertylist[index].EFGType = EFGtype.Text;
            EFGpropertylist[index].EFGTrip = EFGtrip.Text;
            // If either field is empty, the old name, header and diagram label stay as they were,
            // and only the fields and the delay are updated.
            if (EFGpropertylist[index].EFGType != "" && EFGpropertylist[index].EFGTrip != "")
            {
                EFGpropertylist[index].Name = EFGpropertylist[index].EFGType + "(" + EFGpropertylist[index].EFGTrip + ")";
                // The MyHashText["MoudleProperty"] format string receives the composed name as
                // argument {0} for the panel header.
                EFGName.Text = string.Format((string)MyHashText["MoudleProperty"], EFGpropertylist[index].EFGType + "(" + EFGpropertylist[index].EFGTrip + ")");
                //相应的流程图中名字也变化
                labelDictionary[EFGpropertylist[index].id].Text = EFGpropertylist[index].EFGType + "(" + EFGpropertylist[index].EFGTrip + ")";
            }
            // The delay is written whether or not the name changed.
            EFGpropertylist[index].Delay = (int)EFGDelay.Value;
            Thread.Sleep(100);
        }

        /// <summary>
        /// Same grid-to-VarDictionary rebuild as the pallet version, using the selected EFG entry.
        /// Rows are kept only when the value is empty or parses to the type tag, and duplicate
        /// names make Add throw. It has no propertyrefrushlocker check.
        /// </summary>
        private void SaveEFGVarAssignment_Click(object sender, EventArgs e)
        {
            EFGpropertylist[index].VarDictionary.Clear();
            for (int i = 0; i < DataGridView_VarAssignment.RowCount; i++)
            {
                if (DataGridView_VarAssignment.Rows[i].Cells[0].Value == null || DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString() == string.Empty)
                    continue;
                else
                {
                    if (DataGridView_VarAssignment.Rows[i].Cells[1].Value == null)
                    {
                        EFGpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), "null," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                    }
                    else
                    {
                        var str = DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString().Split('-');
                        var interger = 0;
                        var single = 0f;
                        var Boolean = false;
                        if (str[0].Equals("int") && int.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out interger) ||
                            str[0].Equals("float") && float.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out single) ||
                            str[0].Equals("bool") && bool.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out Boolean))
                        {
                            EFGpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString() + "," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region/**Track属性**/

        /// <summary>
        /// Chooses a track by name. If a file with that name exists under the "track/" folder of
        /// the application base directory, its JSON is loaded and its shape data is copied into the
        /// selected track entry.
        /// </summary>
        private void Tracktype_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            Trackpropertylist[index].Name = Tracktype.Text;
            // When no such file exists, only Name changes and the entry's earlier track data is
            // kept.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "track/" + Tracktype.Text))
            {
                string mytext = LoadParameter(AppDomain.CurrentDomain.BaseDirectory + "track/" + Tracktype.Text);
                Track jsonObj = JsonConvert.DeserializeObject<Track>(mytext);

                // The heights go into the NumericUpDown controls, not directly into the entry.
                // Setting Value outside a control's Minimum or Maximum throws
                // ArgumentOutOfRangeException.
                SafeHeight.Value = (decimal)jsonObj.SafeHeight;
                DrawHeight.Value = (decimal)jsonObj.DrawHeight;
                // Trailhand, Radius, the mode and the position list are copied straight from the
                // file into the entry.
                Trackpropertylist[index].Trailhand = jsonObj.Trailhand;
                Trackpropertylist[index].Radius = jsonObj.Radius;
                Trackpropertylist[index].Trackmode = jsonObj.trackModel;
                Trackpropertylist[index].Listposition = jsonObj.Listposition;
            }
            Thread.Sleep(100);
        }

        /// <summary>
        /// Copies the track heights, speed, output name and content, and delay from the controls
        /// into the selected track entry. MoveSpeed comes from the DrawSpeed control.
        /// </summary>
        private void Trackproperty_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            Trackpropertylist[index].SafeHeight = (float)SafeHeight.Value;
            Trackpropertylist[index].DrawHeight = (float)DrawHeight.Value;
            Trackpropertylist[index].MoveSpeed = (float)DrawSpeed.Value;
            Trackpropertylist[index].TrackOutputName = TrackOutputName.Text;
            Trackpropertylist[index].TrackOutputContent = TrackOutputContent.Text;
            Trackpropertylist[index].Delay = (int)TrackOutputDelay.Value;
            Thread.Sleep(100);
        }

        /// <summary>
        /// Same grid-to-VarDictionary rebuild as the pallet version, using the selected track
        /// entry. Only rows that parse, or that have an empty value, are kept.
        /// </summary>
        private void SaveTrackVarAssignment_Click(object sender, EventArgs e)
        {
            Trackpropertylist[index].VarDictionary.Clear();
            for (int i = 0; i < DataGridView_VarAssignment.RowCount; i++)
            {
                if (DataGridView_VarAssignment.Rows[i].Cells[0].Value == null || DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString() == string.Empty)
                    continue;
                else
                {
                    if (DataGridView_VarAssignment.Rows[i].Cells[1].Value == null)
                    {
                        Trackpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), "null," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                    }
                    else
                    {
                        var str = DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString().Split('-');
                        var interger = 0;
                        var single = 0f;
                        var Boolean = false;
                        if (str[0].Equals("int") && int.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out interger) ||
                            str[0].Equals("float") && float.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out single) ||
                            str[0].Equals("bool") && bool.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out Boolean))
                        {
                            Trackpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString() + "," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region/**DelayorVar属性**/

        /// <summary>
        /// Stores the delay control's value, cast to int, in the selected delay/variable entry.
        /// </summary>
        private void DelayorVarproperty_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            DelayorVarpropertylist[index].Delay = (int)DelayorVarDelay.Value;
            Thread.Sleep(100);
        }

        /// <summary>
        /// Same grid-to-VarDictionary rebuild as the pallet version, but this one does nothing
        /// while propertyrefrushlocker is false.
        /// </summary>
        private void SaveDelayorVarVarAssignment_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            DelayorVarpropertylist[index].VarDictionary.Clear();
            for (int i = 0; i < DataGridView_VarAssignment.RowCount; i++)
            {
                if (DataGridView_VarAssignment.Rows[i].Cells[0].Value == null || DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString() == string.Empty)
                    continue;
                else
                {
                    if (DataGridView_VarAssignment.Rows[i].Cells[1].Value == null)
                    {
                        DelayorVarpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), "null," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                    }
                    else
                    {
                        var str = DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString().Split('-');
                        var interger = 0;
                        var single = 0f;
                        var Boolean = false;
                        if (str[0].Equals("int") && int.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out interger) ||
                            str[0].Equals("float") && float.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out single) ||
                            str[0].Equals("bool") && bool.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out Boolean))
                        {
                            DelayorVarpropertylist[index].VarDictionary.Add(DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString(), DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString() + "," + DataGridView_VarAssignment.Rows[i].Cells[2].Value.ToString());
                        }
                    }
                }
            }
        }
        #endregion

        #region/**Client属性**/

        /// <summary>
        /// Rebuilds the visual-communication entry's VarDictionary from a four-column grid. It
        /// stores "value,null,column 3", so column 2 is never read. For example, "bool-Ok", "true",
        /// "Y" becomes "true,null,Y".
        /// </summary>
        private void SaveClientVarVarAssignment_Click(object sender, EventArgs e)
        {
            try
            {
                if (!propertyrefrushlocker) return;
                // Any exception in the rebuild, such as a null column 3 cell, is shown in a
                // message box. Rows written before the exception stay in the dictionary.
                VisualCommunicationpropertylist[index].VarDictionary.Clear();
                for (int i = 0; i < DataGridView_VarAssignment.RowCount; i++)
                {
                    if (DataGridView_VarAssignment.Rows[i].Cells[0].Value == null || DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString() == string.Empty)
                        continue;
                    else
                    {
                        if (DataGridView_VarAssignment.Rows[i].Cells[1].Value == null)
                        {
                            // The indexer is used instead of Add, so a repeated name overwrites
                            // the earlier row instead of throwing, and the last row wins.
                            VisualCommunicationpropertylist[index].VarDictionary[DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString()] = "null,null," + DataGridView_VarAssignment.Rows[i].Cells[3].Value.ToString();
                        }
                        else
                        {
                            var str = DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString().Split('-');
                            var interger = 0;
                            var single = 0f;
                            var Boolean = false;
                            // Same type check as the other save handlers: a failed parse or an
                            // unknown tag drops the row.
                            if (str[0].Equals("int") && int.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out interger) ||
                                str[0].Equals("float") && float.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out single) ||
                                str[0].Equals("bool") && bool.TryParse(DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString(), out Boolean))
                            {
                                VisualCommunicationpropertylist[index].VarDictionary[DataGridView_VarAssignment.Rows[i].Cells[0].Value.ToString()] = DataGridView_VarAssignment.Rows[i].Cells[1].Value.ToString() + ",null," + DataGridView_VarAssignment.Rows[i].Cells[3].Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception es)
            {
                MessageBox.Show(es.ToString());
            }
        }

        /// <summary>
        /// Copies the client connection and motion settings into the selected visual-communication
        /// entry.
        /// </summary>
        private void Client_TextChanged(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            // The robot id always comes from entry 0 of StartorEndpropertylist, so that list must
            // have at least one entry.
            VisualCommunicationpropertylist[index].Robotid = StartorEndpropertylist[0].Robotid;
            VisualCommunicationpropertylist[index].ClientIP = ClientIP.IpAddressString;
            VisualCommunicationpropertylist[index].ClientPort = (int)ClientPort.Value;
            VisualCommunicationpropertylist[index].ClientMoveMode = ClientMoveMode.Text;
            VisualCommunicationpropertylist[index].Clientenble = ClientEnble.Checked;
            // Only the exact text "Right" gives 1. Any other text, including empty, gives -1.
            VisualCommunicationpropertylist[index].Hand = ClientMoveHand.Text == "Right" ? 1 : -1;
            VisualCommunicationpropertylist[index].Isolations = ClientIsolations.Text;
            Thread.Sleep(100);
        }

        /// <summary>
        /// Opens the movement-parameter dialog with the entry's current mode, speed and four
        /// acceleration ratios. The returned values are written back only when the dialog ends with
        /// OK; cancelling keeps the old values.
        /// </summary>
        private void ClientMovePara_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            UI.MovementPara para = new UI.MovementPara(VisualCommunicationpropertylist[index].ClientMoveMode, VisualCommunicationpropertylist[index].ClientMoveSpeed, VisualCommunicationpropertylist[index].J1_acc_ratio, VisualCommunicationpropertylist[index].J2_acc_ratio, VisualCommunicationpropertylist[index].J3_acc_ratio, VisualCommunicationpropertylist[index].J4_acc_ratio);
            if (para.ShowDialog() == DialogResult.OK)
            {
                VisualCommunicationpropertylist[index].ClientMoveSpeed = para.returnvalue.SpeedValue;
                VisualCommunicationpropertylist[index].J1_acc_ratio = para.returnvalue.J1_acc_ratio_Value;
                VisualCommunicationpropertylist[index].J2_acc_ratio = para.returnvalue.J2_acc_ratio_Value;
                VisualCommunicationpropertylist[index].J3_acc_ratio = para.returnvalue.J3_acc_ratio_Value;
                VisualCommunicationpropertylist[index].J4_acc_ratio = para.returnvalue.J4_acc_ratio_Value;
            }
            Thread.Sleep(100);
        }

        /// <summary>
        /// Tests the client connection with a message box. On success it closes the connection it
        /// just opened.
        /// </summary>
        private void Client_Click(object sender, EventArgs e)
        {
            if (!propertyrefrushlocker) return;
            bool successflag = VisualCommunicationpropertylist[index].Clientinit();
            if (!(successflag))
                MessageBox.Show((string)MyHashMessageText["ConnectServerFailure"]);
            else
            {
                MessageBox.Show((string)MyHashMessageText["ConnectServerSuccess"]);
                VisualCommunicationpropertylist[index].Close();
                //index在设置时会变化的,显示存储，之后睡眠等待那个过程其他页面无法访问
                Thread.Sleep(100);
            }
        }
        #endregion
    }
}
