// Stand-in for the robot arm's SDK (ControlBeanExDll / TcpserverExDll). It drives no arm: each
// arm id is simulated in memory, with the members the program calls, plus set_digital_in and
// set_collision, through which a test sets the arm's inputs and collision signal.
// The arm is a four-axis SCARA with two links of L1 = 200 mm and L2 = 200 mm in the XY plane,
// z straight up, and r the tool rotation. Angles are in degrees; angle1 is measured from the
// x axis, angle2 from the direction of the first link. Hand (lr) 1 is the right-handed elbow,
// angle2 > 0, as ControlModuleClass.GetHand reads it; any other lr is left-handed, angle2 < 0.
// Joint limits (those the callers' messages name): angle1 -90..90, angle2 -150..150,
// r -1080..1080. A move completes at once unless the arm is paused, in which case it is held
// until resume_move. Command results: 1 = done, 0 = refused (out of reach or out of range).
using System;
using System.Collections.Generic;

namespace ControlBeanExDll
{
    public class ControlBeanEx
    {
        private const float L1 = 200f;
        private const float L2 = 200f;
        private const int DIGITAL_COUNT = 12;

        public int robotID;
        public bool initial_finish = false;
        public bool communicate_success = true;
        public bool move_flag = false;
        public int efg_state = 0;
        public int meachine_genartion = 1;
        public float j5_parameter = 0f;

        // Pose read by get_scara_param.
        public float x, y, z, rotation, angle1, angle2;
        // Pose read by get_robot_real_coor.
        public float real_x, real_y, real_z, real_rotation, real_angle1, real_angle2;

        private readonly object locker = new object();
        // Where the arm is.
        private float cur_x, cur_y, cur_z, cur_r, cur_a1, cur_a2;
        // Where the last command sent it (differs from the above only while a move is held).
        private float tgt_x, tgt_y, tgt_z, tgt_r, tgt_a1, tgt_a2;
        private float off_x, off_y, off_z, off_r;
        private bool paused = false;
        private bool collision = false;
        private bool three_joint = false;
        private readonly int[] digital_in = new int[DIGITAL_COUNT];
        private readonly int[] digital_out = new int[DIGITAL_COUNT];
        private readonly Dictionary<int, bool> eeprom = new Dictionary<int, bool>();

        internal ControlBeanEx(int id)
        {
            robotID = id;
            // Starts right-handed with the links at a right angle: angle1 0, angle2 90, at (200, 200).
            cur_a1 = 0f;
            cur_a2 = 90f;
            forward(cur_a1, cur_a2, out cur_x, out cur_y);
            hold_here();
        }

        public int initial(int mode, float value)
        {
            lock (locker)
            {
                paused = false;
                hold_here();
                initial_finish = true;
                return 1;
            }
        }

        public bool is_connected()
        {
            return communicate_success;
        }

        public bool is_collision()
        {
            lock (locker) return collision;
        }

        /// <summary>
        /// Not in the SDK the program calls: lets a test raise or clear the arm's collision
        /// signal, which is_collision then reports.
        /// </summary>
        public void set_collision(bool value)
        {
            lock (locker) collision = value;
        }

        public void is_three_joint(bool value)
        {
            // A three-joint arm has no rotation axis, so its r stays 0.
            lock (locker) three_joint = value;
        }

        public void unlock_position()
        {
        }

        // Accelerations do not matter here, as moves complete at once.
        public void set_Tmovej_acc(double j1, double j2, double j3, double j4)
        {
        }

        public void set_Tmovel_acc(double acc)
        {
        }

        public void new_set_acc(int j1, int j2, int j3, int j4)
        {
        }

        public void get_scara_param()
        {
            lock (locker)
            {
                x = cur_x; y = cur_y; z = cur_z; rotation = cur_r;
                angle1 = cur_a1; angle2 = cur_a2;
                move_flag = moving();
            }
        }

        public void get_robot_real_coor()
        {
            lock (locker)
            {
                real_x = cur_x; real_y = cur_y; real_z = cur_z; real_rotation = cur_r;
                real_angle1 = cur_a1; real_angle2 = cur_a2;
            }
        }

        /// <summary>
        /// Joint move to (x, y, z, r) with the elbow chosen by lr.
        /// </summary>
        public int new_movej_xyz_lr(float x, float y, float z, float r, float speed, int is_continue, int lr)
        {
            lock (locker) return move_to(x, y, z, r, lr == 1);
        }

        public int movej_xyz_lr(float x, float y, float z, float r, float speed, int is_continue, int lr)
        {
            lock (locker) return move_to(x, y, z, r, lr == 1);
        }

        /// <summary>
        /// Linear move; the elbow stays as it is.
        /// </summary>
        public int movel_xyz(float x, float y, float z, float r, float speed)
        {
            lock (locker) return move_to(x, y, z, r, tgt_a2 > 0);
        }

        public int Tmovel_xyz(float x, float y, float z, float r, float speed)
        {
            lock (locker) return move_to(x, y, z, r, tgt_a2 > 0);
        }

        /// <summary>
        /// One jog step: the arm moves by the given steps from where it was last sent.
        /// </summary>
        public int jog_move(float x_step, float y_step, float z_step, float r_step)
        {
            lock (locker) return move_to(tgt_x + x_step, tgt_y + y_step, tgt_z + z_step, tgt_r + r_step, tgt_a2 > 0);
        }

        /// <summary>
        /// Swaps the elbow, keeping the tool where it is.
        /// </summary>
        public int change_attitude(int speed)
        {
            lock (locker) return move_to(tgt_x, tgt_y, tgt_z, tgt_r, !(tgt_a2 > 0));
        }

        /// <summary>
        /// Sends joint 1 to 4 to its zero: angle1, angle2, z or r.
        /// </summary>
        public void joint_home(int joint)
        {
            lock (locker)
            {
                float a1 = tgt_a1, a2 = tgt_a2, tz = tgt_z, tr = tgt_r;
                if (joint == 1) a1 = 0f;
                else if (joint == 2) a2 = 0f;
                else if (joint == 3) tz = 0f;
                else if (joint == 4) tr = 0f;
                else return;
                float tx, ty;
                forward(a1, a2, out tx, out ty);
                set_target(tx, ty, tz, tr, a1, a2);
            }
        }

        /// <summary>
        /// 1 when all are within the limits; otherwise 3/4 angle1 above/below, 5/6 angle2
        /// above/below, 7/8 r above/below.
        /// </summary>
        public int judge_in_range(float angle1, float angle2, float rotation)
        {
            if (angle1 > 90f) return 3;
            if (angle1 < -90f) return 4;
            if (angle2 > 150f) return 5;
            if (angle2 < -150f) return 6;
            if (rotation > 1080f) return 7;
            if (rotation < -1080f) return 8;
            return 1;
        }

        public bool wait_stop()
        {
            return true;
        }

        public void set_allow_offset_at_target_position(float x, float y, float z, float r)
        {
            lock (locker)
            {
                off_x = x; off_y = y; off_z = z; off_r = r;
            }
        }

        public bool is_robot_goto_target()
        {
            lock (locker)
            {
                return Math.Abs(cur_x - tgt_x) <= off_x && Math.Abs(cur_y - tgt_y) <= off_y
                    && Math.Abs(cur_z - tgt_z) <= off_z && Math.Abs(cur_r - tgt_r) <= off_r;
            }
        }

        /// <summary>
        /// Held moves wait until resume_move; moves sent while paused are held too.
        /// </summary>
        public void pause_move()
        {
            lock (locker) paused = true;
        }

        public void resume_move()
        {
            lock (locker)
            {
                paused = false;
                arrive();
            }
        }

        // The stops and the buffer clear drop a held move: the arm stays where it is.
        public void stop_move()
        {
            lock (locker)
            {
                paused = false;
                hold_here();
            }
        }

        public void new_stop_move()
        {
            stop_move();
        }

        public void clear_move_list_buf()
        {
            lock (locker) hold_here();
        }

        public int get_digital_in(int number)
        {
            lock (locker) return (number >= 0 && number < DIGITAL_COUNT) ? digital_in[number] : -1;
        }

        public int get_digital_out(int number)
        {
            lock (locker) return (number >= 0 && number < DIGITAL_COUNT) ? digital_out[number] : -1;
        }

        public int set_digital_out(int number, bool value)
        {
            lock (locker)
            {
                if (number < 0 || number >= DIGITAL_COUNT) return 0;
                digital_out[number] = value ? 1 : 0;
                return 1;
            }
        }

        /// <summary>
        /// Not in the SDK the program calls: the arm's inputs change only through this, which a
        /// test calls.
        /// </summary>
        public void set_digital_in(int number, bool value)
        {
            lock (locker)
            {
                if (number >= 0 && number < DIGITAL_COUNT) digital_in[number] = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Gripper command: type 8 (EFG-8) takes stroke 0 or 1, type 20 (EFG-20) 0 to 20. A done
        /// command leaves efg_state 1, a refused one 0.
        /// </summary>
        public int set_efg_state(int type, float trip)
        {
            lock (locker)
            {
                bool ok = (type == 8 && trip >= 0f && trip <= 1f) || (type == 20 && trip >= 0f && trip <= 20f);
                efg_state = ok ? 1 : 0;
                return ok ? 1 : 0;
            }
        }

        // Drag teaching lets a hand move the arm; nothing moves this one by hand.
        public void set_drag_teach(bool value)
        {
        }

        public void write_eform(int address, bool value)
        {
            lock (locker) eeprom[address] = value;
        }

        /// <summary>
        /// 1 when the flag at address was last written true, otherwise 0.
        /// </summary>
        public int read_efrom(int address)
        {
            lock (locker)
            {
                bool value;
                return eeprom.TryGetValue(address, out value) && value ? 1 : 0;
            }
        }

        private static void forward(float a1, float a2, out float px, out float py)
        {
            double t1 = a1 * Math.PI / 180.0, t12 = (a1 + a2) * Math.PI / 180.0;
            px = (float)(L1 * Math.Cos(t1) + L2 * Math.Cos(t12));
            py = (float)(L1 * Math.Sin(t1) + L2 * Math.Sin(t12));
        }

        // Two-link inverse kinematics. Returns 1 and sets the target, or 0 when (x, y) is out of
        // reach or the joints would leave their limits.
        private int move_to(float px, float py, float pz, float pr, bool right)
        {
            if (three_joint) pr = 0f;
            double c2 = (px * px + py * py - L1 * L1 - L2 * L2) / (2.0 * L1 * L2);
            if (c2 > 1.0 || c2 < -1.0) return 0;
            double t2 = Math.Acos(c2);
            if (!right) t2 = -t2;
            double t1 = Math.Atan2(py, px) - Math.Atan2(L2 * Math.Sin(t2), L1 + L2 * Math.Cos(t2));
            float a1 = (float)(t1 * 180.0 / Math.PI);
            float a2 = (float)(t2 * 180.0 / Math.PI);
            if (judge_in_range(a1, a2, pr) != 1) return 0;
            set_target(px, py, pz, pr, a1, a2);
            return 1;
        }

        private void set_target(float tx, float ty, float tz, float tr, float a1, float a2)
        {
            tgt_x = tx; tgt_y = ty; tgt_z = tz; tgt_r = tr; tgt_a1 = a1; tgt_a2 = a2;
            if (!paused) arrive();
        }

        private void arrive()
        {
            cur_x = tgt_x; cur_y = tgt_y; cur_z = tgt_z; cur_r = tgt_r; cur_a1 = tgt_a1; cur_a2 = tgt_a2;
        }

        private void hold_here()
        {
            tgt_x = cur_x; tgt_y = cur_y; tgt_z = cur_z; tgt_r = cur_r; tgt_a1 = cur_a1; tgt_a2 = cur_a2;
        }

        private bool moving()
        {
            return cur_x != tgt_x || cur_y != tgt_y || cur_z != tgt_z || cur_r != tgt_r || cur_a1 != tgt_a1 || cur_a2 != tgt_a2;
        }
    }
}

namespace TcpserverExDll
{
    using ControlBeanExDll;

    public static class TcpserverEx
    {
        private static readonly Dictionary<int, ControlBeanEx> robots = new Dictionary<int, ControlBeanEx>();

        /// <summary>
        /// Opens the server port the arms connect to; here always 1 (done).
        /// </summary>
        public static int net_port_initial()
        {
            return 1;
        }

        /// <summary>
        /// The arm with this id; the same object every time for the same id.
        /// </summary>
        public static ControlBeanEx get_robot(int id)
        {
            lock (robots)
            {
                ControlBeanEx robot;
                if (!robots.TryGetValue(id, out robot))
                {
                    robot = new ControlBeanEx(id);
                    robots[id] = robot;
                }
                return robot;
            }
        }
    }
}
