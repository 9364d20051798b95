/*
 * Applies a language pack to this control's UI and rebuilds its variable-assignment grid.
 * Langrefresh stores the three given text tables in the shared MyHashText, MyhashHeaderText and
 * MyHashMessageText fields. It then copies entries, looked up by fixed keys, onto the Text of menu
 * items, labels, tabs, buttons and combo box item lists. GetSetHeaderCell renames grid columns by
 * their Name. The propertyrefrushlocker flag is held false for the whole relabelling and set true
 * only at the end. refrushDataGridView_VarAssignment fills one row per int, float and bool
 * variable from a dictionary of "value,choice" strings and takes its drop-down choices from the
 * stored message table, so that table must already have been set by Langrefresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MiviVia.ControlModule.Module {
  public partial class ControlModuleClass {
    #region Language

    #region Language Pack

    /// <summary>
    /// 其他语言包标签
    /// </summary>
    public void Langrefresh(System.Collections.Hashtable hashText, System.Collections.Hashtable hashHeaderText, System.Collections.Hashtable hashMessageText) {
      // The change handlers must not write the language texts into the block records, as at
      // start-up, where UI_Init sets propertyrefrushlocker only after the language.
      this.propertyrefrushlocker = false;
      // Each previous table is emptied in place before the new one replaces it, so any other
      // holder of the old instance sees it empty afterwards.
      if (this.MyHashText != null) {
        this.MyHashText.Clear();
      }
      if (this.MyhashHeaderText != null) {
        this.MyhashHeaderText.Clear();
      }
      if (this.MyHashMessageText != null) {
        this.MyHashMessageText.Clear();
      }
      // The message table stored here is the one refrushDataGridView_VarAssignment reads for its
      // default choice and its drop-down entries.
      this.MyHashText = hashText;
      this.MyhashHeaderText = hashHeaderText;
      this.MyHashMessageText = hashMessageText;
      // Hashtable returns null for a missing key, so an absent entry gives the control a null Text
      // rather than an error. A value that is not a string throws InvalidCastException and ends
      // the method before propertyrefrushlocker is set back to true. A null hashText throws here,
      // after the stored tables have already been replaced.
      this.Module_Position.Text = (string)hashText["Module_Position"];
      this.Module_Output.Text = (string)hashText["Module_Output"];
      this.Module_EFG.Text = (string)hashText["Modulet_EFG"];
      this.Module_Track.Text = (string)hashText["Module_Track"];
      this.Module_Pallet.Text = (string)hashText["Module_Pallet"];
      this.Module_DelayorVar.Text = (string)hashText["Module_DelayorVar"];
      this.Module_Client.Text = (string)hashText["Module_Client"];
      this.Module_Recombine.Text = (string)hashText["Module_Recombine"];
      this.Module_Reset.Text = (string)hashText["Module_Reset"];
      this.Module_SerialPort.Text = (string)hashText["Module_SerialPort"];
      this.Module_PythonScript.Text = (string)hashText["Module_PythonScript"];
      this.Module_Pause.Text = (string)hashText["Module_Pause"];
      this.Module_Copy.Text = (string)hashText["Module_Copy"];
      this.Module_Cut.Text = (string)hashText["Module_Cut"];
      this.Modulet_paste.Text = (string)hashText["Modulet_paste"];
      this.Module_delete.Text = (string)hashText["Module_delete"];
      // These labels share keys with the Module_ items above, so one text entry sets both.
      this.label_Copy.Text = (string)hashText["Module_Copy"];
      this.label_Cut.Text = (string)hashText["Module_Cut"];
      this.label_delete.Text = (string)hashText["Module_delete"];
      this.label_template.Text = (string)hashText["Module_SaveTemplate"];
      this.label_property.Text = (string)hashText["Module_property"];

      // The Recombine_ items reuse the keys of the matching Module_ items, so each text shows the
      // same in both places.
      this.Recombine_Module_Position.Text = (string)hashText["Module_Position"];
      this.Recombine_Module_Output.Text = (string)hashText["Module_Output"];
      this.Recombine_Modulet_EFG.Text = (string)hashText["Modulet_EFG"];
      this.Recombine_Module_Pallet.Text = (string)hashText["Module_Pallet"];
      this.Recombine_Module_DelayorVar.Text = (string)hashText["Module_DelayorVar"];
      this.Recombine_Module_Client.Text = (string)hashText["Module_Client"];
      this.Recombine_Module_SerialPort.Text = (string)hashText["Module_SerialPort"];
      this.Recombine_Module_PythonScript.Text = (string)hashText["Module_PythonScript"];
      this.Recombine_Module_Pause.Text = (string)hashText["Module_Pause"];
      this.Recombine_Module_paste.Text = (string)hashText["Modulet_paste"];


      //TabPage 标签
      this.TabPage_Log.Text = (string)hashText["TabPage_Log"];
      this.TabPage_P.Text = (string)hashText["TabPage_P"];
      this.TabPage_IO.Text = (string)hashText["TabPage_IO"];
      this.TabPage_Pa.Text = (string)hashText["TabPage_Pa"];
      this.TabPage_Var.Text = (string)hashText["TabPage_Var"];
      //header标签
      this.DataGridView_P.Text = (string)hashText["DataGridView_P"];
      this.GetSetHeaderCell(this.DataGridView_P, hashHeaderText);
      this.DataGridView_IO.Text = (string)hashText["DataGridView_IO"];
      this.GetSetHeaderCell(this.DataGridView_IO, hashHeaderText);
      this.DataGridView_Pa.Text = (string)hashText["DataGridView_Pa"];
      this.GetSetHeaderCell(this.DataGridView_Pa, hashHeaderText);
      this.DataGridView_Var.Text = (string)hashText["DataGridView_Var"];
      this.GetSetHeaderCell(this.DataGridView_Var, hashHeaderText);
      this.DataGridView_VarAssignment.Text = (string)hashText["DataGridView_VarAssignment"];
      this.GetSetHeaderCell(this.DataGridView_VarAssignment, hashHeaderText);
      //右键菜单1
      this.DataGridView_P_dg_menu_delete.Text = (string)this.MyHashText["DataGridView_P_dg_menu_delete"];
      this.DataGridView_P_dg_menu_insert.Text = (string)hashText["DataGridView_P_dg_menu_insert"];
      this.DataGridView_P_dg_menu_insert_up.Text = (string)hashText["DataGridView_P_dg_menu_insert_up"];
      this.DataGridView_P_dg_menu_insert_down.Text = (string)hashText["DataGridView_P_dg_menu_insert_down"];
      this.DataGridView_P_dg_menu_copy.Text = (string)hashText["DataGridView_P_dg_menu_copy"];
      this.DataGridView_P_dg_menu_parse.Text = (string)this.MyHashText["DataGridView_P_dg_menu_parse"];
      this.DataGridView_P_dg_menu_move.Text = (string)this.MyHashText["DataGridView_P_dg_menu_move"];
      //右键菜单2
      this.DataGridView_IO_dg_menu_AddSystemInput.Text = (string)hashText["DataGridView_IO_dg_menu_AddSystemInput"];
      this.DataGridView_IO_dg_menu_AddSystemOutput.Text = (string)hashText["DataGridView_IO_dg_menu_AddSystemOutput"];
      this.DataGridView_IO_dg_menu_Init.Text = (string)hashText["DataGridView_IO_dg_menu_Init"];
      this.DataGridView_IO_dg_menu_Run.Text = (string)hashText["DataGridView_IO_dg_menu_Run"];
      this.DataGridView_IO_dg_menu_pause.Text = (string)hashText["DataGridView_IO_dg_menu_pause"];
      this.DataGridView_IO_dg_menu_Stop.Text = (string)hashText["DataGridView_IO_dg_menu_Stop"];
      this.DataGridView_IO_dg_menu_Reset.Text = (string)hashText["DataGridView_IO_dg_menu_Reset"];
      this.DataGridView_IO_dg_menu_Initfinish.Text = (string)hashText["DataGridView_IO_dg_menu_Initfinish"];
      this.DataGridView_IO_dg_menu_Error.Text = (string)hashText["DataGridView_IO_dg_menu_Error"];
      this.DataGridView_IO_dg_menu_Beyond_Limit.Text = (string)hashText["DataGridView_IO_dg_menu_Beyond_Limit"];
      this.DataGridView_IO_dg_menu_ProcessState.Text = (string)hashText["DataGridView_IO_dg_menu_ProcessState"];
      //右键菜单3
      this.DataGridView_Pa_dg_menu_delete.Text = (string)hashText["DataGridView_Pa_dg_menu_delete"];
      this.DataGridView_Pa_dg_menu_insert.Text = (string)hashText["DataGridView_Pa_dg_menu_insert"];
      this.DataGridView_Pa_dg_menu_insert_up.Text = (string)hashText["DataGridView_Pa_dg_menu_insert_up"];
      this.DataGridView_Pa_dg_menu_insert_down.Text = (string)hashText["DataGridView_Pa_dg_menu_insert_down"];
      this.DataGridView_Pa_dg_menu_copy.Text = (string)hashText["DataGridView_Pa_dg_menu_copy"];
      this.DataGridView_Pa_dg_menu_parse.Text = (string)hashText["DataGridView_Pa_dg_menu_parse"];
      //右键菜单4
      this.DataGridView_Var_dg_menu_delete.Text = (string)hashText["DataGridView_Var_dg_menu_delete"];
      this.DataGridView_Var_dg_menu_insert.Text = (string)hashText["DataGridView_Var_dg_menu_insert"];
      this.DataGridView_Var_dg_menu_insert_up.Text = (string)hashText["DataGridView_Var_dg_menu_insert_up"];
      this.DataGridView_Var_dg_menu_insert_down.Text = (string)hashText["DataGridView_Var_dg_menu_insert_down"];
      this.DataGridView_Var_dg_menu_copy.Text = (string)hashText["DataGridView_Var_dg_menu_copy"];
      this.DataGridView_Var_dg_menu_parse.Text = (string)hashText["DataGridView_Var_dg_menu_parse"];

      this.RobotType.Text = (string)hashText["RobotType"];
      this.btn_Load.Text = (string)hashText["btn_Load"];
      this.RunlogName.Text = (string)hashText["RunlogName"];
      this.Btn_IO.Text = (string)hashText["Btn_IO"];
      this.logc.Text = (string)hashText["logc"];
      this.Runlogtext.Text = (string)hashText["Runlogtext"];
      this.TCPServer_Enable.Text = (string)hashText["TCPServer_Enable"];
      this.Extendcard.Text = (string)hashText["Extendcard"];
      this.ExtendcardConnect.Text = (string)hashText["ExtendcardConnect"];
      this.SafeArea_Name.Text = (string)hashText["SafeArea_Name"];
      this.SafeArea_Enble.Text = (string)hashText["SafeArea_Enble"];
      this.SafeArea_Stop_Enble.Text = (string)hashText["SafeArea_Stop_Enble"];

      this.Second_Coordinate_System_Offset.Text = (string)hashText["Second_Coordinate_System_Offset"];
      this.Second_Coordinate_System_Offset_Enble.Text = (string)hashText["Second_Coordinate_System_Offset_Enble"];
      this.Robot_Reference_Point_Name.Text = (string)hashText["Robot_Reference_Point_Name"];
      this.PickUp_Point.Text = (string)hashText["PickUp_Point"];
      this.Second_Coordinate_System_Reference_Point_Name.Text = (string)hashText["Second_Coordinate_System_Reference_Point_Name"];


      //Module_position
      this.ModeName.Text = (string)hashText["ModeName"];
      this.StepName.Text = (string)hashText["StepName"];
      this.SpeedName.Text = (string)hashText["SpeedName"];
      this.PositionselectionName.Text = (string)hashText["PositionselectionName"];
      this.HeightOffsetName.Text = (string)hashText["HeightOffsetName"];
      this.Btn_Positionperform.Text = (string)hashText["Btn_Positionperform"];
      this.PalletselectionName.Text = (string)hashText["PalletselectionName"];
      this.PalletPositionIDName.Text = (string)hashText["PalletPositionIDName"];
      this.PalletHeightOffsetName.Text = (string)hashText["PalletHeightOffsetName"];
      this.Btn_OutputClear.Text = (string)hashText["Btn_OutputClear"];
      this.Btn_Palletperform.Text = (string)hashText["Btn_Palletperform"];
      this.PositionName.Text = (string)hashText["PositionName"];
      this.MoveModeName.Text = (string)hashText["MoveModeName"];
      this.TargetpositionName.Text = (string)hashText["TargetpositionName"];
      this.MovePara.Text = (string)hashText["MovePara"];
      this.Rough.Text = (string)hashText["Rough"];
      this.RoughName.Text = (string)hashText["RoughName"];
      this.CheckPoint.Text = (string)hashText["CheckPoint"];
      this.RedressPoint.Text = (string)hashText["RedressPoint"];

      this.PositionClientNme.Text = (string)hashText["PositionClientNme"];
      this.PositionSaveIPandPort.Text = (string)hashText["PositionSaveIPandPort"];
      this.PositionClientConnect.Text = (string)hashText["PositionClientConnect"];
      this.PositionClientManualDebugging_PositionRedress.Text = (string)hashText["PositionClientManualDebugging_PositionRedress"];
      this.PositionRedressExplain.Text = (string)hashText["PositionRedressExplain"];

      this.IsolationsName.Text = (string)hashText["IsolationsName"];
      this.PositionVarAssignmentName.Text = (string)hashText["PositionVarAssignmentName"];
      this.SavePositionVarAssignment.Text = (string)hashText["SavePositionVarAssignment"];
      //Modulle_output
      this.OutputName.Text = (string)hashText["OutputName"];
      this.OutputDelayName.Text = (string)hashText["OutputDelayName"];
      this.OutputSelectName.Text = (string)hashText["OutputSelectName"];
      this.btn_AddOutput.Text = (string)hashText["btn_AddOutput"];
      this.btn_DeleteOutput.Text = (string)hashText["btn_DeleteOutput"];
      this.Outputcheckbox_Mes.Text = (string)hashText["Outputcheckbox_Mes"];
      this.OutputVarAssignmentName.Text = (string)hashText["OutputVarAssignmentName"];
      this.SaveOutputVarAssignment.Text = (string)hashText["SaveOutputVarAssignment"];
      //Module_Pallet
      this.PalletName.Text = (string)hashText["PalletName"];
      this.PalletSelectName.Text = (string)hashText["PalletSelectName"];
      this.PalletMoveModeName.Text = (string)hashText["PalletMoveModeName"];
      this.PalletMovePara.Text = (string)hashText["PalletMovePara"];
      this.liftHeightName.Text = (string)hashText["liftHeightName"];
      this.PerformlogicalName.Text = (string)hashText["PerformlogicalName"];
      // Clearing the items drops any current selection. The two entries are re-added in a fixed
      // order, so an item's index, not its text, stays the same in every language.
      this.Performlogical.Items.Clear();
      this.Performlogical.Items.Add((string)hashText["Performlogicalone"]);
      this.Performlogical.Items.Add((string)hashText["Performlogicaltwo"]);
      this.PalletStartIDName.Text = (string)hashText["PalletStartIDName"];
      this.PalletDownratioName.Text = (string)hashText["PalletDownratioName"];
      this.PalletUpratioName.Text = (string)hashText["PalletUpratioName"];
      this.PalletRedress_CK.Text = (string)hashText["PalletRedress_CK"];

      this.PalletClientNme.Text = (string)hashText["PalletClientNme"];
      this.PalletSaveIPandPort.Text = (string)hashText["PalletSaveIPandPort"];
      this.PalletClientConnect.Text = (string)hashText["PalletClientConnect"];
      this.PalletRedress_Enable.Text = (string)hashText["PalletRedress_Enable"];
      this.PalletArrayID_Enable.Text = (string)hashText["PalletArrayID_Enable"];
      this.PalletClientManualDebugging_PalletRedress.Text = (string)hashText["PalletClientManualDebugging_PalletRedress"];
      this.PalletClientManualDebugging_PalletArrayID.Text = (string)hashText["PalletClientManualDebugging_PalletArrayID"];
      this.PalletRedressExplain.Text = (string)hashText["PalletRedressExplain"];

      this.ExternalControl.Text = (string)hashText["ExternalControl"];

      this.Tabpage_output.Text = (string)hashText["Tabpage_output"];
      this.Tabpage_EFG.Text = (string)hashText["Tabpage_EFG"];

      this.PalletOutputName.Text = (string)hashText["PalletOutputName"];
      this.PalletOutputDelayName.Text = (string)hashText["PalletOutputDelayName"];
      this.PalletOutputSelectName.Text = (string)hashText["PalletOutputSelectName"];
      this.btn_AddPalletOutput.Text = (string)hashText["btn_AddPalletOutput"];
      this.btn_DeletePalletOutput.Text = (string)hashText["btn_DeletePalletOutput"];

      this.PalletEFGName.Text = (string)hashText["PalletEFGName"];
      this.PalletEFGtypeSelect.Text = (string)hashText["PalletEFGtypeSelect"];
      this.PalletEFGtripSelect.Text = (string)hashText["PalletEFGtripSelect"];
      this.PalletEFGDelayName.Text = (string)hashText["PalletEFGDelayName"];

      this.PalletVarAssignmentName.Text = (string)hashText["PalletVarAssignmentName"];
      this.SavePalletVarAssignment.Text = (string)hashText["SavePalletVarAssignment"];
      //Module_EFG
      this.EFGName.Text = (string)hashText["EFGName"];
      this.EFGtypeSelect.Text = (string)hashText["EFGtypeSelect"];
      this.EFGtripSelect.Text = (string)hashText["EFGtripSelect"];
      this.EFGDelayName.Text = (string)hashText["EFGDelayName"];
      this.EFGVarAssignmentName.Text = (string)hashText["EFGVarAssignmentName"];
      this.SaveEFGVarAssignment.Text = (string)hashText["SaveEFGVarAssignment"];

      //Module_Track
      this.Tracktype.Text = (string)hashText["Tracktype"];
      this.SafeHeightName.Text = (string)hashText["SafeHeightName"];
      this.DrawHeightName.Text = (string)hashText["DrawHeightName"];
      this.DrawSpeedName.Text = (string)hashText["DrawSpeedName"];
      this.TrackOutputName.Text = (string)hashText["TrackOutputName"];
      this.TrackOutputDelayName.Text = (string)hashText["TrackOutputDelayName"];
      this.TrackOutputSelectName.Text = (string)hashText["TabPage_P"];
      this.btn_AddTrackOutput.Text = (string)hashText["btn_AddTrackOutput"];
      this.btn_DeleteTrackOutput.Text = (string)hashText["btn_DeleteTrackOutput"];
      this.TrackVarAssignmentName.Text = (string)hashText["TrackVarAssignmentName"];
      this.SaveTrackVarAssignment.Text = (string)hashText["SaveTrackVarAssignment"];

      //Module_DelayorVar
      this.DelayorVarName.Text = (string)hashText["DelayorVarName"];
      this.DelayorVarDelayName.Text = (string)hashText["DelayorVarDelayName"];
      this.DelayorVarVarAssignmentName.Text = (string)hashText["DelayorVarVarAssignmentName"];
      this.SaveDelayorVarVarAssignment.Text = (string)hashText["SaveDelayorVarVarAssignment"];

      this.ArrowName.Text = (string)hashText["ArrowName"];
      this.iflab.Text = (string)hashText["iflab"];
      this.elselab.Text = (string)hashText["elselab"];
      // Rebuilt the same way as Performlogical, but Text is then set to the first entry so the box
      // shows it in the new language rather than a leftover string.
      this.CoordinativeRelation.Items.Clear();
      this.CoordinativeRelation.Items.Add((string)hashText["CoordinativeRelationone"]);
      this.CoordinativeRelation.Items.Add((string)hashText["CoordinativeRelationtwo"]);
      this.CoordinativeRelation.Text = (string)hashText["CoordinativeRelationone"];
      this.btn_addJudgeCondition.Text = (string)hashText["btn_addJudgeCondition"];
      this.btn_addCoordinativeRelation.Text = (string)hashText["btn_addCoordinativeRelation"];
      this.btn_addleftparentheses.Text = (string)hashText["btn_addleftparentheses"];
      this.btn_addrightparentheses.Text = (string)hashText["btn_addrightparentheses"];
      this.btn_clear_righttoleft.Text = (string)hashText["btn_clear_righttoleft"];
      this.btn_clear.Text = (string)hashText["btn_clear"];
      this.checkbox_Mes.Text = (string)hashText["checkbox_Mes"];

      //Module_Client
      this.ClientNme.Text = (string)hashText["ClientNme"];
      this.ClientEnble.Text = (string)hashText["ClientEnble"];
      this.SaveIPandPort.Text = (string)hashText["SaveIPandPort"];
      this.ClientConnect.Text = (string)hashText["ClientConnect"];
      this.RequestTypeName.Text = (string)hashText["RequestTypeName"];
      // Rebuilt like Performlogical; no entry is reselected here.
      this.RequestType.Items.Clear();
      this.RequestType.Items.Add((string)hashText["RequestTypeCoordinates"]);
      this.RequestType.Items.Add((string)hashText["RequestTypeGlobalvars"]);
      this.ClientMoveModeName.Text = (string)hashText["ClientMoveModeName"];
      this.ClientMovePara.Text = (string)hashText["ClientMovePara"];
      this.ClientMoveHandName.Text = (string)hashText["ClientMoveHandName"];
      this.ClientIsolationsName.Text = (string)hashText["ClientIsolationsName"];

      this.ClientMoveSpeedExplain.Text = (string)hashText["ClientMoveSpeedExplain"];
      this.ClientManualDebugging_Position.Text = (string)hashText["ClientManualDebugging_Position"];
      this.SaveClientVarVarAssignment.Text = (string)hashText["SaveClientVarVarAssignment"];
      this.ClientVarPanelExplain.Text = (string)hashText["ClientVarPanelExplain"];
      this.ClientManualDebugging_ClientVar.Text = (string)hashText["ClientManualDebugging_Position"];

      //Module_Reset
      this.RecombineName.Text = (string)hashText["RecombineName"];
      this.ResetName.Text = (string)hashText["ResetName"];
      this.AddResetContent.Text = (string)hashText["AddResetContent"];
      this.ClearResetContent.Text = (string)hashText["ClearResetContent"];
      this.ResetLogic.Text = (string)hashText["ResetLogic"];
      //Module_SerialPort 串口模块
      this.SerialName.Text = (string)hashText["SerialName"];
      this.SerialPort_Name.Text = (string)hashText["SerialPort_Name"];
      this.SerialPortBuadName.Text = (string)hashText["SerialPortBuadName"];
      this.SerialPortDataBitName.Text = (string)hashText["SerialPortDataBitName"];
      this.SerialPortParityName.Text = (string)hashText["SerialPortParityName"];
      this.SerialPortStopBitName.Text = (string)hashText["SerialPortStopBitName"];
      this.SerialPortCycletimeName.Text = (string)hashText["SerialPortCycletimeName"];
      this.Open_SerialPort.Text = (string)hashText["Open_SerialPort"];

      this.SendContentName.Text = (string)hashText["SendContentName"];
      this.CheckRevContentName.Text = (string)hashText["CheckRevContentName"];
      this.LogContentName.Text = (string)hashText["LogContentName"];

      this.MannulDebug.Text = (string)hashText["MannulDebug"];

      //Module_PythonScript
      this.PythonScriptName.Text = (string)hashText["PythonScriptName"];
      this.PythonScriptContentName.Text = (string)hashText["PythonScriptContentName"];
      this.PythonScriptEdit.Text = (string)hashText["PythonScriptEdit"];
      // Re-enables the change handlers only after every label is set. If any earlier line throws,
      // the flag stays false.
      this.propertyrefrushlocker = true;

    }

    /// <summary>
    /// Columns are matched by Name, not by their current HeaderText, so calling this again with
    /// another language still finds them. Columns with no key in the table keep whatever header
    /// they had.
    /// </summary>
    private void GetSetHeaderCell(DataGridView dataGridView, System.Collections.Hashtable hashHeaderText) {
      foreach (DataGridViewColumn item in dataGridView.Columns) {
        if (hashHeaderText.Contains(item.Name)) {
          item.HeaderText = (string)hashHeaderText[item.Name];
        }
      }
    }

    #endregion

    /// <summary>
    /// Rebuilds the grid with one row per int, then per float, then per bool variable, in list
    /// order. Column 0 holds the type-prefixed name, column 1 a typed value and column 2 a combo
    /// box choice. VarDictionary is keyed by that prefixed name and maps to "value,choice".
    /// Example: the entry "int-count" → "5,+1" gives value 5 and choice +1. A variable with no
    /// entry gets an empty value and the VarValue message text.
    /// </summary>
    private void refrushDataGridView_VarAssignment(Dictionary<string, string> VarDictionary) {
      // Every exception inside is swallowed by the empty catch at the end, so a failure leaves the
      // grid partly filled and shows no error. Such failures include a null MyHashMessageText or a
      // stored string without a comma.
      try {
        DataGridView_VarAssignment.Rows.Clear();
        // Columns 1 and 2 are shown and column 3 hidden on every refresh, whatever state earlier
        // calls left them in.
        DataGridView_VarAssignment.Columns[1].Visible = true;
        DataGridView_VarAssignment.Columns[2].Visible = true;
        DataGridView_VarAssignment.Columns[3].Visible = false;
        int rowCount = 0;
        // In this first block the loop index is both the list index and the row index. That holds
        // because Clear leaves no data rows before the first Add.
        for (int i = 0; i < this.GetintList().Count; i++) {
          this.DataGridView_VarAssignment.Rows.Add();
          // The type prefix is part of the dictionary key, so an int and a float with the same
          // name are looked up separately.
          DataGridView_VarAssignment.Rows[i].Cells[0].Value = ("int-" + this.GetintList()[i].name);
          // Setting ValueType makes the value cell hold and edit an int; each block sets its own
          // type here.
          DataGridView_VarAssignment.Rows[i].Cells[1].ValueType = typeof(int);
          if (VarDictionary.ContainsKey("int-" + this.GetintList()[i].name)) {
            // The stored string is split on commas: part 0 is the value and part 1 is the combo
            // choice. A string with no comma has no part 1, so reading s[1] throws and the catch
            // ends the whole refresh.
            string[] s = VarDictionary["int-" + this.GetintList()[i].name].Split(new char[] { ',' });
            int result = 0;
            // Part 0 is written only when it is neither the text "null" nor empty and it parses;
            // otherwise column 1 stays empty. For "5,+1" the cell gets 5. For "abc,+1" or
            // "null,+1" it stays unset while column 2 still gets "+1".
            if (s[0] != "null" && s[0] != string.Empty && s[0] != "" && int.TryParse(s[0], out result)) { DataGridView_VarAssignment.Rows[i].Cells[1].Value = int.Parse(s[0]); }
            DataGridView_VarAssignment.Rows[i].Cells[2].Value = s[1];
          } else {
            DataGridView_VarAssignment.Rows[i].Cells[1].Value = null;
            // With no saved entry the value is cleared and the choice defaults to the VarValue
            // message text, which is one of the items added just below.
            DataGridView_VarAssignment.Rows[i].Cells[2].Value = (string)this.MyHashMessageText["VarValue"];
          }
          // The items are set after the value. Int rows offer the two message texts plus the
          // literal "+1" and "-1"; float and bool rows get only the two message texts.
          DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)this.DataGridView_VarAssignment.Rows[i].Cells[2];
          cmb.Items.Clear();
          cmb.Items.AddRange((string)this.MyHashMessageText["NotVarValue"], (string)this.MyHashMessageText["VarValue"], "+1", "-1");
        }
        // The -1 leaves out the trailing new-row placeholder, so rowCount is the number of int
        // rows and becomes the first float row index. For example, 3 int rows give RowCount 4, and
        // floats start at row 3. This offset is right only while the grid shows that placeholder
        // row.
        rowCount = DataGridView_VarAssignment.RowCount - 1;
        // i runs over row indices and i - rowCount indexes the float list. With 3 int rows and 2
        // floats, rows 3 and 4 take list items 0 and 1.
        for (int i = rowCount; i < this.GetfloatList().Count + rowCount; i++) {
          this.DataGridView_VarAssignment.Rows.Add();
          DataGridView_VarAssignment.Rows[i].Cells[0].Value = ("float-" + this.GetfloatList()[i - rowCount].name);
          DataGridView_VarAssignment.Rows[i].Cells[1].ValueType = typeof(float);
          if (VarDictionary.ContainsKey("float-" + this.GetfloatList()[i - rowCount].name)) {
            string[] s = VarDictionary["float-" + this.GetfloatList()[i - rowCount].name].Split(new char[] { ',' });
            float result = 0;
            // Same rule as the int block. float.TryParse and float.Parse both use the current
            // culture, so the decimal separator in the stored text must match it.
            if (s[0] != "null" && s[0] != string.Empty && s[0] != "" && float.TryParse(s[0], out result)) { DataGridView_VarAssignment.Rows[i].Cells[1].Value = float.Parse(s[0]); }
            DataGridView_VarAssignment.Rows[i].Cells[2].Value = s[1];
          } else {
            // A float with no saved entry is treated like an int: empty value and the VarValue
            // choice.
            DataGridView_VarAssignment.Rows[i].Cells[1].Value = null;
            DataGridView_VarAssignment.Rows[i].Cells[2].Value = (string)this.MyHashMessageText["VarValue"];
          }
          DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)this.DataGridView_VarAssignment.Rows[i].Cells[2];
          cmb.Items.Clear();
          cmb.Items.AddRange((string)this.MyHashMessageText["NotVarValue"], (string)this.MyHashMessageText["VarValue"]);
        }
        // Recomputed the same way after the float block, so bool rows start right after the last
        // float row.
        rowCount = DataGridView_VarAssignment.RowCount - 1;
        for (int i = rowCount; i < this.GetBoolList().Count + rowCount; i++) {
          this.DataGridView_VarAssignment.Rows.Add();
          // Bool rows use the bool- prefix, so dictionary keys need that same prefix to match.
          DataGridView_VarAssignment.Rows[i].Cells[0].Value = ("bool-" + this.GetBoolList()[i - rowCount].name);
          DataGridView_VarAssignment.Rows[i].Cells[1].ValueType = typeof(bool);
          if (VarDictionary.ContainsKey("bool-" + this.GetBoolList()[i - rowCount].name)) {
            string[] s = VarDictionary["bool-" + this.GetBoolList()[i - rowCount].name].Split(new char[] { ',' });
            bool result = false;
            // bool.TryParse accepts only True or False, in any letter case and with surrounding
            // white space. Other text, such as 1, leaves the cell empty.
            if (s[0] != "null" && s[0] != string.Empty && s[0] != "" && bool.TryParse(s[0], out result)) { DataGridView_VarAssignment.Rows[i].Cells[1].Value = bool.Parse(s[0]); }
            DataGridView_VarAssignment.Rows[i].Cells[2].Value = s[1];
          } else {
            DataGridView_VarAssignment.Rows[i].Cells[1].Value = null;
            DataGridView_VarAssignment.Rows[i].Cells[2].Value = (string)this.MyHashMessageText["VarValue"];
          }
          DataGridViewComboBoxCell cmb = (DataGridViewComboBoxCell)this.DataGridView_VarAssignment.Rows[i].Cells[2];
          cmb.Items.Clear();
          // Bool rows, like float rows, get only the two message-text choices.
          cmb.Items.AddRange((string)this.MyHashMessageText["NotVarValue"], (string)this.MyHashMessageText["VarValue"]);
        }
      } catch {
      }
    }

    #endregion
  }
}
