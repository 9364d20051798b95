/*
 * Builds the complete editing screen inside a given tab page in one call. At the top is a
 * scrollable drawing canvas, below it a 30-pixel control bar, then a left-tabbed data area with
 * log, point, signal, pallet and variable grids, and a status strip at the bottom.
 * CreateMoubleiframe configures controls held in fields of the partial class and connects their
 * events to handlers of the same class, so the grids, menus and canvas become interactive only
 * through those handlers. Vertical placement comes from the tab page's size at call time: about
 * 9/13 of the height for the canvas and 4/13 for the data tabs. The tab page and several
 * containers are cleared before being refilled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MiviVia.ControlModule.ModuleProperty;
using System.IO.Ports;

namespace MiviVia.ControlModule.Module
{
    public partial class ControlModuleClass
    {
        #region iframepanel控件初始化

        /// <summary>
        /// Lays out every part of the editor from TabPageMouble's Width and Height as they are at
        /// call time, so it should run after the page has its final size; nothing here reruns on
        /// resize, so positions computed from the page stay at their call-time values. Example with
        /// a 1900 x 650 page: the canvas viewport is 1900 x 420, the control bar starts at y 425,
        /// the data tabs at y 455 and the status strip at y 620.
        /// </summary>
        public void CreateMoubleiframe(TabPage TabPageMouble)
        {
            // A new, empty container replaces whatever components referred to before, so
            // components registered with an earlier container are no longer reachable through this
            // field.
            this.components = new System.ComponentModel.Container();
            //
            // 属性界面
            //
            this.panel_Moudleproperty.BackColor = System.Drawing.Color.WhiteSmoke;
            // The property panel is a fixed 295 x 660 box 40 pixels below the top edge; unlike the
            // canvas and data area it does not scale with the tab page, and this method gives it
            // no parent.
            this.panel_Moudleproperty.Location = new System.Drawing.Point(5, 40);
            this.panel_Moudleproperty.Name = "panel_Moudleproperty";
            this.panel_Moudleproperty.Size = new System.Drawing.Size(295, 660);
            this.panel_Moudleproperty.TabIndex = 5;
            // The attached panel covers nearly the same spot, 5 pixels further right and 710 wide,
            // on a dark gray background, and scrolls its own content because AutoScroll is on.
            this.panel_Moudleproperty_attached.BackColor = System.Drawing.Color.DarkGray;
            this.panel_Moudleproperty_attached.Location = new System.Drawing.Point(10, 40);
            this.panel_Moudleproperty_attached.Name = "panel_Moudleproperty";
            this.panel_Moudleproperty_attached.Size = new System.Drawing.Size(710, 660);
            this.panel_Moudleproperty_attached.TabIndex = 5;
            this.panel_Moudleproperty_attached.BringToFront();
            this.panel_Moudleproperty_attached.AutoScroll = true;
            // Its Scroll and Paint events go to handlers of their own rather than to the canvas
            // handlers wired further down, so scrolling this panel has no effect on the canvas
            // viewport.
            this.panel_Moudleproperty_attached.Scroll += new System.Windows.Forms.ScrollEventHandler(this.panel_Moudleproperty_attached_Scroll);
            this.panel_Moudleproperty_attached.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Moudleproperty_attached_Paint);
            // The panel starts hidden, so the BringToFront call above only fixes its z-order for
            // whenever it is shown.
            this.panel_Moudleproperty_attached.Visible = false;

            this.Autolayout.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // The button's X is measured back from the tab page's right edge: on a 1900-wide page
            // it lands at x 1515 and, being 100 wide, ends 285 pixels short of the edge.
            this.Autolayout.Location = new System.Drawing.Point(TabPageMouble.Width-385, 3);
            this.Autolayout.Name = "button2";
            this.Autolayout.Size = new System.Drawing.Size(100, 45);
            this.Autolayout.TabIndex = 1;
            this.Autolayout.Text = "自动布局";
            this.Autolayout.Visible = true;

            // BackDrawPanel is the scrolling viewport for the fixed-size DrawPanel; AutoScroll
            // makes scroll bars appear whenever the 1850 x 650 canvas plus its 10-pixel left
            // offset, 1860 pixels in all, is wider or taller than the viewport.
            this.BackDrawPanel.AutoScroll = true;
            this.BackDrawPanel.BackColor = System.Drawing.SystemColors.Control;
            this.BackDrawPanel.Controls.Add(this.DrawPanel);
            this.BackDrawPanel.Location = new System.Drawing.Point(0, 0);
            this.BackDrawPanel.Name = "panel11";
            // Height is 0.6923077 of the page height less 30, leaving room for the 30-pixel
            // control bar below; for a 650-high page, (int)(450.000005) gives 450, minus 30 gives
            // 420.
            this.BackDrawPanel.Size = new System.Drawing.Size(TabPageMouble.Width, (int)(0.6923077F*TabPageMouble.Height) - 30);
            this.BackDrawPanel.TabIndex = 0;
            this.BackDrawPanel.Scroll += new System.Windows.Forms.ScrollEventHandler(this.BackDrawPanel_Scroll);
            // The viewport and the canvas both send Paint to panel_Paint, so that handler runs for
            // either control and has to work from the sender and the Graphics passed in e rather
            // than assume one panel.
            this.BackDrawPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
            this.BackDrawPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            //
            // DrawPanel
            //
            this.DrawPanel.BackColor = System.Drawing.SystemColors.Control;
            this.DrawPanel.Location = new System.Drawing.Point(10,0);
            this.DrawPanel.Name = "panel_drawprocess";
            // The canvas takes its fore color from MoudleStyle, so any drawing that uses the
            // panel's ForeColor follows that shared style.
            this.DrawPanel.ForeColor = MoudleStyle.ForeColor;
            // All four mouse handlers work on canvas coordinates; because the canvas is disabled a
            // few lines below, WinForms delivers none of these mouse events to it until its
            // Enabled property is set back to true.
            this.DrawPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DrawPanel_MouseDown);
            this.DrawPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DrawPanel_Mouse_Move);
            this.DrawPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DrawPanel_MouseUp);
            this.DrawPanel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.DrawPanel_MouseWheel);
            // The canvas size is fixed rather than derived from the page, so on a smaller page
            // only part of it is visible at once and the viewport's scroll bars reach the rest.
            this.DrawPanel.Size = new System.Drawing.Size(1850, 650);
            this.DrawPanel.TabIndex = 1;
            this.DrawPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
            // 禁用DrawPanel时disable
            this.DrawPanel.Enabled = false;
            //
            // panel_ProcessControl
            //
            this.panel_ProcessControl.BackColor = System.Drawing.Color.DimGray;
            // The bar's top is the canvas-area height plus 5: 0.6923077 × H + 5 − 30. With H = 650
            // that is 425, leaving a 5-pixel gap under the 420-high viewport, and the 30-pixel bar
            // ends at 455, exactly where the data tabs begin.
            this.panel_ProcessControl.Location = new System.Drawing.Point(0, (int)(0.6923077F * TabPageMouble.Height) + 5 - 30 );
            this.panel_ProcessControl.Size = new System.Drawing.Size(TabPageMouble.Width, 30);
            this.panel_ProcessControl.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_ProcessControl_Paint);
            this.panel_ProcessControl.MouseEnter += new EventHandler(this.panel_ProcessControl_MouseEnter);
            // Mouse input on the bar's empty area goes to these handlers; presses on the child
            // controls added at the end of this method are delivered to those children instead.
            this.panel_ProcessControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel_ProcessControl_MouseDown);
            this.panel_ProcessControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel_ProcessControl_MouseMove);
            this.panel_ProcessControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel_ProcessControl_MouseUp);
            //
            // 数据改动
            //
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_P)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Pa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_IO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Var)).BeginInit();
            // The Delete key cannot remove point rows; deletion is left to the context menu's 删除行
            // item wired below.
            this.DataGridView_P.AllowUserToDeleteRows = false;
            // //双缓存
            Type type = this.DataGridView_P.GetType();
            // DoubleBuffered is a protected member of Control, so it is reached through reflection
            // with NonPublic and Instance flags; setting it makes the grid paint through an
            // off-screen buffer, which reduces flicker during frequent refreshes. If the property
            // were not found, GetProperty would return null and the SetValue call would throw.
            System.Reflection.PropertyInfo pi = type.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | 
                System.Reflection.BindingFlags.Instance);
            pi.SetValue(DataGridView_P, true, null);
            // Fill mode divides the grid's width in proportion to FillWeight: the seven weights
            // sum to about 613.17, so the name column gets about 14.0%, each of X, Y, Z, R and the
            // hand column about 14.5%, and the teach button column about 13.3%.
            this.DataGridView_P.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_P.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DataGridView_P.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView_P.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // The context menu is attached before it has any items; its entries are added to
            // DataGridView_P_dg_menu further down and show up whenever the menu opens.
            this.DataGridView_P.ContextMenuStrip = this.DataGridView_P_dg_menu;
            System.Windows.Forms.DataGridViewTextBoxColumn Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column1_style = new System.Windows.Forms.DataGridViewCellStyle();
            Column1_style.BackColor = System.Drawing.Color.LightGray;
            Column1.DefaultCellStyle = Column1_style;
            Column1.FillWeight = 86.03491F;
            Column1.HeaderText = "名称";
            Column1.Name = "DataGridView_P_Name";
            Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // The editing text box accepts at most 10 typed characters for a name; values placed
            // into cells by code are not cut to this length.
            Column1.MaxInputLength = 10;
            System.Windows.Forms.DataGridViewTextBoxColumn Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column2_style = new System.Windows.Forms.DataGridViewCellStyle();
            // NullValue only changes what an empty cell displays: a coordinate cell with no value
            // shows 0.0, but its Value is still null, so code reading X, Y, Z or R must handle
            // null instead of relying on a stored 0.
            Column2_style.NullValue = "0.0";
            Column2.DefaultCellStyle = Column2_style;
            Column2.FillWeight = 89.07957F;
            Column2.HeaderText = "X";
            Column2.Name = "DataGridView_P_X";
            Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column3_style = new System.Windows.Forms.DataGridViewCellStyle();
            Column3_style.NullValue = "0.0";
            Column3.DefaultCellStyle = Column3_style;
            Column3.FillWeight = 89.07957F;
            Column3.HeaderText = "Y";
            Column3.Name = "DataGridView_P_Y";
            Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column4_style = new System.Windows.Forms.DataGridViewCellStyle();
            Column4_style.NullValue = "0.0";
            Column4.DefaultCellStyle = Column4_style;
            Column4.FillWeight = 89.07957F;
            Column4.HeaderText = "Z";
            Column4.Name = "DataGridView_P_Z";
            Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column5_style = new System.Windows.Forms.DataGridViewCellStyle();
            Column5_style.NullValue = "0.0";
            Column5.DefaultCellStyle = Column5_style;
            Column5.FillWeight = 89.07957F;
            Column5.HeaderText = "R";
            Column5.Name = "DataGridView_P_R";
            Column5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;   
            System.Windows.Forms.DataGridViewComboBoxColumn Column6 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column6_a = new System.Windows.Forms.DataGridViewCellStyle();
            Column6.FillWeight = 89.07957F;
            Column6.HeaderText = "手系";
            // The hand column offers exactly Right and Left; a value put into one of these cells
            // that is not one of the two items is reported through the DataError event instead of
            // being shown.
            Column6.Items.AddRange(new object[] { "Right","Left"});
            Column6.Name = "DataGridView_P_Hand";          
            System.Windows.Forms.DataGridViewButtonColumn Column7 = new System.Windows.Forms.DataGridViewButtonColumn();
            System.Windows.Forms.DataGridViewCellStyle Column7_a = new System.Windows.Forms.DataGridViewCellStyle();
            Column7_a.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // Teach buttons show white bold text on a pale green background, switching to pale
            // yellow while the cell is selected, so they stand out from the data columns.
            Column7_a.BackColor = System.Drawing.Color.FromArgb(192,255,192);
            Column7_a.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            Column7_a.ForeColor = System.Drawing.Color.White;
            Column7_a.SelectionBackColor = System.Drawing.Color.FromArgb(255,255,192);
            Column7.DefaultCellStyle = Column7_a;
            Column7.FillWeight = 81.74051F;
            Column7.HeaderText = "示教点位";
            Column7.Name = "DataGridView_P_Teach";
            Column7.Text = "";
            Column7.ToolTipText = "Teach";
            // The order of this array fixes column indices 0 to 6, which the ValueType assignments
            // below and any index-based access rely on; inserting a new column anywhere but the
            // end shifts all the later indices.
            this.DataGridView_P.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Column1,
            Column2,
            Column3,
            Column4,
            Column5,
            Column6,
            Column7});
            this.DataGridView_P.Dock = System.Windows.Forms.DockStyle.Fill;//添加左右滚动条需注释
            this.DataGridView_P.GridColor = System.Drawing.SystemColors.ActiveBorder;
            // Because the grid is docked to fill its panel, this Location and the 800 x 254 Size
            // below are overridden by the panel's client area while docking stays in place.
            this.DataGridView_P.Location = new System.Drawing.Point(3, 3);
            this.DataGridView_P.Name = "dataGridView_P";
            this.DataGridView_P.RowTemplate.Height = 23;
            this.DataGridView_P.Size = new System.Drawing.Size(800, 254);
            this.DataGridView_P.TabIndex = 1;
            // CellContentClick fires for clicks on a cell's content, which includes the teach
            // buttons and the text of other columns, so DataGridView_P_CellContentClick has to
            // check the column index to tell a button press apart.
            this.DataGridView_P.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_P_CellContentClick);
            // dg_CellMouseDown, dg_DataError and dg_RowPostPaint are shared by every grid built in
            // this method, so each of them has to tell the grids apart from its sender argument.
            this.DataGridView_P.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_CellMouseDown);
            // With typed float columns, text that cannot be converted ends up in dg_DataError; a
            // DataGridView without any DataError handler would instead show its default error
            // dialog.
            this.DataGridView_P.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_DataError);
            // RowPostPaint fires after a row has been drawn, so anything dg_RowPostPaint draws
            // appears on top of the row's own painting.
            this.DataGridView_P.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dg_RowPostPaint);
            // dg_DefaultValuesNeeded receives the grid's new row in e.Row when the user moves onto
            // the new-row line at the bottom.
            this.DataGridView_P.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg_DefaultValuesNeeded);
            // Under Mono DefaultValuesNeeded is not raised for a typed new row; UserAddedRow is,
            // when the new-row line is entered.
            this.DataGridView_P.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg_DefaultValuesNeeded);
            // DataGridView_P_CellEndEdit runs when editing of a cell ends, once the typed text has
            // gone through the column's ValueType conversion.
            this.DataGridView_P.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_P_CellEndEdit);
            // Types are set by index after the columns exist: 0 is the name, 1 to 4 are X, Y, Z
            // and R as float, 5 and 6 are the hand and teach text. Float cells parse input with
            // the current culture, so whether 1.5 or 1,5 is accepted depends on regional settings.
            this.DataGridView_P.Columns[0].ValueType = typeof(String);
            this.DataGridView_P.Columns[1].ValueType = typeof(float);
            this.DataGridView_P.Columns[2].ValueType = typeof(float);
            this.DataGridView_P.Columns[3].ValueType = typeof(float);
            this.DataGridView_P.Columns[4].ValueType = typeof(float);
            this.DataGridView_P.Columns[5].ValueType = typeof(String);
            this.DataGridView_P.Columns[6].ValueType = typeof(String);
            //
            // DataGridView_P_dg_menu
            //
            this.DataGridView_P_dg_menu.SuspendLayout();
            // Menu order is delete, insert, copy, paste, move; insert and move are submenus whose
            // parent items get no Click handler, so only their leaf items trigger an action.
            this.DataGridView_P_dg_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_P_dg_menu_delete,
            this.DataGridView_P_dg_menu_insert,
            this.DataGridView_P_dg_menu_copy,
            this.DataGridView_P_dg_menu_parse,
            this.DataGridView_P_dg_menu_move});
            this.DataGridView_P_dg_menu.Name = "DataGridView_P_dg_menu";
            this.DataGridView_P_dg_menu.Size = new System.Drawing.Size(113, 92);
            //
            // DataGridView_P_dg_menu_delete
            //
            this.DataGridView_P_dg_menu_delete.Name = "DataGridView_P_dg_menu_delete";
            this.DataGridView_P_dg_menu_delete.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_delete.Text = "删除行";
            // Every leaf of this menu is routed to the same DataGridView_P_dg_menu_Click, which
            // has to branch on the sender to know which action was chosen.
            this.DataGridView_P_dg_menu_delete.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_insert
            //
            this.DataGridView_P_dg_menu_insert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_P_dg_menu_insert_up,
            this.DataGridView_P_dg_menu_insert_down});
            // The insert submenu holds an up and a down variant, both routed to the shared click
            // handler and told apart only by which item is the sender.
            this.DataGridView_P_dg_menu_insert.Name = "DataGridView_P_dg_menu_insert";
            this.DataGridView_P_dg_menu_insert.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_insert.Text = "插入行";
            //
            // DataGridView_P_dg_menu_insert_up
            //
            this.DataGridView_P_dg_menu_insert_up.Name = "DataGridView_P_dg_menu_insert_up";
            this.DataGridView_P_dg_menu_insert_up.Size = new System.Drawing.Size(124, 22);
            this.DataGridView_P_dg_menu_insert_up.Text = "向上插入";
            this.DataGridView_P_dg_menu_insert_up.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_insert_down
            //
            this.DataGridView_P_dg_menu_insert_down.Name = "DataGridView_P_dg_menu_insert_down";
            this.DataGridView_P_dg_menu_insert_down.Size = new System.Drawing.Size(124, 22);
            this.DataGridView_P_dg_menu_insert_down.Text = "向下插入";
            this.DataGridView_P_dg_menu_insert_down.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_copy
            //
            this.DataGridView_P_dg_menu_copy.Name = "DataGridView_P_dg_menu_copy";
            this.DataGridView_P_dg_menu_copy.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_copy.Text = "复制行";
            this.DataGridView_P_dg_menu_copy.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_paste
            //
            this.DataGridView_P_dg_menu_parse.Name = "DataGridView_P_dg_menu_parse";
            this.DataGridView_P_dg_menu_parse.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_parse.Text = "粘贴行";
            this.DataGridView_P_dg_menu_parse.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_move
            //
            this.DataGridView_P_dg_menu_move.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_P_dg_menu_movej_xyz,
            this.DataGridView_P_dg_menu_movej_xy_z,
            this.DataGridView_P_dg_menu_movej_z_xy,
            this.DataGridView_P_dg_menu_movel_xyz,
            this.DataGridView_P_dg_menu_movel_xy_z,
            this.DataGridView_P_dg_menu_movel_z_xy});
            // The Move submenu offers MoveJ and MoveL, each in xyz, XY_Z and Z_XY variants, six
            // leaf items that all go to the shared click handler.
            this.DataGridView_P_dg_menu_move.Name = "DataGridView_P_dg_menu_move";
            this.DataGridView_P_dg_menu_move.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_move.Text = "Move";
            //
            // DataGridView_P_dg_menu_movej_xyz
            //
            this.DataGridView_P_dg_menu_movej_xyz.Name = "DataGridView_P_dg_menu_movej_xyz";
            this.DataGridView_P_dg_menu_movej_xyz.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_movej_xyz.Text = "MoveJ(xyz)";
            this.DataGridView_P_dg_menu_movej_xyz.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_movej_xy_z
            //
            this.DataGridView_P_dg_menu_movej_xy_z.Name = "DataGridView_P_dg_menu_movej_xy_z";
            this.DataGridView_P_dg_menu_movej_xy_z.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_movej_xy_z.Text = "MoveJ(XY_Z)";
            this.DataGridView_P_dg_menu_movej_xy_z.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_movej_z_xy
            //
            this.DataGridView_P_dg_menu_movej_z_xy.Name = "DataGridView_P_dg_menu_movej_z_xy";
            this.DataGridView_P_dg_menu_movej_z_xy.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_movej_z_xy.Text = "MoveJ(Z_XY)";
            this.DataGridView_P_dg_menu_movej_z_xy.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_movel_xyz
            //
            this.DataGridView_P_dg_menu_movel_xyz.Name = "DataGridView_P_dg_menu_movel_xyz";
            this.DataGridView_P_dg_menu_movel_xyz.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_movel_xyz.Text = "MoveL(xyz)";
            this.DataGridView_P_dg_menu_movel_xyz.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_movel_xy_z
            //
            this.DataGridView_P_dg_menu_movel_xy_z.Name = "DataGridView_P_dg_menu_movel_xy_z";
            this.DataGridView_P_dg_menu_movel_xy_z.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_movel_xy_z.Text = "MoveL(XY_Z)";
            this.DataGridView_P_dg_menu_movel_xy_z.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            //
            // DataGridView_P_dg_menu_movel_z_xy
            //
            this.DataGridView_P_dg_menu_movel_z_xy.Name = "DataGridView_P_dg_menu_movel_z_xy";
            this.DataGridView_P_dg_menu_movel_z_xy.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_P_dg_menu_movel_z_xy.Text = "MoveL(Z_XY)";
            this.DataGridView_P_dg_menu_movel_z_xy.Click += new System.EventHandler(this.DataGridView_P_dg_menu_Click);
            // ResumeLayout(false) ends the batch begun by SuspendLayout without forcing an
            // immediate layout pass, so the menu lays out its items the next time layout runs.
            this.DataGridView_P_dg_menu.ResumeLayout(false);
            // The signal grid shows only a vertical scroll bar; its columns are in Fill mode and
            // share the width, so sideways scrolling is not offered.
            this.DataGridView_IO.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 双缓存
            Type type2 = this.DataGridView_IO.GetType();
            System.Reflection.PropertyInfo pi2 = type2.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
            // The same reflection step as for the point grid turns on off-screen buffering for the
            // signal grid.
            pi2.SetValue(DataGridView_IO, true, null);
            this.DataGridView_IO.AllowUserToDeleteRows = false;
            // Users cannot add or delete rows or resize rows and columns here; the rows come from
            // the IN_COUNT loop below.
            this.DataGridView_IO.AllowUserToAddRows= false;
            this.DataGridView_IO.AllowUserToResizeColumns = false;
            this.DataGridView_IO.AllowUserToResizeRows = false;
            this.DataGridView_IO.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_IO.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DataGridView_IO.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView_IO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            System.Windows.Forms.DataGridViewTextBoxColumn Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Transparent;
            // The seven fill weights total about 798.72, so the input marker, output marker and
            // set button columns each get about 5.5 to 5.9% of the width, while the name and
            // remark columns take about 19 to 23% each.
            Column8.FillWeight = 44.78004F;
            Column8.HeaderText = "输入";
            Column8.Name = "DataGridView_IO_DI";
            // The input column is read-only, so users cannot type into it and its cells change
            // only through code.
            Column8.ReadOnly = true;
            Column8.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.LightGray;
            Column9.DefaultCellStyle = dataGridViewCellStyle9;
            Column9.FillWeight = 180.9009F;
            Column9.HeaderText = "输入名称";
            Column9.Name = "DataGridView_IO_DIName";
            Column9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            Column9.MaxInputLength = 10;          
            System.Windows.Forms.DataGridViewTextBoxColumn Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            Column10.FillWeight = 180.1198F;
            Column10.HeaderText = "备注";
            Column10.Name = "DataGridView_IO_DIMark";
            Column10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Transparent;
            Column11.FillWeight = 44.29164F;
            Column11.HeaderText = "输出";
            Column11.Name = "DataGridView_IO_DO";
            Column11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewButtonColumn Column12 = new System.Windows.Forms.DataGridViewButtonColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            // DataPropertyName only has an effect when the grid has a DataSource; the rows
            // inserted by hand below do not use it.
            Column12.DataPropertyName = "isChecked";
            Column12.FillWeight = 47.00838F;
            Column12.HeaderText = "设置";
            Column12.Name = "DataGridView_IO_DOSet";
            Column12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            System.Windows.Forms.DataGridViewTextBoxColumn Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.LightGray;
            Column13.DefaultCellStyle = dataGridViewCellStyle13;
            Column13.FillWeight = 150.6588F;
            Column13.HeaderText = "输出名称";
            Column13.Name = "DataGridView_IO_DOName";
            Column13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            Column13.MaxInputLength = 10;
            System.Windows.Forms.DataGridViewTextBoxColumn Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            Column14.FillWeight = 150.9614F;
            Column14.HeaderText = "备注";
            Column14.Name = "DataGridView_IO_DOMark";
            Column14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // The column order here fixes indices 0 to 6 for input, input name, input remark,
            // output, set button, output name and output remark.
            this.DataGridView_IO.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Column8,
            Column9,
            Column10,
            Column11,
            Column12,
            Column13,
            Column14});
            // Right-clicking the signal grid opens the system-signal menu assembled below.
            this.DataGridView_IO.ContextMenuStrip = this.DataGridView_IO_dg_menu;
            this.DataGridView_IO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_IO.Location = new System.Drawing.Point(3, 3);
            this.DataGridView_IO.Name = "dataGridView2";
            this.DataGridView_IO.RowTemplate.Height = 23;
            this.DataGridView_IO.Size = new System.Drawing.Size(950, 254);
            this.DataGridView_IO.TabIndex = 1;
            // io_dg_CellContentClick receives clicks on cell content, which includes the buttons
            // of the 设置 column, so it has to check the column index.
            this.DataGridView_IO.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.io_dg_CellContentClick);
            this.DataGridView_IO.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_CellMouseDown);
            this.DataGridView_IO.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_DataError);
            this.DataGridView_IO.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dg_RowPostPaint);
            this.DataGridView_IO.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg_DefaultValuesNeeded);
            // DataGridView_IO_CellEndEdit runs when editing of a signal cell ends, for the
            // editable name, remark and output cells.
            this.DataGridView_IO.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_IO_CellEndEdit);
            // Rows are inserted only after the columns are added, because DataGridView refuses to
            // add rows while it has no columns. Each Insert(i) call uses the params overload with
            // no values, adding one empty row at index i, so the grid ends with IN_COUNT rows; a
            // zero or negative IN_COUNT adds none.
            for (var i = 0; i < IN_COUNT; i++)
            {
                this.DataGridView_IO.Rows.Insert(i);
            }
            //
            // DataGridView_IO_dg_menu
            //
            this.DataGridView_IO_dg_menu.SuspendLayout();
            this.DataGridView_IO_dg_menu.ImageScalingSize = new System.Drawing.Size(24, 24);
            // The signal menu has two submenus, one for system inputs and one for system outputs;
            // their parent items get no Click handler.
            this.DataGridView_IO_dg_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_IO_dg_menu_AddSystemInput,
            this.DataGridView_IO_dg_menu_AddSystemOutput});
            this.DataGridView_IO_dg_menu.Name = "DataGridView_IO_dg_menu";
            this.DataGridView_IO_dg_menu.Size = new System.Drawing.Size(113, 92);
            //
            // DataGridView_IO_dg_menu_AddSystemInput
            //
            this.DataGridView_IO_dg_menu_AddSystemInput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_IO_dg_menu_Init,
            this.DataGridView_IO_dg_menu_Reset,
            this.DataGridView_IO_dg_menu_Run,
            this.DataGridView_IO_dg_menu_pause,
            this.DataGridView_IO_dg_menu_Stop});
            // The displayed order of the system inputs follows this array, 初始化, 复位, 启动, 暂停, 停止,
            // and not the order in which the items are configured below.
            this.DataGridView_IO_dg_menu_AddSystemInput.Name = "DataGridView_IO_dg_menu_AddSystemInput";
            this.DataGridView_IO_dg_menu_AddSystemInput.Size = new System.Drawing.Size(138, 22);
            this.DataGridView_IO_dg_menu_AddSystemInput.Text = "增加系统输入信号";
            //
            // DataGridView_IO_dg_menu_AddSystemOutput
            //
            this.DataGridView_IO_dg_menu_AddSystemOutput.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_IO_dg_menu_Initfinish,
            this.DataGridView_IO_dg_menu_Error,
            this.DataGridView_IO_dg_menu_Beyond_Limit,
            this.DataGridView_IO_dg_menu_ProcessState});
            // The system output submenu lists the init-finished, error, over-limit and
            // process-state signal items in this order.
            this.DataGridView_IO_dg_menu_AddSystemOutput.Name = "DataGridView_IO_dg_menu_AddSystemOutput";
            this.DataGridView_IO_dg_menu_AddSystemOutput.Size = new System.Drawing.Size(138, 22);
            this.DataGridView_IO_dg_menu_AddSystemOutput.Text = "增加系统输出信号";
            //
            // DataGridView_IO_dg_menu_Init
            //
            this.DataGridView_IO_dg_menu_Init.CheckOnClick = true;
            // CheckOnClick is set on each system-signal item, so every click toggles that item's
            // Checked mark; each item works as an on/off switch whose state
            // DataGridView_IO_dg_menu_Click can read from the sender.
            this.DataGridView_IO_dg_menu_Init.Name = "DataGridView_IO_dg_menu_Init";
            this.DataGridView_IO_dg_menu_Init.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DataGridView_IO_dg_menu_Init.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_Init.Text = "初始化";
            // All nine system-signal items share DataGridView_IO_dg_menu_Click, which has to tell
            // them apart by the sender.
            this.DataGridView_IO_dg_menu_Init.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            //
            // DataGridView_IO_dg_menu_Run
            //
            this.DataGridView_IO_dg_menu_Run.CheckOnClick = true;
            this.DataGridView_IO_dg_menu_Run.Name = "DataGridView_IO_dg_menu_Run";
            this.DataGridView_IO_dg_menu_Run.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DataGridView_IO_dg_menu_Run.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_Run.Text = "启动";
            this.DataGridView_IO_dg_menu_Run.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            //
            // DataGridView_IO_dg_menu_pause
            //
            this.DataGridView_IO_dg_menu_pause.CheckOnClick = true;
            this.DataGridView_IO_dg_menu_pause.Name = "DataGridView_IO_dg_menu_pause";
            this.DataGridView_IO_dg_menu_pause.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DataGridView_IO_dg_menu_pause.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_pause.Text = "暂停";
            this.DataGridView_IO_dg_menu_pause.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            //
            // DataGridView_IO_dg_menu_Initfinish
            //
            this.DataGridView_IO_dg_menu_Initfinish.CheckOnClick = true;
            this.DataGridView_IO_dg_menu_Initfinish.Name = "DataGridView_IO_dg_menu_Initfinish";
            this.DataGridView_IO_dg_menu_Initfinish.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DataGridView_IO_dg_menu_Initfinish.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_Initfinish.Text = "初始化完成信号";
            this.DataGridView_IO_dg_menu_Initfinish.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            //
            // DataGridView_IO_dg_menu_Error
            //
            this.DataGridView_IO_dg_menu_Error.CheckOnClick = true;
            this.DataGridView_IO_dg_menu_Error.Name = "DataGridView_IO_dg_menu_Error";
            this.DataGridView_IO_dg_menu_Error.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DataGridView_IO_dg_menu_Error.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_Error.Text = "故障异常信号";
            this.DataGridView_IO_dg_menu_Error.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            //
            // DataGridView_IO_dg_menu_Beyond_Limit
            //
            this.DataGridView_IO_dg_menu_Beyond_Limit.CheckOnClick = true;
            this.DataGridView_IO_dg_menu_Beyond_Limit.Name = "DataGridView_IO_dg_menu_Beyond_Limit";
            this.DataGridView_IO_dg_menu_Beyond_Limit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DataGridView_IO_dg_menu_Beyond_Limit.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_Beyond_Limit.Text = "超限信号";
            this.DataGridView_IO_dg_menu_Beyond_Limit.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            //
            // DataGridView_IO_dg_menu_ProcessState
            //
            this.DataGridView_IO_dg_menu_ProcessState.CheckOnClick = true;
            this.DataGridView_IO_dg_menu_ProcessState.Name = "DataGridView_IO_dg_menu_ProcessState";
            this.DataGridView_IO_dg_menu_ProcessState.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.DataGridView_IO_dg_menu_ProcessState.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_ProcessState.Text = "流程运行状态信号";
            this.DataGridView_IO_dg_menu_ProcessState.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            //
            // DataGridView_IO_dg_menu_Stop
            //
            this.DataGridView_IO_dg_menu_Stop.CheckOnClick = true;
            this.DataGridView_IO_dg_menu_Stop.Name = "DataGridView_IO_dg_menu_Stop";
            this.DataGridView_IO_dg_menu_Stop.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_Stop.Text = "停止";
            this.DataGridView_IO_dg_menu_Stop.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            //
            // DataGridView_IO_dg_menu_Reset
            //
            this.DataGridView_IO_dg_menu_Reset.CheckOnClick = true;
            this.DataGridView_IO_dg_menu_Reset.Name = "DataGridView_IO_dg_menu_Reset";
            this.DataGridView_IO_dg_menu_Reset.Size = new System.Drawing.Size(100, 22);
            this.DataGridView_IO_dg_menu_Reset.Text = "复位";
            this.DataGridView_IO_dg_menu_Reset.Click += new System.EventHandler(this.DataGridView_IO_dg_menu_Click);
            this.DataGridView_IO_dg_menu.ResumeLayout(false);
            // The pallet grid follows the same pattern as the point grid: no deletion by key,
            // buffered painting through reflection, fill columns and its own context menu.
            this.DataGridView_Pa.AllowUserToDeleteRows = false;
            // 双缓存
            Type type3 = this.DataGridView_Pa.GetType();
            System.Reflection.PropertyInfo pi3 = type3.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
            pi3.SetValue(DataGridView_Pa, true, null);
            // The weights below total about 905.35: the name column gets about 9.8%, each of P1 to
            // P4, the row count and the column count about 10.7%, the hand column about 10.5% and
            // the remark column about 15.5%.
            this.DataGridView_Pa.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_Pa.BackgroundColor = System.Drawing.SystemColors.Control;
            this.DataGridView_Pa.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView_Pa.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_Pa.ContextMenuStrip = this.DataGridView_Pa_dg_menu;
            System.Windows.Forms.DataGridViewTextBoxColumn Column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle15.BackColor = System.Drawing.Color.LightGray;
            Column15.DefaultCellStyle = dataGridViewCellStyle15;
            Column15.FillWeight = 89.16273F;
            Column15.HeaderText = "名称";
            Column15.Name = "DataGridView_PaName";
            // Only the name column is sortable; clicking its header reorders the rows, so row
            // indexes of pallets change after a sort.
            Column15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            Column15.MaxInputLength = 10;
            // P1 to P4 are drop-down columns with no Items added in this method; until their lists
            // are filled, any value assigned to these cells that is not among the items raises
            // DataError.
            System.Windows.Forms.DataGridViewComboBoxColumn Column16 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column16_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column16.FillWeight = 96.76312F;
            Column16.HeaderText = "P1";
            Column16.Name = "DataGridView_Pa_P1";
            Column16.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewComboBoxColumn Column17 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column17_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column17.FillWeight = 96.76312F;
            Column17.HeaderText = "P2";
            Column17.Name = "DataGridView_Pa_P2";
            Column17.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewComboBoxColumn Column18 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column18_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column18.FillWeight = 96.76312F;
            Column18.HeaderText = "P3";
            Column18.Name = "DataGridView_Pa_P3";
            Column18.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewComboBoxColumn Column19 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column19_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column19.FillWeight = 96.76312F;
            Column19.HeaderText = "P4";
            Column19.Name = "DataGridView_Pa_P4";
            Column19.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();    //行数Row
            System.Windows.Forms.DataGridViewCellStyle Column20_t = new System.Windows.Forms.DataGridViewCellStyle();
            // A row count with no value displays 0, but its Value stays null until the user or
            // code sets it.
            Column20_t.NullValue = "0";
            Column20.DefaultCellStyle = Column20_t;
            Column20.FillWeight = 96.76312F;
            Column20.HeaderText = "行数";
            Column20.Name = "DataGridView_Pa_Row";
            Column20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();    //列数Column
            System.Windows.Forms.DataGridViewCellStyle Column21_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column21_t.NullValue = "0";
            // Column21 is given Column20_t, the same style object as the row-count column, so both
            // show 0 for null, and any change to that one style object shows in both columns.
            Column21.DefaultCellStyle = Column20_t;
            Column21.FillWeight = 96.76312F;
            Column21.HeaderText = "列数";
            Column21.Name = "DataGridView_Pa_Column";
            Column21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewComboBoxColumn Column22 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column22_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column22.FillWeight = 95.32498F;
            Column22.HeaderText = "Hand";
            // The pallet hand column uses the same two choices, Right and Left, as the point
            // grid's hand column.
            Column22.Items.AddRange(new object[] { "Right", "Left" });
            Column22.Name = "DataGridView_Pa_Hand";
            Column22.Resizable = System.Windows.Forms.DataGridViewTriState.True;

            System.Windows.Forms.DataGridViewTextBoxColumn Column23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column23_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column23.FillWeight = 140.2787F;
            Column23.HeaderText = "备注";
            Column23.Name = "DataGridView_Pa_Mark";
            Column23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // This order puts the row count at index 5 and the column count at index 6, which the
            // ValueType lines below depend on.
            this.DataGridView_Pa.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Column15,
            Column16,
            Column17,
            Column18,
            Column19,
            Column20,
            Column21,
            Column22,
            Column23});
            this.DataGridView_Pa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_Pa.Location = new System.Drawing.Point(0, 0);
            this.DataGridView_Pa.Name = "DataGridView_Pa";
            this.DataGridView_Pa.RowTemplate.Height = 23;
            this.DataGridView_Pa.Size = new System.Drawing.Size(806, 260);
            this.DataGridView_Pa.TabIndex = 1;
            // pallet_dg_CellClick fires for a click anywhere in a cell, including header cells,
            // where e.RowIndex or e.ColumnIndex is -1, so the handler has to guard against those
            // values.
            this.DataGridView_Pa.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pallet_dg_CellClick);
            this.DataGridView_Pa.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_CellMouseDown);
            this.DataGridView_Pa.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_DataError);
            this.DataGridView_Pa.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dg_RowPostPaint);
            this.DataGridView_Pa.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg_DefaultValuesNeeded);
            this.DataGridView_Pa.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg_DefaultValuesNeeded);
            this.DataGridView_Pa.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_Pa_CellEndEdit);

            // Indices 5 and 6 are the 行数 and 列数 columns; typing them as Int32 means input such as
            // 2.5 or letters fails conversion and goes to dg_DataError.
            this.DataGridView_Pa.Columns[5].ValueType = typeof(Int32);
            this.DataGridView_Pa.Columns[6].ValueType = typeof(Int32);

            //
            // DataGridView_Pa_dg_menu
            //
            this.DataGridView_Pa_dg_menu.SuspendLayout();
            // The pallet menu's visible entries are the delete item and the insert submenu, all of
            // whose leaves share DataGridView_Pa_dg_menu_Click.
            this.DataGridView_Pa_dg_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_Pa_dg_menu_delete,
            this.DataGridView_Pa_dg_menu_insert});
            this.DataGridView_Pa_dg_menu.Name = "DataGridView_Pa_dg_menu";
            this.DataGridView_Pa_dg_menu.Size = new System.Drawing.Size(113, 92);
            //
            // DataGridView_Pa_dg_menu_delete
            //
            this.DataGridView_Pa_dg_menu_delete.Name = "DataGridView_Pa_dg_menu_delete";
            this.DataGridView_Pa_dg_menu_delete.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_Pa_dg_menu_delete.Text = "删除行";
            this.DataGridView_Pa_dg_menu_delete.Click += new System.EventHandler(this.DataGridView_Pa_dg_menu_Click);
            //
            // DataGridView_Pa_dg_menu_insert
            //
            this.DataGridView_Pa_dg_menu_insert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_Pa_dg_menu_insert_up,
            this.DataGridView_Pa_dg_menu_insert_down});
            this.DataGridView_Pa_dg_menu_insert.Name = "DataGridView_Pa_dg_menu_insert";
            this.DataGridView_Pa_dg_menu_insert.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_Pa_dg_menu_insert.Text = "插入行";
            //
            // DataGridView_Pa_dg_menu_insert_up
            //
            this.DataGridView_Pa_dg_menu_insert_up.Name = "DataGridView_Pa_dg_menu_insert_up";
            this.DataGridView_Pa_dg_menu_insert_up.Size = new System.Drawing.Size(124, 22);
            this.DataGridView_Pa_dg_menu_insert_up.Text = "向上插入";
            this.DataGridView_Pa_dg_menu_insert_up.Click += new System.EventHandler(this.DataGridView_Pa_dg_menu_Click);
            //
            // DataGridView_Pa_dg_menu_insert_down
            //
            this.DataGridView_Pa_dg_menu_insert_down.Name = "DataGridView_Pa_dg_menu_insert_down";
            this.DataGridView_Pa_dg_menu_insert_down.Size = new System.Drawing.Size(124, 22);
            this.DataGridView_Pa_dg_menu_insert_down.Text = "向下插入";
            this.DataGridView_Pa_dg_menu_insert_down.Click += new System.EventHandler(this.DataGridView_Pa_dg_menu_Click);
            //
            // DataGridView_Pa_dg_menu_copy
            //
            this.DataGridView_Pa_dg_menu_copy.Name = "DataGridView_Pa_dg_menu_copy";
            this.DataGridView_Pa_dg_menu_copy.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_Pa_dg_menu_copy.Text = "复制行";
            this.DataGridView_Pa_dg_menu_copy.Click += new System.EventHandler(this.DataGridView_Pa_dg_menu_Click);
            //
            // DataGridView_Pa_dg_menu_parse
            //
            this.DataGridView_Pa_dg_menu_parse.Name = "DataGridView_Pa_dg_menu_parse";
            this.DataGridView_Pa_dg_menu_parse.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_Pa_dg_menu_parse.Text = "粘贴行";
            this.DataGridView_Pa_dg_menu_parse.Click += new System.EventHandler(this.DataGridView_Pa_dg_menu_Click);
            this.DataGridView_Pa_dg_menu.ResumeLayout(false);
            //
            // dataGridView_Var
            //
            this.DataGridView_Var.AllowUserToDeleteRows = false;
            // 双缓存
            Type type4 = this.DataGridView_Var.GetType();
            System.Reflection.PropertyInfo pi4 = type4.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance);
            pi4.SetValue(DataGridView_Var, true, null);
            // The 类型 column sets no FillWeight and keeps the default of 100, so the four weights
            // total about 431.49: type about 23.2%, name 32.7%, initial value 17.2% and monitor
            // value 26.9%.
            this.DataGridView_Var.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DataGridView_Var.BackgroundColor = System.Drawing.SystemColors.Control;
            // Column order is locked, so the index 3 used below for the monitor column keeps
            // pointing at the same column while the user works.
            this.DataGridView_Var.AllowUserToOrderColumns = false;
            this.DataGridView_Var.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView_Var.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridView_Var.ContextMenuStrip = this.DataGridView_Var_dg_menu;
            System.Windows.Forms.DataGridViewComboBoxColumn Column24 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column24_t = new System.Windows.Forms.DataGridViewCellStyle();
            // AutoComplete lets the user select an entry in the type drop-down by typing its first
            // letters.
            Column24.AutoComplete = true;
            Column24.HeaderText = "类型";
            // The allowed type names are exactly int, float and bool; any other stored value in
            // this column triggers DataError when the cell is formatted.
            Column24.Items.AddRange(new object[] { "int", "float", "bool" });
            Column24.Name = "DataGridView_Var_Type";
            Column24.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column25_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column25_t.BackColor = System.Drawing.Color.LightGray;
            Column25.DefaultCellStyle = Column25_t;
            Column25.FillWeight = 141.1443F;
            Column25.HeaderText = "名称";
            Column25.Name = "DataGridView_Var_Name";
            Column25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            Column25.MaxInputLength = 10;
            System.Windows.Forms.DataGridViewTextBoxColumn Column26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column26_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column26.DefaultCellStyle = Column26_t;
            Column26.FillWeight = 74.14477F;
            Column26.HeaderText = "初始化值";
            Column26.Name = "DataGridView_Var_Value";
            Column26.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column27_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column27.FillWeight = 116.1986F;
            Column27.HeaderText = "监视值";
            Column27.Name = "DataGridView_Var_Mark";
            Column27.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.DataGridView_Var.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Column24,
            Column25,
            Column26,
            Column27});
            // Index 3 is the 监视值 column; marking it read-only stops user edits, so its contents
            // come only from code.
            this.DataGridView_Var.Columns[3].ReadOnly = true;
            this.DataGridView_Var.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_Var.Location = new System.Drawing.Point(0, 0);
            this.DataGridView_Var.Name = "DataGridView_Var";
            this.DataGridView_Var.RowTemplate.Height = 23;
            this.DataGridView_Var.Size = new System.Drawing.Size(806, 260);
            this.DataGridView_Var.TabIndex = 1;
            this.DataGridView_Var.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_CellMouseDown);
            this.DataGridView_Var.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_DataError);
            this.DataGridView_Var.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dg_RowPostPaint);
            // The variable grid also handles MouseUp on the grid surface itself, which fires for
            // button releases outside cells too.
            this.DataGridView_Var.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataGridView_Var_MouseUp);
            this.DataGridView_Var.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg_DefaultValuesNeeded);
            this.DataGridView_Var.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dg_DefaultValuesNeeded);
            // DataGridView_Var_CellEndEdit runs when editing of a variable cell ends; the value
            // column has no ValueType set, so edits reach it without numeric conversion.
            this.DataGridView_Var.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_Var_CellEndEdit);
            // 
            // DataGridView_Var_dg_menu
            // 
            this.DataGridView_Var_dg_menu.SuspendLayout();
            // Only the delete item and the insert submenu are placed in this menu, the same layout
            // as the pallet menu.
            this.DataGridView_Var_dg_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_Var_dg_menu_delete,
            this.DataGridView_Var_dg_menu_insert});
            this.DataGridView_Var_dg_menu.Name = "DataGridView_Var_dg_menu";
            this.DataGridView_Var_dg_menu.Size = new System.Drawing.Size(113, 92);
            // 
            // DataGridView_Var_dg_menu_delete
            // 
            this.DataGridView_Var_dg_menu_delete.Name = "DataGridView_Var_dg_menu_delete";
            this.DataGridView_Var_dg_menu_delete.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_Var_dg_menu_delete.Text = "删除行";
            this.DataGridView_Var_dg_menu_delete.Click += new System.EventHandler(this.DataGridView_Var_dg_menu_Click);
            // 
            // DataGridView_Var_dg_menu_insert
            // 
            this.DataGridView_Var_dg_menu_insert.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DataGridView_Var_dg_menu_insert_up,
            this.DataGridView_Var_dg_menu_insert_down});
            this.DataGridView_Var_dg_menu_insert.Name = "DataGridView_Var_dg_menu_insert";
            this.DataGridView_Var_dg_menu_insert.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_Var_dg_menu_insert.Text = "插入行";
            // 
            // DataGridView_Var_dg_menu_insert_up
            // 
            this.DataGridView_Var_dg_menu_insert_up.Name = "DataGridView_Var_dg_menu_insert_up";
            this.DataGridView_Var_dg_menu_insert_up.Size = new System.Drawing.Size(124, 22);
            this.DataGridView_Var_dg_menu_insert_up.Text = "向上插入";
            this.DataGridView_Var_dg_menu_insert_up.Click += new System.EventHandler(this.DataGridView_Var_dg_menu_Click);
            // 
            // DataGridView_Var_dg_menu_insert_down
            // 
            this.DataGridView_Var_dg_menu_insert_down.Name = "DataGridView_Var_dg_menu_insert_down";
            this.DataGridView_Var_dg_menu_insert_down.Size = new System.Drawing.Size(124, 22);
            this.DataGridView_Var_dg_menu_insert_down.Text = "向下插入";
            this.DataGridView_Var_dg_menu_insert_down.Click += new System.EventHandler(this.DataGridView_Var_dg_menu_Click);
            // 
            // DataGridView_Var_dg_menu_copy
            // 
            this.DataGridView_Var_dg_menu_copy.Name = "DataGridView_Var_dg_menu_copy";
            this.DataGridView_Var_dg_menu_copy.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_Var_dg_menu_copy.Text = "复制行";
            this.DataGridView_Var_dg_menu_copy.Click += new System.EventHandler(this.DataGridView_Var_dg_menu_Click);
            // 
            // DataGridView_Var_dg_menu_parse
            // 
            this.DataGridView_Var_dg_menu_parse.Name = "DataGridView_Var_dg_menu_parse";
            this.DataGridView_Var_dg_menu_parse.Size = new System.Drawing.Size(112, 22);
            this.DataGridView_Var_dg_menu_parse.Text = "粘贴行";
            this.DataGridView_Var_dg_menu_parse.Click += new System.EventHandler(this.DataGridView_Var_dg_menu_Click);
            this.DataGridView_Var_dg_menu.ResumeLayout(false);
            // DataGridView_VarAssignment
            this.DataGridView_VarAssignment.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            // The assignment grid gets an Azure background and, in this method, no context menu
            // and no default-value handlers.
            this.DataGridView_VarAssignment.BackgroundColor = System.Drawing.Color.Azure;
            this.DataGridView_VarAssignment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DataGridView_VarAssignment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            System.Windows.Forms.DataGridViewTextBoxColumn Column28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column28_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column28_t.BackColor = System.Drawing.Color.FromArgb(255,255,192);
            // The name column reuses Column25_t, the same style instance as the variable grid's
            // name column, so it shows light gray, and a change to that object affects both grids.
            Column28.DefaultCellStyle = Column25_t;
            Column28.FillWeight = 100.1443F;
            // Names in the assignment grid are read-only; users edit only the value, the 执行 choice
            // and the 请求 check box.
            Column28.ReadOnly = true;
            Column28.HeaderText = "名称";
            Column28.Name = "DataGridView_VarAssignment_Name";
            Column28.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            System.Windows.Forms.DataGridViewTextBoxColumn Column29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column29_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column29.DefaultCellStyle = Column29_t;
            Column29.FillWeight = 74.14477F;
            Column29.HeaderText = "值";
            Column29.Name = "DataGridView_VarAssignment_Value";
            Column29.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // The 执行 drop-down gets no Items in this method, so its choices have to be filled in
            // before any value can be selected without a DataError.
            System.Windows.Forms.DataGridViewComboBoxColumn Column30 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column30_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column30.HeaderText = "执行";
            Column30.Name = "DataGridView_VarAssignment_Opearate";
            Column30.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column30.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // The 请求 column shows a check box per row; its cell Value is true or false once set
            // and null before that.
            System.Windows.Forms.DataGridViewCheckBoxColumn Column31 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle Column31_t = new System.Windows.Forms.DataGridViewCellStyle();
            Column31.HeaderText = "请求";
            Column31.Name = "DataGridView_VarAssignment_AddRequest";
            Column31.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Column31.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            //添加到页面里
            this.DataGridView_VarAssignment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            Column28,
            Column29,
            Column30,
            Column31
            });
            this.DataGridView_VarAssignment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataGridView_VarAssignment.Location = new System.Drawing.Point(0, 0);
            this.DataGridView_VarAssignment.Name = "DataGridView_VarAssignment";
            this.DataGridView_VarAssignment.RowTemplate.Height = 23;
            this.DataGridView_VarAssignment.Size = new System.Drawing.Size(806, 260);
            this.DataGridView_VarAssignment.TabIndex = 1;
            // The assignment grid shares the mouse-down, data-error and row-paint handlers with
            // the other grids, so it is one more possible sender for each of them.
            this.DataGridView_VarAssignment.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dg_CellMouseDown);
            this.DataGridView_VarAssignment.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_DataError);
            this.DataGridView_VarAssignment.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dg_RowPostPaint);
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_P)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Pa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_IO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataGridView_Var)).EndInit();

            //
            // panel_DataGridView_P_Operation
            //
            this.panel_DataGridView_P_Operation.AutoScroll = true;
            this.panel_DataGridView_P_Operation.BackColor = System.Drawing.SystemColors.Control;
            // Image.FromFile resolves this relative path against the process's current directory,
            // throws FileNotFoundException when the file is not there, and keeps the file open for
            // as long as the image exists.
            this.panel_DataGridView_P_Operation.BackgroundImage = System.Drawing.Image.FromFile("picture/oper/Operation-03.png");
            // Clearing first means a repeated call leaves robotControl as the panel's single child
            // instead of stacking copies.
            this.panel_DataGridView_P_Operation.Controls.Clear();
            this.panel_DataGridView_P_Operation.Controls.Add(robotControl);
            // X is W − 550 and the width is 480, so on a 1900-wide page the panel spans 1350 to
            // 1830, just right of the point grid panel, which ends at W − 555 = 1345.
            this.panel_DataGridView_P_Operation.Location = new System.Drawing.Point(TabPageMouble.Width - 550, 0);
            this.panel_DataGridView_P_Operation.Name = "panel11";
            // The height is copied from robotControl as it is at this moment; a later change to
            // that control's height does not resize the panel.
            this.panel_DataGridView_P_Operation.Size = new System.Drawing.Size(480, robotControl.Height);
            this.panel_DataGridView_P_Operation.TabIndex = 0;
            //
            // panel_DataGridView_Pa_Operation
            //
            this.panel_DataGridView_Pa_Operation.AutoScroll = true;
            this.panel_DataGridView_Pa_Operation.BackColor = System.Drawing.SystemColors.Control;
            this.panel_DataGridView_Pa_Operation.Controls.Add(this.PalletselectionName);
            this.panel_DataGridView_Pa_Operation.Controls.Add(this.Palletselection);
            this.panel_DataGridView_Pa_Operation.Controls.Add(this.PalletPositionIDName);
            this.panel_DataGridView_Pa_Operation.Controls.Add(this.PalletPositionID);
            this.panel_DataGridView_Pa_Operation.Controls.Add(this.PalletHeightOffsetName);
            this.panel_DataGridView_Pa_Operation.Controls.Add(this.PalletHeightOffset);
            this.panel_DataGridView_Pa_Operation.Controls.Add(this.Btn_Palletperform);
            // Placed at W − 350 and 270 wide, the panel ends 80 pixels short of the right edge;
            // the pallet grid panel beside it is W − 355 wide, leaving a 5-pixel gap.
            this.panel_DataGridView_Pa_Operation.Location = new System.Drawing.Point(TabPageMouble.Width - 350, 0);
            this.panel_DataGridView_Pa_Operation.Name = "panel11";
            // The height 0.30769231 × H − 30 matches the tab pages: for H = 650 it is
            // (int)(200.0000015) − 30 = 170.
            this.panel_DataGridView_Pa_Operation.Size = new System.Drawing.Size(270, (int)(0.30769231F*TabPageMouble.Height)-30);
            this.panel_DataGridView_Pa_Operation.TabIndex = 0;
            // 
            // panel1
            //
            this.panel_DataGridView_IO_Operation.AutoScroll = true;
            this.panel_DataGridView_IO_Operation.BackColor = System.Drawing.SystemColors.Control;
            // The signal page's operation panel holds Btn_OutputClear as its one child.
            this.panel_DataGridView_IO_Operation.Controls.Add(this.Btn_OutputClear);
            this.panel_DataGridView_IO_Operation.Location = new System.Drawing.Point(TabPageMouble.Width - 350, 0);
            this.panel_DataGridView_IO_Operation.Name = "panel11";
            // This panel and the signal grid panel are 10 pixels shorter than their pallet
            // counterparts, using − 40 in place of − 30.
            this.panel_DataGridView_IO_Operation.Size = new System.Drawing.Size(270, (int)(0.30769231F * TabPageMouble.Height) - 40);
            this.panel_DataGridView_IO_Operation.TabIndex = 0;
            this.panel_DataGridView_Var_Operation.BackColor = System.Drawing.SystemColors.Control;
            // This operation panel is placed at a fixed X of 1000, not measured from the page
            // width like the other operation panels.
            this.panel_DataGridView_Var_Operation.Location = new System.Drawing.Point(1000, 0);
            this.panel_DataGridView_Var_Operation.Name = "panel11";
            this.panel_DataGridView_Var_Operation.Size = new System.Drawing.Size(800, (int)(0.30769231F * TabPageMouble.Height) - 30);
            this.panel_DataGridView_Var_Operation.TabIndex = 0;
            //
            // panel_DataGridView_P
            //
            this.panel_DataGridView_P.AutoScroll = true;
            this.panel_DataGridView_P.BackColor = System.Drawing.SystemColors.Control;
            this.panel_DataGridView_P.Controls.Add(this.DataGridView_P);
            this.panel_DataGridView_P.Location = new System.Drawing.Point(0, 0);
            this.panel_DataGridView_P.Name = "panel11";
            // The point grid panel takes the page width minus 555, the space left of the 480-wide
            // operation panel that starts at W − 550.
            this.panel_DataGridView_P.Size = new System.Drawing.Size(TabPageMouble.Width - 555, (int)(0.30769231F * TabPageMouble.Height) - 30);
            this.panel_DataGridView_P.TabIndex = 0;
            //
            // panel_DataGridView_Pa
            //
            this.panel_DataGridView_Pa.AutoScroll = true;
            this.panel_DataGridView_Pa.BackColor = System.Drawing.SystemColors.Control;
            this.panel_DataGridView_Pa.Controls.Add(this.DataGridView_Pa);
            this.panel_DataGridView_Pa.Location = new System.Drawing.Point(0, 0);
            this.panel_DataGridView_Pa.Name = "panel11";
            // The pallet grid panel is W − 355 wide, leaving room for the 270-wide operation panel
            // at W − 350.
            this.panel_DataGridView_Pa.Size = new System.Drawing.Size(TabPageMouble.Width - 355, (int)(0.30769231F * TabPageMouble.Height) - 30);
            this.panel_DataGridView_Pa.TabIndex = 0;
            // 
            // panel_DataGridView_IO
            // 
            this.DataGridView_IO_Panel.AutoScroll = true;
            this.DataGridView_IO_Panel.Controls.Add(this.DataGridView_IO);
            this.DataGridView_IO_Panel.Location = new System.Drawing.Point(0, 0);
            this.DataGridView_IO_Panel.Name = "panel11";
            // The signal grid panel has the same width as the pallet grid panel and the shorter −
            // 40 height of its operation panel.
            this.DataGridView_IO_Panel.Size = new System.Drawing.Size(TabPageMouble.Width - 355, (int)(0.30769231F * TabPageMouble.Height) - 40);
            this.DataGridView_IO_Panel.TabIndex = 0;
            // 
            // panel_DataGridView_Var
            // 
            this.panel_DataGridView_Var.BackColor = System.Drawing.SystemColors.Control;
            this.panel_DataGridView_Var.Controls.Add(this.DataGridView_Var);
            this.panel_DataGridView_Var.Dock = System.Windows.Forms.DockStyle.Fill;//添加左右滚动条需注释
            this.panel_DataGridView_Var.Location = new System.Drawing.Point(0, 0);
            this.panel_DataGridView_Var.Name = "panel11";
            // While Dock is Fill, this 1000-wide Size is replaced by the tab page's client area.
            this.panel_DataGridView_Var.Size = new System.Drawing.Size(1000, (int)(0.30769231F * TabPageMouble.Height) - 30);
            this.panel_DataGridView_Var.TabIndex = 0;
            // 
            // tabPage_Log
            // 
            this.TabPage_Log.Controls.Clear();
            this.TabPage_Log.Location = new System.Drawing.Point(0, IN_COUNT);
            this.TabPage_Log.Name = "tabPage19";
            this.TabPage_Log.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_Log.Size = new System.Drawing.Size(806, (int)(0.30769231F*TabPageMouble.Height)-30);
            this.TabPage_Log.TabIndex = 0;
            this.TabPage_Log.Text = "日志";
            this.TabPage_Log.UseVisualStyleBackColor = true;
            // The log page is emptied just before, so after a repeated call Runlogtext is its only
            // child.
            this.TabPage_Log.Controls.Add(this.Runlogtext);
            //
            // TabPage_P
            //
            this.TabPage_P.Controls.Clear();
            // The point page holds the grid panel on the left and the robot operation panel on the
            // right; clearing first keeps repeated calls from adding them twice.
            this.TabPage_P.Controls.Add(this.panel_DataGridView_P);
            this.TabPage_P.Controls.Add(this.panel_DataGridView_P_Operation);
            this.TabPage_P.Location = new System.Drawing.Point(0, IN_COUNT);
            this.TabPage_P.Name = "tabPage15";
            this.TabPage_P.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_P.Size = new System.Drawing.Size(806, (int)(0.30769231F*TabPageMouble.Height)-30);
            this.TabPage_P.TabIndex = 0;
            this.TabPage_P.Text = "点位";
            this.TabPage_P.UseVisualStyleBackColor = true;
            // 
            // tabPage_IO
            //
            this.TabPage_IO.Controls.Clear();
            // Of the five data pages only this one enables AutoScroll, so content placed beyond
            // its client area can be scrolled into view.
            this.TabPage_IO.AutoScroll = true;
            this.TabPage_IO.Controls.Add(this.DataGridView_IO_Panel);
            this.TabPage_IO.Controls.Add(this.panel_DataGridView_IO_Operation);
            this.TabPage_IO.Location = new System.Drawing.Point(0, IN_COUNT);
            this.TabPage_IO.Name = "tabPage16";
            this.TabPage_IO.Padding = new System.Windows.Forms.Padding(3);
            this.TabPage_IO.Size = new System.Drawing.Size(806, (int)(0.30769231F*TabPageMouble.Height)-30);
            this.TabPage_IO.TabIndex = 1;
            this.TabPage_IO.Text = "信号";
            this.TabPage_IO.UseVisualStyleBackColor = true;
            // 
            // tabPage_Pa
            // 
            this.TabPage_Pa.Controls.Clear();
            // The pallet page gets the pallet grid panel and its operation panel, again after
            // clearing any earlier children.
            this.TabPage_Pa.Controls.Add(this.panel_DataGridView_Pa);
            this.TabPage_Pa.Controls.Add(this.panel_DataGridView_Pa_Operation);
            this.TabPage_Pa.Location = new System.Drawing.Point(0, IN_COUNT);
            this.TabPage_Pa.Name = "tabPage17";
            this.TabPage_Pa.Size = new System.Drawing.Size(806, (int)(0.30769231F*TabPageMouble.Height)-30);
            this.TabPage_Pa.TabIndex = 2;
            this.TabPage_Pa.Text = "托盘";
            this.TabPage_Pa.UseVisualStyleBackColor = true;
            // 
            // tabPage_Var
            // 
            this.TabPage_Var.Controls.Clear();
            // The variable page holds only the docked variable grid panel.
            this.TabPage_Var.Controls.Add(this.panel_DataGridView_Var);
            this.TabPage_Var.Location = new System.Drawing.Point(0, IN_COUNT);
            this.TabPage_Var.Name = "tabPage18";
            this.TabPage_Var.Size = new System.Drawing.Size(806, (int)(0.30769231F*TabPageMouble.Height)-30);
            this.TabPage_Var.TabIndex = 3;
            this.TabPage_Var.Text = "变量";
            this.TabPage_Var.UseVisualStyleBackColor = true;
            // 
            // tabControl_Data
            // 
            this.TabControl_Data.Controls.Clear();
            // The tab order is log, points, signals, pallets, variables, so SelectedIndex 0 opens
            // on the log tab.
            this.TabControl_Data.Controls.Add(this.TabPage_Log);
            this.TabControl_Data.Controls.Add(this.TabPage_P);
            this.TabControl_Data.Controls.Add(this.TabPage_IO);
            this.TabControl_Data.Controls.Add(this.TabPage_Pa);
            this.TabControl_Data.Controls.Add(this.TabPage_Var);
            // OwnerDrawFixed with Fixed sizing means the tab headers are painted by
            // TabControl_Data_DrawItem, and every header gets the same ItemSize.
            this.TabControl_Data.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.TabControl_Data.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.TabControl_Data.ItemSize = new Size(32, 50);
            this.TabControl_Data.DrawItem += new DrawItemEventHandler(TabControl_Data_DrawItem);
            // The data area starts hidden; its pages show only once Visible is set to true.
            this.TabControl_Data.Visible = false;
            // The tab headers run down the left edge instead of along the top.
            this.TabControl_Data.Alignment = System.Windows.Forms.TabAlignment.Left;
            // Adding 5 + 30 − 30 puts the top exactly at the bottom of the control bar: for H =
            // 650 that is 450 + 5 = 455.
            this.TabControl_Data.Location = new System.Drawing.Point(0, (int)(0.6923077F*TabPageMouble.Height)+5+30 - 30);
            this.TabControl_Data.Name = "tabControl4";
            this.TabControl_Data.SelectedIndex = 0;
            // For H = 650 the height is (int)(200.0000015) − 30 = 170, so the data area spans from
            // 455 to 625.
            this.TabControl_Data.Size = new System.Drawing.Size(TabPageMouble.Width, (int)(0.30769231F*TabPageMouble.Height)-30);
            this.TabControl_Data.TabIndex = 1;

            //
            // CurrentStatus
            //
            this.CurrentStatus.Location = new System.Drawing.Point(0, TabPageMouble.Height-30);
            // The width is set before the next statements read CurrentStatus.Width, so the
            // coordinate item gets the full page width; reading it first would size the item from
            // the strip's earlier width.
            this.CurrentStatus.Size = new System.Drawing.Size(TabPageMouble.Width, 30);
            // CurrentStatus_Paint runs whenever the status strip repaints.
            this.CurrentStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.CurrentStatus_Paint);
            this.Realtimecoordinates.Size = new System.Drawing.Size(CurrentStatus.Width, 30); 
            // Realtimecoordinates is the status strip's only item, added after it has been sized
            // to the strip's width.
            this.CurrentStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Realtimecoordinates});

            this.BackDrawPanel.AutoScroll = true;
            this.BackDrawPanel.Controls.Add(this.DrawPanel);
            // The tab page is emptied before its four top-level parts are re-added; Controls.Clear
            // removes the earlier children but does not dispose them.
            TabPageMouble.Controls.Clear();
            // The control bar is cleared as well, then refilled with the robot and run controls,
            // which keep their own Location values, and four controls placed from the right edge.
            this.panel_ProcessControl.Controls.Clear();
            this.panel_ProcessControl.Controls.Add(this.RobotidName);
            this.panel_ProcessControl.Controls.Add(this.Robotidselect);
            this.panel_ProcessControl.Controls.Add(this.RobotType);
            this.panel_ProcessControl.Controls.Add(this.btn_robotinit);
            this.panel_ProcessControl.Controls.Add(this.btn_Debug);
            this.panel_ProcessControl.Controls.Add(this.btn_start);
            this.panel_ProcessControl.Controls.Add(this.btn_end);
            // Right-side positions are measured from panel_ProcessControl.Width, which was set to
            // the page width earlier; with W = 1900 the speed label sits at 1450, the speed input
            // at 1550, btn_Autoalign at 1730 and Com_AutomaticScaling at 1800.
            this.GlobalSpeedName.Location = new System.Drawing.Point(panel_ProcessControl.Width-450,0);
            this.GlobalSpeed.Location = new System.Drawing.Point(panel_ProcessControl.Width-350, 0);
            this.btn_Autoalign.Location = new System.Drawing.Point(panel_ProcessControl.Width - 170, 0);
            this.Com_AutomaticScaling.Location = new System.Drawing.Point(panel_ProcessControl.Width-100, 0);
            this.panel_ProcessControl.Controls.Add(this.GlobalSpeedName);
            this.panel_ProcessControl.Controls.Add(this.GlobalSpeed);
            this.panel_ProcessControl.Controls.Add(this.btn_Autoalign);
            this.panel_ProcessControl.Controls.Add(this.Com_AutomaticScaling);
            // The canvas viewport is added first and so is front-most in z-order; the control bar,
            // data tabs and status strip follow, stacked downward by the Y values computed above.
            TabPageMouble.Controls.Add(this.BackDrawPanel);
            TabPageMouble.Controls.Add(this.panel_ProcessControl);
            TabPageMouble.Controls.Add(this.TabControl_Data);
            TabPageMouble.Controls.Add(this.CurrentStatus);

        }
        #endregion
    }
}
