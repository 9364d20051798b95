using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using MiviVia.Baseclass;
using MiviVia.Lang;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace MiviVia.ControlModule.ModuleProperty
{
    /// <summary>
    /// Script block settings and its package, the folder python/project/&lt;id&gt;/ under the
    /// program folder: the script &lt;id&gt;.py, globalvar.json with the flow's points, pallets
    /// and variables, and the module globalvar.py through which the script reads and changes
    /// them (globalvar.get(name), globalvar.set(name, value)).
    /// </summary>
    public class PythonScriptproperty
    {
        /// <summary>
        /// The module written into every package. The runner keeps one Python for the whole
        /// program, so the first import of globalvar serves every later script; it therefore finds
        /// globalvar.json beside the running script (__main__), not beside itself.
        /// </summary>
        private const string GlobalvarModule =
@"# Written by the program. get(name) reads a point, pallet or variable of the flow from
# globalvar.json beside the running script; set(name, value) changes it there, and after the
# run the flow takes the variables (int_..., float_..., bool_...) back.
# A point is {'x', 'y', 'z', 'r', 'hand'}; a pallet is a list of points, columns outer.
import json
import os
import sys


def _file():
    main = sys.modules['__main__']
    return os.path.join(os.path.dirname(os.path.abspath(main.__file__)), 'globalvar.json')


def _load():
    with open(_file(), encoding='utf-8') as f:
        return json.load(f)


def get(name):
    return _load()[name]


def set(name, value):
    data = _load()
    data[name] = value
    with open(_file(), 'w', encoding='utf-8') as f:
        json.dump(data, f)
";

        private Point _loction;
        public string id { get { return _id; } set { _id = value; } }
        public string _id = "";

        public string Name { get { return _Name; } set { _Name = value; } }
        private string _Name = MultiLanguage.LoadSingle("ControlModuleClass", "Controls", "Module_PythonScript", MultiLanguage.GetDefaultLanguage());

        /// <summary>
        /// Id of the block that is coloured while this one runs: the block itself, or for a step
        /// of a sub-process ("parent-child") the sub-process block.
        /// </summary>
        public string fatherlabelname { get { return id.Split('-')[0]; } }

        public int Robotid { get { return _robotid; } set { _robotid = value; } }
        private int _robotid = 0;

        /// <summary>
        /// The script, saved with the block, so a package made again (another id, another
        /// machine) gets it back. The package's file is the working copy: readMainCode prefers it.
        /// </summary>
        public string MainCode { get { return _MainCode; } set { _MainCode = value; } }
        private string _MainCode = "import globalvar\n";

        public bool iscreateArrow { get { return _iscreateArrow; } set { _iscreateArrow = value; } }
        private bool _iscreateArrow = false;

        public Point Loction
        {
            get { return _loction; }
            set
            {
                // A negative X is replaced by 10. Y is stored as given.
                if (value.X < 0)
                    value.X = 10;
                _loction = value;
            }
        }

        private string PackagePath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory + "python/project/" + id + "/"; }
        }

        [JsonIgnore]
        public string PythonScriptFilePath
        {
            get { return PackagePath + id + ".py"; }
        }

        /// <summary>
        /// Makes the package folder with globalvar.py, and the script from MainCode when it has
        /// none yet.
        /// </summary>
        public void CreateScriptPackage()
        {
            Directory.CreateDirectory(PackagePath);
            File.WriteAllText(PackagePath + "globalvar.py", GlobalvarModule, new UTF8Encoding(false));
            if (!File.Exists(PythonScriptFilePath))
                File.WriteAllText(PythonScriptFilePath, MainCode, new UTF8Encoding(false));
        }

        /// <summary>
        /// Makes the package where missing and writes the given points, pallets and variables
        /// into globalvar.json.
        /// </summary>
        public void UpdateScriptPackage(List<Position> positions, List<Pallet> pallets, List<Hint> ints, List<Hfloat> floats, List<HBool> bools)
        {
            CreateScriptPackage();
            JObject data = PointsAndPallets(positions, pallets);
            foreach (Hint v in ints)
                data["int_" + v.name] = v.value;
            foreach (Hfloat v in floats)
                data["float_" + v.name] = v.value;
            foreach (HBool v in bools)
                data["bool_" + v.name] = v.value;
            File.WriteAllText(PackagePath + "globalvar.json", data.ToString(), new UTF8Encoding(false));
        }

        public void UpdateMainCode(string code)
        {
            MainCode = code;
            File.WriteAllText(PythonScriptFilePath, code, new UTF8Encoding(false));
        }

        public string readMainCode()
        {
            if (File.Exists(PythonScriptFilePath))
                return File.ReadAllText(PythonScriptFilePath);
            return MainCode;
        }

        public void DeleteScriptPackage()
        {
            if (Directory.Exists(PackagePath))
                Directory.Delete(PackagePath, true);
        }

        /// <summary>
        /// Writes globalvar.json for a run. The variables come as the flow keeps them: key
        /// "type-name" (e.g. "int-count"), value text; the script sees int_count = 3.
        /// </summary>
        public void Writeglobalvar(List<Position> positions, List<Pallet> pallets, Dictionary<string, string> vars)
        {
            JObject data = PointsAndPallets(positions, pallets);
            foreach (KeyValuePair<string, string> v in vars)
            {
                string type = v.Key.Split('-')[0];
                if (type == "int")
                    data[ScriptName(v.Key)] = int.Parse(v.Value);
                else if (type == "float")
                    data[ScriptName(v.Key)] = float.Parse(v.Value);
                else if (type == "bool")
                    data[ScriptName(v.Key)] = bool.Parse(v.Value);
            }
            File.WriteAllText(PackagePath + "globalvar.json", data.ToString(), new UTF8Encoding(false));
        }

        /// <summary>
        /// Takes back from globalvar.json the values of the flow's variables after a run. Only
        /// keys already in vars change; bools come back as "True"/"False".
        /// </summary>
        public void updateglobalvar(ref Dictionary<string, string> vars)
        {
            JObject data = JObject.Parse(File.ReadAllText(PackagePath + "globalvar.json"));
            foreach (string key in new List<string>(vars.Keys))
            {
                JToken value;
                if (data.TryGetValue(ScriptName(key), out value))
                    vars[key] = value.ToString();
            }
        }

        /// <summary>
        /// "int-count" gives "int_count", the name the script editor lists.
        /// </summary>
        private static string ScriptName(string key)
        {
            int dash = key.IndexOf('-');
            return dash < 0 ? key : key.Substring(0, dash) + "_" + key.Substring(dash + 1);
        }

        private static JObject PointsAndPallets(List<Position> positions, List<Pallet> pallets)
        {
            JObject data = new JObject();
            foreach (Position p in positions)
                data[p.name] = PointObject(p);
            foreach (Pallet pa in pallets)
            {
                // Same order as the script editor lists them: columns outer, rows inner.
                JArray points = new JArray();
                for (int j = 0; j < pa.Columncount; j++)
                {
                    for (int k = 0; k < pa.Rowcount; k++)
                    {
                        Position p = pa.GetPosition(k, j);
                        if (p != null)
                            points.Add(PointObject(p));
                    }
                }
                data[pa.name] = points;
            }
            return data;
        }

        private static JObject PointObject(Position p)
        {
            return new JObject { { "x", p.x }, { "y", p.y }, { "z", p.z }, { "r", p.r }, { "hand", p.hand } };
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        ~PythonScriptproperty()
        {
        }
    }
}
