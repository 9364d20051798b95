/*
 * Checks two parts of the user interface. The language menu of the main window has to relabel its
 * menus and the process tab's relation box, and it is restored to ChineseSimplified afterwards. In
 * the ArryID pallet grid, a cell click sets the pallet's start id. The language test runs inside
 * MainFormTests.OnMainForm and switches back in finally, so later tests see the Chinese texts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MiviVia.Baseclass;
using MiviVia.ControlModule.Module;
using MiviVia.ControlModule.ModuleProperty;
using MiviVia.Lang;
using MiviVia.UI;
using Xunit;

namespace Tests
{
    public class UiTests
    {
        public UiTests()
        {
            // Lang/ and picture/ are read relative to the working directory, as in the program.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        private static string MenuText(MainForm form, string item)
        {
            // The tool drop-down sits on the toolStrip_main strip. Items are looked up by control
            // name, which stays the same in every language.
            ToolStrip strip = (ToolStrip)form.Controls["toolStrip_main"];
            ToolStripDropDownButton tool = (ToolStripDropDownButton)strip.Items["toolStripDropDownButton_tool"];
            return tool.DropDownItems[item].Text;
        }

        /// <summary>
        /// Language > English (or back) switches the main window and every process tab.
        /// </summary>
        [Fact]
        public void The_language_menu_switches_the_main_window_and_the_process_tab()
        {
            MainFormTests.OnMainForm(form =>
            {
                ControlModuleClass cm = form.ControlModuleList[0];
                ToolStripItemCollection languages = MainFormTests.Menu(form, "toolStripDropDownButton_language").DropDownItems;
                ComboBox relation = EditorTests.Field<ComboBox>(cm, "CoordinativeRelation");
                try
                {
                    // Each language is picked by the item's displayed text.
                    languages.Cast<ToolStripItem>().Single(i => i.Text == "English").PerformClick();
                    Assert.Equal("New process", MenuText(form, "toolStripMenuItem_new"));
                    Assert.Equal("Combine and split", MenuText(form, "toolStripMenuItem_combine"));
                    // The relation words are those the run splits a condition on.
                    Assert.Equal(new[] { "&", "¦" }, relation.Items.Cast<string>());
                    // LoadLanguage also returns true when given a process tab and a known
                    // language.
                    Assert.True(MultiLanguage.LoadLanguage(cm, "English"));
                }
                finally
                {
                    // Restored even when an assertion above fails.
                    languages.Cast<ToolStripItem>().Single(i => i.Text == "ChineseSimplified").PerformClick();
                }
                Assert.Equal("新建流程", MenuText(form, "toolStripMenuItem_new"));
                Assert.Equal("与", relation.Items[0]);

                // An unknown language returns false and leaves the texts as they were.
                Assert.False(MultiLanguage.LoadLanguage(form, "Klingon"));
                Assert.Equal("新建流程", MenuText(form, "toolStripMenuItem_new"));
            });
        }

        [Fact]
        public void ArryID_click_on_a_cell_sets_the_start_id_of_that_pallet_position()
        {
            Position p1 = new Position(0, "a", 0, 0, 10, 0, 0, 0, 1, "");
            Position p2 = new Position(1, "b", 100, 0, 10, 0, 0, 0, 1, "");
            Position p3 = new Position(2, "c", 100, 80, 10, 0, 0, 0, 1, "");
            Position p4 = new Position(3, "d", 0, 80, 10, 0, 0, 0, 1, "");
            Palletproperty block = new Palletproperty();
            // The 3 and 2 give the six cells the dialog shows.
            block.Pallet = new Pallet("pa", p1, p2, p3, p4, 3, 2, 1, "");

            // The block is passed by ref, and the click writes its start id into it.
            using (ArryID dialog = new ArryID(ref block))
            {
                dialog.Show();
                Button[] cells = dialog.Controls.OfType<Button>().ToArray();
                Assert.Equal(6, cells.Length);
                // Row 1 of column 1 on screen: second column from the left, second row from the top.
                int x = cells.Select(c => c.Left).Distinct().OrderBy(v => v).ElementAt(1);
                int y = cells.Select(c => c.Top).Distinct().OrderBy(v => v).ElementAt(1);
                cells.Single(c => c.Left == x && c.Top == y).PerformClick();

                // Ids run column by column, as the run lists the pallet: 1 * 3 + 1.
                Assert.Equal("4", block.PalletStartID);
                // The click also sets the dialog's result to OK.
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
        }
    }
}
