/*
 * Drives a process tab's editor as its mouse, menu and grid handlers would, reaching private
 * members through reflection: blocks placed, joined by arrows, moved and deleted, a property
 * dialog, the point, variable and IO grids, a move of the simulated arm, and variable assignments.
 * Each test body runs through OnTab on an STA thread that owns a shown form, because WinForms
 * controls must be used from the thread that made them. Join, Drag, OnDialog and Press stand in
 * for the user's clicks and drags, so they too must be called on that thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ControlBeanExDll;
using MiviVia.Baseclass;
using MiviVia.ControlModule.Module;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.Data;
using MiviVia.UI;
using Newtonsoft.Json;
using TcpserverExDll;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Editing a process tab (new ControlModuleClass(tabPage)) the way its mouse and menu
    /// handlers do.
    /// </summary>
    public class EditorTests
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        public EditorTests()
        {
            // The editor resolves its relative paths from the working directory, so it is set to
            // the folder the tests run from.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Runs the test body on the UI thread of a shown form holding one process tab.
        /// </summary>
        private static void OnTab(Action<ControlModuleClass> body)
        {
            Exception failure = null;
            // The body runs in Shown, so the form and tab already exist and are laid out. An
            // exception is kept and then rethrown on the test thread after Join, with the original
            // as the inner exception.
            Thread ui = new Thread(() =>
            {
                Form form = new Form();
                form.Size = new Size(1200, 850);
                TabControl tabs = new TabControl();
                tabs.Dock = DockStyle.Fill;
                TabPage page = new TabPage("edit");
                page.Size = new Size(1163, 750);
                tabs.TabPages.Add(page);
                form.Controls.Add(tabs);
                ControlModuleClass cm = new ControlModuleClass(page);
                form.Shown += (s, e) =>
                {
                    try { body(cm); }
                    catch (Exception ex) { failure = ex; }
                    // ModuleThreadAdort runs even when the body fails, before the form closes and
                    // Application.Run returns.
                    cm.ModuleThreadAdort();
                    form.Close();
                };
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // A body that hangs fails the test after 60 s instead of blocking the whole run.
            Assert.True(ui.Join(60000));
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        private static object Call(ControlModuleClass cm, string method, params object[] args)
        {
            // GetMethod gives null for a wrong name, so a misspelt handler shows up here as a
            // NullReferenceException.
            return typeof(ControlModuleClass).GetMethod(method, Hidden).Invoke(cm, args);
        }

        internal static T Field<T>(ControlModuleClass cm, string name)
        {
            return (T)typeof(ControlModuleClass).GetField(name, Hidden).GetValue(cm);
        }

        /// <summary>
        /// Drags a block so its corner lands on target, as label_MouseMove reckons a drag.
        /// </summary>
        private static void Drag(ControlModuleClass cm, string id, Point target)
        {
            Label l = cm.labelDictionary[id];
            // Mouse coordinates are relative to the label, so e.X is target.X minus Left plus half
            // the width. For example, a block at Left 300 and Width 80 sent to X 200 gets e.X =
            // 200 - 300 + 40 = -60.
            cm.triggerlabel_MouseMove(l, new MouseEventArgs(MouseButtons.Left, 1, target.X - l.Left + l.Width / 2, target.Y - l.Top + l.Height / 2, 0));
        }

        /// <summary>
        /// A left click on a block starts its arrow; the arrow's head handle is then dragged onto
        /// the top centre of the head block.
        /// </summary>
        internal static Arrowproperty Join(ControlModuleClass cm, string tail, string head)
        {
            // The click at (5, 5) inside the tail block adds an arrow, taken as the last entry of
            // Arrowpropertylist; its arrowid names the head handle's label, which Drag then moves.
            Call(cm, "label_MouseClick", cm.labelDictionary[tail], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Arrowproperty arrow = cm.Arrowpropertylist.Last();
            Label h = cm.labelDictionary[head];
            Drag(cm, arrow.arrowid, new Point(h.Left + h.Width / 2, h.Top));
            return arrow;
        }

        /// <summary>
        /// Closes the next dialog the form shows, after act has worked on it.
        /// </summary>
        internal static void OnDialog<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, even inside the dialog's own message
            // loop. It must therefore be started before the call that opens the dialog, which only
            // returns after the dialog has closed. It stops before act runs so that it does not
            // fire again.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog == null) return;
                timer.Stop();
                act(dialog);
                dialog.Close();
            };
            timer.Start();
        }

        [Fact]
        public void Blocks_join_by_arrows_that_follow_a_moved_block_and_a_deleted_block_takes_its_arrows()
        {
            OnTab(cm =>
            {
                // A new tab already holds a start block and an end block, whose ids are read from
                // the first start-or-end record.
                string start = cm.StartorEndpropertylist[0].Startid, end = cm.StartorEndpropertylist[0].Endid;
                Positionproperty p = new Positionproperty();
                p.Loction = new Point(300, 150);
                cm.PositionModule(p, "P", "", false);
                Assert.Contains(cm.labelDictionary[p.id], cm.DrawPanel.Controls.Cast<Control>());

                Arrowproperty into = Join(cm, start, p.id);
                Arrowproperty outof = Join(cm, p.id, end);
                Assert.Equal(p.id, into.headcorrelationlabelid);
                Assert.Equal(end, outof.headcorrelationlabelid);

                // After the drag, the record's Loction is (200, 220). The arrow into the block
                // ends at its top centre, and the arrow out of it starts at its bottom centre.
                Drag(cm, p.id, new Point(200, 220));
                Label block = cm.labelDictionary[p.id];
                Assert.Equal(new Point(200, 220), p.Loction);
                Assert.Equal(new PointF(block.Left + block.Width / 2, block.Top), into.endPoint);
                Assert.Equal(new Point(block.Left + block.Width / 2, block.Top), cm.labelDictionary[into.arrowid].Location);
                Assert.Equal(new PointF(block.Left + block.Width / 2, block.Bottom), outof.startPoint);

                ControlModuleData saved = cm.SaveData();
                Assert.Equal(p.id, saved.Positionpropertylist.Single().id);
                Assert.Equal(2, saved.Arrowpropertylist.Count);

                // A right double click deletes; a non-zero delta skips the confirmation.
                Call(cm, "label_MouseDoubleClick", block, new MouseEventArgs(MouseButtons.Right, 2, 0, 0, 1));
                // Deleting the block removes the arrow that left it, together with its label. The
                // arrow that pointed at it stays, with an empty head link.
                Assert.Empty(cm.Positionpropertylist);
                Assert.Equal(new[] { into }, cm.Arrowpropertylist);
                Assert.Equal("", into.headcorrelationlabelid);
                Assert.False(cm.labelDictionary.ContainsKey(outof.labelid));
                Assert.DoesNotContain(block, cm.DrawPanel.Controls.Cast<Control>());
            });
        }

        [Fact]
        public void A_property_set_in_the_blocks_panel_lands_in_its_record_and_survives_save_and_open()
        {
            OnTab(cm =>
            {
                Positionproperty p = new Positionproperty();
                p.Loction = new Point(300, 150);
                cm.PositionModule(p, "P", "", false);
                // Isolations is a field of the tab, set while the Property dialog is open; once
                // the dialog closes, the value must be in the block's record.
                OnDialog<Property>(dialog => Field<ComboBox>(cm, "Isolations").Text = "Z");
                Call(cm, "label_MouseDoubleClick", cm.labelDictionary[p.id], new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                Assert.Equal("Z", p.Isolations);

                string json = JsonConvert.SerializeObject(cm.SaveData());
                // A JSON round trip checks that the property belongs to the saved data, not only
                // to the live tab. The opened tab gets ModuleThreadAdort, as OnTab's tab does.
                ControlModuleClass opened = combineandsplit.LoadControlModule(JsonConvert.DeserializeObject<ControlModuleData>(json));
                opened.ModuleThreadAdort();
                Assert.Equal("Z", opened.Positionpropertylist.Single(x => x.id == p.id).Isolations);
                Assert.Contains(opened.labelDictionary[p.id], opened.DrawPanel.Controls.Cast<Control>());
            });
        }

        [Fact]
        public void Declaration_rows_keep_their_own_names_and_feed_the_saved_lists()
        {
            OnTab(cm =>
            {
                DataGridView points = cm.DataGridView_P;
                // Point rows hold name, x, y, z, r and hand text, in that column order.
                points.Rows.Add("p1", 250f, 0f, -20f, 10f, "Right");
                points.ClearSelection();
                points.Rows[0].Selected = true;
                Field<ToolStripMenuItem>(cm, "DataGridView_P_dg_menu_insert_down").PerformClick();
                // Insert below adds a row under the selected one, with a generated name that
                // starts with Named.
                Assert.StartsWith("Named", points.Rows[1].Cells[0].Value.ToString());
                // A name taken by another row is replaced when the edit ends.
                points.Rows[1].Cells[0].Value = "p1";
                Call(cm, "DataGridView_P_CellEndEdit", points, new DataGridViewCellEventArgs(0, 1));
                Assert.NotEqual("p1", points.Rows[1].Cells[0].Value);

                DataGridView vars = Field<DataGridView>(cm, "DataGridView_Var");
                vars.Rows.Add("float", "speed", 1.5f);
                vars.Rows.Add("bool", "flag", true);
                DataGridView io = Field<DataGridView>(cm, "DataGridView_IO");
                io.Rows[3].Cells[1].Value = "vacuum";
                Call(cm, "DataGridView_IO_CellEndEdit", io, new DataGridViewCellEventArgs(1, 3));
                // GetDI finds an input by its name and gives its row number, here 3.
                Assert.Equal(3, Call(cm, "GetDI", "vacuum"));

                ControlModuleData saved = cm.SaveData();
                Assert.Equal(2, saved.PositionList.Select(x => x.name).Distinct().Count());
                Assert.Equal(250f, cm.GetPositionList()[0].x);

                // The row's Move entry takes the arm there (XY first, then Z).
                ControlBeanEx robot = TcpserverEx.get_robot(61); // an id no other test moves
                robot.initial(5, 160f);
                // Arm id 61 of the simulated SDK; the point (250, 0) lies within reach of its two
                // 200 mm links.
                cm.robot = robot;
                points.ClearSelection();
                points.Rows[0].Selected = true;
                Field<ToolStripMenuItem>(cm, "DataGridView_P_dg_menu_movej_xy_z").PerformClick();
                // The move may finish after the click returns. robot.x and robot.z change only
                // when get_scara_param copies the pose, so the loop polls every 50 ms for at most
                // 200 rounds, about 10 s, before the asserts report a miss.
                for (int t = 0; t < 200 && (Math.Abs(robot.x - 250f) > 0.01 || Math.Abs(robot.z + 20f) > 0.01); t++)
                {
                    Thread.Sleep(50);
                    robot.get_scara_param();
                }
                Assert.Equal(250f, robot.x, 2);
                Assert.Equal(0f, robot.y, 2);
                Assert.Equal(-20f, robot.z, 2);
                Assert.Equal(10f, robot.rotation, 2);
                Assert.Equal(1.5f, saved.FloatList.Single(x => x.name == "speed").value);
                Assert.True(saved.BoolList.Single(x => x.name == "flag").value);
            });
        }

        /// <summary>
        /// A mouse press on a grid's cell as the window system hands it to the grid, then the
        /// work the grid queued for after it.
        /// </summary>
        private static void Press(DataGridView grid, MouseButtons button, int row, int column)
        {
            // GetCellDisplayRectangle gives an empty rectangle for a cell that is not shown, so
            // the tests select the grid's tab first. Press then calls the protected OnMouseDown
            // through reflection at the cell's centre, and DoEvents runs the work the grid posted
            // to the message queue.
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            typeof(DataGridView).GetMethod("OnMouseDown", Hidden).Invoke(grid, new object[] { new MouseEventArgs(button, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
            Application.DoEvents();
        }

        [Fact]
        public void A_right_click_on_a_grid_cell_lets_the_menu_act_on_its_row_and_a_typed_new_row_gets_defaults()
        {
            OnTab(cm =>
            {
                TabControl tabs = Field<TabControl>(cm, "TabControl_Data");
                tabs.SelectedTab = Field<TabPage>(cm, "TabPage_P");
                DataGridView points = cm.DataGridView_P;
                points.Rows.Add("p1", 250f, 0f, -20f, 10f, "Right");
                points.Rows.Add("p2", 300f, 50f, -30f, 10f, "Right");
                Press(points, MouseButtons.Right, 0, 2);
                // The right press selected row 0, so Delete removes p1 and p2 moves up.
                Field<ToolStripMenuItem>(cm, "DataGridView_P_dg_menu_delete").PerformClick();
                Assert.Equal("p2", points.Rows[0].Cells[0].Value);

                // Only a name typed into the new-row line: the rest are the defaults.
                Press(points, MouseButtons.Left, points.NewRowIndex, 0);
                points.BeginEdit(true);
                points.EditingControl.Text = "typed";
                points.EndEdit();
                // Pressing a committed row leaves the new-row line, which commits the typed row;
                // the asserts show that its hand defaults to 1 and its x to 0.
                Press(points, MouseButtons.Left, 0, 0);
                Position typed = cm.GetPositionList().Single(x => x.name == "typed");
                Assert.Equal(1, typed.hand);
                Assert.Equal(0f, typed.x);

                tabs.SelectedTab = Field<TabPage>(cm, "TabPage_IO");
                DataGridView io = Field<DataGridView>(cm, "DataGridView_IO");
                Press(io, MouseButtons.Right, 2, 3);
                // The Run entry names the right-pressed IO row System_IO_Run.
                Field<ToolStripMenuItem>(cm, "DataGridView_IO_dg_menu_Run").PerformClick();
                Assert.Equal("System_IO_Run", io.Rows[2].Cells[1].Value);
            });
        }

        [Fact]
        public void A_blocks_variable_assignments_set_step_or_keep_the_running_values()
        {
            OnTab(cm =>
            {
                DataGridView vars = Field<DataGridView>(cm, "DataGridView_Var");
                vars.Rows.Add("int", "n", 1);
                vars.Rows.Add("int", "m", 1);
                vars.Rows.Add("bool", "f", false);
                cm.updatepublicVarDictionary();
                // Keys are type-name. A value followed by the VarValue text is assigned, a value
                // followed by NotVarValue leaves the running value as it is, and null,+1 steps it
                // by one, so m goes from 1 to 2.
                string assign = (string)cm.MyHashMessageText["VarValue"], keep = (string)cm.MyHashMessageText["NotVarValue"];
                var assignments = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "int-n", "5," + assign }, { "int-m", "null,+1" }, { "bool-f", "true," + keep }, { "int-gone", "3," + assign }
                };
                Call(cm, "refresh_PublicVar", assignments);
                Call(cm, "Refresh_PublicForWatch");
                Assert.Equal("5", cm.publicVarDictionary["int-n"]);
                Assert.Equal("2", cm.publicVarDictionary["int-m"]);
                Assert.Equal("False", cm.publicVarDictionary["bool-f"]);
                // An assignment to a name that no row declares adds no entry.
                Assert.False(cm.publicVarDictionary.ContainsKey("int-gone"));
                // Refresh_PublicForWatch copies the running values into the variable grid's fourth
                // column.
                Assert.Equal("5", vars.Rows[0].Cells[3].Value);
            });
        }
    }
}
