/*
 * Executes one node of the drawn flow chart on the run thread and returns the id of the node to
 * run next. RunMoubleUnit picks the node kind from the ending of the label id, then finds that
 * node's property object in the matching list. It drives whatever the node describes: robot moves,
 * digital outputs, the gripper, a serial port, a script or a nested sub-process. Last, it follows
 * the arrow whose tail is this label to choose the next id. Sub-process and reset nodes call
 * RunMoubleUnit again for each node inside them, so calls nest. Around each step the label is
 * painted blue and then orange-red through the UI thread under locker_refresh, and in debug mode
 * the run waits on myResetEvent; shared state such as publicVarDictionary, pindexDictionary and
 * layerDictionary persists between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime;
using System.Reflection;
using System.Threading;
using System.IO;
using Microsoft.VisualBasic;
using CSharpGL;

using MiviVia.ControlModule.ModuleProperty;
using MiviVia.Baseclass;
using System.Windows.Forms.DataVisualization.Charting;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        //run one module and judge condition and end or a logic
        private string RunMoubleUnit(string labelid)
        {
            // e is the value returned at the end, and only the arrow section at the bottom sets it
            // to a next label id. Some branches return early instead: a rejected property returns
            // "error", RC and RL return "" when their sub-process stops before its end, and RL
            // returns "Reset Finished" when Reset_Flag is set. Every early return skips the arrow
            // lookup. labelid must be non-empty, and at least two characters long to reach the
            // two-letter suffix tests, because Remove is called with Length - 1 or Length - 2
            // outside any try.
            string e = string.Empty;
            //enter runexcutemodule
            if (labelid.Remove(0, labelid.Length - 1) == "P")//performance point
            {
                // Remove(0, Length - 1) drops all but the last character, so any id ending in "P"
                // takes this branch. Any exception inside the try, such as a null P_Instance when
                // no property has this id, is caught and dropped. Control then goes on to the
                // arrow lookup at the end of the method.
                try
                {
                    //set point running color
                    var P_Instance = Positionpropertylist.Find(t => t.id == labelid);

                    //check positionpoint
                    if (P_Instance.targetposition != null)
                    {
                        // Painting the node blue before it runs. BeginInvoke queues Convert on the
                        // UI thread and returns at once. The RetColor sleep runs while
                        // locker_refresh is still held, so no other paint step guarded by this
                        // lock can start during that time.
                        lock (locker_refresh)
                        {
                            // Split on '-' yields exactly two parts only when the id holds exactly
                            // one '-'. Ids with no '-' or with several take the main-flow path.
                            if (labelid.Split('-').Length == 2)   //only in a subprocesses
                            {
                                if (DebugState)
                                {
                                    // A sub-process node is painted only while DebugState is on,
                                    // on Recombine_Back, using the RecombinationLabel stored in
                                    // RCLListparent under fatherlabelname.
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[P_Instance.fatherlabelname]), Color.Blue);
                                        Debugrun();
                                    }));
                                    // The sleep gives the UI thread RetColor ms to handle the
                                    // queued paint before the move below starts.
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                // A main-flow node is painted whatever the debug state, on
                                // DrawCon, using the PositionLabel stored in TLPListparent under
                                // fatherlabelname.
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[P_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }

                        //conduct compulsorily second system offset
                        Position P_target = P_Instance.targetposition.Clone() as Position;
                        // Every adjustment below goes to P_target, the object returned by Clone,
                        // and not to targetposition. When the first StartorEndpropertylist entry
                        // has the second coordinate offset on, its Offset_Coordinate is subtracted
                        // from x, y and z, and r is left unchanged. Example: x 250 with
                        // Offset_Coordinate[0] 50 gives 200. An empty StartorEndpropertylist
                        // throws here, and the catch drops it.
                        if (StartorEndpropertylist[0].Second_Coordinate_System_Offset_Enble)
                        {
                            //do not convert the offset
                            P_target.x -= StartorEndpropertylist[0].Offset_Coordinate[0];
                            P_target.y -= StartorEndpropertylist[0].Offset_Coordinate[1];
                            P_target.z -= StartorEndpropertylist[0].Offset_Coordinate[2];
                        }

                        // With Redresspoint set, the server is asked for a correction. A false
                        // return from Request_PointRedress, or a nonzero Response_State
                        // afterwards, logs a message and calls Btn_End_Click. This method does not
                        // return after those calls, so the success log and the addition of
                        // PointRedressArry below still run in this call.
                        if (P_Instance.Redresspoint)  //conduct pointredress
                        {
                            print_log(((string)MyHashMessageText["ClientRequest"] + "-PointRedress"));
                            if (!P_Instance.Request_PointRedress())   //request
                            {
                                print_log(((string)MyHashMessageText["RequestPointRedress"]));
                                //match end button click
                                Btn_End_Click(btn_end, new EventArgs());
                            }
                            // Response_State values 1 to 4 each log their own message from
                            // MyHashMessageText. Any other nonzero value logs nothing before
                            // Btn_End_Click.
                            if (P_Instance.Response_State != 0)  //request failure
                            {
                                switch (P_Instance.Response_State)
                                {
                                    case 1:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorone"]));
                                        break;
                                    case 2:
                                        print_log(((string)MyHashMessageText["ClientResponseErrortwo"]));
                                        break;
                                    case 3:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorthree"]));
                                        break;
                                    case 4:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorfour"]));
                                        break;
                                }
                                 //match end button click
                                Btn_End_Click(btn_end, new EventArgs());
                            }
                            //success and conduct pointredress
                            print_log(P_Instance.msg);
                            // PointRedressArry is read as x, y, z, r in that order and is added
                            // after the offset has been subtracted. Example: x 250, offset 50,
                            // correction 1.5 gives 201.5. The array needs at least four entries.
                            print_log(((string)MyHashMessageText["ServerResponseSuccess"]));

                            //add point redress
                            P_target.x += P_Instance.PointRedressArry[0];
                            P_target.y += P_Instance.PointRedressArry[1];
                            P_target.z += P_Instance.PointRedressArry[2];
                            P_target.r += P_Instance.PointRedressArry[3];
                        }

                        // Only "MoveL" and "MoveJ" move the robot. Any other MoveMode, or an
                        // Isolations value not listed, makes no move, yet variables are still
                        // refreshed and the node repainted. Each move passes this node's
                        // MoveSpeed, rough flag and checkpoint.
                        switch (P_Instance.MoveMode)
                        {
                            case "MoveL":
                                // Isolations chooses the call order. "XY-Z" calls movL_XY and then
                                // the full movL. "Z-XY" calls movL_Z and then the full movL. "XY"
                                // and "Z" make only their partial call, and "XYZ-R" calls
                                // movL_XYZ_R. robot.get_scara_param runs before each call in the
                                // split cases, but not before "XYZ" or "XYZ-R".
                                switch (P_Instance.Isolations)
                                {
                                    case "XYZ":    //with out isolation
                                        movL(P_target, P_Instance.MoveSpeed, P_Instance.rough, P_Instance.checkpoint);
                                        print_log(("MoveL-" + P_target.name));
                                        break;
                                    case "XY-Z":    
                                        robot.get_scara_param();
                                        movL_XY(P_target, P_Instance.MoveSpeed, P_Instance.rough, P_Instance.checkpoint);  //_xy
                                        print_log(("MoveL-" + P_target.name + "_XY"));

                                        robot.get_scara_param();
                                        movL(P_target, P_Instance.MoveSpeed, P_Instance.rough, P_Instance.checkpoint);
                                        print_log(("MoveL-" + P_target.name));
                                        break;
                                    case "Z-XY":   
                                        robot.get_scara_param();
                                        movL_Z(P_target, P_Instance.MoveSpeed, P_Instance.rough, P_Instance.checkpoint);//_z
                                        print_log(("MoveL-" + P_target.name + "_Z"));

                                        robot.get_scara_param();
                                        movL(P_target, P_Instance.MoveSpeed, P_Instance.rough, P_Instance.checkpoint);
                                        // In "Z-XY" the second call is the full movL, and it is
                                        // logged with the "_XY" suffix.
                                        print_log(("MoveL-" + P_target.name + "_XY"));
                                        break;
                                    case "XY":    
                                        robot.get_scara_param();
                                        movL_XY(P_target, P_Instance.MoveSpeed, P_Instance.rough, P_Instance.checkpoint);  //_xy
                                        print_log(("MoveL-" + P_target.name + "_XY"));
                                        break;
                                    case "Z":    
                                        robot.get_scara_param();
                                        movL_Z(P_target, P_Instance.MoveSpeed, P_Instance.rough, P_Instance.checkpoint);//_z
                                        print_log(("MoveL-" + P_target.name + "_Z"));
                                        break;
                                    case "XYZ-R":    //R axis isolation
                                        movL_XYZ_R(P_target, P_Instance.MoveSpeed, P_Instance.rough, P_Instance.checkpoint);
                                        print_log(("MoveL-XYZ-R-" + P_target.name));
                                        break;
                                }
                                break;
                            case "MoveJ":
                                // The MoveJ cases mirror MoveL with movJ functions, passing the J1
                                // to J4 acceleration ratios as well. They do not call
                                // robot.get_scara_param first.
                                switch (P_Instance.Isolations)
                                {
                                    case "XYZ":    
                                        // rough is a bool for MoveL but is passed to the joint
                                        // moves as 1 for true and 0 for false.
                                        movJ(P_target, P_Instance.MoveSpeed, P_Instance.rough?1:0, P_Instance.checkpoint,P_Instance.J1_acc_ratio,P_Instance.J2_acc_ratio,P_Instance.J3_acc_ratio,P_Instance.J4_acc_ratio);
                                        print_log(("MoveJ-" + P_target.name));
                                        break;
                                    case "XY-Z":     
                                        movJ_XY(P_target, P_Instance.MoveSpeed, P_Instance.rough ? 1 : 0, P_Instance.checkpoint,P_Instance.J1_acc_ratio,P_Instance.J2_acc_ratio,P_Instance.J3_acc_ratio,P_Instance.J4_acc_ratio);  //_xy
                                        print_log(("MoveJ-" + P_target.name + "_XY"));   
                                        movJ(P_target, P_Instance.MoveSpeed, P_Instance.rough ? 1 : 0, P_Instance.checkpoint, P_Instance.J1_acc_ratio, P_Instance.J2_acc_ratio, P_Instance.J3_acc_ratio, P_Instance.J4_acc_ratio);
                                        print_log(("MoveJ-" + P_target.name));          
                                        break;
                                    case "Z-XY":      
                                        movJ_Z(P_target, P_Instance.MoveSpeed, P_Instance.rough ? 1 : 0, P_Instance.checkpoint, P_Instance.J1_acc_ratio, P_Instance.J2_acc_ratio, P_Instance.J3_acc_ratio, P_Instance.J4_acc_ratio);//_z
                                        print_log(("MoveJ-" + P_target.name + "_Z"));       
                                        movJ(P_target, P_Instance.MoveSpeed, P_Instance.rough ? 1 : 0, P_Instance.checkpoint, P_Instance.J1_acc_ratio, P_Instance.J2_acc_ratio, P_Instance.J3_acc_ratio, P_Instance.J4_acc_ratio);
                                        print_log(("MoveJ-" + P_target.name));         
                                        break;
                                    case "XY":       
                                        movJ_XY(P_target, P_Instance.MoveSpeed, P_Instance.rough ? 1 : 0, P_Instance.checkpoint, P_Instance.J1_acc_ratio, P_Instance.J2_acc_ratio, P_Instance.J3_acc_ratio, P_Instance.J4_acc_ratio);  //_xy
                                        print_log(("MoveJ-" + P_target.name + "_XY"));    
                                        break;
                                    case "Z":      
                                        movJ_Z(P_target, P_Instance.MoveSpeed, P_Instance.rough ? 1 : 0, P_Instance.checkpoint, P_Instance.J1_acc_ratio, P_Instance.J2_acc_ratio, P_Instance.J3_acc_ratio, P_Instance.J4_acc_ratio);//_z
                                        print_log(("MoveJ-" + P_target.name + "_Z"));      
                                        break;
                                    case "XYZ-R":      //R axis isolation
                                        movJ_XYZ_R(P_target, P_Instance.MoveSpeed, P_Instance.rough ? 1 : 0, P_Instance.checkpoint, P_Instance.J1_acc_ratio, P_Instance.J2_acc_ratio, P_Instance.J3_acc_ratio, P_Instance.J4_acc_ratio);
                                        print_log(("MoveJ-XYZ-R-" + P_target.name));     
                                        break;
                                }
                                break;
                        }

                        //performance refresh private var 
                        refresh_PublicVar(P_Instance.VarDictionary);
                        //performance refresh public var 
                        Refresh_PublicForWatch();

                        //set point running color
                        //suspend the debug mode
                        if (DebugState)
                            //waitone
                            myResetEvent.WaitOne();

                        // By now refresh_PublicVar has applied this node's VarDictionary, the
                        // watch view has been refreshed, and any debug wait on myResetEvent has
                        // returned. The node is painted OrangeRed under the same sub-process and
                        // debug rules used for blue.
                        lock (locker_refresh)
                        {
                            if (labelid.Split('-').Length == 2)    //only in a subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[P_Instance.fatherlabelname]), Color.OrangeRed);
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[P_Instance.fatherlabelname]), Color.OrangeRed);
                                })); 
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                    }
                    else
                    {
                        // A point without targetposition returns "error" before any paint or
                        // motion, so no arrow is followed from it.
                        return "error";
                    }
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 1) == "O")  //performance Digital output
            {
                // Digital output node, chosen by a last character of "O". It runs only when
                // OutputContent is not empty; otherwise "error" is returned. Exceptions are caught
                // and dropped as in the point branch.
                try
                {
                    //set output running color
                    var O_Instance = Outputpropertylist.Find(t => t.id == labelid);

                    //check output content
                    if (O_Instance.OutputContent != string.Empty)
                    {
                        lock (locker_refresh)
                        {
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[O_Instance.fatherlabelname]), Color.Blue);
                                        Debugrun();
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[O_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }

                        //split output string then execute output
                        string[] output;
                        // OutputContent is a ';'-separated list, and empty pieces, such as the one
                        // after a trailing ';', are skipped. For each piece, the last three
                        // characters are cut off to form the name given to GetDO. Only the last
                        // character sets the state: "1" means on, and anything else means off.
                        // Example: in a 7-character piece ending in "1", the first 4 characters go
                        // to GetDO and the output is switched on.
                        output = O_Instance.OutputContent.Split(';');
                        for (int i = 0; i < output.Length; i++)
                        {
                            if (output[i] == "")
                            {
                                continue;
                            }
                            set_output(GetDO(output[i].Remove(output[i].Length - 3, 3)), (output[i].Remove(0, output[i].Length - 1) == "1" ? 1 : 0) == 1);

                        }
                        //delay
                        System.Threading.Thread.Sleep(O_Instance.Delay);
                        // All outputs in the list are set first, then Delay ms are waited once for
                        // the whole list, then the step is logged with the content and the delay.
                        print_log(string.Format(((string)MyHashMessageText["OutputPerformone"]), O_Instance.OutputContent, O_Instance.Delay.ToString()));

                        // With Checkmes set, the non-empty pieces are joined, each followed by
                        // ';', and shown in a Yes/No box. MessageBox.Show blocks this run thread
                        // until the user answers. Either answer switches every listed output off
                        // and waits 100 ms; only No also calls Btn_End_Click.
                        if (O_Instance.Checkmes == true)
                        {
                            string mesoutput = string.Empty;
                            for (int i = 0; i < output.Length; i++)
                            {
                                if (output[i] == "")
                                {
                                    continue;
                                }
                                mesoutput += output[i].ToString() + ";";

                            }
                            // mesoutput is empty only when every piece was empty. In that case no
                            // box is shown and the outputs stay as they were set.
                            if (mesoutput != "")
                            {
                                // The box text is the Outputtip template filled with the joined
                                // list, and the title comes from Outputtitle.
                                if (MessageBox.Show(string.Format(((string)MyHashMessageText["Outputtip"]), mesoutput), ((string)MyHashMessageText["Outputtitle"]), MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    //reset output
                                    for (int i = 0; i < output.Length; i++)
                                    {
                                        if (output[i] == "")
                                        {
                                            continue;
                                        }
                                        // The reset uses the same name rule as above but always
                                        // passes false, whatever the piece's last character was.
                                        set_output(GetDO(output[i].Remove(output[i].Length - 3, 3)), false);
                                    }
                                    //just sleep to avoid delay
                                    System.Threading.Thread.Sleep(100);
                                    print_log(((string)MyHashMessageText["OutputPerformtwo"]));
                                }
                                else
                                {
                                    //reset output
                                    for (int i = 0; i < output.Length; i++)
                                    {
                                        if (output[i] == "")
                                        {
                                            continue;
                                        }
                                        set_output(GetDO(output[i].Remove(output[i].Length - 3, 3)), false);
                                    }
                                    //just sleep to avoid delay
                                    System.Threading.Thread.Sleep(100);
                                    print_log(((string)MyHashMessageText["OutputPerformtwo"]));
                                    //match end button click
                                    Btn_End_Click(btn_end, new EventArgs());
                                }
                            }
                        }

                        //performance refresh private var 
                        refresh_PublicVar(O_Instance.VarDictionary);
                        //performance refresh public var 
                        Refresh_PublicForWatch();

                        //suspend the debug mode
                        if (DebugState)
                            //waitone
                            myResetEvent.WaitOne();
                        // Repaint to OrangeRed after the output step, with the same sub-process
                        // and debug rules as the blue paint.
                        lock (locker_refresh)
                        {
                            if (labelid.Split('-').Length == 2)    //only in a subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[O_Instance.fatherlabelname]), Color.OrangeRed);
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[O_Instance.fatherlabelname]), Color.OrangeRed);
                                })); 
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                    }
                    else
                    {
                        // Empty OutputContent returns "error" without setting any output.
                        return "error";
                    }
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 2) == "Pa")  //performance pallet module
            {
                // Pallet node, chosen by a "Pa" ending. The Pallet, Executivemode and Movemode
                // must all be set, or "error" is returned. Progress is kept per node in
                // pindexDictionary (point index) and layerDictionary (layer), keyed by labelid, so
                // the next visit to this node continues from where this one stopped. Both
                // dictionaries must already hold labelid, or the indexer throws and the catch
                // drops the exception.
                try
                {
                    //set pallet running color
                    var Pa_Instance = Palletpropertylist.Find(t => t.id == labelid);
                    //check Path redress
                    Pallet P_Pallet = Pa_Instance.Pallet;
                    if (P_Pallet != null
                        && (Pa_Instance.Executivemode != null)
                        && (Pa_Instance.Movemode != null))
                    {
                        //set path runing color
                        lock (locker_refresh)
                        {
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[Pa_Instance.fatherlabelname]), Color.Blue);
                                        Debugrun();
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[Pa_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        // PalletRedress gates two server requests. Palletredress_Enable asks for
                        // an offset in PalletRedressArry, and PalletArrayID_Enable asks for a
                        // point index in PalletArrayID. Each reports failure like the point
                        // redress above, and each logs success after any Btn_End_Click call.
                        if (Pa_Instance.PalletRedress)
                        {
                            if (Pa_Instance.Palletredress_Enable)
                            {
                                print_log(((string)MyHashMessageText["ClientRequest"] + "-PalletRedress"));
                                if (!Pa_Instance.Request_PalletRedress())
                                {
                                    print_log(((string)MyHashMessageText["RequestPalletRedress"]));
                                    //match end button click
                                    Btn_End_Click(btn_end, new EventArgs());
                                }
                                if (Pa_Instance.Response_State != 0)  //request failure
                                {
                                    switch (Pa_Instance.Response_State)
                                    {
                                        case 1:
                                            print_log(((string)MyHashMessageText["ClientResponseErrorone"]));
                                            break;
                                        case 2:
                                            print_log(((string)MyHashMessageText["ClientResponseErrortwo"]));
                                            break;
                                        case 3:
                                            print_log(((string)MyHashMessageText["ClientResponseErrorthree"]));
                                            break;
                                        case 4:
                                            print_log(((string)MyHashMessageText["ClientResponseErrorfour"]));
                                            break;
                                    }
                                    //match end button click
                                    Btn_End_Click(btn_end, new EventArgs());
                                }
                                //success and conduct pointredress
                                print_log(Pa_Instance.msg);
                                print_log(((string)MyHashMessageText["ServerResponseSuccess"]));
                            }
                            // Response_State and msg are read again after Request_PalletArrayID,
                            // so this second check depends on what that request left in them.
                            if (Pa_Instance.PalletArrayID_Enable)
                            {
                                print_log(((string)MyHashMessageText["ClientRequest"] + "-PalletRedressID"));
                                if (!Pa_Instance.Request_PalletArrayID())
                                {
                                    print_log(((string)MyHashMessageText["RequestPalletRedressID"]));
                                    Btn_End_Click(btn_end, new EventArgs());
                                }
                                if (Pa_Instance.Response_State != 0)  //request failure
                                {
                                    switch (Pa_Instance.Response_State)
                                    {
                                        case 1:
                                            print_log(((string)MyHashMessageText["ClientResponseErrorone"]));
                                            break;
                                        case 2:
                                            print_log(((string)MyHashMessageText["ClientResponseErrortwo"]));
                                            break;
                                        case 3:
                                            print_log(((string)MyHashMessageText["ClientResponseErrorthree"]));
                                            break;
                                        case 4:
                                            print_log(((string)MyHashMessageText["ClientResponseErrorfour"]));
                                            break;
                                    }
                                    //match end button click
                                    Btn_End_Click(btn_end, new EventArgs());
                                }
                                //success and conduct PalletRedress
                                print_log(Pa_Instance.msg);
                                print_log(((string)MyHashMessageText["ServerResponseSuccess"]));
                            }
                        }

                        // layeroffset raises every point by whole layers. With Direction 0 it is
                        // LayerDistance times the current layer count from layerDictionary;
                        // otherwise it is LayerDistance times the layers left up to LayerCount.
                        // Example: LayerDistance 20, LayerCount 5 and layer 2 give 40 with
                        // Direction 0 and 60 otherwise.
                        float layeroffset = 0;
                        //calculate offset
                        {
                            if (Pa_Instance.Direction == 0)
                            {
                                layeroffset = Pa_Instance.LayerDistance * layerDictionary[labelid];
                            }
                            else
                            {
                                layeroffset = Pa_Instance.LayerDistance * (Pa_Instance.LayerCount - layerDictionary[labelid]);
                            }
                        }
                        {
                            //get pallet positionlist
                            List<Position> getpalletlist = new List<Position>();
                            // Points are read column by column: the outer loop walks columns i and
                            // the inner loop walks rows j. A point's list index is therefore i *
                            // Rowcount + j, so with Rowcount 3, row 2 of column 1 lands at index
                            // 5. ArryID_Excute, PalletStartID and the stored index in single-point
                            // mode all count in this order.
                            for (int i = 0;i<P_Pallet.Columncount;i++)
                            {
                                for (int j = 0; j < P_Pallet.Rowcount; j++)
                                {
                                    if (P_Pallet.GetPosition(j, i) != null)
                                    {
                                        // Each point is adjusted on its clone in a fixed order.
                                        // The server offset is added to x, y, z and r when both
                                        // PalletRedress and Palletredress_Enable are set. Next the
                                        // second coordinate offset is subtracted from x, y and z.
                                        // Last, layeroffset is added to z. Example: z 10, server z
                                        // 0.5, Offset_Coordinate z 2 and layeroffset 40 give 48.5.
                                        Position pos = P_Pallet.GetPosition(j, i).Clone() as Position;
                                        //pallet redress offset
                                        if (Pa_Instance.PalletRedress && Pa_Instance.Palletredress_Enable)
                                        {
                                            pos.x += Pa_Instance.PalletRedressArry[0];
                                            pos.y += Pa_Instance.PalletRedressArry[1];
                                            pos.z += Pa_Instance.PalletRedressArry[2];
                                            pos.r += Pa_Instance.PalletRedressArry[3];
                                            // The four server offsets are logged once for every
                                            // point they are added to.
                                            print_log((Pa_Instance.PalletRedressArry[0].ToString() + "-" + Pa_Instance.PalletRedressArry[1].ToString() + "-" + Pa_Instance.PalletRedressArry[2].ToString() + "-" + Pa_Instance.PalletRedressArry[3].ToString()));
                                        }
                                        //do not convert the pallet offset
                                        if (StartorEndpropertylist[0].Second_Coordinate_System_Offset_Enble)
                                        {       
                                            //do not convert the offset
                                            pos.x -= StartorEndpropertylist[0].Offset_Coordinate[0];
                                            pos.y -= StartorEndpropertylist[0].Offset_Coordinate[1];
                                            pos.z -= StartorEndpropertylist[0].Offset_Coordinate[2];
                                        }
                                        //layerchange offset
                                        pos.z += layeroffset;
                                        getpalletlist.Add(pos);
                                    }
                                    else
                                    {
                                        // A missing grid point shows a message box and calls
                                        // Btn_End_Click. The point is left out, so the list ends
                                        // up shorter than Rowcount * Columncount.
                                        MessageBox.Show(string.Format(((string)MyHashMessageText["LoadPalletPointtip"]), j.ToString(), i.ToString()));
                                        //match end button click
                                        Btn_End_Click(btn_end, new EventArgs());
                                    }
                                }
                            }
                        //performance pallet pindex array
                            if (Pa_Instance.PalletArrayID_Enable&&Pa_Instance.PalletRedress)
                            {
                                // A server index is accepted only in the range 0 to Count - 1:
                                // with 12 points, 11 is kept and 12 is rejected. An accepted index
                                // replaces this node's stored point index.
                                if (Pa_Instance.PalletArrayID <= getpalletlist.Count - 1 && Pa_Instance.PalletArrayID >= 0)
                                {
                                    pindexDictionary[labelid] = Pa_Instance.PalletArrayID;
                                    print_log("server_pallet_index:" + Pa_Instance.PalletArrayID);
                                }
                                else
                                {
                                    print_log("Pallet ID is beyond range！");
                                    //match end button click
                                    Btn_End_Click(btn_end, new EventArgs());
                                }
                            }
                            //performance
                            if (getpalletlist.Count != Pa_Instance.ArryID_Excute.Count)
                            {
                                // getpalletlist and ArryID_Excute must be the same length, since
                                // ArryID_Excute holds one flag per point saying whether that point
                                // is run.
                                print_log("point number is error");
                                //match end button click
                                Btn_End_Click(btn_end, new EventArgs());
                            }
                            // The stored index is raised to PalletStartID whenever it is at or
                            // below it, so points before the start are never chosen. Example:
                            // start "2" and stored 0 give 2. int.Parse throws on a non-numeric
                            // PalletStartID, and the catch drops the exception.
                            if (pindexDictionary[labelid] <= int.Parse(Pa_Instance.PalletStartID))
                                pindexDictionary[labelid] = int.Parse(Pa_Instance.PalletStartID);
                            // Performlogicalone mode runs one pallet point per visit to this node.
                            // Executivemode is compared with the text MyHashText holds under that
                            // key, not with a fixed string.
                            if (Pa_Instance.Executivemode == ((string)MyHashText["Performlogicalone"]))     //single point circulation performance logic
                            {
                                if (Pa_Instance.Movemode == "MoveL")
                                {                                                        
                                    // The search steps forward to the next point whose
                                    // ArryID_Excute flag is true, wrapping from the last index
                                    // back to PalletStartID. The only exit is the break after a
                                    // point has run, so at least one flag from PalletStartID
                                    // upward must be true. Example: 6 points, start 1, index 4,
                                    // flags for 4 and 5 false and flag 1 true: the index goes 4,
                                    // 5, 1, and point 1 runs.
                                    while (true)
                                    {
                                        if (Pa_Instance.ArryID_Excute[pindexDictionary[labelid]])
                                        {
                                            //lift status
                                            if (!Pa_Instance.isLiftHeight)
                                            {
                                                // Unless isLiftHeight is set, the arm first goes to
                                                // the safe height over the point at full Movespeed,
                                                // with PalletSafeHeight - layeroffset passed as the
                                                // z offset. The same value is used for the lift
                                                // after the work.
                                                movL_z_offset(getpalletlist[pindexDictionary[labelid]], Pa_Instance.PalletSafeHeight - layeroffset, Pa_Instance.Movespeed, false);
                                                print_log(string.Format(((string)MyHashMessageText["PalletPerformone"]), P_Pallet.name, pindexDictionary[labelid]));
                                            }

                                            // The approach runs at Movespeed scaled by Ratio
                                            // percent, with rough off and checkpoint on. Example:
                                            // Movespeed 200 and Ratio 25 give 50.
                                            movL(getpalletlist[pindexDictionary[labelid]], Pa_Instance.Movespeed * (Pa_Instance.Ratio / 100f), false, true);
                                            print_log(string.Format(((string)MyHashMessageText["PalletPerformtwo"]), P_Pallet.name, pindexDictionary[labelid]));
                                            //performance chosen control_module
                                            string[] output;
                                            // PalletOutputContent uses the same ';' list and name
                                            // rule as the output node. Outputs are set only when
                                            // it is not empty, and then Delay ms are waited once
                                            // for the whole list.
                                            output = Pa_Instance.PalletOutputContent.Split(';');
                                            if (output.Length != 0 && Pa_Instance.PalletOutputContent != "")
                                            {
                                                for (int i = 0; i < output.Length; i++)
                                                {
                                                    if (output[i] == "")
                                                    {
                                                        continue;
                                                    }
                                                    set_output(GetDO(output[i].Remove(output[i].Length - 3, 3)), (output[i].Remove(0, output[i].Length - 1) == "1" ? 1 : 0) == 1); //true or false

                                                }
                                                //delay warning:time!=0 or add one delay
                                                System.Threading.Thread.Sleep(Pa_Instance.Delay);
                                                print_log(string.Format(((string)MyHashMessageText["OutputPerformone"]), Pa_Instance.PalletOutputContent, Pa_Instance.Delay.ToString()));

                                            }

                                            //EFG
                                            if (Pa_Instance.EFGType != ""
                                                && Pa_Instance.EFGTrip != "")
                                            {
                                                // EFGType "EFG-8" sends type 8; any other non-empty
                                                // type sends type 20. EFGTrip is parsed as a float
                                                // for both. The EFG-8 log shows the trip times 10,
                                                // so "2.5" logs 25. A 100 ms pause follows the call,
                                                // then EFGDelay ms. float.Parse throws on bad trip
                                                // text, and the catch ends the branch.
                                                if (Pa_Instance.EFGType == "EFG-8")
                                                {
                                                    robot.set_efg_state(8, float.Parse(Pa_Instance.EFGTrip));
                                                    System.Threading.Thread.Sleep(100);
                                                    print_log((string.Format((string)MyHashMessageText["PalletPerformEFG8"], (float.Parse(Pa_Instance.EFGTrip) * 10).ToString())));
                                                }
                                                else
                                                {
                                                    robot.set_efg_state(20, float.Parse(Pa_Instance.EFGTrip));
                                                    System.Threading.Thread.Sleep(100);
                                                    print_log((string.Format((string)MyHashMessageText["PalletPerformEFG20"], Pa_Instance.EFGTrip)));
                                                }
                                                System.Threading.Thread.Sleep(Pa_Instance.EFGDelay);
                                                print_log((string.Format((string)MyHashMessageText["PalletPerformEFGdelay"], Pa_Instance.EFGDelay.ToString())));
                                            }
                                            if (!Pa_Instance.isLiftHeight)
                                            {
                                                // The lift back runs at Movespeed times UpRatio
                                                // percent. Example: Movespeed 200 and UpRatio 50
                                                // give 100.
                                                movL_z_offset(getpalletlist[pindexDictionary[labelid]], Pa_Instance.PalletSafeHeight - layeroffset, Pa_Instance.Movespeed * (Pa_Instance.UpRatio / 100f), false);
                                                print_log(string.Format(((string)MyHashMessageText["PalletPerformthree"]), P_Pallet.name, pindexDictionary[labelid]));
                                            }
                                            break;              //match mode
                                        }
                                        else
                                        {
                                            if (pindexDictionary[labelid] != getpalletlist.Count - 1)
                                                pindexDictionary[labelid]++;
                                            else
                                                pindexDictionary[labelid] = int.Parse(Pa_Instance.PalletStartID);
                                        }
                                    }
                                    //thislayer performance finish and next run condition judge
                                    pindexDictionary[labelid]++;
                                    //layer finish
                                    if(pindexDictionary[labelid] == getpalletlist.Count)
                                    {
                                        // After a point runs, the index moves one past it.
                                        // Reaching Count means the layer is done: the index goes
                                        // to 0, which the next visit raises to PalletStartID, and
                                        // the layer goes up by one, wrapping to 0 after the last
                                        // layer. Example: 6 points, LayerCount 3, point 5 run on
                                        // layer 2: the index becomes 6 and then 0, and the layer
                                        // becomes 3 and then 0.
                                        pindexDictionary[labelid] = 0;

                                        layerDictionary[labelid]++;
                                        //pallet finish
                                        if (layerDictionary[labelid] == Pa_Instance.LayerCount)
                                            layerDictionary[labelid] = 0;
                                    }
                                }
                                else if (Pa_Instance.Movemode == "MoveJ")
                                {
                                    // The MoveJ path repeats the same point search and index and
                                    // layer bookkeeping, using movJ and movJ_z_offset.
                                    while (true)
                                    {
                                        if (Pa_Instance.ArryID_Excute[pindexDictionary[labelid]])
                                        {
                                            //lift status
                                            if (!Pa_Instance.isLiftHeight)
                                            {
                                                movJ_z_offset(getpalletlist[pindexDictionary[labelid]], Pa_Instance.PalletSafeHeight - layeroffset, Pa_Instance.Movespeed, 0, Pa_Instance.J1_acc_ratio, Pa_Instance.J2_acc_ratio, Pa_Instance.J3_acc_ratio, Pa_Instance.J4_acc_ratio);
                                                print_log(string.Format(((string)MyHashMessageText["PalletPerformfour"]), P_Pallet.name, pindexDictionary[labelid]));
                                            }
                                            // Pallet joint moves always pass rough 0, and the
                                            // approach also sets checkpoint true and uses the J1
                                            // to J4 acceleration ratios. Speeds are scaled by
                                            // Ratio and UpRatio exactly as in the MoveL path.
                                            movJ(getpalletlist[pindexDictionary[labelid]], Pa_Instance.Movespeed * (Pa_Instance.Ratio / 100f), 0, true,Pa_Instance.J1_acc_ratio, Pa_Instance.J2_acc_ratio, Pa_Instance.J3_acc_ratio, Pa_Instance.J4_acc_ratio);
                                            print_log(string.Format(((string)MyHashMessageText["PalletPerformfive"]), P_Pallet.name, pindexDictionary[labelid]));
                                            //performance chosen control_module
                                            string[] output;
                                            output = Pa_Instance.PalletOutputContent.Split(';');
                                            if (output.Length != 0 && Pa_Instance.PalletOutputContent != "")
                                            {
                                                for (int i = 0; i < output.Length; i++)
                                                {
                                                    if (output[i] == "")
                                                    {
                                                        continue;
                                                    }
                                                    set_output(GetDO(output[i].Remove(output[i].Length - 3, 3)), (output[i].Remove(0, output[i].Length - 1) == "1" ? 1 : 0) == 1); //true or false

                                                }
                                                //delay warning:time!=0 or add one delay
                                                System.Threading.Thread.Sleep(Pa_Instance.Delay);
                                                print_log(string.Format(((string)MyHashMessageText["OutputPerformone"]), Pa_Instance.PalletOutputContent, Pa_Instance.Delay.ToString()));

                                            }

                                            //EFG
                                            if (Pa_Instance.EFGType != ""
                                                && Pa_Instance.EFGTrip != "")
                                            {
                                                if (Pa_Instance.EFGType == "EFG-8")
                                                {
                                                    robot.set_efg_state(8, float.Parse(Pa_Instance.EFGTrip));
                                                    System.Threading.Thread.Sleep(100);
                                                    print_log((string.Format((string)MyHashMessageText["PalletPerformEFG8"], (float.Parse(Pa_Instance.EFGTrip) * 10).ToString())));
                                                }
                                                else
                                                {
                                                    robot.set_efg_state(20, float.Parse(Pa_Instance.EFGTrip));
                                                    System.Threading.Thread.Sleep(100);
                                                    print_log((string.Format((string)MyHashMessageText["PalletPerformEFG20"], Pa_Instance.EFGTrip)));
                                                }
                                                System.Threading.Thread.Sleep(Pa_Instance.EFGDelay);
                                                print_log((string.Format((string)MyHashMessageText["PalletPerformEFGdelay"], Pa_Instance.EFGDelay.ToString())));
                                            }
                                            if (!Pa_Instance.isLiftHeight)
                                            {
                                                movJ_z_offset(getpalletlist[pindexDictionary[labelid]], Pa_Instance.PalletSafeHeight - layeroffset, Pa_Instance.Movespeed * (Pa_Instance.UpRatio / 100f), 0, Pa_Instance.J1_acc_ratio, Pa_Instance.J2_acc_ratio, Pa_Instance.J3_acc_ratio, Pa_Instance.J4_acc_ratio);
                                                print_log(string.Format(((string)MyHashMessageText["PalletPerformsix"]), P_Pallet.name, pindexDictionary[labelid]));
                                            }
                                            break;              //match mode
                                        }
                                        else
                                        {
                                            if (pindexDictionary[labelid] != getpalletlist.Count - 1)
                                                pindexDictionary[labelid]++;
                                            else
                                                pindexDictionary[labelid] = int.Parse(Pa_Instance.PalletStartID);
                                        }
                                    }
                                    //thislayer performance finish and next run condition judge
                                    pindexDictionary[labelid]++;
                                    //layer finish
                                    if (pindexDictionary[labelid] == getpalletlist.Count)
                                    {
                                        pindexDictionary[labelid] = 0;
                                        //layer finish and next run condition judge
                                        layerDictionary[labelid]++;
                                        //pallet finish
                                        if (layerDictionary[labelid] == Pa_Instance.LayerCount)
                                            layerDictionary[labelid] = 0;
                                    }
                                }

                            }
                            else if (Pa_Instance.Executivemode == ((string)MyHashText["Performlogicaltwo"]))  //each layer circulation performance logic
                            {
                                // Performlogicaltwo mode runs one whole layer per visit. number
                                // counts the positions as they are walked and is raised to
                                // PalletStartID whenever it is at or below it; it then selects the
                                // ArryID_Excute flag that decides whether the current getpos is
                                // run.
                                int number = 0;
                                if (Pa_Instance.Movemode == "MoveL")
                                {     
                                    foreach(Position getpos in getpalletlist)
                                    {
                                        if (number <= int.Parse(Pa_Instance.PalletStartID))
                                            number = int.Parse(Pa_Instance.PalletStartID);
                                        if (Pa_Instance.ArryID_Excute[number])
                                        {
                                            //lift status
                                            if (!Pa_Instance.isLiftHeight)
                                            {
                                                movL_z_offset(getpos, Pa_Instance.PalletSafeHeight - layeroffset, Pa_Instance.Movespeed, false);
                                                print_log(string.Format(((string)MyHashMessageText["PalletPerformone"]), P_Pallet.name, number));
                                            }

                                            // Each position is reached at Movespeed times Ratio
                                            // percent, with the same lift, output and gripper
                                            // steps as single-point mode.
                                            movL(getpos, Pa_Instance.Movespeed * (Pa_Instance.Ratio / 100f), false, true);
                                            print_log(string.Format(((string)MyHashMessageText["PalletPerformtwo"]), P_Pallet.name, number));
                                            //performance chosen control_module
                                            string[] output;
                                            output = Pa_Instance.PalletOutputContent.Split(';');
                                            if (output.Length != 0 && Pa_Instance.PalletOutputContent != "")
                                            {
                                                for (int i = 0; i < output.Length; i++)
                                                {
                                                    if (output[i] == "")
                                                    {
                                                        continue;
                                                    }
                                                    set_output(GetDO(output[i].Remove(output[i].Length - 3, 3)), (output[i].Remove(0, output[i].Length - 1) == "1" ? 1 : 0) == 1); //true or false

                                                }
                                                //delay warning:time!=0 or add one delay
                                                System.Threading.Thread.Sleep(Pa_Instance.Delay);
                                                print_log(string.Format(((string)MyHashMessageText["OutputPerformone"]), Pa_Instance.PalletOutputContent, Pa_Instance.Delay.ToString()));

                                            }

                                            //EFG
                                            if (Pa_Instance.EFGType != ""
                                                && Pa_Instance.EFGTrip != "")
                                            {
                                                // This path calls set_efg_state without the 100 ms
                                                // pause the other three pallet paths use; only
                                                // EFGDelay is waited.
                                                if (Pa_Instance.EFGType == "EFG-8")
                                                {
                                                    robot.set_efg_state(8, float.Parse(Pa_Instance.EFGTrip));
                                                    print_log((string.Format((string)MyHashMessageText["PalletPerformEFG8"], (float.Parse(Pa_Instance.EFGTrip) * 10).ToString())));
                                                }
                                                else
                                                {
                                                    robot.set_efg_state(20, float.Parse(Pa_Instance.EFGTrip));
                                                    print_log((string.Format((string)MyHashMessageText["PalletPerformEFG20"], Pa_Instance.EFGTrip)));
                                                }
                                                System.Threading.Thread.Sleep(Pa_Instance.EFGDelay);
                                                print_log((string.Format((string)MyHashMessageText["PalletPerformEFGdelay"], Pa_Instance.EFGDelay.ToString())));
                                            }
                                            if (!Pa_Instance.isLiftHeight)
                                            {
                                                movL_z_offset(getpos, Pa_Instance.PalletSafeHeight - layeroffset, Pa_Instance.Movespeed * (Pa_Instance.UpRatio / 100f), false);
                                                print_log(string.Format(((string)MyHashMessageText["PalletPerformthree"]), P_Pallet.name, number));
                                            }
                                        }
                                        // number goes up once for each position, whether or not it
                                        // ran. After the loop the layer advances and wraps at
                                        // LayerCount, as in single-point mode. pindexDictionary is
                                        // not used in this mode.
                                        number++;                                                       
                                    }
                                    //performance finish
                                    number = 0;
                                    //layer finish and next run condition judge
                                    layerDictionary[labelid]++;
                                    //pallet finish
                                    if (layerDictionary[labelid] == Pa_Instance.LayerCount)
                                        layerDictionary[labelid] = 0;
                                }
                                else if (((Palletproperty)(Palletpropertylist.Find(t => t.id == labelid))).Movemode == "MoveJ")
                                {
                                    // Movemode for this joint path is read through a fresh Find on
                                    // Palletpropertylist with the same id. The loop then mirrors
                                    // the MoveL loop using joint moves.
                                    foreach (Position getpos in getpalletlist)
                                    {
                                        if (number <= int.Parse(Pa_Instance.PalletStartID))
                                            number = int.Parse(Pa_Instance.PalletStartID);
                                        if (Pa_Instance.ArryID_Excute[number])
                                        {
                                            //lift status
                                            if (!Pa_Instance.isLiftHeight)
                                            {
                                                movJ_z_offset(getpos, Pa_Instance.PalletSafeHeight - layeroffset, Pa_Instance.Movespeed, 0, Pa_Instance.J1_acc_ratio, Pa_Instance.J2_acc_ratio, Pa_Instance.J3_acc_ratio, Pa_Instance.J4_acc_ratio);
                                                print_log(string.Format(((string)MyHashMessageText["PalletPerformfour"]), P_Pallet.name, number));
                                            }
                                            movJ(getpos, Pa_Instance.Movespeed * (Pa_Instance.Ratio / 100f), 0, true, Pa_Instance.J1_acc_ratio, Pa_Instance.J2_acc_ratio, Pa_Instance.J3_acc_ratio, Pa_Instance.J4_acc_ratio);
                                            print_log(string.Format(((string)MyHashMessageText["PalletPerformfive"]), P_Pallet.name, number));
                                            //performance chosen control_module
                                            string[] output;
                                            output = Pa_Instance.PalletOutputContent.Split(';');
                                            if (output.Length != 0 && Pa_Instance.PalletOutputContent != "")
                                            {
                                                for (int i = 0; i < output.Length; i++)
                                                {
                                                    if (output[i] == "")
                                                    {
                                                        continue;
                                                    }
                                                    set_output(GetDO(output[i].Remove(output[i].Length - 3, 3)), (output[i].Remove(0, output[i].Length - 1) == "1" ? 1 : 0) == 1); //true or false

                                                }
                                                //delay warning:time!=0 or add one delay
                                                System.Threading.Thread.Sleep(Pa_Instance.Delay);
                                                print_log(string.Format(((string)MyHashMessageText["OutputPerformone"]), Pa_Instance.PalletOutputContent, Pa_Instance.Delay.ToString()));
                                            }

                                            //EFG
                                            if (Pa_Instance.EFGType != ""
                                                && Pa_Instance.EFGTrip != "")
                                            {
                                                if (Pa_Instance.EFGType == "EFG-8")
                                                {
                                                    robot.set_efg_state(8, float.Parse(Pa_Instance.EFGTrip));
                                                    System.Threading.Thread.Sleep(100);
                                                    print_log((string.Format((string)MyHashMessageText["PalletPerformEFG8"], (float.Parse(Pa_Instance.EFGTrip) * 10).ToString())));
                                                }
                                                else
                                                {
                                                    robot.set_efg_state(20, float.Parse(Pa_Instance.EFGTrip));
                                                    System.Threading.Thread.Sleep(100);
                                                    print_log((string.Format((string)MyHashMessageText["PalletPerformEFG20"], Pa_Instance.EFGTrip)));
                                                }
                                                System.Threading.Thread.Sleep(Pa_Instance.EFGDelay);
                                                print_log((string.Format((string)MyHashMessageText["PalletPerformEFGdelay"], Pa_Instance.EFGDelay.ToString())));
                                            }
                                            if (!Pa_Instance.isLiftHeight)
                                            {
                                                movJ_z_offset(getpos, Pa_Instance.PalletSafeHeight - layeroffset, Pa_Instance.Movespeed * (Pa_Instance.UpRatio / 100f), 0, Pa_Instance.J1_acc_ratio, Pa_Instance.J2_acc_ratio, Pa_Instance.J3_acc_ratio, Pa_Instance.J4_acc_ratio);
                                                print_log(string.Format(((string)MyHashMessageText["PalletPerformsix"]), P_Pallet.name, number));
                                            }
                                        }
                                        number++;
                                    }
                                    //performance finish
                                    number = 0;
                                    //layer finish and next run condition judge
                                    layerDictionary[labelid]++;
                                    //pallet finish
                                    if (layerDictionary[labelid] == Pa_Instance.LayerCount)
                                        layerDictionary[labelid] = 0;
                                }
                            }
                        }

                        //performance refresh private var 
                        refresh_PublicVar(Pa_Instance.VarDictionary);
                        //performance refresh public var 
                        Refresh_PublicForWatch();

                        //set pallet running color
                        //suspend the debug mode
                        if (DebugState)
                            //waitone
                            myResetEvent.WaitOne();
                        //restore drew label color
                        lock (locker_refresh)
                        {
                            // Repaint to OrangeRed once the pallet step, the variable refresh and
                            // any debug wait are done.
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[Pa_Instance.fatherlabelname]), Color.OrangeRed);
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[Pa_Instance.fatherlabelname]), Color.OrangeRed);
                                })); 
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        
                    }
                    else
                    {
                        // A missing Pallet, Executivemode or Movemode returns "error" with nothing
                        // painted or moved.
                        return "error";
                    }
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 1) == "E")  //performance EFG module
            {
                // Gripper node ("E"). It runs only when both EFGTrip and EFGType are non-empty;
                // otherwise "error" is returned.
                try
                {
                    //set efg running color
                    var E_Instance = EFGpropertylist.Find(t => t.id == labelid);
                    if (E_Instance.EFGTrip != string.Empty && E_Instance.EFGType != string.Empty)
                    {
                        lock (locker_refresh)
                        {
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[E_Instance.fatherlabelname]), Color.Blue);
                                        Debugrun();
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[E_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        } 
                        //EFG
                        if (E_Instance.EFGType == "EFG-8")
                        {
                            // For EFG-8, set_efg_state must return 1 and robot.efg_state must read
                            // 1 afterwards. Either failure only shows a blocking message box, and
                            // the node then carries on.
                            int efgresult = robot.set_efg_state(8, float.Parse(E_Instance.EFGTrip));

                            if (efgresult != 1)
                            {
                                MessageBox.Show("EFG error,ret=" + efgresult.ToString());
                            }
                            if (robot.efg_state != 1)
                            {
                                MessageBox.Show("EFG failure");
                            }

                            print_log((string.Format((string)MyHashMessageText["PalletPerformEFG8"], (float.Parse(E_Instance.EFGTrip) * 10).ToString())));
                        }
                        else
                        {
                            // For the other gripper type, return codes 1 and 5 are both accepted
                            // before efg_state is checked.
                            int efgresult = robot.set_efg_state(20, float.Parse(E_Instance.EFGTrip));

                            if (efgresult != 1 && efgresult != 5)
                            {
                                MessageBox.Show("EFG error,ret=" + efgresult.ToString());
                            }
                            if (robot.efg_state != 1)
                            {
                                MessageBox.Show("EFG failure");
                            }
                            print_log((string.Format((string)MyHashMessageText["PalletPerformEFG20"], E_Instance.EFGTrip)));
                        }

                        // Delay ms are waited after the gripper command and before the variables
                        // are refreshed.
                        System.Threading.Thread.Sleep(E_Instance.Delay);
                        print_log((string.Format((string)MyHashMessageText["PalletPerformEFGdelay"], E_Instance.Delay.ToString())));
                        //performance refresh private var 
                        refresh_PublicVar(E_Instance.VarDictionary);
                        //performance refresh public var 
                        Refresh_PublicForWatch();

                        //set efg running color
                        //suspend the debug mode
                        if (DebugState)
                            //waitone
                            myResetEvent.WaitOne();
                        lock (locker_refresh)
                        {
                            //restore drew label color
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[E_Instance.fatherlabelname]), Color.OrangeRed);
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[E_Instance.fatherlabelname]), Color.OrangeRed);
                                })); 
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        
                    }
                    else
                    {
                        // Missing trip or type text returns "error" without any gripper call.
                        return "error";
                    }
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 2) == "DV")  //performance Delay or Variablepropertylist module
            {
                // Delay or variable node ("DV"). Any Delay of zero or more is accepted, and a
                // negative Delay returns "error". With Delay 0 the sleep and its log are skipped,
                // but VarDictionary is still applied, so the node then only sets variables.
                try
                {
                    //set point running color
                    var DV_Instance = DelayorVarpropertylist.Find(t => t.id == labelid);
                    //check delay
                    if (DV_Instance.Delay >= 0)
                    {
                        lock (locker_refresh)
                        {
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[DV_Instance.fatherlabelname]), Color.Blue);
                                        Debugrun();
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[DV_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        if (DV_Instance.Delay > 0)
                        {
                            //delay warning:time!=0 or add one delay
                            System.Threading.Thread.Sleep(DV_Instance.Delay);
                            print_log(string.Format(((string)MyHashMessageText["Delay"]), DV_Instance.Delay.ToString()));
                        }

                        //performance refresh private var 
                        refresh_PublicVar(DV_Instance.VarDictionary);
                        //performance refresh public var 
                        Refresh_PublicForWatch();

                        //suspend the debug mode
                        if (DebugState)
                            //waitone
                            myResetEvent.WaitOne();
                        // Repaint after the delay and variable step, under the usual sub-process
                        // and debug rules.
                        lock (locker_refresh)
                        {
                            //restore drew label color
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[DV_Instance.fatherlabelname]), Color.OrangeRed);
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[DV_Instance.fatherlabelname]), Color.OrangeRed);
                                })); 
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        
                    }
                    else
                    {
                        return "error";
                    }
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 2) == "VC")  //performance Variablecommunicationpropertylist input module
            {
                // Communication node ("VC"). It runs only when Clientenble is set; otherwise
                // "error" is returned. RequestType is compared with texts from MyHashText. A
                // coordinates request moves the robot after the server answers, and a global
                // variables request sends the chosen variables. Any other RequestType sends
                // nothing, but VarDictionary is still applied below.
                try
                {
                    //set visual comunication runing color
                    var VC_Instance = VisualCommunicationpropertylist.Find(t => t.id == labelid);
                    if (VC_Instance.Clientenble)
                    {
                        lock (locker_refresh)
                        {
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[VC_Instance.fatherlabelname]), Color.Blue);
                                        Debugrun();
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[VC_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                })); 
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        //request ways
                        if (VC_Instance.RequestType == ((string)MyHashText["RequestTypeCoordinates"]))
                        {
                            print_log(((string)MyHashMessageText["ClientRequest"] + "-Coordinates"));
                            robot.get_scara_param();
                            // get_scara_param runs first so that robot.x, y, z and rotation hold
                            // the freshly fetched pose. The message is
                            // Request_PointCoordinates_string followed by ",x,y,z,rotation,hand"
                            // and a closing ';'. Example: prefix "A", x 100, y 50, z 0, rotation
                            // 90 and hand 1 give "A,100,50,0,90,1;".
                            string comstr = VC_Instance.Request_PointCoordinates_string + "," + robot.x.ToString() + "," + robot.y.ToString() + "," + robot.z.ToString() + "," + robot.rotation.ToString() + "," + GetHand().ToString() + ";";
                            print_log(comstr);
                            //request server
                            if (!VC_Instance.Request_PointCoordinates(comstr))   //request
                            {
                                print_log(((string)MyHashMessageText["ClientResponse"]));
                                //match end button click
                                Btn_End_Click(btn_end, new EventArgs());
                            }
                            // Failure states are reported as in the point redress. The move below
                            // still runs in this call after Btn_End_Click.
                            if (VC_Instance.Response_State != 0)  //request failure
                            {
                                switch (VC_Instance.Response_State)
                                {
                                    case 1:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorone"]));
                                        break;
                                    case 2:
                                        print_log(((string)MyHashMessageText["ClientResponseErrortwo"]));
                                        break;
                                    case 3:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorthree"]));
                                        break;
                                    case 4:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorfour"]));
                                        break;
                                }
                                //match end button click
                                Btn_End_Click(btn_end, new EventArgs());
                            }
                            //success and conduct point string
                            print_log(VC_Instance.msg);
                            print_log(((string)MyHashMessageText["ServerResponseSuccess"]));

                            // The move goes to VC_Instance.Targetposition at ClientMoveSpeed, with
                            // rough false and checkpoint true for MoveL and rough 0 for MoveJ.
                            // Isolations splits the move as it does for point nodes.
                            switch (VC_Instance.ClientMoveMode)
                            {
                                case "MoveL":
                                    switch (VC_Instance.Isolations)
                                    {
                                        case "XYZ":    //with out isolation
                                            movL(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, false, true);
                                            print_log(("MoveL-" + VC_Instance.Targetposition.name));
                                            break;
                                        case "XY-Z":
                                            robot.get_scara_param();
                                            movL_XY(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, false, true);  //_xy
                                            print_log(("MoveL-" + VC_Instance.Targetposition.name + "_XY"));
                                            
                                            robot.get_scara_param();
                                            movL(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, false, true);
                                            print_log(("MoveL-" + VC_Instance.Targetposition.name));
                                            break;
                                        case "Z-XY":
                                            robot.get_scara_param();
                                            movL_Z(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, false, true);//_z
                                            print_log(("MoveL-" + VC_Instance.Targetposition.name + "_Z"));
                                            robot.get_scara_param();
                                            movL(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, false, true);
                                            print_log(("MoveL-" + VC_Instance.Targetposition.name + "_XY"));
                                            break;
                                        case "XY":
                                            robot.get_scara_param();
                                            movL_XY(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, false, true);  //_xy
                                            print_log(("MoveL-" + VC_Instance.Targetposition.name + "_XY"));
                                            break;
                                        case "Z":
                                            robot.get_scara_param();
                                            movL_Z(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, false, true);//_z
                                            print_log(("MoveL-" + VC_Instance.Targetposition.name + "_Z"));
                                            break;
                                        case "XYZ-R":    //R axis isolation
                                            movL_XYZ_R(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, false, true);
                                            print_log(("MoveL-XYZ-R-" + VC_Instance.Targetposition.name));
                                            break;
                                    }
                                    break;
                                case "MoveJ":
                                    switch (VC_Instance.Isolations)
                                    {
                                        case "XYZ":    //with out isolation
                                            movJ(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, 0, true,VC_Instance.J1_acc_ratio,VC_Instance.J2_acc_ratio,VC_Instance.J3_acc_ratio,VC_Instance.J4_acc_ratio);
                                            print_log(("MoveJ-" + VC_Instance.Targetposition.name));
                                            break;
                                        case "XY-Z":
                                            movJ_XY(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, 0, true, VC_Instance.J1_acc_ratio, VC_Instance.J2_acc_ratio, VC_Instance.J3_acc_ratio, VC_Instance.J4_acc_ratio);  //_xy
                                            print_log(("MoveJ-" + VC_Instance.Targetposition.name + "_XY"));
                                            movJ(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, 0, true, VC_Instance.J1_acc_ratio, VC_Instance.J2_acc_ratio, VC_Instance.J3_acc_ratio, VC_Instance.J4_acc_ratio);
                                            print_log(("MoveJ-" + VC_Instance.Targetposition.name));
                                            break;
                                        case "Z-XY":
                                            movJ_Z(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, 0, true, VC_Instance.J1_acc_ratio, VC_Instance.J2_acc_ratio, VC_Instance.J3_acc_ratio, VC_Instance.J4_acc_ratio);//_z
                                            print_log(("MoveJ-" + VC_Instance.Targetposition.name + "_Z"));
                                            movJ(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, 0, true, VC_Instance.J1_acc_ratio, VC_Instance.J2_acc_ratio, VC_Instance.J3_acc_ratio, VC_Instance.J4_acc_ratio);
                                            print_log(("MoveJ-" + VC_Instance.Targetposition.name));
                                            break;
                                        case "XY":
                                            movJ_XY(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, 0, true, VC_Instance.J1_acc_ratio, VC_Instance.J2_acc_ratio, VC_Instance.J3_acc_ratio, VC_Instance.J4_acc_ratio);  //_xy
                                            print_log(("MoveJ-" + VC_Instance.Targetposition.name + "_XY"));
                                            break;
                                        case "Z":
                                            movJ_Z(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, 0, true, VC_Instance.J1_acc_ratio, VC_Instance.J2_acc_ratio, VC_Instance.J3_acc_ratio, VC_Instance.J4_acc_ratio);//_z
                                            print_log(("MoveJ-" + VC_Instance.Targetposition.name + "_Z"));
                                            break;
                                        case "XYZ-R":      //R axis isolation
                                            movJ_XYZ_R(VC_Instance.Targetposition, VC_Instance.ClientMoveSpeed, 0, true, VC_Instance.J1_acc_ratio, VC_Instance.J2_acc_ratio, VC_Instance.J3_acc_ratio, VC_Instance.J4_acc_ratio);
                                            print_log(("MoveJ-XYZ-R-" + VC_Instance.Targetposition.name));
                                            break;
                                    }
                                    break;
                            }

                        }
                        //request var
                        else if (VC_Instance.RequestType == ((string)MyHashText["RequestTypeGlobalvars"]))
                        {
                            print_log(((string)MyHashMessageText["ClientRequest"] + "-GlobalVars"));
                            string publicvarstring = string.Empty;
                            // Each VarDictionary value is split on ','. When field 2 reads "True"
                            // or "true", ",key#value" is appended, taking the value from
                            // publicVarDictionary rather than from the entry. Example: a shared x
                            // holding 5 whose entry's third field is "true" adds ",x#5". If the
                            // key is missing from publicVarDictionary, the lookup throws and the
                            // catch drops the exception.
                            foreach (var getvar in VC_Instance.VarDictionary)
                            {
                                string[] strvar = VC_Instance.VarDictionary[getvar.Key].Split(',');   //string variablename,string variablevalue,string if or not send
                                if (strvar[2] == "True" || strvar[2] == "true")
                                    publicvarstring = publicvarstring + "," + getvar.Key + "#" + publicVarDictionary[getvar.Key];
                            }
                            // The message is Request_GlobalVars_string, then the chosen pairs,
                            // then ';'. With no key chosen it is just the prefix and ';'.
                            string getstr = VC_Instance.Request_GlobalVars_string + publicvarstring + ";";
                            print_log(getstr);
                            //request server
                            if (!VC_Instance.Request_GlobalVars(getstr))   //request
                            {
                                print_log(((string)MyHashMessageText["ClientResponse"]));
                                //match end button click
                                Btn_End_Click(btn_end, new EventArgs());
                            }
                            if (VC_Instance.Response_State != 0)  //request failure
                            {
                                switch (VC_Instance.Response_State)
                                {
                                    case 1:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorone"]));
                                        break;
                                    case 2:
                                        print_log(((string)MyHashMessageText["ClientResponseErrortwo"]));
                                        break;
                                    case 3:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorthree"]));
                                        break;
                                    case 4:
                                        print_log(((string)MyHashMessageText["ClientResponseErrorfour"]));
                                        break;
                                }
                                //match end button click
                                Btn_End_Click(btn_end, new EventArgs());
                            }
                            //success and conduct point string
                            print_log(VC_Instance.msg);
                            print_log(((string)MyHashMessageText["ServerResponseSuccess"]));
                        }

                        //performance server global var
                        string PublicVarchange = "";
                        // This runs for every VC node that passes Clientenble, whatever its
                        // RequestType. Each key already in publicVarDictionary takes field 0 of
                        // its entry unless that field is "null". Keys not in publicVarDictionary
                        // are skipped. Example: entries x "7,..." and y "null,..." set x to 7 and
                        // leave y alone.
                        foreach (string key in VC_Instance.VarDictionary.Keys)
                        {
                            string[] strsplit = VC_Instance.VarDictionary[key].Split(',');   //string variablename,string variablevalue,string if or not send
                            if (publicVarDictionary.ContainsKey(key) && strsplit[0] != "null")
                            {
                                publicVarDictionary[key] = strsplit[0];
                                PublicVarchange = PublicVarchange + key + "[" + strsplit[0] + "]";//get public var change
                            }
                        }
                        // The changes are logged back to back as key[value], for example "x[7]".
                        // Nothing is logged between entries, and an empty line is logged when
                        // nothing changed.
                        print_log(PublicVarchange);

                        //performance refresh public var 
                        Refresh_PublicForWatch();

                        //set point running color
                        //suspend the debug mode
                        if (DebugState)
                            //waitone
                            myResetEvent.WaitOne();
                        //restore drew label color
                        lock (locker_refresh)
                        {
                            if (labelid.Split('-').Length == 2)    //only in the subprocess
                            {
                                if (DebugState)
                                {
                                    this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                    {
                                        Convert(((RecombinationLabel)RCLListparent[VC_Instance.fatherlabelname]), Color.OrangeRed);
                                    }));
                                    System.Threading.Thread.Sleep(RetColor);
                                }
                            }
                            else
                            {
                                this.DrawCon.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((PositionLabel)TLPListparent[VC_Instance.fatherlabelname]), Color.OrangeRed);
                                })); 
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        
                    }
                    else
                    {
                        return "error";
                    }
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 2) == "RC")   //performance Recombination module
            {
                // Sub-process node ("RC"). Its label is always painted on DrawCon, from
                // RCLListparent, without checking '-' or the debug state.
                try
                {
                    //set point running color
                    var RC_Instance = Recombinationpropertylist.Find(t => t.id == labelid);

                    //restore drew label color
                    lock (locker_refresh)
                    {
                        this.DrawCon.BeginInvoke(new System.Action(() =>
                        {
                            Convert(((RecombinationLabel)RCLListparent[RC_Instance.fatherlabelname]), Color.Blue);
                        })); 
                        System.Threading.Thread.Sleep(RetColor);
                    }
                    //recurrent nodes performance
                    string labelneeed = StartorEndpropertylist.Find(t => t.id == labelid).Startid;
                    // The sub-process runs from the Startid of the StartorEndpropertylist entry
                    // that has this same id. Each nested RunMoubleUnit call returns the next id,
                    // and the loop stops on "" or on that entry's Endid. Nested nodes share this
                    // object's state, so pallet indexes and shared variables change just as in the
                    // main flow.
                    do
                    {
                        //recurrence
                        labelneeed = RunMoubleUnit(labelneeed);
                        if (labelneeed == "" || labelneeed == StartorEndpropertylist.Find(t => t.id == labelid).Endid || e == "error")
                            break;
                    }
                    while (true);
                    // Reaching Endid logs the end of the sub-process. Stopping on "" logs an error
                    // and returns "" at once, which skips the final paint and the arrow lookup, so
                    // the caller receives no next node.
                    if (labelneeed == StartorEndpropertylist.Find(t => t.id == labelid).Endid)
                    {
                        print_log(((string)MyHashMessageText["SubprocessEnd"]));
                    }
                    else if (e == "error")
                    {
                        print_log(((string)MyHashMessageText["PropertyError"]));
                    }
                    else
                    {
                        print_log(((string)MyHashMessageText["SubprocessError"]));
                        return "";
                    }

                    //set rc running color
                    //suspend the debug mode
                    if (DebugState)
                        //waitone
                        myResetEvent.WaitOne();
                    //restore drew label color
                    lock (locker_refresh)
                    {
                        this.DrawCon.BeginInvoke(new System.Action(() =>
                        {
                            Convert(((RecombinationLabel)RCLListparent[RC_Instance.fatherlabelname]), Color.OrangeRed);
                        })); 
                        System.Threading.Thread.Sleep(RetColor);
                    }
                }

                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 2) == "RL")   //performance resetlogic module
            {
                // Reset logic node ("RL"). This branch has no try, so exceptions raised directly
                // in it leave RunMoubleUnit.
                var RL_Instance = ResetLogicpropertylist.Find(t => t.id == labelid);
                {
                    // An empty ResetLogicContent returns "error". Otherwise the content names
                    // sub-processes, one position node is collected from each,
                    // FindResetSubprocesses chooses among them, and the chosen sub-process is run
                    // like an RC node.
                    if (RL_Instance.ResetLogicContent != string.Empty)
                    {
                        lock (locker_refresh)
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((ResetLogicLabel)RLListparent[RL_Instance.fatherlabelname]), Color.Blue);
                            })); 
                            System.Threading.Thread.Sleep(RetColor);
                        }

                        //analysis content
                        string[] parameters = RL_Instance.ResetLogicContent.Split(';');
                        Dictionary<string, Position> result = new Dictionary<string, Position>();
                        // Entries are sub-process names, each ended by ';'. The loop stops one
                        // short to skip the empty piece after the last ';'.
                        for (int i = 0; i < parameters.Length - 1; i++)   //remove ""  n-1
                        {
                            // The Recombinationproperty is found by Name, not by id. A name with
                            // no match makes Find return null, and reading .id then throws.
                            string Recombineid = ((Recombinationproperty)(Recombinationpropertylist.Find(t => t.Name == parameters[i]))).id;
                            // The subprocess start is found by the sub-process block's id, the
                            // prefix of the id before '-'.
                            string result_rc = StartorEndpropertylist.Find(t => t.id == Recombineid.Split('-')[0]).Startid;
                            // The walk starts at the sub-process Startid and follows arrows from
                            // tail to head. A head ending in "P" is added to result with its
                            // targetposition and ends the walk through the break below. A head
                            // ending in "END" also ends it, while any other head makes continue go
                            // round again from that head. So each sub-process contributes at most
                            // one entry.
                            do
                            {
                                if (Arrowpropertylist.Find(t => t.tailcorrelationlabelid == result_rc) != null)
                                {
                                    Arrowproperty getresult_rc = (Arrowproperty)Arrowpropertylist.Find(t => t.tailcorrelationlabelid == result_rc);
                                    // The walk also ends when no arrow leaves the current label or
                                    // the arrow has no head.
                                    if (getresult_rc.headcorrelationlabelid != null)
                                    {
                                        result_rc = getresult_rc.headcorrelationlabelid;
                                        if (result_rc.Remove(0, result_rc.Length - 1) == "P")
                                        {
                                            // result.Add throws if two names lead to the same P
                                            // id.
                                            result.Add(result_rc, ((Positionproperty)Positionpropertylist.Find(t => t.id == result_rc)).targetposition);   //add position list
                                        }
                                        else if (result_rc.Remove(0, result_rc.Length - 3) != "END")
                                        {
                                            continue;
                                        }
                                    }
                                }
                                break;
                            }
                            while (true);
                        }
                        // Only the part of FindResetSubprocesses' answer before the first '-' is
                        // kept, and it is used as a StartorEndpropertylist id.
                        string resetlabelid = FindResetSubprocesses(result).Split('-')[0];
                        if (resetlabelid != string.Empty)
                        {
                            // The reset sub-process's Startid and Endid come from the
                            // StartorEndpropertylist entry whose id is resetlabelid. It then runs
                            // node by node until "" or that Endid.
                            string labelneeed = StartorEndpropertylist.Find(t => t.id == resetlabelid).Startid;
                            do
                            {
                                labelneeed = RunMoubleUnit(labelneeed);   //if error then up else then  down
                                if (labelneeed == "" || labelneeed == StartorEndpropertylist.Find(t => t.id == resetlabelid).Endid || e == "error")
                                    break;
                            }
                            while (true);
                            // Reaching Endid logs the end of the reset. Stopping on "" logs an
                            // error and returns "" at once, with no repaint or arrow lookup.
                            if (labelneeed == StartorEndpropertylist.Find(t => t.id == resetlabelid).Endid)
                            {
                                print_log(((string)MyHashMessageText["ResetSubprocessEnd"]));
                            }
                            else if (e == "error")   //stop condition judge
                            {
                                print_log(((string)MyHashMessageText["PropertyError"]));
                            }
                            else
                            {
                                print_log(((string)MyHashMessageText["ResetSubprocessError"]));
                                return "";
                            }
                        }
                        else
                        {
                            // When no reset sub-process is found, a message is logged and
                            // Btn_End_Click is called; the node is still repainted and Reset_Flag
                            // checked below.
                            print_log(((string)MyHashMessageText["ResetSubprocessNull"]));
                            Btn_End_Click(btn_end, new EventArgs());
                        }

                        //set rc running color
                        //suspend the debug mode
                        if (DebugState)
                            //waitone
                            myResetEvent.WaitOne();
                        //restore drew label color
                        lock (locker_refresh)
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((ResetLogicLabel)RLListparent[RL_Instance.fatherlabelname]), Color.OrangeRed);
                            })); 
                            System.Threading.Thread.Sleep(RetColor);
                        }  
                        // When Reset_Flag is set the method returns "Reset Finished" in place of
                        // the arrow's next id, so no arrow is followed from this node.
                        if (Reset_Flag)
                            return ("Reset Finished");   //shut down main process
                    }
                    else
                    {
                        return "error";             //empty reload
                    }
                }
            }
            else if (labelid.Remove(0, labelid.Length - 1) == "S")    //performance serialportpropertylist module
            {
                // Serial node ("S"). Open_SerialPort must return true. If it does, the port
                // reports open and Sendcom is set, then Sendcom is written and a reply is awaited.
                // A failed open or a failed write logs and calls Btn_End_Click; the write failure
                // also closes the port.
                try
                {
                    //set point runing color
                    var S_Instance = Serialpropertylist.Find(t => t.id == labelid);

                    lock (locker_refresh)
                    {
                        if (labelid.Split('-').Length == 2)    //only in the subprocess
                        {
                            if (DebugState)
                            {
                                this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((RecombinationLabel)RCLListparent[S_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        else
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((PositionLabel)TLPListparent[S_Instance.fatherlabelname]), Color.Blue);
                                Debugrun();
                            }));
                            System.Threading.Thread.Sleep(RetColor);
                        }
                    }
                    //open serialport
                    if (S_Instance.Open_SerialPort())
                    {
                        // If Open_SerialPort returns true but m_SerialPort.IsOpen is false,
                        // nothing is sent and nothing is logged.
                        if (S_Instance.m_SerialPort.IsOpen)
                        {
                            // Comparing Sendcom with string.Empty and with "" is the same test. An
                            // empty Sendcom skips both sending and reading.
                            if (S_Instance.Sendcom != string.Empty && S_Instance.Sendcom != "")
                            {
                                print_log(string.Format((string)MyHashMessageText["SerialportSend"], S_Instance.Sendcom));
                                if (S_Instance.write(S_Instance.Sendcom))
                                {
                                    // Each round sleeps Cycletime ms and then reads. t counts only
                                    // the 10 ms wait steps, not Cycletime. Example: with Cycletime
                                    // 50, each empty read takes about 60 ms but adds only 10 to t,
                                    // so t first passes outtime 3000 after 301 empty reads.
                                    int t = 0;
                                    int outtime = 3000;
                                    int waittime = 10;
                                    while (true)
                                    {
                                        System.Threading.Thread.Sleep(S_Instance.Cycletime);
                                        // read() returning "" counts as no reply yet.
                                        string getstr = S_Instance.read();
                                        if (getstr != "")
                                        {
                                            print_log(string.Format((string)MyHashMessageText["SerialportReceive"], getstr));
                                            //close serialport
                                            S_Instance.Close_SerialPort();
                                            // A reply closes the port first and is then compared
                                            // with Checkrev as a whole string. Any difference
                                            // calls Btn_End_Click, and the loop ends either way.
                                            if (getstr != S_Instance.Checkrev)
                                            {
                                                print_log(((string)MyHashMessageText["SerialportReceiveCheck"]));
                                                //match end button click
                                                Btn_End_Click(btn_end, new EventArgs());
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            wait(waittime);
                                            t += waittime;
                                            if (t > outtime)
                                            {
                                                // Past outtime, the timeout is logged, the port is
                                                // closed and Btn_End_Click is called. The loop's
                                                // only exit stays the break after a non-empty read.
                                                print_log((string)MyHashMessageText["SerialportReceiveTimeout"]);
                                                //close serialport
                                                S_Instance.Close_SerialPort();
                                                //match end button click
                                                Btn_End_Click(btn_end, new EventArgs());
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    print_log(((string)MyHashMessageText["SerialportSendFailure"]));
                                    //close serialport
                                    S_Instance.Close_SerialPort();
                                    //match end button click
                                    Btn_End_Click(btn_end, new EventArgs());
                                }
                            }
                        }
                    }
                    else
                    {
                        // A failed open logs and calls Btn_End_Click; the node is still repainted
                        // below.
                        print_log(((string)MyHashMessageText["SerialportOpenFailure"]));
                        //match end button click
                        Btn_End_Click(btn_end, new EventArgs());
                    }
                    //set point runing color
                    //suspend the debug mode
                    if (DebugState)
                        //waitone
                        myResetEvent.WaitOne();
                    lock (locker_refresh)
                    {
                        //restore drew label color
                        if (labelid.Split('-').Length == 2)    //only in the subprocess
                        {
                            if (DebugState)
                            {
                                this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((RecombinationLabel)RCLListparent[S_Instance.fatherlabelname]), Color.OrangeRed);
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        else
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((PositionLabel)TLPListparent[S_Instance.fatherlabelname]), Color.OrangeRed);
                            })); 
                            System.Threading.Thread.Sleep(RetColor);
                        }
                    }
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 2) == "PY")   //performance python module
            {
                // Python script node ("PY"). The script path must exist on disk; otherwise
                // ScriptContentEmpty is logged and Btn_End_Click is called.
                try
                {
                    var PY_Instance = PythonScriptpropertylist.Find(t => t.id == labelid);
                    lock (locker_refresh)
                    {
                        if (labelid.Split('-').Length == 2)    //only in the subprocess
                        {
                            if (DebugState)
                            {
                                this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((RecombinationLabel)RCLListparent[PY_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        else
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((PositionLabel)TLPListparent[PY_Instance.fatherlabelname]), Color.Blue);
                                Debugrun();  
                            }));
                            System.Threading.Thread.Sleep(RetColor);
                        }
                    }                   
                    //load script file path
                    //python performance
                    if (File.Exists(PY_Instance.PythonScriptFilePath))
                    {
                        // The log names the script by the node id plus ".py", not by the path that
                        // is actually run.
                        print_log(string.Format((string)MyHashMessageText["ScriptPerformFilePath"], (PY_Instance.id + ".py")));
                        unsafe
                        {
                            // The path is turned into bytes with Encoding.Default and pinned with
                            // fixed, so its address cannot move while Python_Scripts_Run uses it.
                            // The pointer is valid only inside this block.
                            byte[] who = System.Text.Encoding.Default.GetBytes(PY_Instance.PythonScriptFilePath);
                            fixed (byte* whoishe = who)
                            {
                                //performance python script open file_flag corrects
                                robot.write_eform(0, false);
                                // write_eform(0, false) is sent before the script runs, and
                                // read_efrom(0) is checked afterwards; a value of 1 there counts
                                // as a failed script even when Python_Scripts_Run returned 1.
                                // Writeglobalvar passes the positions, pallets and
                                // publicVarDictionary in before the run.
                                print_log(((string)MyHashMessageText["ScriptPerform"]));
                                //set global paralist
                                PY_Instance.Writeglobalvar(GetPositionList(), GetPalletList(), publicVarDictionary);
                                // Python_Scripts_Run must return 1. Any other value logs a
                                // failure, calls Btn_End_Click and skips reading the variables
                                // back.
                                if (PythonControl.Python_Scripts_Run(whoishe) != 1)
                                {
                                    print_log(((string)MyHashMessageText["ScriptPerformFailure"]));
                                    //match end button click
                                    Btn_End_Click(btn_end, new EventArgs());
                                }
                                else
                                {
                                    // performance python script close file_flag correct 
                                    if (robot.read_efrom(0) == 1)
                                    {
                                        print_log(((string)MyHashMessageText["ScriptPerformFailure"]));
                                        //match end button click
                                        Btn_End_Click(btn_end, new EventArgs());
                                    }
                                    //update global paralist
                                    PY_Instance.updateglobalvar(ref publicVarDictionary);
                                    //performance refresh public var 
                                    Refresh_PublicForWatch();
                                    // updateglobalvar takes publicVarDictionary by ref, so it may
                                    // replace the dictionary object itself; the watch view is
                                    // refreshed from the result.
                                    print_log(((string)MyHashMessageText["ScriptPerformSuccess"]));
                                }

                            }
                        }
                    }
                    else
                    {
                        // A missing script file is logged as empty content and ends the run; the
                        // node is still repainted below.
                        print_log(((string)MyHashMessageText["ScriptContentEmpty"]));
                        //match end button click
                        Btn_End_Click(btn_end, new EventArgs());
                    }
                    //set point runing color
                    //suspend the debug mode
                    if (DebugState)
                        //waitone
                        myResetEvent.WaitOne();
                    lock (locker_refresh)
                    {
                        //restore drew label color
                        if (labelid.Split('-').Length == 2)    //only in the subprocess
                        {
                            if (DebugState)
                            {
                                this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((RecombinationLabel)RCLListparent[PY_Instance.fatherlabelname]), Color.OrangeRed);
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        else
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((PositionLabel)TLPListparent[PY_Instance.fatherlabelname]), Color.OrangeRed);
                            })); 
                            System.Threading.Thread.Sleep(RetColor);
                        }
                    }
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 1) == "T" && labelid.Remove(0, labelid.Length - 2) != "AT")    //performance track module
            {
                // Track node: last character "T" but not ending in "AT". All the work is in
                // Run_Track, and any exception from it is dropped here before the arrow lookup.
                try
                {
                    Run_Track(labelid);
                }
                catch
                {
                }
            }
            else if (labelid.Remove(0, labelid.Length - 2) == "PU")    //performance pausepropertylist module
            {
                // Pause node ("PU"). If Process_thread is running or sleeping/waiting, the run is
                // paused; otherwise only the paint steps happen.
                try
                {
                    //set point runing color
                    var PU_Instance = Pausepropertylist.Find(t => t.id == labelid);

                    lock (locker_refresh)
                    {
                        if (labelid.Split('-').Length == 2)    //only in the subprocess
                        {
                            if (DebugState)
                            {
                                this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((RecombinationLabel)RCLListparent[PU_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        else
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((PositionLabel)TLPListparent[PU_Instance.fatherlabelname]), Color.Blue);
                                Debugrun();
                            }));
                            System.Threading.Thread.Sleep(RetColor);
                        }
                    }
                    //terminal process
                    if (Process_thread.ThreadState == ThreadState.Running ||
                        Process_thread.ThreadState == ThreadState.WaitSleepJoin)
                    {
                        // runsate is set first. Invoke then waits until the UI thread has applied
                        // the Resume text before pause_move is sent. Thread.Suspend stops
                        // Process_thread until Thread.Resume is called on it; if this code runs on
                        // Process_thread, the lines below run only after that.
                        runsate = true;
                        print_log(((string)MyHashMessageText["Pause"]));
                        btn_start.Invoke(new Action(() =>
                        {
                            btn_start.Text = ((string)MyHashText["Resume"]);
                        })); 
                        //controller pause
                        robot.pause_move();
                        Process_thread.Suspend();
                    }

                    //set rc running color
                    //suspend the debug mode
                    if (DebugState)
                        //waitone
                        myResetEvent.WaitOne();
                    lock (locker_refresh)
                    {
                        //restore drew label color
                        if (labelid.Split('-').Length == 2)    //only in the subprocess
                        {
                            if (DebugState)
                            {
                                this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((RecombinationLabel)RCLListparent[PU_Instance.fatherlabelname]), Color.OrangeRed);
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        else
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((PositionLabel)TLPListparent[PU_Instance.fatherlabelname]), Color.OrangeRed);
                            })); 
                            System.Threading.Thread.Sleep(RetColor);
                        }
                    }
                }
                catch
                {
                }
            }
            //relation end connector
            if (Arrowpropertylist.Find(t => t.tailcorrelationlabelid == labelid) != null)
            {
                // Choosing the next step: the first arrow whose tail is labelid decides the return
                // value. This part runs after every branch that did not return early, including
                // one whose exception was caught.
                try
                {
                    Arrowproperty A_Instance = Arrowpropertylist.Find(t => t.tailcorrelationlabelid == labelid);

                    // Here, unlike the modules above, the main-flow side has no RetColor sleep for
                    // either the blue or the orange-red paint, and Debugrun is called only on the
                    // sub-process side.
                    lock (locker_refresh)
                    {
                        //judge color select
                        if (labelid.Split('-').Length == 2)    //only in the subprocess
                        {
                            if (DebugState)
                            {
                                this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((RecombinationLabel)RCLListparent[A_Instance.fatherlabelname]), Color.Blue);
                                    Debugrun();
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        else
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((PositionLabel)TLPListparent[A_Instance.fatherlabelname]), Color.Blue);
                            }));
                        }
                    }

                    // ConditionsContent is the condition text. analysiscondition receives it
                    // together with iselse and Checkmes, and its bool result picks the branch
                    // below.
                    string getcondition = A_Instance.ConditionsContent;
                    bool iselse = false;
                    // The else branch is live only if else is ticked and an else arrow leaves
                    // this arrow's label.
                    if (!A_Instance.elsechecked || (A_Instance.elsechecked && Arrowpropertylist.Find(t => t.tailcorrelationlabelid == A_Instance.labelid) == null))     //condition judge module
                    {
                        iselse = false;
                    }
                    else
                    {
                        iselse = true;
                    }
                    // string.Empty and "" are equal, so this tests only whether the condition text
                    // is non-empty. An empty condition is neither logged nor followed by the 10 ms
                    // pause.
                    if (getcondition != string.Empty || getcondition != "")
                    {
                        print_log(((string)MyHashMessageText["judge"]) + getcondition);
                        System.Threading.Thread.Sleep(10);
                    }
                    // If the condition holds, the next label is the arrow's head, or "" if it has
                    // none. If it fails and else is ticked, the arrow's own label id is returned,
                    // so the else arrow leaving that label is taken next. If it fails without
                    // else, e stays "".
                    if (analysiscondition(getcondition, iselse, A_Instance.Checkmes))
                    {
                        if(A_Instance.headcorrelationlabelid != null)e = A_Instance.headcorrelationlabelid;
                        else e = "";
                    }
                    else
                    {
                        if (A_Instance.elsechecked)
                        {
                            print_log(((string)MyHashMessageText["else"]));
                            if(A_Instance.labelid!=null)e = A_Instance.labelid;
                            else e = "";
                        }
                    }

                    //set point runing color
                    //suspend the debug mode
                    if (DebugState && (getcondition != string.Empty || getcondition != ""))
                        //waitone
                        myResetEvent.WaitOne();
                    // The debug wait before this repaint happens only for an arrow with condition
                    // text, so arrows without one do not pause.
                    lock (locker_refresh)
                    {
                        //restore drew label color
                        if (labelid.Split('-').Length == 2)    //only in the subprocess
                        {
                            if (DebugState)
                            {
                                this.Recombine_Back.BeginInvoke(new System.Action(() =>
                                {
                                    Convert(((RecombinationLabel)RCLListparent[A_Instance.fatherlabelname]), Color.OrangeRed);
                                }));
                                System.Threading.Thread.Sleep(RetColor);
                            }
                        }
                        else
                        {
                            this.DrawCon.BeginInvoke(new System.Action(() =>
                            {
                                Convert(((PositionLabel)TLPListparent[A_Instance.fatherlabelname]), Color.OrangeRed);
                            }));
                        }
                    }
                }

                catch
                {
                }
            }
            else
            {
                // No arrow leaves this label, so "" is returned, which the RC and RL loops above
                // treat as a stop.
                e = "";
            }
            return e;
        }
    }
}
