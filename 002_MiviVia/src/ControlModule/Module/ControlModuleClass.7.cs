/*
 * Creates, styles and registers the WinForms Label controls that display one module on the editing
 * surface, chosen by a short type code such as "P", "O" or "A". Each branch reads position and
 * caption from a class-level property object that must be filled before the call. It names the
 * label from the current time, writes that name back into the property object, and stores the
 * label in labelDictionary under the same name. It then wires the shared mouse and paint handlers,
 * appends the property object to its type's list, and adds the controls to DrawCon or, when
 * recombining, to Recombine_Back. The closing 100 ms sleep makes the next call read a later clock
 * value, so names built from the millisecond timestamp do not repeat between calls.
 */
using MiviVia.ControlModule.ModuleProperty;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MiviVia.ControlModule.Module
{
    /// <summary>
    /// 控件模块类
    /// </summary>
    public partial class ControlModuleClass
    {
        /// <summary>
        /// 创建一个指定的具体模块
        /// </summary>
        /// <param name="type">模块类型</param>
        /// <param name="parentid">父级id</param>
        /// <param name="isReCombine">是否重组控制模块</param>
        private void CreateModule(string type, string parentid, bool isReCombine)
        {
            // The base module width scales linearly with AutoScaling and is truncated to an int.
            // At AutoScaling 1.0 this gives 64 pixels, and at 1.5 it gives 96.
            int width = (int)(64 * AutoScaling);
            // Height keeps a fixed 1.88:1 aspect ratio against the width. A width of 64 gives
            // (int)34.04 = 34, and 96 gives 51. The font below is width/8, so 8 points at 64 wide;
            // one Font instance is shared by every label this call creates, except the arrow
            // caption.
            int height = (int)(width / 1.88f);
            // 设置模块的字体大小和样式
            Font font = new Font("微软雅黑", width / 8f);
            // 判断是否是开始结束模块
            if (type == "StartorEnd")
            {
                // 创建一个标签
                Label lab1 = new Label();
                // Names are "lab" plus a 17-digit year-to-millisecond timestamp plus a type
                // suffix. In recombine mode, parentid and a dash are put in front, which ties the
                // label's name to its parent id. The suffix keeps two labels made in the same
                // millisecond within one call apart, for example "Start" versus "End".
                if (isReCombine == true)
                    lab1.Name = parentid  + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "Start";
                else
                    lab1.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "Start";
                // 将创建是模块的属性起始位置的Id也设为该模块的Id
                StartorEndp.Startid = lab1.Name;
                // The label is registered under the same string just stored in
                // StartorEndp.Startid. Later code can therefore go from the property object to the
                // control by looking up that id in labelDictionary.
                labelDictionary.Add(lab1.Name, lab1);
                // Location and caption come straight from StartorEndp. StartLoction and StartName
                // must already hold the intended values when CreateModule is called.
                lab1.Location = StartorEndp.StartLoction;
                lab1.Text = StartorEndp.StartName;
                lab1.TextAlign = ContentAlignment.MiddleCenter;
                lab1.Width = width;
                lab1.Height = height;
                lab1.Font = font;
                lab1.ForeColor = MoudleStyle.ForeColor;
                lab1.BackColor = WarmTones.StartMoudleColor;
                // Only the start label gets the context menu and the click and double-click
                // handlers. The end label created below is wired for dragging and painting only.
                lab1.ContextMenuStrip = label_menu;

                // Every module label in this method shares these same handler methods. Any
                // difference in behaviour between module types therefore has to be worked out
                // inside the handlers from the sender, not from which handler is attached.
                lab1.MouseClick += label_MouseClick;
                lab1.MouseDown += label_MouseDown;
                lab1.MouseUp += label_MouseUp;
                lab1.MouseMove += label_MouseMove;
                lab1.MouseEnter += label_MouseEnter;
                lab1.Paint += label_Module_Paint;
                lab1.MouseDoubleClick += label_MouseDoubleClick;


                // The end label is built the same way as the start label, with the "End" suffix.
                // Both names may share the same timestamp digits, and the suffix is what keeps
                // them distinct as dictionary keys.
                Label lab2 = new Label();
                if (isReCombine == true)
                    lab2.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "End";
                else
                    lab2.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "End";
                // Both the start id and the end id live on the single StartorEndp object. That
                // object is added to StartorEndpropertylist once, covering both labels.
                StartorEndp.Endid = lab2.Name;
                labelDictionary.Add(lab2.Name, lab2);
                lab2.Location = StartorEndp.EndLoction;
                lab2.Text = StartorEndp.EndName;
                lab2.TextAlign = ContentAlignment.MiddleCenter;
                lab2.Width = width;
                lab2.Height = height;
                lab2.Font = font;
                lab2.ForeColor = MoudleStyle.ForeColor;
                // The end label differs from the start label only in its background colour and in
                // having fewer handlers. It has no ContextMenuStrip, MouseClick or
                // MouseDoubleClick.
                lab2.BackColor = WarmTones.EndMoudleColor;
                
                lab2.MouseDown += label_MouseDown;
                lab2.MouseUp += label_MouseUp;
                lab2.MouseMove += label_MouseMove;
                lab2.MouseEnter += label_MouseEnter;
                lab2.Paint += label_Module_Paint;
                // 添加到模块拖放存储列表中
                StartorEndpropertylist.Add(StartorEndp);
                // The parent container follows isReCombine. Labels for a recombined module go onto
                // Recombine_Back, and all others go onto the main DrawCon surface.
                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab1);
                    Recombine_Back.Controls.Add(lab2);
                }
                else
                {
                    DrawCon.Controls.Add(lab1);
                    DrawCon.Controls.Add(lab2);
                }
            }
            // 判断是否是位置模块
            else if (type == "P")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // The position module gets a main label named with suffix "P" and a companion
                // label named with suffix "PR". The id of each is recorded on Positionp.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "P";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "P";
                // The id is written into Positionp before Positionp is added to
                // Positionpropertylist. The stored entry therefore already carries this label's
                // name.
                Positionp.id = lab.Name;
                labelDictionary.Add(lab.Name, lab);
                lab.Location = Positionp.Loction;
                lab.Text = Positionp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.PositionMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // The companion label carries Positionp.RedressName and gets the same context menu
                // and mouse handlers as the main label. Unlike the main label, it has no ForeColor
                // set from MoudleStyle.
                Label labTemp = new Label();
                labTemp.Text = Positionp.RedressName;
                labTemp.TextAlign = ContentAlignment.MiddleCenter;
                if (isReCombine == true)
                    labTemp.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PR";
                else
                    labTemp.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PR";
                // Redressid links Positionp to the companion label in the same way that id links
                // it to the main label.
                Positionp.Redressid = labTemp.Name;
                labelDictionary.Add(labTemp.Name, labTemp);
                labTemp.ContextMenuStrip = label_menu;

                labTemp.MouseEnter += label_MouseEnter;
                labTemp.MouseClick += label_MouseClick;
                labTemp.MouseMove += label_MouseMove;
                labTemp.MouseDown += label_MouseDown;
                labTemp.MouseUp += label_MouseUp;
                labTemp.MouseDoubleClick += label_MouseDoubleClick;
                // The companion label is narrower than the main label: width/2.67, truncated. At
                // width 64 that is (int)23.97 = 23 pixels, while the height stays the full module
                // height.
                labTemp.Width = (int)(width / 2.67f);
                labTemp.Height = height;
                labTemp.Font = font;
                labTemp.BackColor = Color.Gray;
                // The companion label is created hidden. It is still added to the parent below, so
                // other code only has to set Visible to true to show it at RedressLoction.
                labTemp.Visible = false;
                labTemp.Paint += label_Module_Paint;
                // AutoScaling is copied onto Positionp before RedressLoction is read for the
                // companion label's location.
                Positionp.Scaling = AutoScaling;
                labTemp.Location = Positionp.RedressLoction;

                // Positionp is appended after both of its ids are set, so the list entry holds
                // both control names.
                Positionpropertylist.Add(Positionp);
                if (isReCombine == true)
                {
                    // Both the main label and the companion label go into the same parent
                    // container.
                    Recombine_Back.Controls.Add(lab);
                    Recombine_Back.Controls.Add(labTemp);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                    DrawCon.Controls.Add(labTemp);
                }

            }
            // 判断是否是功能输出模块
            else if (type == "O")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // Output modules create a single label with suffix "O". They use the same naming,
                // sizing and wiring as the main labels above.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "O";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "O";

                // In this branch the label is registered in labelDictionary before Outputp.id is
                // set. Both use the same name string, so the order does not change the result.
                labelDictionary.Add(lab.Name, lab);
                Outputp.id = lab.Name;
                lab.Location = Outputp.Loction;
                lab.Text = Outputp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.OutputMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // Outputp is added to Outputpropertylist before the label is placed in its parent.
                Outputpropertylist.Add(Outputp);

                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                }
               
            }
            // 判断是否为托盘模块
            else if (type == "Pa")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // The pallet module follows the position module's pattern: a main label with
                // suffix "Pa" and a hidden gray companion label with suffix "PaR". Their ids are
                // stored in Palletp.id and Palletp.Redressid.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "Pa";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "Pa";
                labelDictionary.Add(lab.Name, lab);
                Palletp.id = lab.Name;
                lab.Location = Palletp.Loction;
                lab.Text = Palletp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.PalletMoudleColor;
                lab.ContextMenuStrip = label_menu;
                
                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                Label labTemp = new Label();
                labTemp.Text = Palletp.RedressName;
                labTemp.TextAlign = ContentAlignment.MiddleCenter;
                if (isReCombine == true)
                    labTemp.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PaR";
                else
                    labTemp.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PaR";
                Palletp.Redressid = labTemp.Name;
                labelDictionary.Add(labTemp.Name, labTemp);
                labTemp.ContextMenuStrip = label_menu;

                labTemp.MouseEnter += label_MouseEnter;
                labTemp.MouseClick += label_MouseClick;
                labTemp.MouseMove += label_MouseMove;
                labTemp.MouseDown += label_MouseDown;
                labTemp.MouseUp += label_MouseUp;
                labTemp.MouseDoubleClick += label_MouseDoubleClick;
                // The companion width is width/2.67, truncated, the same as for the position
                // module: 23 pixels at width 64.
                labTemp.Width = (int)(width / 2.67f);
                labTemp.Height = height;
                labTemp.Font = font;
                labTemp.Visible = false;
                labTemp.BackColor = Color.Gray;
                labTemp.Paint += label_Module_Paint;
                // As with Positionp, Scaling is set on Palletp before RedressLoction is read to
                // place the companion label.
                Palletp.Scaling = AutoScaling;
                labTemp.Location = Palletp.RedressLoction;
                Palletpropertylist.Add(Palletp);
                // Both pallet labels are added to the same container chosen by isReCombine.
                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                    Recombine_Back.Controls.Add(labTemp);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                    DrawCon.Controls.Add(labTemp);
                }

            }
            //判断是否是气动夹爪模块
            else if (type == "E")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // A single label with suffix "E"; its name is stored in EFGp.id.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "E";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "E";
                labelDictionary.Add(lab.Name, lab);
                EFGp.id = lab.Name;
                lab.Location = EFGp.Loction;
                lab.Text = EFGp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.EFGMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // EFGp is appended to EFGpropertylist once its id holds this label's name.
                EFGpropertylist.Add(EFGp);

                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                }
            }
            //判断是否是跟踪模块
            else if (type == "T")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // This branch ignores isReCombine and parentid. The name never gets a parent
                // prefix, and the label is always added to DrawCon.
                lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "T";
                labelDictionary.Add(lab.Name, lab);
                Trackp.id = lab.Name;
                lab.Location = Trackp.Loction;
                lab.Text = Trackp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                // The background here is the fixed Color.LightBlue rather than a WarmTones entry.
                lab.BackColor = Color.LightBlue;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // Trackp is added to Trackpropertylist before the label is placed.
                Trackpropertylist.Add(Trackp);

                // The label always goes onto DrawCon, whatever the value of isReCombine.
                DrawCon.Controls.Add(lab);
            }
            // 判断是否是延时或赋值模块
            else if (type == "DV")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // A single label with suffix "DV", placed according to isReCombine like the other
                // single-label branches.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "DV";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "DV";
                labelDictionary.Add(lab.Name, lab);
                DelayorVarp.id = lab.Name;
                lab.Location = DelayorVarp.Loction;
                lab.Text = DelayorVarp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.DelayOrVarMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // DelayorVarp is appended after its id is set to this label's name.
                DelayorVarpropertylist.Add(DelayorVarp);

                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                }

            }
            // 判断是否是客户端通信模块
            else if (type == "VC")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // A single label with suffix "VC"; its name is stored in VisualCommunicationp.id.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "VC";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "VC";
                labelDictionary.Add(lab.Name, lab);
                VisualCommunicationp.id = lab.Name;
                lab.Location = VisualCommunicationp.Loction;
                lab.Text = VisualCommunicationp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.ClientMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // VisualCommunicationp is added to its list before the label is placed.
                VisualCommunicationpropertylist.Add(VisualCommunicationp);

                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                }
            }
            // 判断是否是组合模块
            else if (type == "RC")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // The combined module's name starts with "RC" instead of a parentid prefix and
                // also ends with "RC". isReCombine is ignored, so the label is always placed on
                // DrawCon.
                lab.Name ="RC" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "RC";
                labelDictionary.Add(lab.Name, lab);
                // Recombinationprop.id records the name so that the property object can be matched
                // back to this control through labelDictionary.
                Recombinationprop.id = lab.Name;
                lab.Location = Recombinationprop.Loction;
                lab.Text = Recombinationprop.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.CombineMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                Recombinationpropertylist.Add(Recombinationprop);

                // Added to DrawCon unconditionally.
                DrawCon.Controls.Add(lab);
            }
            // 判断是否是复位模块
            else if (type == "RL")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // This branch also ignores isReCombine: the name has no parent prefix and the
                // label always goes to DrawCon.
                lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "RL";
                labelDictionary.Add(lab.Name, lab);
                ResetLogicp.id = lab.Name;
                lab.Location = ResetLogicp.Loction;
                lab.Text = ResetLogicp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.ResetMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // ResetLogicp is appended after its id is assigned.
                ResetLogicpropertylist.Add(ResetLogicp);

                DrawCon.Controls.Add(lab);
            }

            // 判断是否是串口通信模块
            else if (type == "S")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // A single label with suffix "S", placed according to isReCombine.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "S";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "S";
                labelDictionary.Add(lab.Name, lab);
                Serialp.id = lab.Name;
                lab.Location = Serialp.Loction;
                lab.Text = Serialp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.SerialPortMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // Serialp is added to Serialpropertylist after its id has been set.
                Serialpropertylist.Add(Serialp);

                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                }
            }
            // 判断是否是调用外部python脚本模块
            else if (type == "PY")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // A single label with suffix "PY". Unlike the other module branches, no
                // MouseDoubleClick handler is attached here.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PY";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PY";
                labelDictionary.Add(lab.Name, lab);
                PythonScriptp.id = lab.Name;
                lab.Location = PythonScriptp.Loction;
                lab.Text = PythonScriptp.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.PythonScriptMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                // CreateScriptPackage runs after the label's name has been stored in
                // PythonScriptp.id and before PythonScriptp joins its list. Any exception it
                // throws stops the method before the label is added to a container, even though
                // the label is already in labelDictionary.
                PythonScriptp.CreateScriptPackage();
                PythonScriptpropertylist.Add(PythonScriptp);

                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                }
            }
            else if(type == "PU")
            {
                // 实例化一个标签对象
                Label lab = new Label();
                // A single label with suffix "PU", placed according to isReCombine.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PU";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "PU";
                labelDictionary.Add(lab.Name, lab);
                Pausep.id = lab.Name;
                lab.Location = Pausep.Loction;
                lab.Text = Pausep.Name;
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Width = width;
                lab.Height = height;
                lab.Font = font;
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.PauseMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;
                // Pausep is appended once its id holds the label's name.
                Pausepropertylist.Add(Pausep);

                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                }
            }
            else if (type == "A")
            {
                // 填充三段线
                gra.DrawLines(BlackArrowPen, Arrowp.Arrowposition.ToArray());
                // 实例化一个标签对象
                Label lab = new Label();
                // The caption label sits at the midpoint between the second and third intermediate
                // points, raised 8 pixels. Each coordinate sum is cast to int before halving, so X
                // values of 100 and 151 give 251/2 = 125.
                lab.Location = new System.Drawing.Point((int)(Arrowp.IntermediatePoint_two.X + Arrowp.IntermediatePoint_three.X) / 2, (int)(Arrowp.IntermediatePoint_two.Y + Arrowp.IntermediatePoint_three.Y) / 2 - 8);
                // The arrow creates two labels: a caption with suffix "AT" and a small end handle
                // with suffix "AA". Their names are stored in Arrowp.labelid and Arrowp.arrowid.
                if (isReCombine == true)
                    lab.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "AT";
                else
                    lab.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "AT";
                Arrowp.labelid = lab.Name;
                labelDictionary.Add(lab.Name, lab);
                lab.TextAlign = ContentAlignment.MiddleCenter;
                lab.Text = Arrowp.Name;
                // The caption is smaller than a module label. At width 64 it is (int)40 = 40 wide
                // and (int)(40/2.67) = 14 high.
                lab.Width = (int)(width /1.6f);
                lab.Height = (int)(lab.Width / 2.67f);
                // The caption gets its own Font sized width/5 rather than the shared module font.
                // A 40-pixel-wide caption gets an 8-point font.
                lab.Font = new Font("微软雅黑", lab.Width / 5f);
                lab.ForeColor = MoudleStyle.ForeColor;
                lab.BackColor = WarmTones.ConditonMoudleColor;
                lab.ContextMenuStrip = label_menu;

                lab.MouseClick += label_MouseClick;
                lab.MouseDown += label_MouseDown;
                lab.MouseUp += label_MouseUp;
                lab.MouseMove += label_MouseMove;
                lab.MouseEnter += label_MouseEnter;
                lab.Paint += label_Module_Paint;
                lab.MouseDoubleClick += label_MouseDoubleClick;


                // 实例化一个标签对象
                Label lab2 = new Label();
                // The second label acts as a handle at the arrow's end point. It has a hand cursor
                // and drag handlers, but no text, context menu or double-click handler.
                if (isReCombine == true)
                    lab2.Name = parentid + "-" + "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "AA";
                else
                    lab2.Name = "lab" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + "AA";
                Arrowp.arrowid = lab2.Name;
                labelDictionary.Add(lab2.Name, lab2);
                // The end point coordinates are truncated to int. The handle's top-left corner,
                // not its centre, sits on endPoint.
                lab2.Location = new System.Drawing.Point((int)Arrowp.endPoint.X, (int)Arrowp.endPoint.Y);
                // The handle keeps a fixed 10 by 10 pixel size and is not scaled by AutoScaling.
                lab2.Width = 10;
                lab2.Height = 10;
                lab2.BackColor = Color.Green;
                lab2.Cursor = Cursors.Hand;

                lab2.MouseClick += label_MouseClick;
                lab2.Paint += label_Module_Paint;
                lab2.MouseDown += label_MouseDown;
                lab2.MouseUp += label_MouseUp;
                lab2.MouseMove += label_MouseMove;
                lab2.MouseEnter += label_MouseEnter;
                // Arrowp is added to Arrowpropertylist once both of its label ids have been
                // recorded.
                Arrowpropertylist.Add(Arrowp);
                // The caption and the handle go to the same parent container. The lines drawn
                // through gra above are not controls and are not added here.
                if (isReCombine == true)
                {
                    Recombine_Back.Controls.Add(lab);
                    Recombine_Back.Controls.Add(lab2);
                }
                else
                {
                    DrawCon.Controls.Add(lab);
                    DrawCon.Controls.Add(lab2);
                }

            }
            // 线程暂停0.1秒
            System.Threading.Thread.Sleep(100);


        }
    }
}
