/*
 * Holds everything stored for one control module of one robot: identifying fields and option
 * flags, one list per kind of module property, the module's declared positions, pallets, digital
 * inputs and outputs, int, float and bool variables, and its load parameters. Every list is
 * created empty along with the object, so code that fills it can call Add right after construction
 * without a null check. The class has no behaviour of its own; other code builds it and reads it
 * back field by field.
 */
using System;
using System.Collections.Generic;
using MiviVia.Baseclass;
using MiviVia.ControlModule;

using MiviVia.ControlModule.ModuleProperty;


namespace MiviVia.Data
{  
      public class ControlModuleData
    {

          public int robotid;
      public string ControlModuleid = "";//模块ID
          public Boolean is_standard_Flange = true;//判断是否标准
          public Boolean open_torque_detection = false;

          public string processName = "流程名称";//流程名称
          /// <summary>
          /// Defaults to 1.0; the cast turns the double literal into the float this field needs.
          /// </summary>
          public float AutoScaling = (float)1.0;

          public List <Positionproperty> Positionpropertylist = new List<Positionproperty>();
          public List<Outputproperty> Outputpropertylist = new List<Outputproperty>();
          public List<Palletproperty> Palletpropertylist = new List<Palletproperty>();
          public List<EFGproperty> EFGpropertylist = new List<EFGproperty>();
          public List<StartorEndproperty> StartorEndpropertylist = new List<StartorEndproperty>();
          public List<Arrowproperty> Arrowpropertylist = new List<Arrowproperty>();
          public List<Trackproperty> Trackpropertylist = new List<Trackproperty>();
          public List<DelayorVarproperty> DelayorVarpropertylist = new List<DelayorVarproperty>();
          public List<VisualCommunicationproperty> VisualCommunicationpropertylist = new List<VisualCommunicationproperty>();

          public List<Recombinationproperty> Recombinationpropertylist = new List<Recombinationproperty>();
          public List<ResetLogicproperty> ResetLogicpropertylist = new List<ResetLogicproperty>();
          public List<Serialproperty> Serialpropertylist = new List<Serialproperty>();
          public List<PythonScriptproperty> PythonScriptpropertylist = new List<PythonScriptproperty>();
          public List<Pauseproperty> Pausepropertylist = new List<Pauseproperty>();


		//声明：
		public List<MiviVia.Baseclass.Position> PositionList = new List<MiviVia.Baseclass.Position>();
		public List<MiviVia.Baseclass.Pallet> PalletList = new List<MiviVia.Baseclass.Pallet>();
		public List<MiviVia.Baseclass.HDI> DIList = new List<MiviVia.Baseclass.HDI>();
		public List<MiviVia.Baseclass.HDO> DOList = new List<MiviVia.Baseclass.HDO>();

		public List<MiviVia.Baseclass.Hint> IntList = new List<MiviVia.Baseclass.Hint>();
		public List<MiviVia.Baseclass.Hfloat> FloatList = new List<MiviVia.Baseclass.Hfloat>();
		public List<MiviVia.Baseclass.HBool> BoolList = new List<MiviVia.Baseclass.HBool>();
        /// <summary>
        /// The 4 only reserves room for four items; the list still starts with Count 0 and grows
        /// past four if more are added.
        /// </summary>
        public List<LoadPara> loadParaList = new List<LoadPara>(4);

		public ControlModuleData()
        { }
    }
}
