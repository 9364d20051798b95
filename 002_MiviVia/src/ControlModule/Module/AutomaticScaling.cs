/*
 * Rescales the module diagram held by CM, both the labels on DrawPanel and those on
 * Recombine_Back, to a new scale ratio. Scaling first derives a target width from the ratio and a
 * position factor from the current width of a Start label. It then makes one pass per container,
 * resizing each label by its name suffix and multiplying its location by that factor. Each new
 * location is written back into the matching record in CM's property lists, and the arrows
 * attached to the label are re-anchored. CM.refresh is called after each container is finished.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;


namespace MiviVia.ControlModule.Module
{
    public class AutomaticScaling
    {
        /// <summary>
        /// 对模块进行缩放
        /// </summary>
        public static void Scaling(ControlModuleClass CM, float scaleratio)
        {
            CM.AutoScaling = scaleratio;
            // If neither container holds a Start label, xx and a stay 0, so every label collapses
            // to zero width and every location to (0, 0) before clamping.
            int xx = 0;
            float a = 0;
            foreach (Control label in CM.DrawPanel.Controls)
            {
                if (label.Name.Remove(0, label.Name.Length - 5) != "Start") continue;
                else if (label.Name.Remove(0, label.Name.Length - 5) == "Start")
                {
                    // xx is the new Start width, 64 px times the ratio. For a ratio of 1.5, xx is
                    // 96, and a Start label currently 64 px wide gives a = 96 / 64 = 1.5.
                    xx = (int)(64 * scaleratio);
                    a = (float)xx / (float)label.Width;
                }
            }
            // Any Start label found here overwrites xx and a, so a comes from the last Start label
            // seen, and a Start label in Recombine_Back sets the factor for both containers.
            foreach (Control label in CM.Recombine_Back.Controls)
            {
                if (label.Name.Remove(0, label.Name.Length - 5) != "Start") continue;
                else if (label.Name.Remove(0, label.Name.Length - 5) == "Start")
                {
                    xx = (int)(64 * scaleratio);
                    a = (float)xx / (float)label.Width;
                }
            }
            foreach (Control label in CM.DrawPanel.Controls)
            {
                // AA labels are skipped outright: they are not resized, moved or refreshed, and no
                // arrow is re-anchored to them.
                if (label.Name.Remove(0, label.Name.Length - 2) == "AA") continue;
                else if (label.Name.Remove(0, label.Name.Length - 2) == "AT")
                {
                    // With xx = 96, an AT label becomes 60 px wide, (int)(60 / 2.67) = 22 px high,
                    // and gets a 12 pt font.
                    label.Width = (int)(xx / 1.6f);
                    label.Height = (int)(label.Width / 2.67f);
                    label.Font = new Font("微软雅黑", (float)(label.Width / 5f), FontStyle.Bold);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "PR" || label.Name.Remove(0, label.Name.Length - 3) == "PaR")
                {
                    // PR and PaR labels are sized from xx rather than from their own width. With
                    // xx = 96 that gives 35 x 51 px and a 12 pt font.
                    label.Width = (int)(xx / 2.67f);
                    label.Height = (int)(xx / 1.88f);
                    label.Font = new Font("微软雅黑", (float)(xx / 8f), FontStyle.Bold);
                }
                else
                {
                    // Every other label takes the full Start width. With xx = 96 that gives 96 x
                    // 51 px and a 12 pt font.
                    label.Width = xx;
                    label.Height = (int)(label.Width / 1.88f);
                    label.Font = new Font("微软雅黑", (float)(label.Width / 8f), FontStyle.Bold);
                }
                if (label.Name.Remove(0, label.Name.Length - 2) != "AA" && label.Name.Remove(0, label.Name.Length - 2) != "PR" && label.Name.Remove(0, label.Name.Length - 3) != "PaR")
                {
                    // Only the location is multiplied by a; the clamp below then keeps X between
                    // 10 and 1500 px, while Y is left unbounded.
                    label.Location = new Point((int)(label.Location.X * a), (int)(label.Location.Y * a));
                    label.Location = label.Location.X >= 1500 ? new Point(1500, label.Location.Y) : label.Location;
                    label.Location = label.Location.X <= 10 ? new Point(10, label.Location.Y) : label.Location;
                    // The suffix picks which property list holds this label's record. Find returns
                    // null when no record has the label's name, and the assignment would then
                    // throw, so each such label needs a matching record.
                    if (label.Name.Remove(0, label.Name.Length - 5) == "Start")
                    {
                        CM.StartorEndpropertylist.Find(item => item.Startid == label.Name).StartLoction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 3) == "End")
                    {
                        CM.StartorEndpropertylist.Find(item => item.Endid == label.Name).EndLoction = label.Location;
                        // The container's height follows the End label, ending 50 px below its top
                        // edge.
                        CM.DrawCon.Height = label.Location.Y + 50;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "P")
                    {
                        CM.Positionpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                        CM.Positionpropertylist.Find(item => item.id == label.Name).Scaling = CM.AutoScaling;
                        // RedressLoction is read only after Loction and Scaling have been
                        // assigned, and the label named by Redressid is moved to it.
                        CM.labelDictionary[CM.Positionpropertylist.Find(item => item.id == label.Name).Redressid].Location = CM.Positionpropertylist.Find(item => item.id == label.Name).RedressLoction;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "O")
                    {
                        CM.Outputpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "Pa")
                    {
                        CM.Palletpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                        CM.Palletpropertylist.Find(item => item.id == label.Name).Scaling = CM.AutoScaling;
                        CM.labelDictionary[CM.Palletpropertylist.Find(item => item.id == label.Name).Redressid].Location = CM.Palletpropertylist.Find(item => item.id == label.Name).RedressLoction;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "E")
                    {
                        CM.EFGpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "DV")
                    {
                        CM.DelayorVarpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "VC")
                    {
                        CM.VisualCommunicationpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "RC")
                    {
                        CM.Recombinationpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "RL")
                    {
                        CM.ResetLogicpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "S")
                    {
                        CM.Serialpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "PY")
                    {
                        CM.PythonScriptpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "PU")
                    {
                        CM.Pausepropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                }
                // Arrows are updated after the label is refreshed, using its new size and
                // location.
                label.Refresh();
                foreach (MiviVia.ControlModule.ModuleProperty.Arrowproperty arrow in CM.Arrowpropertylist)
                {
                    // On DrawPanel, only names with no '-' anchor arrows. The head end sits at the
                    // label's top centre; a label at (100, 200) that is 96 px wide gives (148,
                    // 200).
                    if (arrow.headcorrelationlabelid == label.Name && label.Name.Split(new char[] { '-' }).Length == 1)
                    {
                        arrow.endPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y);
                    }
                    if (arrow.tailcorrelationlabelid == label.Name && label.Name.Split(new char[] { '-' }).Length == 1)
                    {
                        MiviVia.ControlModule.ModuleProperty.Arrowproperty arrowproperty;
                        // startPoint is set on the first arrow whose tail is this label, which
                        // need not be the arrow in hand.
                        arrowproperty = CM.Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name);
                        arrowproperty.startPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y + label.Height);
                    }
                    // These three steps run for every arrow on every label, whether or not the
                    // arrow touches it. The arrowid label follows the arrow's current endPoint.
                    CM.labelDictionary[arrow.arrowid].Location = new Point((int)arrow.endPoint.X, (int)arrow.endPoint.Y);
                    // labelloctinx keeps the text label's X from before the move below.
                    arrow.labelloctinx = CM.labelDictionary[arrow.labelid].Location.X;
                    // The text label is placed at the midpoint of the second and third
                    // intermediate points, raised 8 px.
                    CM.labelDictionary[arrow.labelid].Location = new Point((int)(arrow.IntermediatePoint_two.X + arrow.IntermediatePoint_three.X) / 2, (int)(arrow.IntermediatePoint_two.Y + arrow.IntermediatePoint_three.Y) / 2 - 8);
                }
            }
            // The main panel is refreshed once all of its labels are done, before the
            // Recombine_Back labels are changed.
            CM.refresh("", false);
            // This repeats the pass for Recombine_Back with a narrower X clamp, and it has no RC
            // branch.
            foreach (Control label in CM.Recombine_Back.Controls)
            {
                if (label.Name.Remove(0, label.Name.Length - 2) == "AA") continue;
                else if (label.Name.Remove(0, label.Name.Length - 2) == "AT")
                {
                    label.Width = (int)(xx / 1.6f);
                    label.Height = (int)(label.Width / 2.67f);
                    label.Font = new Font("微软雅黑", (float)(label.Width / 5f), FontStyle.Bold);
                }
                else if (label.Name.Remove(0, label.Name.Length - 2) == "PR" || label.Name.Remove(0, label.Name.Length - 3) == "PaR")
                {
                    label.Width = (int)(xx / 2.67f);
                    label.Height = (int)(xx / 1.88f);
                    label.Font = new Font("微软雅黑", (float)(xx / 8f), FontStyle.Bold);
                }
                else
                {
                    label.Width = xx;
                    label.Height = (int)(label.Width / 1.88f);
                    label.Font = new Font("微软雅黑", (float)(label.Width / 8f), FontStyle.Bold);
                }
                if (label.Name.Remove(0, label.Name.Length - 2) != "AA" && label.Name.Remove(0, label.Name.Length - 2) != "PR" && label.Name.Remove(0, label.Name.Length - 3) != "PaR")
                {
                    label.Location = new Point((int)(label.Location.X * a), (int)(label.Location.Y * a));
                    // Here X is clamped to between 10 and 160 px.
                    label.Location = label.Location.X >= 160 ? new Point(160, label.Location.Y) : label.Location;
                    label.Location = label.Location.X <= 10 ? new Point(10, label.Location.Y) : label.Location;
                    if (label.Name.Remove(0, label.Name.Length - 5) == "Start")
                    {
                        CM.StartorEndpropertylist.Find(item => item.Startid == label.Name).StartLoction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 3) == "End")
                    {
                        CM.StartorEndpropertylist.Find(item => item.Endid == label.Name).EndLoction = label.Location;
                        // Recombine_Back's height tracks its End label, with the same 50 px
                        // margin.
                        CM.Recombine_Back.Height = label.Location.Y + 50;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "P")
                    {
                        CM.Positionpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                        CM.Positionpropertylist.Find(item => item.id == label.Name).Scaling = CM.AutoScaling;
                        CM.labelDictionary[CM.Positionpropertylist.Find(item => item.id == label.Name).Redressid].Location = CM.Positionpropertylist.Find(item => item.id == label.Name).RedressLoction;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "O")
                    {
                        CM.Outputpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "Pa")
                    {
                        CM.Palletpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                        CM.Palletpropertylist.Find(item => item.id == label.Name).Scaling = CM.AutoScaling;
                        CM.labelDictionary[CM.Palletpropertylist.Find(item => item.id == label.Name).Redressid].Location = CM.Palletpropertylist.Find(item => item.id == label.Name).RedressLoction;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "E")
                    {
                        CM.EFGpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "DV")
                    {
                        CM.DelayorVarpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "VC")
                    {
                        CM.VisualCommunicationpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 1) == "S")
                    {
                        CM.Serialpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "PY")
                    {
                        CM.PythonScriptpropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                    else if (label.Name.Remove(0, label.Name.Length - 2) == "PU")
                    {
                        CM.Pausepropertylist.Find(item => item.id == label.Name).Loction = label.Location;
                    }
                }
                label.Refresh();
                foreach (MiviVia.ControlModule.ModuleProperty.Arrowproperty arrow in CM.Arrowpropertylist)
                {
                    // Here only names that split on '-' into exactly two parts anchor arrows.
                    if (arrow.headcorrelationlabelid == label.Name && label.Name.Split(new char[] { '-' }).Length == 2)
                    {
                        arrow.endPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y);
                    }
                    if (arrow.tailcorrelationlabelid == label.Name && label.Name.Split(new char[] { '-' }).Length == 2)
                    {
                        MiviVia.ControlModule.ModuleProperty.Arrowproperty arrowproperty;
                        arrowproperty = CM.Arrowpropertylist.Find(item => item.tailcorrelationlabelid == label.Name);
                        arrowproperty.startPoint = new PointF(label.Location.X + label.Width / 2, label.Location.Y + label.Height);
                    }
                    CM.labelDictionary[arrow.arrowid].Location = new Point((int)arrow.endPoint.X, (int)arrow.endPoint.Y);
                    arrow.labelloctinx = CM.labelDictionary[arrow.labelid].Location.X;
                    CM.labelDictionary[arrow.labelid].Location = new Point((int)(arrow.IntermediatePoint_two.X + arrow.IntermediatePoint_three.X) / 2, (int)(arrow.IntermediatePoint_two.Y + arrow.IntermediatePoint_three.Y) / 2 - 8);
                }
            }
            // The refresh here is given CM.RcCombineID and true, unlike the main panel's refresh.
            CM.refresh(CM.RcCombineID, true);
        }
    }
}
