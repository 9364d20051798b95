using System;
using System.Reflection;
using System.Windows.Forms;
using ControlBeanExDll;
using MiviVia.UI;
using TcpserverExDll;
using Xunit;

namespace Tests
{
    public class DialogTests
    {
        public DialogTests()
        {
            // picture/ (the dialog's shape) is read relative to the working directory, as in the program.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// The gripper dialog of the robot operation region: a type and a stroke chosen in its
        /// lists go to the arm, and its close button lies inside the window's shape and closes it.
        /// </summary>
        [Fact]
        public void EFG_sends_the_chosen_gripper_stroke_to_the_arm_and_closes_from_its_button()
        {
            ControlBeanEx robot = TcpserverEx.get_robot(71);   // an id no other test uses
            Assert.Equal(1, robot.initial(5, 160f));
            Assert.Equal(0, robot.efg_state);
            using (EFG dialog = new EFG(robot, true, "controlmodule"))
            {
                Func<string, object> field = n => typeof(EFG).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                dialog.Show();
                ((ComboBox)field("comboBox_EFGtype")).SelectedItem = "EFG-20";
                ComboBox stroke = (ComboBox)field("comboBox_EFGstate");
                // A click on the stroke list fills it for the chosen type (0 to 20).
                typeof(EFG).GetMethod("comboBox_EFGstate_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { stroke, EventArgs.Empty });
                Assert.Equal(21, stroke.Items.Count);
                stroke.SelectedIndex = 12;
                Assert.Equal(1, robot.efg_state);

                Button close = (Button)field("but_close");
                Assert.True(dialog.Region.IsVisible(close.Left + close.Width / 2, close.Top + close.Height / 2));
                close.PerformClick();
                Assert.False(dialog.Visible);
            }
        }
    }
}
