using System;
using System.Runtime.Serialization;
using System.Threading;
using MiviVia.ControlModule.Module;
using MiviVia.ControlModule.MyControl;
using TcpserverExDll;
using Xunit;

namespace Tests
{
    public class ModelPanelTests
    {
        [Fact]
        public void PartsFollowTheArm()
        {
            // Only ModelPanel is under test: a ControlModuleClass without its UI just carries the arm.
            var module = (ControlModuleClass)FormatterServices.GetUninitializedObject(typeof(ControlModuleClass));
            var robot = TcpserverEx.get_robot(41); // an id no other test moves
            module.robot = robot;
            Assert.Equal(1, robot.initial(5, 160f));
            Assert.Equal(1, robot.new_movej_xyz_lr(250f, 150f, -80f, 30f, 50f, 0, 1));
            robot.wait_stop();
            robot.get_scara_param();

            var panel = new ModelPanel(module);
            string report = null;
            panel.NotifyEventShaderChange += s => report = s;
            string[] v = null;
            // threadTimer hands the arm to the parts every 50 ms; timeout reads them back as
            // "z,R,Angle1,Angle2,code,delta". Other tests may keep the thread pool busy for a while.
            for (int i = 0; i < 100 && (v == null || Math.Abs(Convert.ToSingle(v[0]) - robot.z) > 0.01); i++)
            {
                Thread.Sleep(100);
                panel.timeout(null, null);
                v = report?.Split(',');
            }
            Assert.Equal(robot.z, Convert.ToSingle(v[0]), 0.01);
            Assert.Equal(robot.rotation, Convert.ToSingle(v[1]), 0.01);
            Assert.Equal(robot.angle1, Convert.ToSingle(v[2]), 0.01);
            Assert.Equal(robot.angle2, Convert.ToSingle(v[3]), 0.01);
        }
    }
}
