/*
 * Checks the round trip of flow data through a Python script block. The test declares points, a
 * pallet and variables, writes them for the script, runs the script package through testClass,
 * reads the changed values back and removes the package. CreateScriptPackage and UpdateMainCode
 * come before Writeglobalvar, and updateglobalvar is called only after the run has returned 1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MiviVia.Baseclass;
using MiviVia.ControlModule.ModuleProperty;
using TestNamespace;
using Xunit;

namespace Tests
{
    public class PropertyTests
    {
        /// <summary>
        /// Two script blocks, run one after the other in this one Python as the chart runs them:
        /// each script reads the flow's points, pallets and variables through globalvar and the
        /// values it changes come back into the flow's variables.
        /// </summary>
        [Fact]
        public unsafe void ScriptBlock_takes_the_flows_variables_and_gives_back_what_the_script_changed()
        {
            List<Position> points = new List<Position> { new Position(0, "p1", 10, 20, 5, 0, 0, 0, 1, "") };
            // The pallet's four corners start at p1, and the 2 and 3 passed after them give the
            // six slots the script counts with len().
            Pallet pallet = new Pallet("pa", points[0], new Position(1, "b", 30, 20, 5, 0, 0, 0, 1, ""),
                new Position(2, "c", 30, 40, 5, 0, 0, 0, 1, ""), new Position(3, "d", 10, 40, 5, 0, 0, 0, 1, ""), 2, 3, 1, "");
            // Two starting counts are used in turn, so the asserted 42 and then 8 can only come
            // from the value written in that pass.
            foreach (int start in new[] { 41, 7 })
            {
                PythonScriptproperty block = new PythonScriptproperty();
                // A fresh Guid for each pass keeps the two script packages apart.
                block.id = "labtest" + Guid.NewGuid().ToString("N") + "PY";
                block.CreateScriptPackage();
                block.UpdateMainCode("import globalvar\n" +
                    "globalvar.set('int_count', globalvar.get('int_count') + 1)\n" +
                    "globalvar.set('int_slots', len(globalvar.get('pa')))\n" +
                    "globalvar.set('float_x', globalvar.get('p1')['x'] + 0.5)\n" +
                    "globalvar.set('bool_done', not globalvar.get('bool_done'))\n");
                // The keys use a dash where the script uses an underscore for the same name, so
                // the assertions show that each direction maps one form to the other.
                Dictionary<string, string> vars = new Dictionary<string, string>
                {
                    { "int-count", start.ToString() }, { "int-slots", "0" }, { "float-x", "0" }, { "bool-done", "False" }
                };
                block.Writeglobalvar(points, new List<Pallet> { pallet }, vars);
                int result;
                // The path is pinned as bytes in the default encoding, for the pointer the runner
                // takes.
                fixed (byte* path = Encoding.Default.GetBytes(block.PythonScriptFilePath))
                {
                    result = new testClass().Python_Scripts_Run(path);
                }
                Assert.Equal(1, result);
                block.updateglobalvar(ref vars);
                block.DeleteScriptPackage();

                Assert.Equal((start + 1).ToString(), vars["int-count"]);
                Assert.Equal("6", vars["int-slots"]);
                // p1 has x 10, and the script adds 0.5.
                Assert.Equal(10.5f, float.Parse(vars["float-x"]));
                // "False" goes in, and the script negates it.
                Assert.True(bool.Parse(vars["bool-done"]));
            }
        }
    }
}
