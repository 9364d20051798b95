/*
 * Wraps robot motion commands and evaluates the text conditions that gate program steps for the
 * control module. Each move helper sets joint accelerations, refreshes the robot's cached pose
 * with get_scara_param, sends a joint or linear move with the speed scaled by the first entry's
 * GlobalSpeedRatio, and passes any return other than 1 to move_adort_process. It can then block in
 * Check_robot_goto_target until the robot reports arrival or a timeout aborts Process_thread.
 * Condition strings go from analysiscondition to Judgecondition, which splits them on two
 * configured separators and combines SingleJudgeConditional results; each term is first broken
 * into kind, name, operator and value by GetConditionalDecompositionContent. The robot object's x,
 * y, z, rotation and angle fields are only current after get_scara_param or get_robot_real_coor,
 * so the readers here refresh them first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using MiviVia.Baseclass;
using System;
using System.Text.RegularExpressions;
using System.Threading;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        /// <summary>
        /// Returns the key of the stored position nearest to the robot's current Cartesian
        /// position, by straight-line distance over x, y and z only (rotation is ignored). Only
        /// points closer than 1000 can be chosen. If the dictionary is empty, no point is that
        /// close, or any step throws, the result is an empty string.
        /// </summary>
        private string FindResetSubprocesses(Dictionary<string, Position> DicP)
        {
            string Approaching_Point = string.Empty;
            // Starting bound: a point at distance 1000 or more never replaces the empty result.
            double distance = 1000;
            try
            {
                foreach (string key in DicP.Keys)
                {
                    // Refreshes robot.x/y/z before each comparison, so every distance is measured
                    // against the latest reported pose.
                    robot.get_scara_param();
                    // Example: the robot is at (0,0,0) and the point is at (30,40,0), which gives
                    // sqrt(900+1600+0) = 50.
                    double distances = Math.Sqrt(Math.Pow(robot.x - DicP[key].x, 2) + Math.Pow(robot.y - DicP[key].y, 2) + Math.Pow(robot.z - DicP[key].z, 2));
                    // Strict comparison: on a tie the key met first in dictionary enumeration
                    // order is kept.
                    if (distance > distances)
                    {
                        distance = distances;
                        Approaching_Point = key.ToString();
                    }
                }
            }
            catch
            {
            }
            // The empty string doubles as "no match" and "failure", so callers cannot tell the two
            // apart.
            return Approaching_Point;
        }

        /// <summary>
        /// Blocks until the controller confirms the robot is within the allowed offset of its
        /// target. First it waits for motion to stop, then it polls is_robot_goto_target. If
        /// confirmation does not come within the timeout, it raises the system error output, logs,
        /// and aborts Process_thread.
        /// </summary>
        private void Check_robot_goto_target()
        {
            waitStop();
            print_log("wait_stop");
            // Sets the arrival tolerance on all four values to 10 before polling. Units and axis
            // mapping are defined by the robot library.
            robot.set_allow_offset_at_target_position(10f, 10f, 10f, 10f);
            // Only the 10 ms waits are added to time, so the timeout fires after 501 failed polls
            // (time reaches 5010 > 5000). With the extra 5 ms sleep in each pass, that is at least
            // about 7.5 seconds of wall time.
            int time = 0;
            int timeout = 5000;
            int delaytime = 10;
            while (true)
            {
                Thread.Sleep(5);
                try
                {
                    // On success, the logged message is formatted with the elapsed count in ms,
                    // which does not include the 5 ms sleeps.
                    if (robot.is_robot_goto_target())
                    {
                        print_log(string.Format((string)MyHashMessageText["CheckPoint"], time.ToString()));
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // A failed query is only printed to the console. The loop keeps polling, and
                    // the failed pass still counts toward the timeout.
                    Console.WriteLine(ex.ToString());
                }
                wait(delaytime);
                time += delaytime;
                if (time > timeout)
                {
                    print_log("error:" + DateTime.Now.ToString());
                    // Signals the failure on the digital output mapped to "System_IO_Error" before
                    // the process thread is stopped.
                    set_output(GetDO("System_IO_Error"), true);
                    print_log((string)MyHashMessageText["CheckPointError"]);
                    wait(100);
                    // The loop is left only by the break above, or by the ThreadAbortException
                    // that Abort raises when this code itself runs on Process_thread.
                    if (Process_thread != null)
                    {
                        // Abort is issued directly only in states where the thread can receive it:
                        // running or blocked in a sleep, wait or join.
                        if (Process_thread.ThreadState == System.Threading.ThreadState.Running || Process_thread.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
                        {
                            Process_thread.Abort();
                        }
                        else if (Process_thread.ThreadState == System.Threading.ThreadState.Suspended || Process_thread.ThreadState == System.Threading.ThreadState.SuspendRequested)
                        {
                            // A suspended thread is resumed first, because .NET Framework refuses
                            // to abort a thread while it is suspended.
                            Process_thread.Resume();
                            Process_thread.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overload for use after a move command has already been sent: ret is the command's return
        /// code, where 1 means accepted. Any other code logs the "Pointno" message and aborts
        /// Process_thread. Unlike the parameterless overload, this one has no null check on
        /// Process_thread.
        /// </summary>
        private void Check_robot_goto_target(int ret)
        {
            if (ret != 1)
            {
                print_log((string)MyHashMessageText["Pointno"]);
                if (Process_thread.ThreadState == System.Threading.ThreadState.Running || Process_thread.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
                {
                    Process_thread.Abort();
                }
                else if (Process_thread.ThreadState == System.Threading.ThreadState.Suspended || Process_thread.ThreadState == System.Threading.ThreadState.SuspendRequested)
                {
                    Process_thread.Resume();
                    Process_thread.Abort();
                }
            }
            else
            {
                // The command was accepted, so fall through to the full stop-and-arrival check.
                Check_robot_goto_target();
            }
        }

        //判断是否重复示教过近的点位
        private bool jude_dis(Position p)
        {
            // True only when the robot's current position is close to p but not on top of it, and
            // the rotation differs strongly.
            bool Rep = false;
            robot.get_scara_param();
            // Straight-line distance over x, y and z between the freshly refreshed robot pose and
            // p.
            double d = Math.Sqrt(Math.Pow(robot.x - p.x, 2) + Math.Pow(robot.y - p.y, 2) + Math.Pow(robot.z - p.z, 2));
            // The window is from 1 (inclusive) to 30 (exclusive). A point under 1 away is treated
            // as the same spot and never flagged. Example: d = 12 qualifies, but d = 0.5 and d =
            // 30 do not.
            if (d < 30 && d >= 1)
            {
                // Example: robot.rotation 170 and p.r 20 differ by 150 > 100, so within the
                // distance window the result is true. With a difference of 100 exactly, it stays
                // false.
                if (Math.Abs(robot.rotation - p.r) > 100)
                {
                    Rep = true;
                }
            }
            return Rep;
        }

        /// <summary>
        /// Common failure path for every move helper when the robot rejects a command. It logs
        /// "Pointno" and then calls the end button's click handler directly, as if the button had
        /// been pressed.
        /// </summary>
        private void move_adort_process()
        {
            print_log((string)MyHashMessageText["Pointno"]);
            Btn_End_Click(btn_end, new EventArgs());
        }

        /// <summary>
        /// Joint-interpolated move to the full pose of p (x, y, z, r and hand). It returns the
        /// controller's code, where 1 means accepted. When ischeckpoint is true, it blocks until
        /// arrival is confirmed.
        /// </summary>
        private int movJ(Position p, float speed, int is_continue, bool ischeckpoint, int J1_acc_ratio, int J2_acc_ratio, int J3_acc_ratio, int J4_acc_ratio)
        {
            // Acceleration ratios must be sent before the move, so that they apply to this
            // command.
            robot.new_set_acc(J1_acc_ratio, J2_acc_ratio, J3_acc_ratio, J4_acc_ratio);
            print_log("set_acc:" + J1_acc_ratio.ToString() + "," + J2_acc_ratio.ToString() + "," + J3_acc_ratio.ToString() + "," + J4_acc_ratio.ToString());
            robot.get_scara_param();
            print_log(p.x.ToString()+"-"+p.y.ToString()+"-"+p.z.ToString()+"-"+p.r.ToString());
            // Speed is scaled globally. Example: speed 50 with GlobalSpeedRatio 0.5 sends 25.
            // StartorEndpropertylist must have at least one entry.
            int ret = robot.new_movej_xyz_lr(p.x, p.y, p.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio, is_continue, p.hand);
            if (ret != 1)
                move_adort_process();
            else
            {
                // The arrival check runs only after an accepted command. With ischeckpoint false,
                // the method returns as soon as the controller accepts the move.
                if (ischeckpoint)
                     Check_robot_goto_target();
            }
            return ret;
        }

        /// <summary>
        /// Two-stage joint move: it first travels to p's x, y and z while keeping the current
        /// rotation, and then applies p.r at that position.
        /// </summary>
        private int movJ_XYZ_R(Position p, float speed, int is_continue, bool ischeckpoint, int J1_acc_ratio, int J2_acc_ratio, int J3_acc_ratio, int J4_acc_ratio)
        {
            robot.new_set_acc(J1_acc_ratio, J2_acc_ratio, J3_acc_ratio, J4_acc_ratio);
            print_log("set_acc:" + J1_acc_ratio.ToString() + "," + J2_acc_ratio.ToString() + "," + J3_acc_ratio.ToString() + "," + J4_acc_ratio.ToString());
            robot.get_scara_param();
            // robot.rotation was refreshed by get_scara_param just above, so the first leg holds
            // the tool's current rotation.
            int ret = robot.new_movej_xyz_lr(p.x, p.y, p.z, robot.rotation, speed * StartorEndpropertylist[0].GlobalSpeedRatio, is_continue, p.hand);
            // ret is overwritten here, so the failure path and the return value reflect only the
            // rotation leg.
            ret = robot.new_movej_xyz_lr(p.x, p.y, p.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio, is_continue, p.hand);
            if (ret != 1)
                move_adort_process();
            else
            {
                if (ischeckpoint)
                    Check_robot_goto_target();
            }
            return ret;
        }

        /// <summary>
        /// Joint move in the horizontal plane. It takes x, y, r and hand from p but keeps the
        /// current height, read from the refreshed robot.z.
        /// </summary>
        private int movJ_XY(Position p, float speed, int is_continue, bool ischeckpoint, int J1_acc_ratio, int J2_acc_ratio, int J3_acc_ratio, int J4_acc_ratio)
        {
            robot.new_set_acc(J1_acc_ratio, J2_acc_ratio, J3_acc_ratio, J4_acc_ratio);
            print_log("set_acc:" + J1_acc_ratio.ToString() + "," + J2_acc_ratio.ToString() + "," + J3_acc_ratio.ToString() + "," + J4_acc_ratio.ToString());
            robot.get_scara_param();
            int ret = robot.new_movej_xyz_lr(p.x, p.y, robot.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio, is_continue, p.hand);
            if (ret != 1)
                move_adort_process();
            else
            {
                if (ischeckpoint)
                    Check_robot_goto_target();
            }
            return ret;
        }

        /// <summary>
        /// Joint move along height only. The current x, y and rotation are reused, and the hand is
        /// set to the one the arm is in now (via GetHand), so the arm configuration does not
        /// change.
        /// </summary>
        private int movJ_Z(Position p, float speed, int is_continue, bool ischeckpoint, int J1_acc_ratio, int J2_acc_ratio, int J3_acc_ratio, int J4_acc_ratio)
        {
            robot.new_set_acc(J1_acc_ratio, J2_acc_ratio, J3_acc_ratio, J4_acc_ratio);
            print_log("set_acc:" + J1_acc_ratio.ToString() + "," + J2_acc_ratio.ToString() + "," + J3_acc_ratio.ToString() + "," + J4_acc_ratio.ToString());
            robot.get_scara_param();
            int ret = robot.new_movej_xyz_lr(robot.x, robot.y, p.z, robot.rotation, speed * StartorEndpropertylist[0].GlobalSpeedRatio, is_continue, GetHand());
            if (ret != 1)
                move_adort_process();
            else
            {
                if (ischeckpoint)
                    Check_robot_goto_target();
            }
            return ret;
        }


        /// <summary>
        /// Same move as movJ, but with no arrival check at all; the caller regains control once the
        /// controller accepts the command.
        /// </summary>
        private int movJ_gd(Position p, float speed, int is_continue, int J1_acc_ratio, int J2_acc_ratio, int J3_acc_ratio, int J4_acc_ratio)
        {
            robot.new_set_acc(J1_acc_ratio, J2_acc_ratio, J3_acc_ratio, J4_acc_ratio);
            print_log("set_acc:" + J1_acc_ratio.ToString() + "," + J2_acc_ratio.ToString() + "," + J3_acc_ratio.ToString() + "," + J4_acc_ratio.ToString());
            robot.get_scara_param();
            int ret = robot.new_movej_xyz_lr(p.x, p.y, p.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio, is_continue, p.hand);
            // Only rejection is handled here. An accepted move returns 1 without waiting.
            if (ret != 1)
                move_adort_process();
            return ret;
        }

        /// <summary>
        /// Joint move to p raised or lowered by z_offset. Example: p.z -50 with z_offset 20 targets
        /// z -30. Unlike the other helpers, there is no ischeckpoint flag: arrival is checked only
        /// for non-continuous moves.
        /// </summary>
        private int movJ_z_offset(Position p, float z_offset, float speed, int is_continue, int J1_acc_ratio, int J2_acc_ratio, int J3_acc_ratio, int J4_acc_ratio)
        {
            robot.new_set_acc(J1_acc_ratio, J2_acc_ratio, J3_acc_ratio, J4_acc_ratio);
            print_log("set_acc:" + J1_acc_ratio.ToString() + "," + J2_acc_ratio.ToString() + "," + J3_acc_ratio.ToString() + "," + J4_acc_ratio.ToString());
            robot.get_scara_param();
            int ret = robot.new_movej_xyz_lr(p.x, p.y, p.z + z_offset, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio, is_continue, p.hand);
            if (ret != 1)
                move_adort_process();
            else
            {
                // A continuous (blended) move is not expected to stop at its target, so verifying
                // arrival only makes sense when is_continue is 0.
                if (is_continue == 0)
                    Check_robot_goto_target();
            }
            return ret;
        }

        /// <summary>
        /// Linear move to the full pose of p. When the move is not continuous, the robot is brought
        /// to rest before the command and again after it, so this line neither blends with the
        /// previous motion nor returns while still moving.
        /// </summary>
        private int movL(Position p, float speed, bool is_continus, bool ischeckpoint)
        {
            // Waiting here ensures any earlier motion has finished before the linear command is
            // issued.
            if (!is_continus)
            {
                robot.wait_stop();
                print_log("wait_stop");
            }
            int ret;
            // Robot types 5 and 20 take their linear moves through Tmovel_xyz; every other type
            // uses movel_xyz. The arguments are the same.
            if (robottype == 5 || robottype == 20)
                ret = robot.Tmovel_xyz(p.x, p.y, p.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            else
                ret = robot.movel_xyz(p.x, p.y, p.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            if (ret != 1)
                move_adort_process();
            else
            {
               // The second wait makes the method return only after the robot has stopped, ahead
               // of the optional arrival check.
               if (!is_continus)
                {
                    robot.wait_stop();
                    print_log("wait_stop");
                }
                if (ischeckpoint)
                    Check_robot_goto_target();
            }
            return ret;
        }

        /// <summary>
        /// Two-stage linear move: it first travels straight to p's position with the current
        /// rotation, and then applies p.r. Only the second command's return code is acted on and
        /// returned.
        /// </summary>
        private int movL_XYZ_R(Position p, float speed, bool is_continus, bool ischeckpoint)
        {
            if (!is_continus)
            {
                robot.wait_stop();
                print_log("wait_stop");
            }
            int ret;
            if (robottype == 5 || robottype == 20)
            {
                robot.get_scara_param();
                // The refresh just above supplies robot.rotation, so the first segment holds the
                // current tool angle.
                ret = robot.Tmovel_xyz(p.x, p.y, p.z, robot.rotation, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
                ret = robot.Tmovel_xyz(p.x, p.y, p.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            }
            else
            {
                robot.get_scara_param();
                ret = robot.movel_xyz(p.x, p.y, p.z, robot.rotation, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
                ret = robot.movel_xyz(p.x, p.y, p.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            }
            if (ret != 1)
                move_adort_process();
            else
            {
                if (!is_continus)
                {
                    robot.wait_stop();
                    print_log("wait_stop");
                }
                if (ischeckpoint)
                    Check_robot_goto_target();
            }
            return ret;
        }

        /// <summary>
        /// Linear move in the horizontal plane to p's x, y and r, keeping the current height.
        /// </summary>
        private int movL_XY(Position p, float speed, bool is_continus, bool ischeckpoint)
        {
            if (!is_continus)
            {
                robot.wait_stop();
                print_log("wait_stop");
            }
            // Refreshing here is what makes robot.z the present height rather than a value from an
            // earlier read.
            robot.get_scara_param();
            int ret;
            if (robottype == 5 || robottype == 20)
                ret = robot.Tmovel_xyz(p.x, p.y, robot.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            else
                ret = robot.movel_xyz(p.x, p.y, robot.z, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            if (ret != 1)
                move_adort_process();
            else
            {
                if (!is_continus)
                {
                    robot.wait_stop();
                    print_log("wait_stop");
                }
                if (ischeckpoint)
                    Check_robot_goto_target();
            }
            return ret;
        }

        /// <summary>
        /// Linear move straight up or down to p.z, reusing the current x, y and rotation.
        /// </summary>
        private int movL_Z(Position p, float speed, bool is_continus, bool ischeckpoint)
        {
            if (!is_continus)
            {
                robot.wait_stop();
                print_log("wait_stop");
            }
            robot.get_scara_param();
            int ret;
            // Same type switch as the other linear moves, with only z taken from p.
            if (robottype == 5 || robottype == 20)
                ret = robot.Tmovel_xyz(robot.x, robot.y, p.z, robot.rotation, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            else
                ret = robot.movel_xyz(robot.x, robot.y, p.z, robot.rotation, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            if (ret != 1)
                move_adort_process();
            else
            {
                if (!is_continus)
                {
                    robot.wait_stop();
                    print_log("wait_stop");
                }
                if (ischeckpoint)
                {
                    Check_robot_goto_target();
                }
            }
            return ret;
        }

        /// <summary>
        /// Linear move to p shifted by z_offset along z. The robot is stopped before and after
        /// non-continuous moves, and arrival is checked only for those.
        /// </summary>
        private int movL_z_offset(Position p, float z_offset, float speed, bool is_continus)
        {
            if (!is_continus)
            {
                robot.wait_stop();
                print_log("wait_stop");
            }
            int ret;
            if (robottype == 5 || robottype == 20)
                ret = robot.Tmovel_xyz(p.x, p.y, p.z + z_offset, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            else
                ret = robot.movel_xyz(p.x, p.y, p.z + z_offset, p.r, speed * StartorEndpropertylist[0].GlobalSpeedRatio);
            if (ret != 1)
                move_adort_process();
            else
            {
               if (!is_continus)
                {
                    robot.wait_stop();
                    print_log("wait_stop");
                }
                // This repeats the continuous-move test above, so the arrival check follows the
                // wait for stop.
                if (!is_continus)
                    Check_robot_goto_target();
            }
            return ret;
        }

        /// <summary>
        /// Returns 1 or -1 from the sign of the second joint angle after a fresh read. An angle of
        /// exactly 0 counts as -1.
        /// </summary>
        public int GetHand()
        {
            //检测当前的机械手情况，默认为右手系 1
            robot.get_scara_param();
            return robot.angle2 > 0 ? 1 : -1;
        }


        /// <summary>
        /// Blocks until the robot reports that it has stopped, and passes on the library's result.
        /// </summary>
        private bool waitStop()
        {
            return robot.wait_stop();
        }

        /// <summary>
        /// Plain sleep on the calling thread. Used as the poll interval in the arrival check.
        /// </summary>
        private void wait(int ms)
        {
            Thread.Sleep(ms);
        }

        /// <summary>
        /// Entry point for step conditions. An empty string counts as satisfied, and any exception
        /// from the evaluation counts as not satisfied.
        /// </summary>
        private bool analysiscondition(string condition, bool Multiplelines, bool check_mes)
        {
            bool FinalResult = false;
            // A missing condition means the step runs unconditionally.
            if (condition.ToString() == string.Empty)
            {
                FinalResult = true;
            }
            else
            {
                try
                {
                    if (Judgecondition(condition, Multiplelines, check_mes))
                        FinalResult = true;
                }
                catch { }
            }
            return FinalResult;
        }

        /// <summary>
        /// Evaluates a condition made of terms joined by two configured separators, read from
        /// MyHashText. Terms are combined strictly left to right, with no precedence. The separator
        /// stored under "CoordinativeRelationtwo" acts as OR and the one under
        /// "CoordinativeRelationone" acts as AND. When Multiplelines is false, the method polls
        /// until the condition holds; otherwise it evaluates once.
        /// </summary>
        private bool Judgecondition(string conditionstr, bool Multiplelines, bool checkmes)
        {
            // Terms are the pieces between separators. Empty pieces are dropped, so a condition
            // made only of separators yields no terms and returns false.
            string[] strarr = conditionstr.Split(new string[] { (string)MyHashText["CoordinativeRelationone"], (string)MyHashText["CoordinativeRelationtwo"] }, StringSplitOptions.RemoveEmptyEntries);
            // allsymbol collects the separators in the order they appear in the text, so
            // allsymbol[i] is the joiner between term i and term i+1.
            ArrayList allsymbol = new ArrayList();
            // The separators are used as regular-expression patterns, so any regex metacharacters
            // in the configured text are interpreted rather than matched literally.
            Regex regexAnd = new Regex((string)MyHashText["CoordinativeRelationtwo"]);
            Regex regexOr = new Regex((string)MyHashText["CoordinativeRelationone"]);
            MatchCollection matchesAnd = regexAnd.Matches(conditionstr);
            MatchCollection matchesOr = regexOr.Matches(conditionstr);
            bool result = false;
            // With at least 2 ms per pass, 500 failed passes take at least about one second before
            // the operator is asked.
            int times = 500;//单次循环重判次数，循环条件次数
            int forcetime = 0;
            string returnmes = string.Empty;
            // This scans every character position and records any separator match that starts
            // there. The nested loops order the separators by position.
            for (int i = 0; i < conditionstr.Length; i++)
            {
                for (int j = 0; j < matchesAnd.Count; j++)
                {
                    if (matchesAnd[j].Index == i)
                    {
                        allsymbol.Add((string)MyHashText["CoordinativeRelationtwo"]);
                    }
                }
                for (int j = 0; j < matchesOr.Count; j++)
                {
                    if (matchesOr[j].Index == i)
                    {
                        allsymbol.Add((string)MyHashText["CoordinativeRelationone"]);
                    }
                }
            }
            try
            {
                // No terms: result keeps its initial false.
                if (strarr.Length == 0)
                {

                }
                else if (strarr.Length == 1)
                {
                    // Single term: this loop repeats while Multiplelines is false, until the term
                    // holds.
                    do
                    {
                        Thread.Sleep(2);
                        if (SingleJudgeConditional(strarr[0], Multiplelines))
                        {
                            result = true;
                            forcetime = 0;
                            break;
                        }
                        else
                        {
                            result = false;
                            // In single-evaluation mode, a false result is returned at once,
                            // without counting or prompting.
                            if (!Multiplelines)
                            {
                                forcetime++;
                                // The counter resets after each prompt, so the operator is asked
                                // again after every further 500 failed passes.
                                if (forcetime >= times)
                                {
                                    forcetime = 0;
                                    //弹出是否继续的对话框
                                    if (checkmes)
                                    {
                                        // Answering No triggers the end button's handler. The
                                        // polling loop has no exit of its own for that answer and
                                        // keeps checking.
                                        if (MessageBox.Show(string.Format((string)MyHashMessageText["JudgeConditiontip"], conditionstr), (string)MyHashMessageText["JudgeConditiontitle"], MessageBoxButtons.YesNo) == DialogResult.No)
                                        {
                                            Btn_End_Click(btn_end, new EventArgs());
                                        }
                                    }
                                }
                            }
                        }

                    } while (!Multiplelines);
                }
                else if (strarr.Length > 1)
                {
                    // Several terms: each pass re-evaluates the whole chain from the first term.
                    do
                    {
                        Thread.Sleep(2);
                        // Left-to-right fold. Example: for "A one B two C", the result is (A and
                        // B) or C.
                        result = SingleJudgeConditional(strarr[0], Multiplelines);
                        for (int i = 0; i < strarr.Length - 1; i++)
                        {
                            // OR joiner: a true result so far stops the chain at once, and the
                            // following term is not evaluated. For example, in "A two B one C"
                            // with A true, the result is true and C is never read.
                            if (allsymbol[i].ToString() == (string)MyHashText["CoordinativeRelationtwo"])
                            {
                                // The || short-circuits, so SingleJudgeConditional for the next
                                // term runs only when the result so far is false.
                                if (result || SingleJudgeConditional(strarr[i + 1], Multiplelines))
                                {
                                    result = true;
                                    break;
                                }
                                else
                                {
                                    result = false;
                                }
                            }
                            else if (allsymbol[i].ToString() == (string)MyHashText["CoordinativeRelationone"])
                            {
                                // AND joiner: the chain continues with the combined value. A false
                                // here can still be rescued by a later OR term.
                                if (result && SingleJudgeConditional(strarr[i + 1], Multiplelines))
                                {
                                    result = true;
                                }
                                else
                                {
                                    result = false;
                                    // On the last joiner, the break changes nothing, because the
                                    // loop would end anyway.
                                    if (i == strarr.Length - 2)
                                    {

                                        break;
                                    }
                                }
                            }
                        }
                        // Only a false result in polling mode keeps the loop going and counts
                        // toward the operator prompt.
                        if (!Multiplelines && !result)
                        {
                            forcetime++;
                            if (forcetime >= times)
                            {
                                forcetime = 0;
                                //弹出是否继续的对话框

                                if (checkmes)
                                {
                                    if (MessageBox.Show(string.Format((string)MyHashMessageText["JudgeConditiontip"], conditionstr), (string)MyHashMessageText["JudgeConditiontitle"], MessageBoxButtons.YesNo) == DialogResult.No)
                                    {
                                        Btn_End_Click(btn_end, new EventArgs());
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A true result, or any result in single-evaluation mode, ends the
                            // loop.
                            break;
                        }

                    } while (!Multiplelines);
                }
            }
            catch
            {
            }
            // Exceptions anywhere above are swallowed, and the last computed result is returned.
            return result;
        }

        /// <summary>
        /// Evaluates one term such as "input-Name==1", "robot-x&gt;100", "robot-hand==left",
        /// "int-count&gt;=5" or "bool-flag==true". The term is first decomposed into [kind, name,
        /// operator, value]. A term that cannot be decomposed, or an unknown kind, evaluates to
        /// false.
        /// </summary>
        private bool SingleJudgeConditional(string condition, bool Multiplelines)
        {
            bool b = false;
            // The decomposition is repeated just below. An empty list means no single recognised
            // operator was found.
            if (GetConditionalDecompositionContent(condition).Count > 0)
            {
                try
                {
                    List<string> RtlistArray = new List<string>();
                    RtlistArray.Clear();
                    RtlistArray = GetConditionalDecompositionContent(condition);
                    // The dispatch uses the text before the first '-'.
                    switch (RtlistArray[0])
                    {
                        case "input":
                            // The IO cases ignore the parsed operator and always test equality,
                            // using the digit at the end of the term.
                            string[] input = condition.Split('-');
                            // Example: for "input-Start==1", getDIName("Start==1") gives the input
                            // number for "Start" and JudgeValue 1. The result is true when io_in
                            // at that number equals 1.
                            if (io_in[getDIName(input[1]).IOnumber] == getDIName(input[1]).JudgeValue)
                            {
                                b = true;
                            }
                            else
                            {
                                b = false;
                            }
                            break;
                        case "output":
                            string[] output = condition.Split('-');
                            if (io_out[getDOName(output[1]).IOnumber] == getDOName(output[1]).JudgeValue)
                            {
                                b = true;
                            }
                            else
                            {
                                b = false;
                            }
                            break;
                        case "robot":
                            string[] robotcoordinates = condition.Split('-');
                            // Only the first character after "robot-" selects the quantity: 'h'
                            // compares the arm's hand, while x, y, z, r, A and a select a
                            // coordinate or joint angle.
                            if (robotcoordinates[1].Remove(1, robotcoordinates[1].Length - 1) == "h")
                            {
                                robot.get_robot_real_coor();
                                string hd = "";
                                // Hand is taken from GetHand (the sign of angle2) and compared as
                                // the literal text "right" or "left" against the value part of the
                                // term.
                                if (GetHand() == 1)
                                {
                                    hd = "right";
                                }
                                else
                                {
                                    hd = "left";
                                }
                                // The operator is ignored for the hand test, so any operator
                                // checks only for a match.
                                if (hd == RtlistArray[3])
                                    b = true;
                                else
                                    b = false;
                            }
                            else
                            {
                                // Marker value: if it survives the switch, no known letter matched
                                // and the term is false.
                                float f = 1234567;
                                switch (robotcoordinates[1].Remove(1, robotcoordinates[1].Length - 1))
                                {
                                    case "x":
                                        robot.get_robot_real_coor();
                                        f = robot.real_x;
                                        break;
                                    case "y":
                                        robot.get_robot_real_coor();
                                        f = robot.real_y;
                                        break;
                                    case "z":
                                        robot.get_robot_real_coor();
                                        f = robot.real_z;
                                        break;
                                    case "r":
                                        robot.get_robot_real_coor();
                                        f = robot.real_rotation;
                                        break;
                                    case "A":
                                        robot.get_robot_real_coor();
                                        f = robot.real_angle1;
                                        break;
                                    case "a":
                                        robot.get_robot_real_coor();
                                        f = robot.real_angle2;
                                        break;
                                }
                                // An unknown axis letter returns false at once rather than falling
                                // through to a comparison.
                                if (f == 1234567)
                                    return false;
                                // The value side is parsed as float on every comparison. Text that
                                // cannot be parsed throws, which the catch below reports. An
                                // operator outside the six listed leaves the term false.
                                if (RtlistArray[2] == "==" && f == float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == ">" && f > float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "<" && f < float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == ">=" && f >= float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "<=" && f <= float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "!=" && f != float.Parse(RtlistArray[3]))
                                    b = true;
                                else
                                    b = false;
                            }
                            break;
                        case "bool":
                            // Public variables are stored as strings under "type-name" keys. A
                            // missing variable leaves the term false. Only equality is tested for
                            // bool, whatever the operator.
                            if (publicVarDictionary.ContainsKey("bool-" + RtlistArray[1]))
                            {
                                if (bool.Parse(publicVarDictionary["bool-" + RtlistArray[1]]) == bool.Parse(RtlistArray[3]))
                                    b = true;
                                else
                                    b = false;
                            }
                            break;
                        case "int":
                            // Same lookup with a typed key. The stored string and the value side
                            // are parsed as int on each comparison.
                            if (publicVarDictionary.ContainsKey("int-" + GetConditionalDecompositionContent(condition)[1]))
                            {
                                bool flag = false;
                                // "==" is evaluated first into flag. The other operators are tried
                                // only when flag is false.
                                if (RtlistArray[2] == "==")
                                    flag = int.Parse(publicVarDictionary["int-" + RtlistArray[1]]) == int.Parse(RtlistArray[3]);
                                if (flag)
                                    b = true;
                                else if (RtlistArray[2] == ">" && int.Parse(publicVarDictionary["int-" + RtlistArray[1]]) > int.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "<" && int.Parse(publicVarDictionary["int-" + RtlistArray[1]]) < int.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == ">=" && int.Parse(publicVarDictionary["int-" + RtlistArray[1]]) >= int.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "<=" && int.Parse(publicVarDictionary["int-" + RtlistArray[1]]) <= int.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "!=" && int.Parse(publicVarDictionary["int-" + RtlistArray[1]]) != int.Parse(RtlistArray[3]))
                                    b = true;
                                else
                                    b = false;
                            }
                            break;
                        case "float":
                            if (publicVarDictionary.ContainsKey("float-" + GetConditionalDecompositionContent(condition)[1]))
                            {
                                bool flag = false;
                                if (RtlistArray[2] == "==")
                                    flag = float.Parse(publicVarDictionary["float-" + RtlistArray[1]]) == float.Parse(RtlistArray[3]);
                                if (flag)
                                    b = true;
                                else if (RtlistArray[2] == ">" && float.Parse(publicVarDictionary["float-" + RtlistArray[1]]) > float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "<" && float.Parse(publicVarDictionary["float-" + RtlistArray[1]]) < float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == ">=" && float.Parse(publicVarDictionary["float-" + RtlistArray[1]]) >= float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "<=" && float.Parse(publicVarDictionary["float-" + RtlistArray[1]]) <= float.Parse(RtlistArray[3]))
                                    b = true;
                                else if (RtlistArray[2] == "!=" && float.Parse(publicVarDictionary["float-" + RtlistArray[1]]) != float.Parse(RtlistArray[3]))
                                    b = true;
                                else
                                    b = false;
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Parse or lookup failures are shown to the operator in a message box, and the
                    // term counts as false. In polling mode, this can happen on every pass.
                    MessageBox.Show(ex.Message);
                }
            }
            // b starts false, so every path that does not explicitly match returns false.
            return b;
        }

        /// <summary>
        /// Splits "kind-name&lt;op&gt;value" into a four-entry list. The text before the operator
        /// is split on '-' into kind and name, and everything after the operator becomes the value.
        /// An empty list is returned when no branch applies.
        /// </summary>
        private List<string> GetConditionalDecompositionContent(string conditionstr)
        {
            List<string> RtlistArray = new List<string>(4);
            try
            {
                // The patterns contain no metacharacters, so they match the operator text
                // literally.
                Regex regexEqual = new Regex(@"==");
                Regex regexBigger = new Regex(@">");
                Regex regexSmaller = new Regex(@"<");
                Regex regexBiggerEqual = new Regex(@">=");
                Regex regexSmallerEqual = new Regex(@"<=");
                Regex regexNotEqual = new Regex(@"!=");
                MatchCollection matchesEqual = regexEqual.Matches(conditionstr);
                MatchCollection matchesBigger = regexBigger.Matches(conditionstr);
                MatchCollection matchesSmaller = regexSmaller.Matches(conditionstr);
                MatchCollection matchesBiggerEqual = regexBiggerEqual.Matches(conditionstr);
                MatchCollection matchesSmallerEqual = regexSmallerEqual.Matches(conditionstr);
                MatchCollection matchesNotEqual = regexNotEqual.Matches(conditionstr);
                // Each branch requires exactly one occurrence of its operator, so a term with the
                // same operator twice yields an empty list.
                if (matchesEqual.Count == 1)
                {
                    // Cutting at the operator leaves "kind-name". Example: "int-count>=5" gives
                    // the left part "int-count", split into "int" and "count".
                    string[] strarr = (conditionstr.Remove(matchesEqual[0].Index, conditionstr.Length - matchesEqual[0].Index)).Split('-');
                    RtlistArray.Add(strarr[0]);
                    RtlistArray.Add(strarr[1]);
                    RtlistArray.Add("==");
                    // The value is everything after the two-character operator. Here
                    // "int-count==5" gives "5", and a value may itself contain '-', as in
                    // "float-t==-1".
                    RtlistArray.Add(conditionstr.Remove(0, matchesEqual[0].Index + 2));
                }
                else if (matchesBigger.Count == 1 && matchesBiggerEqual.Count ==0)
                {
                    // ">" is taken only when no ">=" is present, because each ">=" also contains a
                    // ">" match. The "<" branch below follows the same rule.
                    string[] strarr = (conditionstr.Remove(matchesBigger[0].Index, conditionstr.Length - matchesBigger[0].Index)).Split('-');
                    RtlistArray.Add(strarr[0]);
                    RtlistArray.Add(strarr[1]);
                    RtlistArray.Add(">");
                    RtlistArray.Add(conditionstr.Remove(0, matchesBigger[0].Index + 1));
                }
                else if (matchesSmaller.Count == 1 && matchesSmallerEqual.Count == 0)
                {
                    string[] strarr = (conditionstr.Remove(matchesSmaller[0].Index, conditionstr.Length - matchesSmaller[0].Index)).Split('-');
                    RtlistArray.Add(strarr[0]);
                    RtlistArray.Add(strarr[1]);
                    RtlistArray.Add("<");
                    RtlistArray.Add(conditionstr.Remove(0, matchesSmaller[0].Index + 1));
                }
                else if (matchesBiggerEqual.Count == 1)
                {
                    string[] strarr = (conditionstr.Remove(matchesBiggerEqual[0].Index, conditionstr.Length - matchesBiggerEqual[0].Index)).Split('-');
                    RtlistArray.Add(strarr[0]);
                    RtlistArray.Add(strarr[1]);
                    RtlistArray.Add(">=");
                    RtlistArray.Add(conditionstr.Remove(0, matchesBiggerEqual[0].Index + 2));
                }
                else if (matchesSmallerEqual.Count == 1)
                {
                    string[] strarr = (conditionstr.Remove(matchesSmallerEqual[0].Index, conditionstr.Length - matchesSmallerEqual[0].Index)).Split('-');
                    RtlistArray.Add(strarr[0]);
                    RtlistArray.Add(strarr[1]);
                    RtlistArray.Add("<=");
                    RtlistArray.Add(conditionstr.Remove(0, matchesSmallerEqual[0].Index + 2));
                }
                else if (matchesNotEqual.Count == 1)
                {
                    string[] strarr = (conditionstr.Remove(matchesNotEqual[0].Index, conditionstr.Length - matchesNotEqual[0].Index)).Split('-');
                    RtlistArray.Add(strarr[0]);
                    RtlistArray.Add(strarr[1]);
                    RtlistArray.Add("!=");
                    RtlistArray.Add(conditionstr.Remove(0, matchesNotEqual[0].Index + 2));
                }
            }
            catch { }
            return RtlistArray;
        }

        /// <summary>
        /// Parses an IO term such as "Start==1". The last three characters are cut off to get the
        /// name, which is mapped with GetDI, and the final character is parsed as the expected
        /// value. It therefore expects a two-character operator followed by a single digit.
        /// </summary>
        private conditiondata getDIName(string str)
        {
            conditiondata cd = new conditiondata();
            // Example: "Start==1" has length 8, and removing 3 characters from index 5 leaves
            // "Start".
            cd.IOnumber = GetDI(str.ToString().Remove(str.ToString().Length - 3, 3));
            // Keeps only the last character. In "Start==1", that is "1", which becomes JudgeValue
            // 1.
            cd.JudgeValue = int.Parse(str.ToString().Remove(0, str.ToString().Length - 1));
            return cd;
        }

        /// <summary>
        /// Same parsing as getDIName, but the name is mapped through GetDO, for the output table.
        /// </summary>
        private conditiondata getDOName(string str)
        {
            conditiondata cd = new conditiondata();
            cd.IOnumber = GetDO(str.ToString().Remove(str.ToString().Length - 3, 3));
            cd.JudgeValue = int.Parse(str.ToString().Remove(0, str.ToString().Length - 1));
            return cd;
        }

        /// <summary>
        /// Makes sure the arm is in the hand named by tarckhand before running Move_track with the
        /// remaining parameters. It then pauses one second.
        /// </summary>
        private void draw_Thread(string tarckhand, float radius, string Type, List<Position> listp, float safeheight, float drawheight, float speed, string output, int delay)
        {
            robot.get_scara_param();
            // Only a mismatch between the requested hand and the current hand (1 is right, -1 is
            // left) triggers an attitude change; a match goes straight to the track.
            if (tarckhand == "左手系" && GetHand() == 1)
            {
                // change_attitude returns 1 on success. On failure, the operator is asked to
                // switch by hand, and the track still runs once the message box is closed.
                if (robot.change_attitude(100) != 1)
                {
                    MessageBox.Show("无法自动切换到左手系，请手动切换至左手系！");
                }
                else
                {
                    // The wait for stop comes before the message box, so the switch has finished
                    // before the operator is told it succeeded.
                    robot.wait_stop();
                    MessageBox.Show("自动切换到左手系成功，请点击确定继续。");
                }
            }
            else if (tarckhand == "右手系" && GetHand() == -1)
            {
                if (robot.change_attitude(100) != 1)
                {
                    MessageBox.Show("无法自动切换到右手系，请手动切换至右手系！");
                }
                else
                {
                    robot.wait_stop();
                    MessageBox.Show("自动切换到右手系成功，请点击确定继续。");
                }
            }
            // The message boxes above are modal, so the track starts only after the operator has
            // dismissed any message.
            Move_track(radius, Type, listp, safeheight, drawheight, speed, output, delay);
            // This fixed one-second pause after the track delays the return of this method.
            Thread.Sleep(1000);

        }

    }

}
