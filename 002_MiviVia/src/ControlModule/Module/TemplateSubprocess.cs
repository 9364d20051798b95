using System.Collections.Generic;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.ControlModule.Module
{
    /// <summary>
    /// One saved sub-process template: its name and introduction, and the blocks of the
    /// sub-process, one list per block kind. Inserting it copies each block under the new
    /// sub-process's id.
    /// </summary>
    public class TemplateSubprocess
    {
        public string ID = "";
        public string Name = "";
        public string Introduction = "";
        public List<StartorEndproperty> StartorEndpropertylist = new List<StartorEndproperty>();
        public List<Positionproperty> Positionpropertylist = new List<Positionproperty>();
        public List<Palletproperty> Palletpropertylist = new List<Palletproperty>();
        public List<Outputproperty> Outputpropertylist = new List<Outputproperty>();
        public List<EFGproperty> EFGpropertylist = new List<EFGproperty>();
        public List<DelayorVarproperty> DelayorVarpropertylist = new List<DelayorVarproperty>();
        public List<Arrowproperty> Arrowpropertylist = new List<Arrowproperty>();
        public List<VisualCommunicationproperty> VisualCommunicationpropertylist = new List<VisualCommunicationproperty>();
        public List<Serialproperty> Serialpropertylist = new List<Serialproperty>();
        public List<PythonScriptproperty> PythonScriptpropertylist = new List<PythonScriptproperty>();
        public List<Pauseproperty> Pausepropertylist = new List<Pauseproperty>();
    }
}
