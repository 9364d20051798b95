/*
 * Dialog for editing up to four load components. loadParaList is the caller's own list, and each
 * LoadPara with isCreateUI set gets a LoadComponent stacked in the scrolling panel. Adding marks
 * the next entry as created. Double-clicking a component asks before clearing its entry, and the
 * panel is then rebuilt from the list. After DialogResult.OK the caller reads loadParaList and the
 * two flag fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiviVia.ControlModule.ModuleProperty;

namespace MiviVia.UI
{
    public partial class LoadParameters : Form
    {
        public LoadParameters(List<LoadPara> loadParas, bool  is_standard_flange, bool open_torque_detection)
        {
            InitializeComponent();
            // Shares the caller's list rather than copying it, so changes to its LoadPara objects
            // are seen by the caller.
            loadParaList = loadParas;
            this.is_standard_flange = is_standard_flange;
            this.open_torque_detection = open_torque_detection;

    

         

        }

        
        public List<LoadComponent> loadComponentList = new List<LoadComponent>();
        public List<LoadPara> loadParaList = new List<LoadPara>(4);
        public bool is_standard_flange = true;
        public bool open_torque_detection = false;
        private void btn_addloadComponent_Click(object sender, EventArgs e)
        {
            try
            {
                // The number of components already shown is the index of the next LoadPara, so the
                // list needs more entries than that count. An out-of-range index is caught and
                // shown in a message box.
                if (loadComponentList.Count < 4)
                {
                    loadParaList[loadComponentList.Count].name = "负载组件" + loadComponentList.Count;
                    loadParaList[loadComponentList.Count].isCreateUI = true;
                    LoadComponent load = new LoadComponent(loadParaList[loadComponentList.Count]);
                    // Each component sits one component height below the last: the third (Count 2)
                    // goes at y = 10 + 2 * height.
                    load.Location = new Point(10, 10 + load.Height * loadComponentList.Count);
                    load.Name = loadParaList[loadComponentList.Count].id;
                    load.MouseDoubleClick += loadComponent_MouseDoubleClick;
                    loadComponentList.Add(load);
                    this.panel1.Controls.Add(load);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Rebuilds the panel from scratch. It also resets both check boxes from the fields, and
        /// their CheckedChanged handlers write the same values back.
        /// </summary>
        private void Refresh()
        {
            this.panel1.Controls.Clear();
            loadComponentList.Clear();
            checkBox_is_flange.Checked = is_standard_flange;
            checkBox_open_torque_detection.Checked = open_torque_detection;
            foreach (var item in loadParaList)
            {
                if (item.isCreateUI)
                {
                    LoadComponent load = new LoadComponent(item);
                    load.Name = item.id;
                    load.Location = new Point(10, 10 + load.Height * loadComponentList.Count+10);
                    load.MouseDoubleClick += loadComponent_MouseDoubleClick;
                    loadComponentList.Add(load);
                    this.panel1.Controls.Add(load);
                }

            }
        }
        void loadComponent_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (MessageBox.Show("你要删除当前组件吗？删除不可恢复。", "温馨提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                LoadComponent load = (LoadComponent)sender;
                string id = load.Name;
                loadComponentList.Remove(load);
                // Clears the entry to no name and zeroed parameters so Refresh leaves it out.
                loadParaList.Find(item => item.id == id).isCreateUI = false;
                loadParaList.Find(item => item.id == id).name = "";
                loadParaList.Find(item => item.id == id).para_value = new float[4];
                
                Refresh();
            }
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {

            // Close on a modal form leaves DialogResult as Cancel, so the caller can skip reading
            // the fields.
            if (MessageBox.Show("数据将不会进行保存？", "温馨提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                this.Close();
            }
        }

        private void LoadParameters_Load(object sender, EventArgs e)
        {
            Refresh();

        }

        private void checkBox_is_flange_CheckedChanged(object sender, EventArgs e)
        {
            is_standard_flange = checkBox_is_flange.Checked;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            open_torque_detection = checkBox_open_torque_detection.Checked;
        }
    }
}
