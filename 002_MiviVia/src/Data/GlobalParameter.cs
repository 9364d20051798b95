/*
 * Keeps the open projects and three save paths; clear_data empties only the project list, so the
 * paths stay set for later saves.
 */
using System.Collections.Generic;
using MiviVia.ControlModule;
using CSharpGL;
using System.Windows.Forms;
using MiviVia.ControlModule.ModuleProperty;


namespace MiviVia.Data
{
    public class GlobalParameter
    {
        public List<ProjectData> ProjectDataList = new List<ProjectData>();



        public string hi_svae_path = "";
        public string cs_save_path = "";
        public string json_save_path = "";

        public GlobalParameter()
        { }

        public void clear_data()
        {
            ProjectDataList.Clear();
        }
    }
}
