/*
 * Groups one project's data: its simple-process rows, project-level digital inputs and outputs,
 * and its lists of control-module and programming-module data. SimpleprocessData is one
 * simple-process row of move mode, position, J5, speed, rough flag, delay and text fields.
 */
using System;
using System.Collections.Generic;
using MiviVia.Baseclass;
using MiviVia.ControlModule;


namespace MiviVia.Data
{
    public class ProjectData
    {


        public List<SimpleprocessData> SimpleprocessDataList = new List<SimpleprocessData>();
        public List<HDI> DIList = new List<HDI>();
        public List<HDO> DOList = new List<HDO>();

        public List<ControlModuleData> ControlModuleDataList = new List<ControlModuleData>();
        public List<ProgrammingModuleData> ProgrammingModuleDataList = new List<ProgrammingModuleData>();
        public ProjectData()
        { }
    }

   public class SimpleprocessData
    { 
        public int robotid;
 public string  Simpleprocess_MoveMode;
 /// <summary>
 /// Null until assigned, unlike the text fields below, which start as empty strings;
 /// Simpleprocess_MoveMode also starts null.
 /// </summary>
 public Position Simpleprocess_Position;
 public float  Simpleprocess_J5;
 public float  Simpleprocess_Speed;
 public Boolean  Simpleprocess_Rough;
 public int  Simpleprocess_Delay;
 public string  Simpleprocess_input = "";
 public string Simpleprocess_output = "";
 public string Simpleprocess_Efg = "";
 public string Simpleprocess_Remarke = "";
    }   
    
}
