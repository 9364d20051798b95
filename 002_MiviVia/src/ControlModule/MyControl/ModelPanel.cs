/*
 * Shows an eight-node arm model in an OpenGL canvas and keeps it in step with the robot held by
 * the parent ControlModuleClass, in both directions. A 50 ms thread-pool timer reads the robot's
 * z, rotation, angle1, angle2 and initial_finish, and writes them onto nodes 2, 3, 5 and 7 and
 * onto the init flag. A left-button drag on a picked node moves or turns one of those nodes. While
 * the button is down, a second 50 ms timer converts the node state back into robot units and
 * raises NotifyEventShaderChange for one changed axis per tick. Releasing the button stops that
 * timer and raises NotifyEventShaderDragEnd.
 */
using CSharpGL;
using MiviVia.ControlModule.Module;
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Timers;

namespace MiviVia.ControlModule.MyControl
{
    public partial class ModelPanel : UserControl
    {
        private Scene scene;
        private ActionList actionList;
        /// <summary>
        /// Indices 0–7 are filled in ModelMain_Load as the tree 0→{1,2}, 2→3, 3→{4,5}, 5→6, 6→7.
        /// Node 2 carries the height, 3 and 5 the two joint angles, and 7 the end rotation;
        /// dragging 4 turns 3, and dragging 6 turns 5.
        /// </summary>
        private CubeNode[] cubeNode;
        private Picking pickingAction;//鼠标拾取      
        /// <summary>
        /// Cleared at every press and set from the pick result; MouseMove moves nodes only while it
        /// is non-null.
        /// </summary>
        private IPickable lastPickedNode;
        /// <summary>
        /// Kept with y counted from the bottom (Height − e.Y − 1), so MouseMove's dy is positive
        /// when the mouse moves up.
        /// </summary>
        private int lastX;//鼠标点击时屏幕上的坐标
        private int lastY;

        public System.Threading.Timer threadTimer = null;
        /// <summary>
        /// Running totals of drag rotation for nodes 3, 5 and 7, used only to bound drags (±900,
        /// ±900, ±1350).
        /// </summary>
        private float[] angle;//各关节累计的旋转角度

      
        /// <summary>
        /// Win32 call that fills lpPoint with the cursor position in screen coordinates.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetCursorPos")]
        private static extern bool GetCursorPos(ref System.Drawing.Point lpPoint);
        /// <summary>
        /// Client-area point written by SetText.
        /// </summary>
        private Point revPt = new Point(0, 0);
        private bool isMouseClicked = false;
        /// <summary>
        /// Mirrors the robot's initial_finish flag as set on each FollowRobot tick; MouseMove
        /// refuses to move a picked node until it is true.
        /// </summary>
        private bool isInitialFinished = false;
        /// <summary>
        /// Set by HandShaderEventRunning; while it is true, MouseMove refuses node moves.
        /// </summary>
        private bool isRunning = false;
        private ControlModuleClass controlmodule;
        public delegate void NotifyShaderChange(string param);
        public event NotifyShaderChange NotifyEventShaderChange;
        public event NotifyShaderDragEnd NotifyEventShaderDragEnd;
        private System.Timers.Timer t;
        /// <summary>
        /// Baselines for timeout, in robot units: MouseDown seeds them and every tick overwrites
        /// them.
        /// </summary>
        private float Angle1 = 0;
        private float Angle2 = 0;
        private float Z = 0;
        private float R = 0;
        public delegate void NotifyShaderDragEnd();

        public ModelPanel(ControlModuleClass parent)
        {
            try
            {
                InitializeComponent();

                //初始化
                cubeNode = new CubeNode[8];
                // The third entry starts at 270 because ModelMain_Load gives node 7 an initial
                // RotationAngle of 270.
                angle = new float[3] { 0, 0, 270 };      

                //重要函数，需要在InitializeComponent()之后调用
                ModelMain_Load();//初始化modelpanel空间
                winGLCanvas1.OpenGLDraw += winGLCanvas1_OpenGLDraw;//刷新图像
                winGLCanvas1.Resize += winGLCanvas1_Resize;
                winGLCanvas1.MouseMove += winGLCanvas1_MouseMove;
                winGLCanvas1.MouseDown += winGLCanvas1_MouseDown;
                winGLCanvas1.MouseUp += winGLCanvas1_MouseUp;
                // Assigned before the thread timer starts, since its due time is 0 and the first
                // FollowRobot call reads controlmodule at once.
                this.controlmodule = parent;
                // The parts follow the arm every 50 ms.
                threadTimer = new System.Threading.Timer(FollowRobot, null, 0, 50);

                // Created disabled; MouseDown enables it and MouseUp disables it, so timeout fires
                // only during a press, on a thread-pool thread.
                t = new System.Timers.Timer(50);
                t.Elapsed += new ElapsedEventHandler(timeout);
                t.AutoReset = true;
     
            }
            catch (Exception e)
            {
               
            }
        }

        /// <summary>
        /// Converts the node state to robot units and raises NotifyEventShaderChange for at most
        /// one axis per tick. Axes are checked in the order z, Angle1, Angle2, R, each against a
        /// 0.1 threshold. The message is "z,R,Angle1,Angle2,code,delta", with codes 3, 1, 2 and 4
        /// for those axes.
        /// </summary>
        public void timeout(Object source, ElapsedEventArgs e)
        {
            try
            {
                // Example: a height of 305 gives (305 − 430) / 250 × 210 = −105; the drag range
                // 180–430 maps to −210…0.
                float z = (cubeNode[2].WorldPosition.z - 430) / 250 * 210;
                // With nodes 3 and 5 at 0 and node 7 at its initial 270, R is 0.
                float R = cubeNode[7].RotationAngle + cubeNode[3].RotationAngle + cubeNode[5].RotationAngle - 270;
                float Angle1 = cubeNode[3].RotationAngle;
                float Angle2 = cubeNode[5].RotationAngle;
                if (Math.Abs(z - Z) > 0.1)
                {
                    NotifyEventShaderChange.Invoke(z.ToString() + "," + R.ToString() + "," + Angle1.ToString() + "," + Angle2.ToString() + "," + 3 + "," + (z - Z).ToString());
                }
                else if (Math.Abs(Angle1 - this.Angle1) > 0.1)
                {
                    NotifyEventShaderChange.Invoke(z.ToString() + "," + R.ToString() + "," + Angle1.ToString() + "," + Angle2.ToString() + "," + 1 + "," + (Angle1 - this.Angle1).ToString());
                }
                else if(Math.Abs(Angle2 - this.Angle2) > 0.1)
                {
                    NotifyEventShaderChange.Invoke(z.ToString() + "," + R.ToString() + "," + Angle1.ToString() + "," + Angle2.ToString() + "," + 2 + "," + (Angle2 - this.Angle2).ToString());
                }
                else if(Math.Abs(R - this.R) > 0.1)
                {
                    NotifyEventShaderChange.Invoke(z.ToString() + "," + R.ToString() + "," + Angle1.ToString() + "," + Angle2.ToString() + "," + 4 + "," + (R - this.R).ToString());
                }
                // Baselines move on every tick, so each delta is the change since the previous
                // tick, not since the press.
                this.Z = z;
                this.R = R;
                this.Angle1 = Angle1;
                this.Angle2 = Angle2;

            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }

        private delegate void SetTextCallback(System.Drawing.Point pt);
        /// <summary>
        /// When called off the UI thread, re-enters itself there through Invoke. It then converts
        /// the screen point to this control's client coordinates and stores it in revPt.
        /// </summary>
        private void SetText(System.Drawing.Point pt)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (winGLCanvas1.InvokeRequired)
            {
                SetTextCallback d = new SetTextCallback(SetText);
                this.Invoke(d, new object[] {  pt });
            }
            else
            {
                revPt = this.PointToClient(pt);
            }
        }

        /// <summary>
        /// 初始化modelpanel空间
        /// </summary>
        private void ModelMain_Load()
        {
            //相机需要在OpenGL初始化之后，Load的时候创建
            vec3 position = new vec3(1000, -200, 700);
            // The camera looks from (1000, −200, 700) toward (500, −100, 400), with z as up.
            vec3 lookat = new vec3(500, -100, 400);
            vec3 up = new vec3(0, 0, 1);

            Camera camera = new Camera(position, lookat, up, CameraType.Perspective,
                winGLCanvas1.Width, winGLCanvas1.Height);

            //设置各个模块节点的位置
            for (int i = 0; i < 8; i++)
                cubeNode[i] = CubeNode.Create(i);

            cubeNode[0].Children.Add(cubeNode[1]);
            cubeNode[1].DiffuseColor = new vec3(0.8f, 0.2f, 0.2f);

            cubeNode[0].Children.Add(cubeNode[2]);
            // The starting height of 200 lies inside the 180–430 range that MouseMove allows;
            // HandleShaderEvent later overwrites it with the robot's z.
            cubeNode[2].WorldPosition = new vec3(0, 0, 200);

            cubeNode[2].Children.Add(cubeNode[3]);
            cubeNode[3].WorldPosition = new vec3(126, 0, -50);

            cubeNode[3].Children.Add(cubeNode[4]);
            cubeNode[4].DiffuseColor = new vec3(0.8f, 0.2f, 0.2f);

            cubeNode[3].Children.Add(cubeNode[5]);
            cubeNode[5].WorldPosition = new vec3(220, 0, -45);

            cubeNode[5].Children.Add(cubeNode[6]);
            cubeNode[6].DiffuseColor = new vec3(0.8f, 0.2f, 0.2f);

            cubeNode[6].Children.Add(cubeNode[7]);
            cubeNode[7].WorldPosition = new vec3(205, 0, -30);
            // Node 7 turns about z and starts at 270, which both R formulas subtract back out.
            cubeNode[7].RotationAxis = new vec3(0f, 0f, 1f);
            cubeNode[7].RotationAngle += 270;

            //场景
            Scene scene = new Scene(camera);
            scene.RootNode = cubeNode[0];
            this.scene = scene;

            ActionList actionList = new ActionList();
            // TransformAction is added before RenderAction, so each frame it runs on the tree from
            // scene.RootNode before the scene is drawn.
            TransformAction transformAction = new TransformAction(scene.RootNode);
            actionList.Add(transformAction);
            RenderAction renderAction = new RenderAction(scene);
            actionList.Add(renderAction);
            this.actionList = actionList;

            //鼠标拾取
            pickingAction = new Picking(this.scene);

        }

        /// <summary>
        /// 刷新图像
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void winGLCanvas1_OpenGLDraw(object sender, PaintEventArgs e)
        {
            // Matches the canvas to the panel's size on every frame.
            winGLCanvas1.Size = new Size(this.Width, this.Height);
            // Set view port.
            var rv = this.actionList;
            if (rv != null)
            {
                var color = ColorHelper.ToVec4(Color.WhiteSmoke);
                GL.Instance.ClearColor(color.x, color.y, color.z, color.w);
                // Clears color, depth and stencil to WhiteSmoke before the action list draws.
                GL.Instance.Clear((uint)(GL.GL_COLOR_BUFFER_BIT | GL.GL_DEPTH_BUFFER_BIT | GL.GL_STENCIL_BUFFER_BIT));

                var viewport = Viewport.GetCurrent();
                rv.Act(new ActionParams(viewport));
            }
        }
        private void winGLCanvas1_Resize(object sender, EventArgs e)
        {
            // Keeps the camera's aspect ratio equal to the canvas's width over height; for
            // example, 800×400 gives 2.
            scene.Camera.AspectRatio = (float)winGLCanvas1.Width / (float)winGLCanvas1.Height;
        }
        private void winGLCanvas1_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseClicked = true;
            lastX = e.X;
            // Flips y to a bottom-up origin for picking: on a canvas 400 pixels high, e.Y = 0
            // becomes 399.
            lastY = winGLCanvas1.Height - e.Y-1;

            lastPickedNode = null;
            PickedGeometry pg = pickingAction.Pick(lastX, lastY,
                PickingGeometryTypes.Triangle | PickingGeometryTypes.Quad,
                winGLCanvas1.Width, winGLCanvas1.Height);
            if (pg != null)
            {
                lastPickedNode = pg.FromObject as CubeNode;
                // The character at index 1 of the node's string form is parsed as its cubeNode
                // index, so that string must hold a digit 0–7 there. The held node is tinted grey.
                cubeNode[int.Parse((lastPickedNode).ToString().Substring(1, 1))].DiffuseColor = new vec3(0.45f, 0.42f, 0.45f);
            }
            t.Enabled = true;
            // Seeds timeout's baselines with the state at press time, so the first tick reports
            // only changes made after the press.
            this.Z = (cubeNode[2].WorldPosition.z - 430) / 250 * 210;
            this.R = cubeNode[7].RotationAngle + cubeNode[3].RotationAngle + cubeNode[5].RotationAngle - 270; 
            this.Angle1 = cubeNode[3].RotationAngle;
            this.Angle2 = cubeNode[5].RotationAngle;
        }

        private void winGLCanvas1_MouseUp(object sender, MouseEventArgs e)
        {
            // Stopping t first ends change notifications before the drag-end event.
            // NotifyEventShaderDragEnd is invoked without a null check, so a subscriber must be
            // attached.
            t.Enabled = false;
            isMouseClicked = false;
            if (lastPickedNode != null)
            {
                cubeNode[int.Parse(lastPickedNode.ToString().Substring(1, 1))].DiffuseColor = new vec3(0.9f, 0.8431f, 0.9f);
            }
            NotifyEventShaderDragEnd();
        }

        private void winGLCanvas1_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                //拾取的左边计算
                int x = e.X;
                int y = winGLCanvas1.Height - e.Y - 1;
                // Events outside the canvas are dropped without updating lastX and lastY.
                if (x < 0 || x >= winGLCanvas1.Width) { return; }
                if (y < 0 || y >= winGLCanvas1.Height) { return; }

                if (lastPickedNode == null)
                {
                    lastX = x;
                    lastY = y;
                }
                else//拾取节点、移动
                {
                    if (!isInitialFinished){
                        MessageBox.Show("the robot is uninitialized");
                        return;
                    }
                    else if(isRunning){
                        MessageBox.Show("the robot is moving");
                        return;
                    }

                    // Each delta is measured from the previous event, and then the baseline moves
                    // on.
                    int dx = x - lastX;
                    int dy = y - lastY;
                    lastX = x;
                    lastY = y;
                    // Nodes 0 and 1 ignore drags, and node 2 moves by dy. Nodes 3/4, 5/6 and 7
                    // turn by 0.2 degree per horizontal pixel, so dx = 10 turns 2 degrees.
                    switch (lastPickedNode.ToString().Substring(1, 1))
                    {
                        case "0":
                        case "1":                     
                            break;
                        //上下移动
                        case "2":
                            // A step that would leave the 180–430 range is dropped whole, not
                            // clamped; for example, at 425 a dy of 10 is ignored.
                            if (cubeNode[2].WorldPosition.z + dy < 180 || cubeNode[2].WorldPosition.z + dy > 430)  
                            { return; }                            
                            cubeNode[2].WorldPosition += new vec3(0, 0, dy);
                            // Holds the UI thread for 30 ms after each height step.
                            Thread.Sleep(30);

                            break;
                        case "3":
                        case "4":
                            // The total is checked before it is added, so accumulated drag on this
                            // joint stays within ±900.
                            if (angle[0] + 0.2f * dx < -900 || angle[0] + 0.2f * dx > 900)
                            { return; }
                            cubeNode[3].RotationAxis = new vec3(0f, 0f, 1f);
                            angle[0] += 0.2f * dx;
                            cubeNode[3].RotationAngle += 0.2f * dx;
                            break;
                        case "5":
                        case "6":
                            if (angle[1] + 0.2f * dx < -900 || angle[1] + 0.2f * dx > 900)
                            { return; }
                            cubeNode[5].RotationAxis = new vec3(0f, 0f, 1f);
                            angle[1] += 0.2f * dx;
                            cubeNode[5].RotationAngle += 0.2f * dx;
                            break;
                        case "7":
                            // Node 7 allows ±1350 of accumulated drag, counted from its initial
                            // 270.
                            if (angle[2] + 0.2f * dx < -1350 || angle[2] + 0.2f * dx > 1350)
                            { return; }
                            cubeNode[7].RotationAxis = new vec3(0f, 0f, 1f);
                            angle[2] += 0.2f * dx;
                            cubeNode[7].RotationAngle += 0.2f * dx;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// threadTimer's callback on a thread-pool thread: hands the arm's state to the handlers
        /// below in HandleShaderEvent's order z, R, Angle1, Angle2.
        /// </summary>
        private void FollowRobot(object state)
        {
            // Any exception ends just this tick; the timer calls again 50 ms later.
            try
            {
                // Returns early while the parent or its robot is null.
                var robot = controlmodule?.robot;
                if (robot == null)
                    return;
                // Called each tick before the fields below are read.
                robot.get_scara_param();
                HandShaderEventInit(robot.initial_finish ? "1" : "0");
                HandleShaderEvent(robot.z + "," + robot.rotation + "," + robot.angle1 + "," + robot.angle2);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Inverse of timeout's mapping: z sets node 2's height, fields 2 and 3 set nodes 3 and 5,
        /// and node 7 becomes R + 270 − node3 − node5, so timeout's R formula yields the same R.
        /// Example: z = −105 gives −105 / 210 × 250 + 430 = 305. Fewer than four fields throw
        /// IndexOutOfRangeException.
        /// </summary>
        private void HandleShaderEvent(string param)
        {
            string[] paramsvalue = param.Split(',');
            float newpos = Convert.ToSingle(paramsvalue[0])/210*250+430;
            cubeNode[2].WorldPosition = new vec3(0, 0, newpos);

            cubeNode[3].RotationAxis = new vec3(0f, 0f, 1f);
            cubeNode[3].RotationAngle = Convert.ToSingle(paramsvalue[2]);

            cubeNode[5].RotationAxis = new vec3(0f, 0f, 1f);
            cubeNode[5].RotationAngle = Convert.ToSingle(paramsvalue[3]);

            cubeNode[7].RotationAxis = new vec3(0f, 0f, 1f);
            cubeNode[7].RotationAngle = Convert.ToSingle(paramsvalue[1]) + 270 - cubeNode[3].RotationAngle - cubeNode[5].RotationAngle;
        }

        /// <summary>
        /// Any value other than "1", null included, clears the flag.
        /// </summary>
        private void HandShaderEventInit(string param)
        {
            if (param == "1")
            {
                isInitialFinished = true;
            }
            else
            {
                isInitialFinished = false;
            }
        }

        /// <summary>
        /// Same rule as HandShaderEventInit, applied to isRunning, which gates MouseMove.
        /// </summary>
        private void HandShaderEventRunning(string param)
        {
            if(param == "1"){
                isRunning = true;
            }else{
                isRunning = false;
            }
        }
    }
}
