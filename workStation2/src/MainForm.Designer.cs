using BrightIdeasSoftware;

namespace workStation2 {

    public partial class MainForm : BaseForm {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            CommonField.cf.form_debug.Dispose();
            workStation2.CommonMethod.CloseAll.ReleaseAllFormResources();
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        ///  设计器支持所需的方法 - 不要修改
        ///  使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            panel_main = new System.Windows.Forms.Panel();
            tableLayoutPanel_show = new System.Windows.Forms.TableLayoutPanel();
            panel_show = new System.Windows.Forms.Panel();
            panel_show_help = new System.Windows.Forms.Panel();
            panel_monitor = new System.Windows.Forms.Panel();
            uiSymbolButton_hide_monitor = new Sunny.UI.UISymbolButton();
            objectListView_monitor = new ObjectListView();
            titleLabel_right = new System.Windows.Forms.Label();
            uiLabel_monitor_value_1 = new Sunny.UI.UILabel();
            uiLabel_monitor_value_2 = new Sunny.UI.UILabel();
            panel_tree_view = new System.Windows.Forms.Panel();
            uiSymbolButton_hide_tree = new Sunny.UI.UISymbolButton();
            treeView_func = new System.Windows.Forms.TreeView();
            titleLabel_left = new System.Windows.Forms.Label();
            panel_state_bar = new System.Windows.Forms.Panel();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            label_now_project = new System.Windows.Forms.Label();
            label_project = new System.Windows.Forms.Label();
            label_device_type = new System.Windows.Forms.Label();
            label_devType_show = new System.Windows.Forms.Label();
            label_version = new System.Windows.Forms.Label();
            label_version_show = new System.Windows.Forms.Label();
            label_user = new System.Windows.Forms.Label();
            label_user_level = new System.Windows.Forms.Label();
            label_conn_status = new System.Windows.Forms.Label();
            label_conn_status_show = new System.Windows.Forms.Label();
            tabControl_main_form = new System.Windows.Forms.TabControl();
            tabPage1 = new System.Windows.Forms.TabPage();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            uiSymbolButton_control_panel = new Sunny.UI.UISymbolButton();
            uiSymbolButton_setting_panel = new Sunny.UI.UISymbolButton();
            uiSymbolButton_func_code_panel = new Sunny.UI.UISymbolButton();
            uiSymbolButton_monitor_params = new Sunny.UI.UISymbolButton();
            uiSymbolButton_oscilloscope = new Sunny.UI.UISymbolButton();
            uiSymbolButton_switch_device_type = new Sunny.UI.UISymbolButton();
            uiSymbolButton_burn_update = new Sunny.UI.UISymbolButton();
            uiSymbolButton_password_protect = new Sunny.UI.UISymbolButton();
            tabPage2 = new System.Windows.Forms.TabPage();
            tabPage3 = new System.Windows.Forms.TabPage();
            uiToolTip1 = new Sunny.UI.UIToolTip(components);
            panel_main.SuspendLayout();
            tableLayoutPanel_show.SuspendLayout();
            panel_monitor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)objectListView_monitor).BeginInit();
            panel_tree_view.SuspendLayout();
            panel_state_bar.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            tabControl_main_form.SuspendLayout();
            tabPage1.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            SuspendLayout();
            //
            // panel_main
            // 
            panel_main.Controls.Add(tableLayoutPanel_show);
            panel_main.Controls.Add(panel_monitor);
            panel_main.Controls.Add(panel_tree_view);
            panel_main.Dock = System.Windows.Forms.DockStyle.Fill;
            panel_main.Location = new System.Drawing.Point(0, 116);
            panel_main.Margin = new System.Windows.Forms.Padding(0);
            panel_main.Name = "panel_main";
            panel_main.Size = new System.Drawing.Size(1268, 523);
            panel_main.TabIndex = 10;
            //
            // tableLayoutPanel_show
            // 
            tableLayoutPanel_show.ColumnCount = 1;
            tableLayoutPanel_show.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel_show.Controls.Add(panel_show, 0, 0);
            tableLayoutPanel_show.Controls.Add(panel_show_help, 0, 1);
            tableLayoutPanel_show.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel_show.Location = new System.Drawing.Point(270, 0);
            tableLayoutPanel_show.Name = "tableLayoutPanel_show";
            tableLayoutPanel_show.RowCount = 2;
            tableLayoutPanel_show.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel_show.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel_show.Size = new System.Drawing.Size(758, 523);
            tableLayoutPanel_show.TabIndex = 6;
            //
            // panel_show
            // 
            panel_show.AutoSize = true;
            panel_show.BackColor = System.Drawing.SystemColors.InactiveBorder;
            panel_show.Dock = System.Windows.Forms.DockStyle.Fill;
            panel_show.Location = new System.Drawing.Point(0, 0);
            panel_show.Margin = new System.Windows.Forms.Padding(0);
            panel_show.Name = "panel_show";
            panel_show.Size = new System.Drawing.Size(758, 523);
            panel_show.TabIndex = 5;
            //
            // panel_show_help
            // 
            panel_show_help.AutoSize = true;
            panel_show_help.BackColor = System.Drawing.SystemColors.InactiveBorder;
            panel_show_help.Dock = System.Windows.Forms.DockStyle.Fill;
            panel_show_help.Location = new System.Drawing.Point(0, 523);
            panel_show_help.Margin = new System.Windows.Forms.Padding(0);
            panel_show_help.Name = "panel_show_help";
            panel_show_help.Size = new System.Drawing.Size(758, 1);
            panel_show_help.TabIndex = 6;
            //
            // panel_monitor
            // 
            panel_monitor.BackColor = System.Drawing.SystemColors.Control;
            panel_monitor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel_monitor.Controls.Add(uiSymbolButton_hide_monitor);
            panel_monitor.Controls.Add(objectListView_monitor);
            panel_monitor.Controls.Add(uiLabel_monitor_value_1);
            panel_monitor.Controls.Add(uiLabel_monitor_value_2);
            panel_monitor.Controls.Add(titleLabel_right);
            panel_monitor.Dock = System.Windows.Forms.DockStyle.Right;
            panel_monitor.Location = new System.Drawing.Point(1028, 0);
            panel_monitor.Margin = new System.Windows.Forms.Padding(0);
            panel_monitor.Name = "panel_monitor";
            panel_monitor.Size = new System.Drawing.Size(240, 523);
            panel_monitor.TabIndex = 2;
            //
            // uiSymbolButton_hide_monitor
            // 
            uiSymbolButton_hide_monitor.BackColor = System.Drawing.Color.Transparent;
            uiSymbolButton_hide_monitor.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_hide_monitor.FillColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_monitor.FillColor2 = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_monitor.FillHoverColor = System.Drawing.Color.FromArgb(225, 0, 0);
            uiSymbolButton_hide_monitor.FillPressColor = System.Drawing.Color.FromArgb(200, 0, 0);
            uiSymbolButton_hide_monitor.FillSelectedColor = System.Drawing.Color.FromArgb(200, 0, 0);
            uiSymbolButton_hide_monitor.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134); // 宋体 12pt
            uiSymbolButton_hide_monitor.Location = new System.Drawing.Point(200, 2);
            uiSymbolButton_hide_monitor.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_hide_monitor.Name = "uiSymbolButton_hide_monitor";
            uiSymbolButton_hide_monitor.Radius = 0;
            uiSymbolButton_hide_monitor.RectColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_monitor.RectHoverColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_monitor.RectPressColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_monitor.RectSelectedColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_monitor.Size = new System.Drawing.Size(33, 23);
            uiSymbolButton_hide_monitor.Symbol = 61453;
            uiSymbolButton_hide_monitor.SymbolColor = System.Drawing.Color.FromArgb(225, 225, 225);
            uiSymbolButton_hide_monitor.SymbolHoverColor = System.Drawing.Color.Red;
            uiSymbolButton_hide_monitor.SymbolPressColor = System.Drawing.Color.FromArgb(225, 0, 0);
            uiSymbolButton_hide_monitor.SymbolSelectedColor = System.Drawing.Color.FromArgb(225, 0, 0);
            uiSymbolButton_hide_monitor.TabIndex = 6;
            uiSymbolButton_hide_monitor.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_hide_monitor.Click += uiSymbolButton_hide_monitor_Click;
            //
            // objectListView_monitor
            // 
            objectListView_monitor.BackColor = System.Drawing.SystemColors.InactiveBorder;
            objectListView_monitor.CellEditUseWholeCell = false;
            objectListView_monitor.Cursor = System.Windows.Forms.Cursors.Default;
            objectListView_monitor.Dock = System.Windows.Forms.DockStyle.Fill;
            objectListView_monitor.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134); // 微软雅黑 9pt
            objectListView_monitor.GridLines = true;
            objectListView_monitor.HasCollapsibleGroups = false;
            objectListView_monitor.HideSelection = false;
            objectListView_monitor.Location = new System.Drawing.Point(0, 30);
            objectListView_monitor.Name = "objectListView_monitor";
            objectListView_monitor.ShowGroups = false;
            objectListView_monitor.Size = new System.Drawing.Size(236, 489);
            objectListView_monitor.TabIndex = 0;
            objectListView_monitor.UseCompatibleStateImageBehavior = false;
            objectListView_monitor.View = System.Windows.Forms.View.Details;
            //
            // uiLabel_monitor_value_1 / uiLabel_monitor_value_2: CAN drive enable state (6040) and error code (300A)
            //
            uiLabel_monitor_value_1.Dock = System.Windows.Forms.DockStyle.Bottom;
            uiLabel_monitor_value_1.Name = "uiLabel_monitor_value_1";
            uiLabel_monitor_value_1.Size = new System.Drawing.Size(236, 24);
            uiLabel_monitor_value_1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            uiLabel_monitor_value_2.Dock = System.Windows.Forms.DockStyle.Bottom;
            uiLabel_monitor_value_2.Name = "uiLabel_monitor_value_2";
            uiLabel_monitor_value_2.Size = new System.Drawing.Size(236, 24);
            uiLabel_monitor_value_2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // titleLabel_right
            // 
            titleLabel_right.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            titleLabel_right.Dock = System.Windows.Forms.DockStyle.Top;
            titleLabel_right.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134); // 微软雅黑 9pt Bold
            titleLabel_right.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            titleLabel_right.Location = new System.Drawing.Point(0, 0);
            titleLabel_right.Margin = new System.Windows.Forms.Padding(0);
            titleLabel_right.Name = "titleLabel_right";
            titleLabel_right.Size = new System.Drawing.Size(236, 30);
            titleLabel_right.TabIndex = 1;
            titleLabel_right.Text = "监视参数";
            titleLabel_right.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // panel_tree_view
            // 
            panel_tree_view.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            panel_tree_view.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel_tree_view.Controls.Add(uiSymbolButton_hide_tree);
            panel_tree_view.Controls.Add(treeView_func);
            panel_tree_view.Controls.Add(titleLabel_left);
            panel_tree_view.Dock = System.Windows.Forms.DockStyle.Left;
            panel_tree_view.Location = new System.Drawing.Point(0, 0);
            panel_tree_view.Margin = new System.Windows.Forms.Padding(0);
            panel_tree_view.Name = "panel_tree_view";
            panel_tree_view.Size = new System.Drawing.Size(270, 523);
            panel_tree_view.TabIndex = 0;
            //
            // uiSymbolButton_hide_tree
            // 
            uiSymbolButton_hide_tree.BackColor = System.Drawing.Color.Transparent;
            uiSymbolButton_hide_tree.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_hide_tree.FillColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_tree.FillColor2 = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_tree.FillHoverColor = System.Drawing.Color.FromArgb(225, 0, 0);
            uiSymbolButton_hide_tree.FillPressColor = System.Drawing.Color.FromArgb(200, 0, 0);
            uiSymbolButton_hide_tree.FillSelectedColor = System.Drawing.Color.FromArgb(200, 0, 0);
            uiSymbolButton_hide_tree.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_hide_tree.Location = new System.Drawing.Point(229, 4);
            uiSymbolButton_hide_tree.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_hide_tree.Name = "uiSymbolButton_hide_tree";
            uiSymbolButton_hide_tree.Radius = 0;
            uiSymbolButton_hide_tree.RectColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_tree.RectHoverColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_tree.RectPressColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_tree.RectSelectedColor = System.Drawing.Color.FromArgb(185, 209, 234);
            uiSymbolButton_hide_tree.Size = new System.Drawing.Size(33, 23);
            uiSymbolButton_hide_tree.Symbol = 61453;
            uiSymbolButton_hide_tree.SymbolColor = System.Drawing.Color.FromArgb(225, 225, 225);
            uiSymbolButton_hide_tree.SymbolHoverColor = System.Drawing.Color.Red;
            uiSymbolButton_hide_tree.SymbolPressColor = System.Drawing.Color.FromArgb(225, 0, 0);
            uiSymbolButton_hide_tree.SymbolSelectedColor = System.Drawing.Color.FromArgb(225, 0, 0);
            uiSymbolButton_hide_tree.TabIndex = 5;
            uiSymbolButton_hide_tree.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_hide_tree.Click += uiSymbolButton_hide_tree_Click;
            //
            // treeView_func
            // 
            treeView_func.BackColor = System.Drawing.SystemColors.InactiveBorder;
            treeView_func.Dock = System.Windows.Forms.DockStyle.Fill;
            treeView_func.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            treeView_func.HideSelection = false;
            treeView_func.Indent = 10;
            treeView_func.ItemHeight = 24;
            treeView_func.Location = new System.Drawing.Point(0, 30);
            treeView_func.Margin = new System.Windows.Forms.Padding(0);
            treeView_func.Name = "treeView_func";
            treeView_func.Size = new System.Drawing.Size(266, 489);
            treeView_func.TabIndex = 4;
            //
            // titleLabel_left
            // 
            titleLabel_left.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            titleLabel_left.Dock = System.Windows.Forms.DockStyle.Top;
            titleLabel_left.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            titleLabel_left.ForeColor = System.Drawing.Color.Black;
            titleLabel_left.Location = new System.Drawing.Point(0, 0);
            titleLabel_left.Margin = new System.Windows.Forms.Padding(0);
            titleLabel_left.Name = "titleLabel_left";
            titleLabel_left.Size = new System.Drawing.Size(266, 30);
            titleLabel_left.TabIndex = 0;
            titleLabel_left.Text = "功能导航窗口";
            titleLabel_left.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // panel_state_bar
            // 
            panel_state_bar.Controls.Add(flowLayoutPanel2);
            panel_state_bar.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel_state_bar.Location = new System.Drawing.Point(0, 639);
            panel_state_bar.Name = "panel_state_bar";
            panel_state_bar.Size = new System.Drawing.Size(1268, 22);
            panel_state_bar.TabIndex = 7;
            //
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(label_now_project);
            flowLayoutPanel2.Controls.Add(label_project);
            flowLayoutPanel2.Controls.Add(label_device_type);
            flowLayoutPanel2.Controls.Add(label_devType_show);
            flowLayoutPanel2.Controls.Add(label_version);
            flowLayoutPanel2.Controls.Add(label_version_show);
            flowLayoutPanel2.Controls.Add(label_user);
            flowLayoutPanel2.Controls.Add(label_user_level);
            flowLayoutPanel2.Controls.Add(label_conn_status);
            flowLayoutPanel2.Controls.Add(label_conn_status_show);
            flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            flowLayoutPanel2.Size = new System.Drawing.Size(1268, 22);
            flowLayoutPanel2.TabIndex = 0;
            //
            // label_now_project
            // 
            label_now_project.AutoSize = true;
            label_now_project.Location = new System.Drawing.Point(3, 3);
            label_now_project.Name = "label_now_project";
            label_now_project.Size = new System.Drawing.Size(59, 17);
            label_now_project.TabIndex = 3;
            label_now_project.Text = "当前项目:";
            //
            // label_project
            // 
            label_project.AutoSize = true;
            label_project.Location = new System.Drawing.Point(68, 3);
            label_project.Name = "label_project";
            label_project.Size = new System.Drawing.Size(29, 17);
            label_project.TabIndex = 4;
            label_project.Text = "000";
            //
            // label_device_type
            // 
            label_device_type.AutoSize = true;
            label_device_type.Location = new System.Drawing.Point(125, 3);
            label_device_type.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            label_device_type.Name = "label_device_type";
            label_device_type.Size = new System.Drawing.Size(59, 17);
            label_device_type.TabIndex = 1;
            label_device_type.Text = "设备型号:";
            //
            // label_devType_show
            // 
            label_devType_show.AutoSize = true;
            label_devType_show.Location = new System.Drawing.Point(190, 3);
            label_devType_show.Name = "label_devType_show";
            label_devType_show.Size = new System.Drawing.Size(29, 17);
            label_devType_show.TabIndex = 2;
            label_devType_show.Text = "000";
            //
            // label_version
            // 
            label_version.AutoSize = true;
            label_version.Location = new System.Drawing.Point(247, 3);
            label_version.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            label_version.Name = "label_version";
            label_version.Size = new System.Drawing.Size(59, 17);
            label_version.TabIndex = 7;
            label_version.Text = "设备版本:";
            //
            // label_version_show
            // 
            label_version_show.AutoSize = true;
            label_version_show.Location = new System.Drawing.Point(312, 3);
            label_version_show.Name = "label_version_show";
            label_version_show.Size = new System.Drawing.Size(29, 17);
            label_version_show.TabIndex = 8;
            label_version_show.Text = "000";
            //
            // label_user
            // 
            label_user.AutoSize = true;
            label_user.Location = new System.Drawing.Point(369, 3);
            label_user.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            label_user.Name = "label_user";
            label_user.Size = new System.Drawing.Size(35, 17);
            label_user.TabIndex = 5;
            label_user.Text = "用户:";
            //
            // label_user_level
            // 
            label_user_level.AutoSize = true;
            label_user_level.Location = new System.Drawing.Point(410, 3);
            label_user_level.Name = "label_user_level";
            label_user_level.Size = new System.Drawing.Size(29, 17);
            label_user_level.TabIndex = 6;
            label_user_level.Text = "000";
            //
            // label_conn_status
            // 
            label_conn_status.AutoSize = true;
            label_conn_status.Location = new System.Drawing.Point(467, 3);
            label_conn_status.Margin = new System.Windows.Forms.Padding(25, 0, 3, 0);
            label_conn_status.Name = "label_conn_status";
            label_conn_status.Size = new System.Drawing.Size(59, 17);
            label_conn_status.TabIndex = 9;
            label_conn_status.Text = "通信状态:";
            //
            // label_conn_status_show
            // 
            label_conn_status_show.AutoSize = true;
            label_conn_status_show.Location = new System.Drawing.Point(532, 3);
            label_conn_status_show.Name = "label_conn_status_show";
            label_conn_status_show.Size = new System.Drawing.Size(29, 17);
            label_conn_status_show.TabIndex = 10;
            label_conn_status_show.Text = "000";
            label_conn_status_show.TextChanged += label_conn_status_show_TextChange;
            //
            // tabControl_main_form
            // 
            tabControl_main_form.Controls.Add(tabPage1);
            tabControl_main_form.Controls.Add(tabPage2);
            tabControl_main_form.Controls.Add(tabPage3);
            tabControl_main_form.Dock = System.Windows.Forms.DockStyle.Top;
            tabControl_main_form.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
            tabControl_main_form.Location = new System.Drawing.Point(0, 0);
            tabControl_main_form.Name = "tabControl_main_form";
            tabControl_main_form.SelectedIndex = 0;
            tabControl_main_form.Size = new System.Drawing.Size(1268, 116);
            tabControl_main_form.TabIndex = 2;
            //
            // tabPage1
            // 
            tabPage1.BackColor = System.Drawing.Color.White;
            tabPage1.Controls.Add(flowLayoutPanel1);
            tabPage1.Font = new System.Drawing.Font("微软雅黑", 12F);
            tabPage1.Location = new System.Drawing.Point(4, 26);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new System.Windows.Forms.Padding(3);
            tabPage1.Size = new System.Drawing.Size(1260, 86);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "主页";
            //
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(uiSymbolButton_control_panel);
            flowLayoutPanel1.Controls.Add(uiSymbolButton_setting_panel);
            flowLayoutPanel1.Controls.Add(uiSymbolButton_func_code_panel);
            flowLayoutPanel1.Controls.Add(uiSymbolButton_monitor_params);
            flowLayoutPanel1.Controls.Add(uiSymbolButton_oscilloscope);
            flowLayoutPanel1.Controls.Add(uiSymbolButton_switch_device_type);
            flowLayoutPanel1.Controls.Add(uiSymbolButton_burn_update);
            flowLayoutPanel1.Controls.Add(uiSymbolButton_password_protect);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            flowLayoutPanel1.Size = new System.Drawing.Size(1254, 80);
            flowLayoutPanel1.TabIndex = 0;
            //
            // uiSymbolButton_control_panel
            // 
            uiSymbolButton_control_panel.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_control_panel.FillColor = System.Drawing.Color.White;
            uiSymbolButton_control_panel.FillColor2 = System.Drawing.Color.White;
            uiSymbolButton_control_panel.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            uiSymbolButton_control_panel.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            uiSymbolButton_control_panel.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_control_panel.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_control_panel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_control_panel.ForeColor = System.Drawing.Color.Black;
            uiSymbolButton_control_panel.ForeHoverColor = System.Drawing.Color.Black;
            uiSymbolButton_control_panel.ForePressColor = System.Drawing.Color.Black;
            uiSymbolButton_control_panel.ForeSelectedColor = System.Drawing.Color.Black;
            uiSymbolButton_control_panel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            uiSymbolButton_control_panel.Location = new System.Drawing.Point(3, 7);
            uiSymbolButton_control_panel.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_control_panel.Name = "uiSymbolButton_control_panel";
            uiSymbolButton_control_panel.Radius = 10;
            uiSymbolButton_control_panel.RectSize = 2;
            uiSymbolButton_control_panel.Size = new System.Drawing.Size(76, 60);
            uiSymbolButton_control_panel.Style = Sunny.UI.UIStyle.Custom;
            uiSymbolButton_control_panel.Symbol = 558150;
            uiSymbolButton_control_panel.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            uiSymbolButton_control_panel.SymbolDisableColor = System.Drawing.Color.FromArgb(160, 185, 200);
            uiSymbolButton_control_panel.SymbolHoverColor = System.Drawing.Color.FromArgb(36, 165, 235);
            uiSymbolButton_control_panel.SymbolOffset = new System.Drawing.Point(-2, 0);
            uiSymbolButton_control_panel.SymbolPressColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_control_panel.SymbolSelectedColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_control_panel.SymbolSize = 48;
            uiSymbolButton_control_panel.TabIndex = 20;
            uiSymbolButton_control_panel.Text = "控制面板";
            uiSymbolButton_control_panel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            uiSymbolButton_control_panel.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_control_panel.Click += uiSymbolButton_control_panel_Click;
            //
            // uiSymbolButton_setting_panel
            // 
            uiSymbolButton_setting_panel.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_setting_panel.FillColor = System.Drawing.Color.White;
            uiSymbolButton_setting_panel.FillColor2 = System.Drawing.Color.White;
            uiSymbolButton_setting_panel.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            uiSymbolButton_setting_panel.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            uiSymbolButton_setting_panel.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_setting_panel.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_setting_panel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_setting_panel.ForeColor = System.Drawing.Color.Black;
            uiSymbolButton_setting_panel.ForeHoverColor = System.Drawing.Color.Black;
            uiSymbolButton_setting_panel.ForePressColor = System.Drawing.Color.Black;
            uiSymbolButton_setting_panel.ForeSelectedColor = System.Drawing.Color.Black;
            uiSymbolButton_setting_panel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            uiSymbolButton_setting_panel.Location = new System.Drawing.Point(85, 7);
            uiSymbolButton_setting_panel.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_setting_panel.Name = "uiSymbolButton_setting_panel";
            uiSymbolButton_setting_panel.Radius = 10;
            uiSymbolButton_setting_panel.RectSize = 2;
            uiSymbolButton_setting_panel.Size = new System.Drawing.Size(76, 60);
            uiSymbolButton_setting_panel.Style = Sunny.UI.UIStyle.Custom;
            uiSymbolButton_setting_panel.Symbol = 561534;
            uiSymbolButton_setting_panel.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            uiSymbolButton_setting_panel.SymbolDisableColor = System.Drawing.Color.FromArgb(160, 185, 200);
            uiSymbolButton_setting_panel.SymbolHoverColor = System.Drawing.Color.FromArgb(36, 165, 235);
            uiSymbolButton_setting_panel.SymbolPressColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_setting_panel.SymbolSelectedColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_setting_panel.SymbolSize = 48;
            uiSymbolButton_setting_panel.TabIndex = 21;
            uiSymbolButton_setting_panel.Text = "设置面板";
            uiSymbolButton_setting_panel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            uiSymbolButton_setting_panel.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_setting_panel.Click += uiSymbolButton_setting_panel_Click;
            //
            // uiSymbolButton_func_code_panel
            // 
            uiSymbolButton_func_code_panel.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_func_code_panel.FillColor = System.Drawing.Color.White;
            uiSymbolButton_func_code_panel.FillColor2 = System.Drawing.Color.White;
            uiSymbolButton_func_code_panel.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            uiSymbolButton_func_code_panel.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            uiSymbolButton_func_code_panel.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_func_code_panel.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_func_code_panel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_func_code_panel.ForeColor = System.Drawing.Color.Black;
            uiSymbolButton_func_code_panel.ForeHoverColor = System.Drawing.Color.Black;
            uiSymbolButton_func_code_panel.ForePressColor = System.Drawing.Color.Black;
            uiSymbolButton_func_code_panel.ForeSelectedColor = System.Drawing.Color.Black;
            uiSymbolButton_func_code_panel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            uiSymbolButton_func_code_panel.Location = new System.Drawing.Point(167, 7);
            uiSymbolButton_func_code_panel.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_func_code_panel.Name = "uiSymbolButton_func_code_panel";
            uiSymbolButton_func_code_panel.Radius = 10;
            uiSymbolButton_func_code_panel.RectSize = 2;
            uiSymbolButton_func_code_panel.Size = new System.Drawing.Size(76, 60);
            uiSymbolButton_func_code_panel.Style = Sunny.UI.UIStyle.Custom;
            uiSymbolButton_func_code_panel.Symbol = 361646;
            uiSymbolButton_func_code_panel.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            uiSymbolButton_func_code_panel.SymbolDisableColor = System.Drawing.Color.FromArgb(160, 185, 200);
            uiSymbolButton_func_code_panel.SymbolHoverColor = System.Drawing.Color.FromArgb(36, 165, 235);
            uiSymbolButton_func_code_panel.SymbolOffset = new System.Drawing.Point(-5, 0);
            uiSymbolButton_func_code_panel.SymbolPressColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_func_code_panel.SymbolSelectedColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_func_code_panel.SymbolSize = 48;
            uiSymbolButton_func_code_panel.TabIndex = 22;
            uiSymbolButton_func_code_panel.Text = "功能码";
            uiSymbolButton_func_code_panel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            uiSymbolButton_func_code_panel.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_func_code_panel.Click += uiSymbolButton_func_code_panel_Click;
            //
            // uiSymbolButton_monitor_params
            // 
            uiSymbolButton_monitor_params.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_monitor_params.FillColor = System.Drawing.Color.White;
            uiSymbolButton_monitor_params.FillColor2 = System.Drawing.Color.White;
            uiSymbolButton_monitor_params.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            uiSymbolButton_monitor_params.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            uiSymbolButton_monitor_params.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_monitor_params.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_monitor_params.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_monitor_params.ForeColor = System.Drawing.Color.Black;
            uiSymbolButton_monitor_params.ForeHoverColor = System.Drawing.Color.Black;
            uiSymbolButton_monitor_params.ForePressColor = System.Drawing.Color.Black;
            uiSymbolButton_monitor_params.ForeSelectedColor = System.Drawing.Color.Black;
            uiSymbolButton_monitor_params.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            uiSymbolButton_monitor_params.Location = new System.Drawing.Point(249, 7);
            uiSymbolButton_monitor_params.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_monitor_params.Name = "uiSymbolButton_monitor_params";
            uiSymbolButton_monitor_params.Radius = 10;
            uiSymbolButton_monitor_params.RectSize = 2;
            uiSymbolButton_monitor_params.Size = new System.Drawing.Size(76, 60);
            uiSymbolButton_monitor_params.Style = Sunny.UI.UIStyle.Custom;
            uiSymbolButton_monitor_params.Symbol = 558125;
            uiSymbolButton_monitor_params.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            uiSymbolButton_monitor_params.SymbolDisableColor = System.Drawing.Color.FromArgb(160, 185, 200);
            uiSymbolButton_monitor_params.SymbolHoverColor = System.Drawing.Color.FromArgb(36, 165, 235);
            uiSymbolButton_monitor_params.SymbolPressColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_monitor_params.SymbolSelectedColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_monitor_params.SymbolSize = 48;
            uiSymbolButton_monitor_params.TabIndex = 23;
            uiSymbolButton_monitor_params.Text = "监视参数";
            uiSymbolButton_monitor_params.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            uiSymbolButton_monitor_params.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_monitor_params.Click += uiSymbolButton_monitor_params_Click;
            //
            // uiSymbolButton_oscilloscope
            // 
            uiSymbolButton_oscilloscope.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_oscilloscope.FillColor = System.Drawing.Color.White;
            uiSymbolButton_oscilloscope.FillColor2 = System.Drawing.Color.White;
            uiSymbolButton_oscilloscope.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            uiSymbolButton_oscilloscope.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            uiSymbolButton_oscilloscope.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_oscilloscope.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_oscilloscope.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_oscilloscope.ForeColor = System.Drawing.Color.Black;
            uiSymbolButton_oscilloscope.ForeHoverColor = System.Drawing.Color.Black;
            uiSymbolButton_oscilloscope.ForePressColor = System.Drawing.Color.Black;
            uiSymbolButton_oscilloscope.ForeSelectedColor = System.Drawing.Color.Black;
            uiSymbolButton_oscilloscope.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            uiSymbolButton_oscilloscope.Location = new System.Drawing.Point(331, 7);
            uiSymbolButton_oscilloscope.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_oscilloscope.Name = "uiSymbolButton_oscilloscope";
            uiSymbolButton_oscilloscope.Radius = 10;
            uiSymbolButton_oscilloscope.RectSize = 2;
            uiSymbolButton_oscilloscope.Size = new System.Drawing.Size(76, 60);
            uiSymbolButton_oscilloscope.Style = Sunny.UI.UIStyle.Custom;
            uiSymbolButton_oscilloscope.Symbol = 561956;
            uiSymbolButton_oscilloscope.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            uiSymbolButton_oscilloscope.SymbolDisableColor = System.Drawing.Color.FromArgb(160, 185, 200);
            uiSymbolButton_oscilloscope.SymbolHoverColor = System.Drawing.Color.FromArgb(36, 165, 235);
            uiSymbolButton_oscilloscope.SymbolOffset = new System.Drawing.Point(-2, 0);
            uiSymbolButton_oscilloscope.SymbolPressColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_oscilloscope.SymbolSelectedColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_oscilloscope.SymbolSize = 48;
            uiSymbolButton_oscilloscope.TabIndex = 24;
            uiSymbolButton_oscilloscope.Text = "示波器";
            uiSymbolButton_oscilloscope.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            uiSymbolButton_oscilloscope.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_oscilloscope.Click += uiSymbolButton_oscilloscope_Click;
            //
            // uiSymbolButton_switch_device_type
            // 
            uiSymbolButton_switch_device_type.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_switch_device_type.FillColor = System.Drawing.Color.White;
            uiSymbolButton_switch_device_type.FillColor2 = System.Drawing.Color.White;
            uiSymbolButton_switch_device_type.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            uiSymbolButton_switch_device_type.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            uiSymbolButton_switch_device_type.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_switch_device_type.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_switch_device_type.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_switch_device_type.ForeColor = System.Drawing.Color.Black;
            uiSymbolButton_switch_device_type.ForeHoverColor = System.Drawing.Color.Black;
            uiSymbolButton_switch_device_type.ForePressColor = System.Drawing.Color.Black;
            uiSymbolButton_switch_device_type.ForeSelectedColor = System.Drawing.Color.Black;
            uiSymbolButton_switch_device_type.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            uiSymbolButton_switch_device_type.Location = new System.Drawing.Point(413, 7);
            uiSymbolButton_switch_device_type.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_switch_device_type.Name = "uiSymbolButton_switch_device_type";
            uiSymbolButton_switch_device_type.Radius = 10;
            uiSymbolButton_switch_device_type.RectSize = 2;
            uiSymbolButton_switch_device_type.Size = new System.Drawing.Size(76, 60);
            uiSymbolButton_switch_device_type.Style = Sunny.UI.UIStyle.Custom;
            uiSymbolButton_switch_device_type.Symbol = 561419;
            uiSymbolButton_switch_device_type.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            uiSymbolButton_switch_device_type.SymbolDisableColor = System.Drawing.Color.FromArgb(160, 185, 200);
            uiSymbolButton_switch_device_type.SymbolHoverColor = System.Drawing.Color.FromArgb(36, 165, 235);
            uiSymbolButton_switch_device_type.SymbolOffset = new System.Drawing.Point(-3, 1);
            uiSymbolButton_switch_device_type.SymbolPressColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_switch_device_type.SymbolSelectedColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_switch_device_type.SymbolSize = 48;
            uiSymbolButton_switch_device_type.TabIndex = 25;
            uiSymbolButton_switch_device_type.Text = "切换型号";
            uiSymbolButton_switch_device_type.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            uiSymbolButton_switch_device_type.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_switch_device_type.Click += uiSymbolButton_switch_device_type_Click;
            //
            // uiSymbolButton_burn_update
            // 
            uiSymbolButton_burn_update.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_burn_update.FillColor = System.Drawing.Color.White;
            uiSymbolButton_burn_update.FillColor2 = System.Drawing.Color.White;
            uiSymbolButton_burn_update.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            uiSymbolButton_burn_update.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            uiSymbolButton_burn_update.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_burn_update.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_burn_update.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_burn_update.ForeColor = System.Drawing.Color.Black;
            uiSymbolButton_burn_update.ForeHoverColor = System.Drawing.Color.Black;
            uiSymbolButton_burn_update.ForePressColor = System.Drawing.Color.Black;
            uiSymbolButton_burn_update.ForeSelectedColor = System.Drawing.Color.Black;
            uiSymbolButton_burn_update.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            uiSymbolButton_burn_update.Location = new System.Drawing.Point(495, 7);
            uiSymbolButton_burn_update.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_burn_update.Name = "uiSymbolButton_burn_update";
            uiSymbolButton_burn_update.Radius = 10;
            uiSymbolButton_burn_update.RectSize = 2;
            uiSymbolButton_burn_update.Size = new System.Drawing.Size(76, 60);
            uiSymbolButton_burn_update.Style = Sunny.UI.UIStyle.Custom;
            uiSymbolButton_burn_update.Symbol = 358665;
            uiSymbolButton_burn_update.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            uiSymbolButton_burn_update.SymbolDisableColor = System.Drawing.Color.FromArgb(160, 185, 200);
            uiSymbolButton_burn_update.SymbolHoverColor = System.Drawing.Color.FromArgb(36, 165, 235);
            uiSymbolButton_burn_update.SymbolOffset = new System.Drawing.Point(-5, 0);
            uiSymbolButton_burn_update.SymbolPressColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_burn_update.SymbolSelectedColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_burn_update.SymbolSize = 48;
            uiSymbolButton_burn_update.TabIndex = 26;
            uiSymbolButton_burn_update.Text = "烧录升级";
            uiSymbolButton_burn_update.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            uiSymbolButton_burn_update.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_burn_update.Click += uiSymbolButton_burn_update_Click;
            //
            // uiSymbolButton_password_protect
            // 
            uiSymbolButton_password_protect.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_password_protect.FillColor = System.Drawing.Color.White;
            uiSymbolButton_password_protect.FillColor2 = System.Drawing.Color.White;
            uiSymbolButton_password_protect.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            uiSymbolButton_password_protect.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            uiSymbolButton_password_protect.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_password_protect.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            uiSymbolButton_password_protect.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_password_protect.ForeColor = System.Drawing.Color.Black;
            uiSymbolButton_password_protect.ForeHoverColor = System.Drawing.Color.Black;
            uiSymbolButton_password_protect.ForePressColor = System.Drawing.Color.Black;
            uiSymbolButton_password_protect.ForeSelectedColor = System.Drawing.Color.Black;
            uiSymbolButton_password_protect.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            uiSymbolButton_password_protect.Location = new System.Drawing.Point(577, 7);
            uiSymbolButton_password_protect.MinimumSize = new System.Drawing.Size(1, 1);
            uiSymbolButton_password_protect.Name = "uiSymbolButton_password_protect";
            uiSymbolButton_password_protect.Radius = 10;
            uiSymbolButton_password_protect.RectSize = 2;
            uiSymbolButton_password_protect.Size = new System.Drawing.Size(76, 60);
            uiSymbolButton_password_protect.Style = Sunny.UI.UIStyle.Custom;
            uiSymbolButton_password_protect.Symbol = 563731;
            uiSymbolButton_password_protect.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            uiSymbolButton_password_protect.SymbolDisableColor = System.Drawing.Color.FromArgb(160, 185, 200);
            uiSymbolButton_password_protect.SymbolHoverColor = System.Drawing.Color.FromArgb(36, 165, 235);
            uiSymbolButton_password_protect.SymbolOffset = new System.Drawing.Point(-3, 0);
            uiSymbolButton_password_protect.SymbolPressColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_password_protect.SymbolSelectedColor = System.Drawing.Color.FromArgb(12, 130, 195);
            uiSymbolButton_password_protect.SymbolSize = 48;
            uiSymbolButton_password_protect.TabIndex = 27;
            uiSymbolButton_password_protect.Text = "密码保护";
            uiSymbolButton_password_protect.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            uiSymbolButton_password_protect.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_password_protect.Click += uiSymbolButton_password_protect_Click;
            //
            // tabPage2
            // 
            tabPage2.BackColor = System.Drawing.Color.White;
            tabPage2.Font = new System.Drawing.Font("微软雅黑", 12F);
            tabPage2.Location = new System.Drawing.Point(4, 26);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new System.Windows.Forms.Padding(3);
            tabPage2.Size = new System.Drawing.Size(1260, 86);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "配置";
            //
            // tabPage3
            // 
            tabPage3.BackColor = System.Drawing.Color.White;
            tabPage3.Font = new System.Drawing.Font("微软雅黑", 12F);
            tabPage3.Location = new System.Drawing.Point(4, 26);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new System.Windows.Forms.Padding(3);
            tabPage3.Size = new System.Drawing.Size(1260, 86);
            tabPage3.TabIndex = 2;
            tabPage3.Text = "设置";
            //
            // uiToolTip1
            // 
            uiToolTip1.BackColor = System.Drawing.Color.White;
            uiToolTip1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiToolTip1.ForeColor = System.Drawing.Color.Black;
            uiToolTip1.OwnerDraw = true;
            uiToolTip1.RectColor = System.Drawing.Color.FromArgb(80, 160, 255);
            uiToolTip1.TitleFont = new System.Drawing.Font("微软雅黑", 12F);
            //
            // MainForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.ActiveCaption;
            ClientSize = new System.Drawing.Size(1268, 661);
            Controls.Add(panel_main);
            Controls.Add(panel_state_bar);
            Controls.Add(tabControl_main_form);
            Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            Name = "MainForm";
            Text = "MainForm";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            panel_main.ResumeLayout(false);
            tableLayoutPanel_show.ResumeLayout(false);
            tableLayoutPanel_show.PerformLayout();
            panel_monitor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)objectListView_monitor).EndInit();
            panel_tree_view.ResumeLayout(false);
            panel_state_bar.ResumeLayout(false);
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            tabControl_main_form.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl_main_form;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel_state_bar;
        private System.Windows.Forms.Panel panel_main;
        public System.Windows.Forms.Panel panel_show;
        private System.Windows.Forms.Panel panel_tree_view;
        public System.Windows.Forms.TreeView treeView_func;
        internal ObjectListView objectListView_monitor;
        public Sunny.UI.UILabel uiLabel_monitor_value_1;
        public Sunny.UI.UILabel uiLabel_monitor_value_2;
        private System.Windows.Forms.Label titleLabel_left;
        private System.Windows.Forms.Label titleLabel_right;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        public System.Windows.Forms.Panel panel_show_help;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel_show;
        public System.Windows.Forms.Panel panel_monitor;
        public Sunny.UI.UISymbolButton uiSymbolButton_control_panel;
        public Sunny.UI.UISymbolButton uiSymbolButton_setting_panel;
        public Sunny.UI.UISymbolButton uiSymbolButton_func_code_panel;
        public Sunny.UI.UISymbolButton uiSymbolButton_monitor_params;
        public Sunny.UI.UISymbolButton uiSymbolButton_oscilloscope;
        public Sunny.UI.UISymbolButton uiSymbolButton_switch_device_type;
        public Sunny.UI.UISymbolButton uiSymbolButton_burn_update;
        public Sunny.UI.UISymbolButton uiSymbolButton_password_protect;
        public System.Windows.Forms.Label label_version;
        public System.Windows.Forms.Label label_version_show;
        public System.Windows.Forms.Label label_conn_status;
        public System.Windows.Forms.Label label_conn_status_show;
        public System.Windows.Forms.Label label_devType_show;
        public System.Windows.Forms.Label label_device_type;
        public System.Windows.Forms.Label label_project;
        public System.Windows.Forms.Label label_now_project;
        public System.Windows.Forms.Label label_user_level;
        public System.Windows.Forms.Label label_user;
        private Sunny.UI.UISymbolButton uiSymbolButton_hide_tree;
        private Sunny.UI.UISymbolButton uiSymbolButton_hide_monitor;
        private Sunny.UI.UIToolTip uiToolTip1;
    }

}
