/*
 * Builds the module editor's two right-click menus and adjusts the editor layout to the signed-in
 * user's level. AddModule_menu styles each item of the module menu and the label menu, attaches
 * click handlers and returns the module menu. The module menu has two groups: the module-type
 * items all share Module_menu_Click, and copy, cut, paste and delete share
 * Module_menu_Operate_Click. The label items share label_menu_Operate_Click. changeUI saves the
 * tab and user level in fields, sizes the drawing area and data tabs to that tab, and turns
 * editing on for level 1 only.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Windows.Forms;
using MiviVia.ControlModule.MyControl;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {

        #region 编辑模块菜单设置

        /// <summary>
        /// 模块右击菜单操作
        /// </summary>
        private ContextMenuStrip AddModule_menu()
        {
            // Any exception here, such as a missing image file, is shown in a message box and
            // skips every later step. The partly built Module_menu is still returned, so items
            // after the failing one can be left without text, handlers or a place in the menu.
            try
            {
                //点位
                Module_Position.Name = "Module_Position";
                // Every item in this menu uses the same WarmTones.DelayOrVarMoudleColor
                // background, so changing that one value recolours the whole menu.
                Module_Position.BackColor = WarmTones.DelayOrVarMoudleColor;
                // Each item gets its own Font instance with the same family, size 10 and bold
                // style. The label menu instead sets its font once on the strip.
                Module_Position.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                // The path is relative, so it resolves against the process's current working
                // directory. Image.FromFile throws if the file is missing or is not a valid image,
                // which ends setup through the catch below.
                Module_Position.Image = Image.FromFile(@"picture/smalllogo/s-position.png");
                // Most module items are 112 by 25, slightly narrower than the 113-wide strip they
                // go into.
                Module_Position.Size = new System.Drawing.Size(112, 25);
                Module_Position.Text = "点位";
                // Every module-type item subscribes to the same Module_menu_Click, so that handler
                // must tell the items apart from its sender. Each call to this method adds the
                // handlers again, so calling it twice would run a handler twice per click.
                Module_Position.Click += Module_menu_Click;


                //输出信号
                Module_Output.Name = "Module_Output";
                Module_Output.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Output.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_Output.Image = Image.FromFile(@"picture/smalllogo/s-output.png");
                Module_Output.Size = new System.Drawing.Size(112, 25);
                Module_Output.Text = "输出信号";
                Module_Output.Click += Module_menu_Click;

                //托盘
                Module_Pallet.Name = "Module_Pallet";
                Module_Pallet.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Pallet.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_Pallet.Image = Image.FromFile(@"picture/smalllogo/s-pallet.png");
                Module_Pallet.Size = new System.Drawing.Size(112, 25);
                Module_Pallet.Text = "托盘";
                Module_Pallet.Click += Module_menu_Click;

                //电动夹爪
                Module_EFG.Name = "Modulet_EFG";
                Module_EFG.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_EFG.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_EFG.Image = Image.FromFile(@"picture/smalllogo/s-efg.png");
                Module_EFG.Size = new System.Drawing.Size(112, 25);
                Module_EFG.Text = "电动夹爪";
                Module_EFG.Click += Module_menu_Click;

                //轨迹
                Module_Track.Name = "Module_Track";
                Module_Track.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Track.BackColor = WarmTones.DelayOrVarMoudleColor;
                // Unlike its neighbours, the track item loads no image, so no image file can make
                // this step throw.
                Module_Track.Size = new System.Drawing.Size(112, 25);
                Module_Track.Text = "轨迹";
                Module_Track.Click += Module_menu_Click;

                //延时或赋值
                Module_DelayorVar.Name = "Module_DelayorVar";
                Module_DelayorVar.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_DelayorVar.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_DelayorVar.Image = Image.FromFile(@"picture/smalllogo/s-delayorvar.png");
                Module_DelayorVar.Size = new System.Drawing.Size(112, 25);
                Module_DelayorVar.Text = "延时或赋值";
                Module_DelayorVar.Click += Module_menu_Click;

                //客户端
                Module_Client.Name = "Module_Client";
                Module_Client.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Client.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_Client.Image = Image.FromFile(@"picture/smalllogo/s-client.png");
                // The client item is 22 high, while the other module items are 25.
                Module_Client.Size = new System.Drawing.Size(112, 22);
                Module_Client.Text = "客户端";
                Module_Client.Click += Module_menu_Click;

                //复合
                Module_Recombine.Name = "Module_Recombine";
                Module_Recombine.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Recombine.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_Recombine.Image = Image.FromFile(@"picture/smalllogo/s-subprocess.png");
                Module_Recombine.Size = new System.Drawing.Size(112, 25);
                Module_Recombine.Text = "复  合";
                Module_Recombine.Click += Module_menu_Click;

                //复位
                Module_Reset.Name = "Module_Reset";
                Module_Reset.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Reset.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_Reset.Image = Image.FromFile(@"picture/smalllogo/s-reset.png");
                Module_Reset.Size = new System.Drawing.Size(112, 25);
                Module_Reset.Text = "复  位";
                Module_Reset.Click += Module_menu_Click;

                //串口
                Module_SerialPort.Name = "Module_SerialPort";
                Module_SerialPort.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_SerialPort.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_SerialPort.Image = Image.FromFile(@"picture/smalllogo/s-serialport.png");
                Module_SerialPort.Size = new System.Drawing.Size(112, 25);
                Module_SerialPort.Text = "串  口";
                Module_SerialPort.Click += Module_menu_Click;

                //脚本
                Module_PythonScript.Name = "Module_PythonScript";
                Module_PythonScript.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_PythonScript.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_PythonScript.Image = Image.FromFile(@"picture/smalllogo/s-pythonscript.png");
                Module_PythonScript.Size = new System.Drawing.Size(112, 25);
                Module_PythonScript.Text = "脚  本";
                Module_PythonScript.Click += Module_menu_Click;

                //暂停流程
                Module_Pause.Name = "Module_Pause";
                Module_Pause.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Pause.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_Pause.Image = Image.FromFile(@"picture/smalllogo/s-pause.png");
                Module_Pause.Size = new System.Drawing.Size(112, 25);
                Module_Pause.Text = "暂停流程";
                Module_Pause.Click += Module_menu_Click;

                //复制
                Module_Copy.Name = "Module_Copy";
                Module_Copy.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Copy.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_Copy.Size = new System.Drawing.Size(112, 25);
                Module_Copy.Text = "复制";
                // The copy, cut, paste and delete items go to Module_menu_Operate_Click rather
                // than Module_menu_Click. This keeps editing commands apart from the module-type
                // entries.
                Module_Copy.Click += Module_menu_Operate_Click;

                //剪切
                Module_Cut.Name = "Module_Cut";
                Module_Cut.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_Cut.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_Cut.Size = new System.Drawing.Size(112, 25);
                Module_Cut.Text = "剪切";
                Module_Cut.Click += Module_menu_Operate_Click;

                //粘贴
                Modulet_paste.Name = "Modulet_paste";
                Modulet_paste.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Modulet_paste.BackColor = WarmTones.DelayOrVarMoudleColor;
                Modulet_paste.Size = new System.Drawing.Size(112, 25);
                Modulet_paste.Text = "粘贴";
                Modulet_paste.Click += Module_menu_Operate_Click;

                //删除
                Module_delete.Name = "Module_delete";
                Module_delete.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                Module_delete.BackColor = WarmTones.DelayOrVarMoudleColor;
                Module_delete.Size = new System.Drawing.Size(112, 25);
                Module_delete.Text = "删除";
                Module_delete.Click += Module_menu_Operate_Click;



                //模块菜单栏
                {
                    // SuspendLayout holds back layout while the whole item array is added in one
                    // batch. ResumeLayout(false) below lets it resume without forcing an immediate
                    // layout pass.
                    Module_menu.SuspendLayout();
                    // The array order is the order shown in the menu: module types first, then the
                    // separator, then the edit commands. The displayed order differs slightly from
                    // the setup order above, since serial port and script come before the
                    // composite entry.
                    Module_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                 this.Module_Position,//点位
                 this.Module_Output,//输出信号
                 this.Module_Pallet,//托盘
                 this.Module_EFG,//电动夹爪
                 this.Module_Track,//轨迹
                 this.Module_DelayorVar,//延时或赋值
                 this.Module_Client, //客户端
                 this.Module_SerialPort,//串口
                 this.Module_PythonScript,//脚本
                 this.Module_Recombine,//复合
                 this.Module_Reset,//复位
                 this.Module_Pause, //暂停

                 this.Module_Separator,
                this.Module_Separator,
                this.Module_Copy,//复制
                this.Module_Cut,//剪切
                this.Modulet_paste,//粘贴
                this.Module_delete,//删除
                });
                    Module_menu.Name = "Module_menu";
                    // The fixed size is set after the items are added. A ContextMenuStrip normally
                    // auto-sizes to its items, so this value is not what finally decides the
                    // menu's dimensions.
                    Module_menu.Size = new System.Drawing.Size(113, 92);
                    Module_menu.ResumeLayout(false);
                }


                //标签右击操作
                //复制
                label_Copy.Name = "label_Copy";
                // The label items set no font or background of their own. They take the bold
                // 10-point font set on label_menu further down.
                label_Copy.Size = new System.Drawing.Size(112, 22);
                label_Copy.Text = "复制";
                label_Copy.Click += label_menu_Operate_Click;

                //剪切
                label_Cut.Name = "label_Cut";
                label_Cut.Size = new System.Drawing.Size(112, 22);
                label_Cut.Text = "剪切";
                label_Cut.Click += label_menu_Operate_Click;

                //删除
                label_delete.Name = "label_delete";
                label_delete.Size = new System.Drawing.Size(112, 22);
                label_delete.Text = "删除";
                label_delete.Click += label_menu_Operate_Click;

                //保存为模板
                label_template.Name = "label_template";
                label_template.Size = new System.Drawing.Size(112, 22);
                label_template.Text = "保存为模板";
                label_template.Click += label_menu_Operate_Click;

                //属性
                label_property.Name = "labelt_paste";
                label_property.Size = new System.Drawing.Size(112, 22);
                label_property.Text = "属性";
                // The property entry is the only label item drawn in blue, which sets it apart
                // from the edit commands above it.
                label_property.ForeColor = Color.Blue;
                label_property.Click += label_menu_Operate_Click;


                //标签右击菜单栏
                {
                    label_menu.SuspendLayout();
                    label_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                 this.label_Copy,//复制
                 this.label_Cut,//剪切
                 this.label_delete,//删除
                 this.label_template,//保存为模板
                 this.label_property,//属性
                });
                    label_menu.Name = "label_menu";
                    label_menu.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold);
                    label_menu.Size = new System.Drawing.Size(113, 92);
                    // label_menu_Opening runs before the label menu appears each time. Through its
                    // CancelEventArgs it can stop the menu from opening.
                    label_menu.Opening += new System.ComponentModel.CancelEventHandler(this.label_menu_Opening);
                    label_menu.ResumeLayout(false);
                }

            }
            catch (Exception e)
            {
                // Only the exception message is shown; the stack trace is dropped and the method
                // goes on to return the module menu.
                MessageBox.Show(e.Message);
            }
            // Only the module menu is returned. The label menu is set up as a side effect on its
            // field and must be reached through that field.
            return Module_menu;
        }
        #endregion

        #region 用户视角调节 

        /// <summary>
        /// 根据当前的用户权限设置画板的大小以及dataGridview的显示
        /// </summary>
        public void changeUI(TabPage Tab, int Current_User)
        {
            // The user level and tab are kept in fields so other members of the class can reuse
            // them after this call.
            Current_USER = Current_User;
            Tab_change = Tab;//把当前的界面赋值给tab
            // Only the value 1 takes the administrator branch; every other value, including 0 or
            // negatives, gets the restricted view.
            if (Current_User.Equals(1))//管理员
            {

                // The drawing area fills the tab's full width and a fixed fraction of its height,
                // minus 30. For example, a tab 650 high gives 0.6923077 × 650 = 450.0000,
                // truncated to 450, minus 30, so 420. A tab under about 44 high would give a
                // negative height.
                this.BackDrawPanel.Size = new System.Drawing.Size(Tab.Width, (int)(0.6923077f * Tab.Height) - 30);//画板
                this.TabControl_Data.Width = Tab.Width;
                this.panel_ProcessControl.Width = Tab.Width;
                this.DrawPanel.Enabled = true;
                // Administrators may edit IO grid cells. ClearSelection drops any highlighted cell
                // so no stale selection stays after the mode switch.
                DataGridView_IO.ReadOnly = false;
                DataGridView_IO.ClearSelection();
                // The tab pages are removed and added again, so the Add order below sets the
                // visible tab order: log, points, IO, pallet, variables. Clear only detaches the
                // pages; they stay in their fields and can be re-added on the next call.
                this.TabControl_Data.Controls.Clear();
                TabControl_Data.Controls.Add(this.TabPage_Log);
                TabControl_Data.Controls.Add(this.TabPage_P);
                TabControl_Data.Controls.Add(this.TabPage_IO);
                TabControl_Data.Controls.Add(this.TabPage_Pa);
                TabControl_Data.Controls.Add(this.TabPage_Var);
                TabControl_Data.Visible = true;
            }
            else//用户
            {
                this.BackDrawPanel.Size = new System.Drawing.Size(Tab.Width, (int)(0.6923077f * Tab.Height) - 30);//画板
                this.TabControl_Data.Width = Tab.Width;
                this.panel_ProcessControl.Width = Tab.Width;
                // Disabling DrawPanel blocks mouse and keyboard input to the drawing surface and
                // its child controls, so ordinary users cannot edit the flow.
                this.DrawPanel.Enabled = false;
                // The IO grid becomes read-only for users, but it stays visible so they can still
                // watch the signals.
                this.DataGridView_IO.ReadOnly = true;
                DataGridView_IO.ClearSelection();
                this.TabControl_Data.Controls.Clear();
                // Users see only the log and IO pages. The points, pallet and variable pages stay
                // detached until an administrator call adds them back.
                TabControl_Data.Controls.Add(this.TabPage_Log);
                TabControl_Data.Controls.Add(this.TabPage_IO);
                TabControl_Data.Visible = true;
            }


        }
        #endregion
    }

}
