/*
 * Holds one programming module of one robot: robot id, a number, the module id, a Var string, and
 * the module's declared positions, pallets, digital inputs and outputs, and int, float and bool
 * variables. It carries the same declaration lists as ControlModuleData but none of its property
 * lists or flags, and every list starts empty.
 */
using System;
using System.Collections.Generic;
using MiviVia.Baseclass;
using MiviVia.ControlModule;

using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.Data
{
    public class ProgrammingModuleData
    {
        public  int robotid;
        public int number;
        public string ControlModuleid = "";//模块ID
        public String Var="";

        //声明：
        public List<MiviVia.Baseclass.Position> PositionList = new List<MiviVia.Baseclass.Position>();
        public List<MiviVia.Baseclass.Pallet> PalletList = new List<MiviVia.Baseclass.Pallet>();
        public List<MiviVia.Baseclass.HDI> DIList = new List<MiviVia.Baseclass.HDI>();
        public List<MiviVia.Baseclass.HDO> DOList = new List<MiviVia.Baseclass.HDO>();

        public List<MiviVia.Baseclass.Hint> IntList = new List<MiviVia.Baseclass.Hint>();
        public List<MiviVia.Baseclass.Hfloat> FloatList = new List<MiviVia.Baseclass.Hfloat>();
        public List<MiviVia.Baseclass.HBool> BoolList = new List<MiviVia.Baseclass.HBool>();
        public ProgrammingModuleData()
        { }
    }
}
