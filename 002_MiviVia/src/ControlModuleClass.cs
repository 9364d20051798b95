/*
 * Rebuilds the flowchart canvas DrawCon from the module property lists, turning each stored entry
 * into a WinForms Label. Each label is named by its entry's id, registered in labelDictionary, and
 * wired to the shared label_* mouse and paint handlers. A full refresh first empties the canvas
 * and the dictionary, then reloads the speed, scaling and extension-card controls from the first
 * start/end entry. Template mode instead adds, on top of what exists, only entries whose id prefix
 * matches RcCombineID. Arrow connectors are drawn as lines with a Graphics taken from the canvas,
 * and each also gets a condition label and an end handle. propertyrefrushlocker is false during
 * the rebuild and becomes true again only if every step finishes without throwing.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using MiviVia.ControlModule.ModuleProperty;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Net.Sockets;

using System.Security.Cryptography.X509Certificates;
using MiviVia;

namespace MiviVia
{
    namespace ControlModule
    {
        namespace Module
        {
            //控制指令 main class
            public partial class ControlModuleClass
            {


                //刷新图形
                public void RefrusMouble(bool is_template)
                {
                    // Labels are built for each module kind in a fixed order: start/end, position,
                    // output, pallet, EFG, track, delay/variable, visual communication,
                    // recombination, reset logic, serial, Python script, pause, then arrows. Any
                    // exception from any step is caught at the bottom and shown in a message box.
                    // Examples are an empty StartorEndpropertylist or a label name already in
                    // labelDictionary. The labels added before the failure stay on the canvas.
                    try
                    {
                        // Cleared for the whole rebuild. It is set back to true only as the last
                        // statement of the try block, so it stays false if anything throws.
                        propertyrefrushlocker = false;
                        // This Graphics is used only for the arrow lines further down. Lines drawn
                        // through CreateGraphics go straight onto the canvas surface and are not
                        // retained by the control, so they show only until DrawCon repaints that
                        // area.
                        Graphics g = this.DrawCon.CreateGraphics();
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;//抗锯齿
                        // Filled head, 3 by 3, attached to the end of every polyline drawn with
                        // the pen below.
                        System.Drawing.Drawing2D.AdjustableArrowCap arrowCap = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3, true);//指向的箭头长宽高
                        // A single black 1.5-pixel pen is shared by all arrows; only the arrow
                        // loop uses it.
                        System.Drawing.Pen pen = new System.Drawing.Pen(Color.Black, 1.5F);
                        pen.CustomEndCap = arrowCap;//指向

                        // Only a full refresh resets the canvas and the toolbar state. Template
                        // mode keeps the existing controls and dictionary entries and adds to
                        // them.
                        if (!is_template)
                        {
                            // The control collection and the name-to-label map are emptied
                            // together so that each Add below starts from no entries.
                            // Dictionary.Add throws on a key that is already present.
                            DrawCon.Controls.Clear();
                            labelDictionary.Clear();
                            // Canvas height follows the end label of the first start/end pair plus
                            // a 50-pixel margin; an end at Y = 600 gives a height of 650. Indexing
                            // [0] throws when the list is empty, which lands in the catch.
                            DrawCon.Height = StartorEndpropertylist[0].EndLoction.Y + 50;
                            // The stored ratio is a fraction and the control takes a whole
                            // percentage, so 0.5 becomes 50. The cast truncates, so 0.257 gives
                            // 25, not 26.
                            GlobalSpeed.Value = (int)(StartorEndpropertylist[0].GlobalSpeedRatio * 100);
                          

                            // Exact-value comparisons: the combo box text is set only when
                            // AutoScaling equals 1, 0.75 or 0.5. For any other value the text
                            // keeps what it showed before, while the sizes computed below still
                            // use that value.
                            if (1f.Equals(AutoScaling))
                            {
                                Com_AutomaticScaling.Text = "100%";
                            }
                            else if (0.75f.Equals(AutoScaling))
                            {
                                Com_AutomaticScaling.Text = "75%"; ;
                            }
                            else if (0.5f.Equals(AutoScaling))
                            {
                                Com_AutomaticScaling.Text = "50%";
                            }
                            // The extension-card checkbox is restored from the first start/end
                            // entry. Its IP, port and connect controls are enabled only while it
                            // is checked.
                            Extendcard.Checked = StartorEndpropertylist[0].Extendcardenble;
                            if (Extendcard.Checked == true)
                            {
                                ExtendcardIP.Enabled = true;
                                ExtendcardPort.Enabled = true;
                                ExtendcardConnect.Enabled = true;
                            }
                            else
                            {
                                ExtendcardIP.Enabled = false;
                                ExtendcardPort.Enabled = false;
                                ExtendcardConnect.Enabled = false;
                            }
                            // IP and port are loaded whether or not the card is enabled, so
                            // disabled fields still show the saved values.
                            ExtendcardIP.IpAddress = StartorEndpropertylist[0].ExtendcardIP;
                            ExtendcardPort.Value = StartorEndpropertylist[0].ExtendcardPort;
                        }

                        // Every module label shares one size, derived from a 64-pixel base. Scale
                        // 1 gives 64 x 34 (64 / 1.88 = 34.04, truncated), 0.75 gives 48 x 25, and
                        // 0.5 gives 32 x 17.
                        int width = (int)(64 * AutoScaling);
                        int height = (int)(width / 1.88f);
                        // One bold Font object is shared by all module labels, sized at one eighth
                        // of the width: 8 points at scale 1, 6 at 0.75, 4 at 0.5.
                        Font font = new System.Drawing.Font("微软雅黑", (float)(width / 8f), FontStyle.Bold);//新建一个字体样式对象
                        // Each start/end entry yields two labels, one for the start and one for
                        // the end, under their own ids.
                        foreach (StartorEndproperty ostart in StartorEndpropertylist)
                        {
                            if (is_template)
                            {
                                // In template mode only entries whose id text before the first '-'
                                // equals RcCombineID are built. With RcCombineID "R1", "R1-3" is
                                // kept and "R2-3" is skipped; an id with no '-' is compared as a
                                // whole.
                                if (ostart.Startid.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            // Start label: it receives the context menu plus click and
                            // double-click handlers, which the end label below does not.
                            Label label = new Label();
                            label.Name = ostart.Startid;
                            // In template mode the dictionary still holds entries from earlier
                            // builds, so a name already registered makes Add throw and ends the
                            // rebuild in the catch.
                            labelDictionary.Add(label.Name, label);
                            label.Location = ostart.StartLoction;
                            label.Text = ostart.StartName;

                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;

                            // Fore color comes from MoudleStyle and back color from WarmTones; the
                            // start and end labels of a pair differ only by WarmTones color.
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.StartMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            // The same handler methods are attached to every label of every kind.
                            // A handler can tell which label raised the event only through the
                            // sender, for example by its Name.
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);

                            // End label: it has only the drag, hover and paint handlers. It is
                            // given no label_menu, no MouseClick and no MouseDoubleClick.
                            Label label_end = new Label();
                            label_end.Name = ostart.Endid;
                            labelDictionary.Add(label_end.Name, label_end);
                            label_end.Location = ostart.EndLoction;
                            label_end.Text = ostart.EndName;
                            label_end.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label_end.Width = width;
                            label_end.Height = height;
                            label_end.Font = font;

                            label_end.ForeColor = MoudleStyle.ForeColor;
                            label_end.BackColor = WarmTones.EndMoudleColor;
                            label_end.MouseDown += new MouseEventHandler(label_MouseDown);
                            label_end.MouseUp += new MouseEventHandler(label_MouseUp);
                            label_end.MouseMove += new MouseEventHandler(label_MouseMove);
                            label_end.MouseEnter += new EventHandler(label_MouseEnter);
                            label_end.Paint += new PaintEventHandler(label_Module_Paint);
                            // Both labels are already in labelDictionary, but they are placed on
                            // the canvas only when the start id contains no '-'. An id such as
                            // "R1-3" is registered without being shown, and the end label is gated
                            // on the start id, not on its own.
                            if (ostart.Startid.Split('-').Length == 1)
                            {
                                this.DrawCon.Controls.Add(label);
                                this.DrawCon.Controls.Add(label_end);
                            }
                        }

                        // Position entries produce a main label and a narrower redress label
                        // beside it.
                        foreach (Positionproperty oposition in Positionpropertylist)
                        {
                            if (is_template)
                            {
                                if (oposition.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = oposition.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = oposition.Loction;
                            label.Text = oposition.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;

                            label.ForeColor = MoudleStyle.ForeColor;
                            // Back color identifies the module kind on the canvas; each kind reads
                            // its own WarmTones color.
                            label.BackColor = WarmTones.PositionMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);

                            // The redress label has its own id, Redressid, so it occupies a
                            // separate dictionary key from the main label.
                            Label label_redress = new Label();
                            label_redress.Text = oposition.RedressName;
                            label_redress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label_redress.Name = oposition.Redressid;
                            labelDictionary.Add(label_redress.Name, label_redress);
                            label_redress.ContextMenuStrip = label_menu;
                            label_redress.MouseEnter += new EventHandler(label_MouseEnter);
                            label_redress.MouseClick += new MouseEventHandler(label_MouseClick);
                            label_redress.MouseMove += new MouseEventHandler(label_MouseMove);
                            label_redress.MouseDown += new MouseEventHandler(label_MouseDown);
                            label_redress.MouseUp += new MouseEventHandler(label_MouseUp);
                            label_redress.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);
                            // The redress width is width / 2.67: at scale 1, 64 / 2.67 = 23.97,
                            // truncated to 23. The label keeps the full module height and a fixed
                            // gray background.
                            label_redress.Width = (int)(width / 2.67f);
                            label_redress.Height = height;
                            label_redress.Font = font;
                            label_redress.BackColor = Color.Gray;
                            label_redress.Paint += new PaintEventHandler(label_Module_Paint);
                            // The label is hidden rather than left out. When Redresspoint is false
                            // it still exists in labelDictionary, and on the canvas when the id
                            // gate passes.
                            label_redress.Visible = oposition.Redresspoint;
                            label_redress.Location = oposition.RedressLoction;
                            // The main and redress labels are added together, gated on the main id
                            // having no '-'.
                            if (oposition.id.Split('-').Length == 1)
                            {
                                this.DrawCon.Controls.Add(label);
                                this.DrawCon.Controls.Add(label_redress);
                            }

                        }

                        // Each output entry produces a single label with no companion.
                        foreach (Outputproperty ooutput in Outputpropertylist)
                        {
                            if (is_template)
                            {
                                if (ooutput.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = ooutput.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = ooutput.Loction;
                            label.Text = ooutput.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.OutputMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);

                            // A label whose id contains '-' is kept only in labelDictionary.
                            if (ooutput.id.Split('-').Length == 1)
                                this.DrawCon.Controls.Add(label);
                        }

                        // Pallet entries mirror the position layout: a main label plus a gray
                        // redress label.
                        foreach (Palletproperty opallet in Palletpropertylist)
                        {
                            if (is_template)
                            {
                                if (opallet.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = opallet.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = opallet.Loction;
                            label.Text = opallet.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.PalletMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);

                            // The redress width is again width / 2.67, and it is registered under
                            // the pallet's Redressid.
                            Label label_redress = new Label();
                            label_redress.Text = opallet.RedressName;
                            label_redress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label_redress.Name = opallet.Redressid;
                            labelDictionary.Add(label_redress.Name, label_redress);
                            label_redress.ContextMenuStrip = label_menu;
                            label_redress.MouseEnter += new EventHandler(label_MouseEnter);
                            label_redress.MouseClick += new MouseEventHandler(label_MouseClick);
                            label_redress.MouseMove += new MouseEventHandler(label_MouseMove);
                            label_redress.MouseDown += new MouseEventHandler(label_MouseDown);
                            label_redress.MouseUp += new MouseEventHandler(label_MouseUp);
                            label_redress.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);
                            label_redress.Width = (int)(width / 2.67f);
                            label_redress.Height = height;
                            label_redress.Font = font;
                            // PalletRedress decides whether the redress label is shown, just as
                            // Redresspoint does for positions.
                            label_redress.Visible = opallet.PalletRedress;
                            label_redress.BackColor = Color.Gray;
                            label_redress.Paint += new PaintEventHandler(label_Module_Paint);
                            label_redress.Location = opallet.RedressLoction;
                            // Both pallet labels go on the canvas only when the pallet id has no
                            // '-'.
                            if (opallet.id.Split('-').Length == 1)
                            {
                                this.DrawCon.Controls.Add(label);
                                this.DrawCon.Controls.Add(label_redress);
                            }

                        }

                        // Each EFG entry produces one label, with the same template filter and '-'
                        // gate as outputs.
                        foreach (EFGproperty oEFG in EFGpropertylist)
                        {
                            if (is_template)
                            {
                                if (oEFG.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = oEFG.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = oEFG.Loction;
                            label.Text = oEFG.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.EFGMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);

                            if (oEFG.id.Split('-').Length == 1)
                                this.DrawCon.Controls.Add(label);
                        }
                        // Track, recombination and reset-logic entries are never built in template
                        // mode. The break leaves the loop before the first item, so no label or
                        // dictionary key is created for these kinds.
                        foreach (Trackproperty otrack in Trackpropertylist)
                        {
                            if (is_template)
                                break;
                            Label label = new Label();
                            label.Name = otrack.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = otrack.Loction;
                            label.Text = otrack.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            // Track labels use a fixed light-blue background instead of a
                            // WarmTones color. They keep the default fore color, since ForeColor
                            // is not set here.
                            label.BackColor = Color.LightBlue;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);

                            // Track labels are added to the canvas only when the track id has no
                            // '-'.
                            if (otrack.id.Split('-').Length == 1)
                                this.DrawCon.Controls.Add(label);

                        }

                        // Each delay/variable entry produces one label, with the usual template
                        // filter and '-' gate.
                        foreach (DelayorVarproperty oDelayorVar in DelayorVarpropertylist)
                        {
                            if (is_template)
                            {
                                if (oDelayorVar.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = oDelayorVar.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = oDelayorVar.Loction;
                            label.Text = oDelayorVar.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.DelayOrVarMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);

                            if (oDelayorVar.id.Split('-').Length == 1)
                                this.DrawCon.Controls.Add(label);
                        }

                        // Visual communication entries use ClientMoudleColor; apart from that they
                        // are built like output labels.
                        foreach (VisualCommunicationproperty oVisualCommunication in VisualCommunicationpropertylist)
                        {
                            if (is_template)
                            {
                                if (oVisualCommunication.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = oVisualCommunication.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = oVisualCommunication.Loction;
                            label.Text = oVisualCommunication.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.ClientMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);
                            // A visual communication label is shown only when its id has no '-'.
                            if (oVisualCommunication.id.Split('-').Length == 1)
                                this.DrawCon.Controls.Add(label);
                        }

                        // Recombination entries are built only in a full refresh.
                        foreach (Recombinationproperty orecomination in Recombinationpropertylist)
                        {
                            if (is_template)
                                break;
                            Label label = new Label();
                            label.Name = orecomination.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = orecomination.Loction;
                            label.Text = orecomination.Name;
                            label.SendToBack();
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.CombineMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);
                           
                            // Unlike most kinds, recombination labels are added to the canvas
                            // without checking the id for '-'.
                            this.DrawCon.Controls.Add(label);
                        }

                        // Reset-logic entries, like recombination entries, appear only in a full
                        // refresh.
                        foreach (ResetLogicproperty oResetLogicproperty in ResetLogicpropertylist)
                        {
                            if (is_template)
                                break;
                            Label label = new Label();
                            label.Name = oResetLogicproperty.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = oResetLogicproperty.Loction;
                            label.Text = oResetLogicproperty.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.ResetMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);

                            // Reset-logic labels are also added without any '-' check on the id.
                            this.DrawCon.Controls.Add(label);
                        }

                        // Each serial-port entry produces one label, with the usual template
                        // filter and '-' gate.
                        foreach (Serialproperty oSerial in Serialpropertylist)
                        {
                            if (is_template)
                            {
                                if (oSerial.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = oSerial.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = oSerial.Loction;
                            label.Text = oSerial.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.SerialPortMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);
                            if (oSerial.id.Split('-').Length == 1)
                                this.DrawCon.Controls.Add(label);
                        }

                        // Each Python script entry produces one label. It gets no MouseDoubleClick
                        // handler, unlike most other module kinds.
                        foreach (PythonScriptproperty oPythonScript in PythonScriptpropertylist)
                        {
                            if (is_template)
                            {
                                if (oPythonScript.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = oPythonScript.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = oPythonScript.Loction;
                            label.Text = oPythonScript.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.PythonScriptMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            // A Python script label is shown only when its id has no '-'.
                            if (oPythonScript.id.Split('-').Length == 1)
                                this.DrawCon.Controls.Add(label);
                        }

                        // Each pause entry produces one label, with the same handler set as
                        // outputs, double-click included.
                        foreach (Pauseproperty oPause in Pausepropertylist)
                        {
                            if (is_template)
                            {
                                if (oPause.id.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            Label label = new Label();
                            label.Name = oPause.id;
                            labelDictionary.Add(label.Name, label);
                            label.Location = oPause.Loction;
                            label.Text = oPause.Name;
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Width = width;
                            label.Height = height;
                            label.Font = font;
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.PauseMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);
                            if (oPause.id.Split('-').Length == 1)
                                this.DrawCon.Controls.Add(label);
                        }


                        // Each arrow contributes a drawn polyline plus two labels: a condition
                        // label placed from its intermediate points and a small handle at its end
                        // point.
                        foreach (Arrowproperty arrow in Arrowpropertylist)
                        {
                            // In template mode matching arrows get both labels but no line. In a
                            // full refresh every arrow's line is drawn before its labels are made,
                            // including arrows whose labels are later kept off the canvas by the
                            // '-' gate.
                            if (is_template)
                            {
                                if (arrow.labelid.Split('-')[0] != RcCombineID)
                                    continue;
                            }
                            else
                                g.DrawLines(pen, arrow.Arrowposition.ToArray());

                            Label label = new Label();
                            // The label's top-left corner, not its center, goes at the midpoint of
                            // the second and third intermediate points. The sums are cast to int
                            // before halving, so (100, 40) and (101, 120) give (100, 80), with the
                            // odd X sum 201 rounding down.
                            label.Location = new System.Drawing.Point((int)(arrow.IntermediatePoint_two.X + arrow.IntermediatePoint_three.X) / 2, (int)(arrow.IntermediatePoint_two.Y + arrow.IntermediatePoint_three.Y) / 2);
                            label.Name = arrow.labelid;
                            labelDictionary.Add(label.Name, label);
                            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                            label.Text = arrow.Name;
                            // Condition labels are smaller than modules. At scale 1 the width is
                            // 64 / 1.6 = 40 and the height is 40 / 2.67 = 14.98, truncated to 14.
                            label.Width = (int)(width / 1.6f);

                            label.Height = (int)(label.Width / 2.67f);

                            // Each condition label gets its own regular-weight Font rather than
                            // the shared bold one, sized at label width / 5: 8 points at scale 1,
                            // 6 at 0.75, 4 at 0.5.
                            label.Font = new System.Drawing.Font("微软雅黑", (float)(label.Width / 5f));
                            label.ForeColor = MoudleStyle.ForeColor;
                            label.BackColor = WarmTones.ConditonMoudleColor;
                            label.ContextMenuStrip = label_menu;
                            label.MouseClick += new MouseEventHandler(label_MouseClick);
                            label.MouseDown += new MouseEventHandler(label_MouseDown);
                            label.MouseUp += new MouseEventHandler(label_MouseUp);
                            label.MouseMove += new MouseEventHandler(label_MouseMove);
                            label.MouseEnter += new EventHandler(label_MouseEnter);
                            label.Paint += new PaintEventHandler(label_Module_Paint);
                            label.MouseDoubleClick += new MouseEventHandler(label_MouseDoubleClick);
                         

                            // The end handle is registered under arrowid, separate from the
                            // condition label's labelid. Both keys must be unused in
                            // labelDictionary.
                            Label label_arrow = new Label();
                            label_arrow.Name = arrow.arrowid;
                            labelDictionary.Add(label_arrow.Name, label_arrow);
                            // The end point's coordinates are truncated to int. The handle's
                            // top-left corner, not its center, sits on that point.
                            label_arrow.Location = new System.Drawing.Point((int)arrow.endPoint.X, (int)arrow.endPoint.Y);
                            // The handle is a fixed 10 x 10 green square with a hand cursor,
                            // unaffected by AutoScaling. It has no context menu and no
                            // double-click handler.
                            label_arrow.Width = 10;
                            label_arrow.Height = 10;
                            label_arrow.Cursor = Cursors.Hand;
                            label_arrow.BackColor = Color.Green;
                            label_arrow.MouseClick += new MouseEventHandler(label_MouseClick);
                            label_arrow.Paint += new PaintEventHandler(label_Module_Paint);
                            label_arrow.MouseDown += new MouseEventHandler(label_MouseDown);
                            label_arrow.MouseUp += new MouseEventHandler(label_MouseUp);
                            label_arrow.MouseMove += new MouseEventHandler(label_MouseMove);
                            label_arrow.MouseEnter += new EventHandler(label_MouseEnter);
                            // Both arrow labels are added only when labelid has no '-'; the handle
                            // is gated on labelid, not on its own arrowid.
                            if (arrow.labelid.Split('-').Length == 1)
                            {
                                this.DrawCon.Controls.Add(label);
                                this.DrawCon.Controls.Add(label_arrow);
                            }
                        }

                        // Blocks the calling thread for 100 ms after all labels are on the canvas
                        // and before propertyrefrushlocker is set back to true.
                        System.Threading.Thread.Sleep(100);//刷新需要加一个延时，线程时间不能太短
                        // Reached only on success; the catch below leaves the flag false.
                        propertyrefrushlocker = true;
                    }
                    catch (Exception e)
                    {
                        // The full exception text, stack trace included, is shown to the user. The
                        // method then returns normally, so a caller cannot tell from a return
                        // value that the rebuild failed.
                        MessageBox.Show(e.ToString());
                    }
                }

            }
        }
    }

    
}
