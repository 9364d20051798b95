/*
 * Each insert method stores its property object in the matching shared field and then calls
 * CreateModule with the type, parent id and recombine flag. CreateModule takes no property
 * argument, so the field must be set before the call. RecombinationModule also handles a template
 * parent: it clones every property list of the given template into this class's lists. Each copied
 * id gets the new recombination module's id as its prefix, and several kinds of property also take
 * the robot id of the first start/end entry. ResetLogicModule creates a module only while no reset
 * entry exists. ArrowModuleModule sets up the drawing surface and pen before creating the module.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using MiviVia.ControlModule;
using MiviVia.ControlModule.ModuleProperty;
using System.Windows.Forms;
using MiviVia.ControlModule.MyControl;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region 模块插入函数
        //开始结束模块
        public void StartorEndModule(StartorEndproperty startorEndp, string type, string parentid,bool isReCombine)
        {
            // The field is assigned first because CreateModule gets only the type, parent and
            // flag.
            StartorEndp = startorEndp;
            CreateModule(type, parentid, isReCombine);//创建模块
        }

        //位置模块
        public void  PositionModule(Positionproperty positionproperty, string type, string parentid, bool isReCombine)
        {
            Positionp = positionproperty;
            CreateModule(type, parentid, isReCombine);//创建模块
        }

        //输出模块
        public void OutputModule(Outputproperty outputproperty, string type, string parentid, bool isReCombine)
        {
            Outputp = outputproperty;
            CreateModule(type, parentid, isReCombine);//创建模块
        }

        //堆叠模块
        public void PalletModule(Palletproperty palletproperty, string type, string parentid, bool isReCombine)
        {
            Palletp = palletproperty;
            CreateModule(type, parentid, isReCombine);//创建模块
        }
        
        //EFG模块
        public void EFGModule(EFGproperty efgproperty, string type, string parentid, bool isReCombine)
        {
            EFGp = efgproperty;
            CreateModule(type, parentid, isReCombine);//创建模块
        }
        //轨迹模块
        public void TrackModule(Trackproperty trackproperty, string type, string parentid, bool isReCombine)
        {
            Trackp = trackproperty;
            CreateModule(type, parentid, isReCombine);//创建模块
        }

        //延时模块和变量模块
        public void DelayorVarModule(DelayorVarproperty delayorVarp, string type, string parentid, bool isReCombine)
        {
            DelayorVarp = delayorVarp;
            CreateModule(type, parentid, isReCombine);//创建模块
        }

        //视觉通信
        public  void VisualCommunicationModule(VisualCommunicationproperty visualcommunicationp, string type, string parentid, bool isReCombine)
        {
            VisualCommunicationp = visualcommunicationp;
            CreateModule(type, parentid, isReCombine);
        }

        //重组模块
        public void RecombinationModule(Recombinationproperty recombinationprop, string type, string parentid,TemplateSubprocess temp)
        {
            // Any exception from creation or copying is caught and shown as a message. Items
            // appended before the failure stay in the lists.
            try
            {
                Recombinationprop = recombinationprop;
                // A recombination module is always created with the recombine flag false, whatever
                // its parent.
                CreateModule(type, parentid, false);//创建模块


                //只在模板模块中添加 main || Template
                if (parentid == "Template" && temp != null) 
                {
                    //当模板里添加一个大重组的时候，执行一次，获取重组模块的ID
                    RcCombineID = Recombinationprop.id;
                    //重组模块里的StartorEndproperty
                    foreach (var item in temp.StartorEndpropertylist)
                    {
                        // Clone leaves the template's own items untouched.
                        // StartorEndpropertylist[0] must already exist, or indexing throws and the
                        // catch reports it. Index 0 is unchanged by the appends at the end of this
                        // loop.
                        var copyItem = item.Clone() as StartorEndproperty;
                        copyItem.Robotid = StartorEndpropertylist[0].Robotid;
                        // The prefix before the first hyphen is replaced: with RcCombineID "R7"
                        // and Startid "T-3", Split('-')[1] is "3", giving "R7-3". An id with no
                        // hyphen makes [1] throw, and for "A-B-C" only "B" is kept.
                        copyItem.Startid = RcCombineID + "-" + item.Startid.Split('-')[1];
                        copyItem.Endid = RcCombineID + "-" + item.Endid.Split('-')[1];
                        StartorEndpropertylist.Add(copyItem);
                    }

                    //重组模块中Positionproperty
                    foreach (var item in temp.Positionpropertylist)
                    {
                        var copyItem = item.Clone() as Positionproperty;
                        // Redressid is reprefixed the same way, so the copy links to the copied
                        // ids rather than the template's.
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        copyItem.Redressid =  RcCombineID + "-" + item.Redressid.Split('-')[1];
                        // Position copies, like pallet, visual and script copies below, are bound
                        // to the robot of the first start/end entry.
                        copyItem.Robotid = StartorEndpropertylist[0].Robotid;
                        Positionpropertylist.Add(copyItem);
                    }
                    
                    //重组模块中的Outputproperty
                    foreach (var item in temp.Outputpropertylist)
                    {
                        // Output copies only get a new id; their robot id is left as cloned.
                        var copyItem = item.Clone() as Outputproperty;
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        Outputpropertylist.Add(copyItem);
                    }

                    //重组模块中的Palletproperty
                    foreach (var item in temp.Palletpropertylist)
                    {
                        // Pallet copies rewrite both id and Redressid, plus the robot id, as
                        // position copies do.
                        var copyItem = item.Clone() as Palletproperty;
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        copyItem.Redressid = RcCombineID + "-" + item.Redressid.Split('-')[1];
                        copyItem.Robotid = StartorEndpropertylist[0].Robotid;
                        Palletpropertylist.Add(copyItem);
                    }

                    //重组模块中的EFGproperty
                    foreach (var item in temp.EFGpropertylist)
                    {
                        // EFG copies only get the reprefixed id.
                        var copyItem = item.Clone() as EFGproperty;
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        EFGpropertylist.Add(copyItem);
                    }

                    //重组模块中的Delay和Var的属性
                    foreach (var item in temp.DelayorVarpropertylist)
                    {
                        // Delay and variable copies only get the reprefixed id.
                        var copyItem = item.Clone() as DelayorVarproperty;
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        DelayorVarpropertylist.Add(copyItem);
                    }

                    //重组模块中的视觉通信
                    foreach (var item in temp.VisualCommunicationpropertylist)
                    {
                        // Visual communication copies take the shared robot id along with the new
                        // id.
                        var copyItem = item.Clone() as VisualCommunicationproperty;
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        copyItem.Robotid = StartorEndpropertylist[0].Robotid;
                        VisualCommunicationpropertylist.Add(copyItem);
                    }

                    //重组模块中的串口助手属性
                    foreach (var item in temp.Serialpropertylist)
                    {
                        // Serial copies only get the reprefixed id.
                        var copyItem = item.Clone() as Serialproperty;
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        Serialpropertylist.Add(copyItem);
                    }

                    //重组模块中的用户执行脚本属性
                    foreach (var item in temp.PythonScriptpropertylist)
                    {
                        // Script copies take the new id and the shared robot id.
                        var copyItem = item.Clone() as PythonScriptproperty;
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        copyItem.Robotid = StartorEndpropertylist[0].Robotid;
                        PythonScriptpropertylist.Add(copyItem);
                    }
                    //重组模块中的pauseproperty
                    foreach (var item in temp.Pausepropertylist)
                    {
                        // Pause copies only get the reprefixed id.
                        var copyItem = item.Clone() as Pauseproperty;
                        copyItem.id = RcCombineID + "-" + item.id.Split('-')[1];
                        Pausepropertylist.Add(copyItem);
                    }

                    //重组模块中的Arrowproperty
                    foreach (var item in temp.Arrowpropertylist)
                    {
                        var copyItem = item.Clone() as Arrowproperty;
                        // Both the arrow's label id and its own id move to the new prefix, so the
                        // copied arrow belongs to the recombination module.
                        copyItem.labelid = RcCombineID + "-" + item.labelid.Split('-')[1];
                        copyItem.arrowid = RcCombineID + "-" + item.arrowid.Split('-')[1];
                        // An empty correlation id means the arrow end is not linked to a label. It
                        // is skipped, since Split("") yields one element and [1] would throw.
                        if(copyItem.headcorrelationlabelid!="")
                            copyItem.headcorrelationlabelid = RcCombineID + "-" + item.headcorrelationlabelid.Split('-')[1];
                        // The tail link follows the same rule as the head, so each end is
                        // reprefixed only when set.
                        if(copyItem.tailcorrelationlabelid!="")
                            copyItem.tailcorrelationlabelid = RcCombineID + "-" + item.tailcorrelationlabelid.Split('-')[1];
                        Arrowpropertylist.Add(copyItem);
                    }
                    //如果是模板刷新界面
                    RefrusMouble(true);
                }

               


            }
            catch (Exception ex)
            {
                // Only the exception message is shown; nothing is rethrown, so callers cannot see
                // the failure.
                MessageBox.Show(ex.Message.ToString());
            }


         


       }

        //步骤重置Module
        public void ResetLogicModule(ResetLogicproperty resetLogicp, string type, string parentid, bool isReCombine)
        {
            // Only one reset module may exist. A second request shows the "ResetModuleCreate" text
            // from MyHashMessageText and creates nothing.
            if (ResetLogicpropertylist.Count > 0)
            {
                MessageBox.Show((string)MyHashMessageText["ResetModuleCreate"]);
            }
            else
            {
                // The field is set only on the creating branch, so a rejected request leaves
                // ResetLogicp unchanged.
                ResetLogicp = resetLogicp;
                CreateModule(type, parentid, isReCombine);//创建模块
            }



        }

        //串口助手
        public void SerialModule(Serialproperty serialp, string type, string parentid, bool isReCombine)
        {
            // The serial property is stored before CreateModule, as for the other kinds.
            Serialp = serialp;
            CreateModule(type, parentid, isReCombine);
        }

        //自定义脚本模块
        public void PythonScriptModule(PythonScriptproperty pythonScriptp, string type, string parentid, bool isReCombine)
        {
            // The script property is stored before CreateModule, as for the other kinds.
            PythonScriptp = pythonScriptp;
            CreateModule(type, parentid, isReCombine);
        }

        //控制模块
        public void PauseModule(Pauseproperty pausep, string type, string parentid, bool isReCombine)
        {
            // The pause property is stored before CreateModule, as for the other kinds.
            Pausep = pausep;
            CreateModule(type, parentid, isReCombine);
        }


        //箭头模块
        public void ArrowModuleModule(Arrowproperty arrowproperty, string type, string parentid, bool isReCombine)
        {
            Arrowp = arrowproperty;

            // The flag picks the surface: Recombine_Back when true, DrawCon otherwise. The
            // resulting Graphics is kept in the shared gra field.
            if (isReCombine == true)
            {
                gra = Recombine_Back.CreateGraphics();
            }
            else
            {
                gra = DrawCon.CreateGraphics();
            }
      
            // Anti-aliasing smooths the diagonal arrow lines on the chosen surface.
            gra.SmoothingMode = SmoothingMode.AntiAlias;
            // The cap is 4 wide and 4 high; the true argument makes it filled.
            System.Drawing.Drawing2D.AdjustableArrowCap TmpPen_HollowAjustableArrow1 = new System.Drawing.Drawing2D.AdjustableArrowCap(4, 4, true);
            // The pen is orange-red and 2 pixels wide, with the arrow cap on its end.
            BlackArrowPen = new Pen(Color.OrangeRed, 2);
            BlackArrowPen.CustomEndCap = TmpPen_HollowAjustableArrow1;
              

            // CreateModule runs last, after gra and BlackArrowPen are ready, since they are shared
            // fields rather than arguments.
            CreateModule(type, parentid, isReCombine);


        }
        #endregion



    }
}
