using System;
using System.Windows.Forms;
using System.Drawing;
using workStation2.CommonControl;
using workStation2.Language;

namespace workStation2
{
    public partial class Form_oscilloscope : BaseForm
    {
        private System.ComponentModel.IContainer components = null; //程序开发者定义的清理资源
        private Panel panel1;
        private Panel panel2;
        private FlowLayoutPanel flowLayoutPanel_func;

        private Sunny.UI.UISymbolButton button_start;
        private Sunny.UI.UISymbolButton button_save;
        private Sunny.UI.UISymbolButton button_import;
        private Sunny.UI.UISymbolButton button_setting;
        private Panel panel_show;
        private Sunny.UI.UISymbolButton button_stop;
        private Sunny.UI.UISymbolButton button_clear;
        private FlowLayoutPanel flowLayoutPanel2;

        public Sunny.UI.UISwitch uiSwitch_channel_1;
        public Sunny.UI.UISwitch uiSwitch_channel_2;
        public Sunny.UI.UISwitch uiSwitch_channel_3;
        public Sunny.UI.UISwitch uiSwitch_channel_4;
        public Sunny.UI.UISwitch uiSwitch_adaptive;

        private FlowLayoutPanel flowLayoutPanel1;
        private Sunny.UI.UIToolTip uiToolTip1;
        private TableLayoutPanel tableLayoutPanel_can_mode;
        private TextBox textBox_speed_manual_speed_adjustment;
        private Label label_set_speed;
        public RoundButton roundButton_set_speed;
        public Sunny.UI.UIButton uiButton_motor_start;
        public Sunny.UI.UIButton uiButton_motor_stop;
        private Sunny.UI.UISymbolButton uiSymbolButton_measurement;
        private Sunny.UI.UISymbolButton uiSymbolButton_fixed;
        public Sunny.UI.UIButton uiButton_control_3;
        public Sunny.UI.UILabel uiLabel_channel_1;
        public Sunny.UI.UILabel uiLabel_channel_2;
        public Sunny.UI.UILabel uiLabel_channel_3;
        public Sunny.UI.UILabel uiLabel_channel_4;
        private Sunny.UI.UISymbolButton uiSymbolButton_adaptive;

        // ================
        // 释放资源
        // ================
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // ================
        // 初始化组件
        // ================
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel_show = new System.Windows.Forms.Panel();
            this.flowLayoutPanel_func = new System.Windows.Forms.FlowLayoutPanel();
            this.button_setting = new Sunny.UI.UISymbolButton();
            this.button_start = new Sunny.UI.UISymbolButton();
            this.button_stop = new Sunny.UI.UISymbolButton();
            this.button_clear = new Sunny.UI.UISymbolButton();
            this.button_import = new Sunny.UI.UISymbolButton();
            this.button_save = new Sunny.UI.UISymbolButton();
            this.uiSymbolButton_measurement = new Sunny.UI.UISymbolButton();
            this.uiSymbolButton_fixed = new Sunny.UI.UISymbolButton();
            this.uiSwitch_adaptive = new Sunny.UI.UISwitch();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.uiLabel_channel_1 = new Sunny.UI.UILabel();
            this.uiSwitch_channel_1 = new Sunny.UI.UISwitch();
            this.uiLabel_channel_2 = new Sunny.UI.UILabel();
            this.uiSwitch_channel_2 = new Sunny.UI.UISwitch();
            this.uiLabel_channel_3 = new Sunny.UI.UILabel();
            this.uiSwitch_channel_3 = new Sunny.UI.UISwitch();
            this.uiLabel_channel_4 = new Sunny.UI.UILabel();
            this.uiSwitch_channel_4 = new Sunny.UI.UISwitch();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel_can_mode = new System.Windows.Forms.TableLayoutPanel();
            this.uiButton_control_3 = new Sunny.UI.UIButton();
            this.uiButton_motor_stop = new Sunny.UI.UIButton();
            this.uiButton_motor_start = new Sunny.UI.UIButton();
            this.textBox_speed_manual_speed_adjustment = new System.Windows.Forms.TextBox();
            this.label_set_speed = new System.Windows.Forms.Label();
            this.roundButton_set_speed = new workStation2.CommonControl.RoundButton();
            this.uiToolTip1 = new Sunny.UI.UIToolTip(this.components);
            this.uiSymbolButton_adaptive = new Sunny.UI.UISymbolButton();
            this.panel2.SuspendLayout();
            this.flowLayoutPanel_func.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel_can_mode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1187, 36);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel_show);
            this.panel2.Controls.Add(this.flowLayoutPanel_func);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 36);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1187, 470);
            this.panel2.TabIndex = 3;
            // 
            // panel_show
            // 
            this.panel_show.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel_show.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_show.Location = new System.Drawing.Point(0, 71);
            this.panel_show.Name = "panel_show";
            this.panel_show.Size = new System.Drawing.Size(1187, 399);
            this.panel_show.TabIndex = 4;
            // 
            // flowLayoutPanel_func
            // 
            this.flowLayoutPanel_func.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.flowLayoutPanel_func.Controls.Add(this.button_setting);
            this.flowLayoutPanel_func.Controls.Add(this.button_start);
            this.flowLayoutPanel_func.Controls.Add(this.button_stop);
            this.flowLayoutPanel_func.Controls.Add(this.button_clear);
            this.flowLayoutPanel_func.Controls.Add(this.button_import);
            this.flowLayoutPanel_func.Controls.Add(this.button_save);
            this.flowLayoutPanel_func.Controls.Add(this.uiSymbolButton_measurement);
            this.flowLayoutPanel_func.Controls.Add(this.uiSymbolButton_fixed);
            this.flowLayoutPanel_func.Controls.Add(this.uiSymbolButton_adaptive);
            this.flowLayoutPanel_func.Controls.Add(this.uiSwitch_adaptive);
            this.flowLayoutPanel_func.Controls.Add(this.flowLayoutPanel1);
            this.flowLayoutPanel_func.Controls.Add(this.flowLayoutPanel2);
            this.flowLayoutPanel_func.Controls.Add(this.tableLayoutPanel_can_mode);
            this.flowLayoutPanel_func.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel_func.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel_func.Name = "flowLayoutPanel_func";
            this.flowLayoutPanel_func.Size = new System.Drawing.Size(1187, 71);
            this.flowLayoutPanel_func.TabIndex = 2;
            // 
            // button_setting
            // 
            this.button_setting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_setting.FillColor = System.Drawing.Color.Transparent;
            this.button_setting.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.button_setting.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.button_setting.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button_setting.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_setting.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_setting.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_setting.Image = global::workStation2.Properties.Resources.setting1;
            this.button_setting.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_setting.Location = new System.Drawing.Point(3, 3);
            this.button_setting.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_setting.Name = "button_setting";
            this.button_setting.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_setting.Radius = 10;
            this.button_setting.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_setting.RectSize = 2;
            this.button_setting.Size = new System.Drawing.Size(50, 60);
            this.button_setting.Style = Sunny.UI.UIStyle.Custom;
            this.button_setting.TabIndex = 5;
            this.button_setting.Text = "配置";
            this.button_setting.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_setting.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // button_start
            // 
            this.button_start.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_start.FillColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_start.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.button_start.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.button_start.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button_start.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_start.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_start.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_start.Image = global::workStation2.Properties.Resources.ks;
            this.button_start.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_start.Location = new System.Drawing.Point(59, 3);
            this.button_start.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_start.Name = "button_start";
            this.button_start.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_start.Radius = 10;
            this.button_start.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_start.RectSize = 2;
            this.button_start.Size = new System.Drawing.Size(50, 60);
            this.button_start.TabIndex = 2;
            this.button_start.Text = "开始";
            this.button_start.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_start.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // button_stop
            // 
            this.button_stop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_stop.FillColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_stop.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.button_stop.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.button_stop.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button_stop.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_stop.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_stop.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_stop.Image = global::workStation2.Properties.Resources.tz;
            this.button_stop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_stop.Location = new System.Drawing.Point(115, 3);
            this.button_stop.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_stop.Name = "button_stop";
            this.button_stop.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_stop.Radius = 10;
            this.button_stop.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_stop.RectSize = 2;
            this.button_stop.Size = new System.Drawing.Size(50, 60);
            this.button_stop.TabIndex = 6;
            this.button_stop.Text = "停止";
            this.button_stop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_stop.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // button_clear
            // 
            this.button_clear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_clear.FillColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_clear.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.button_clear.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.button_clear.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button_clear.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_clear.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_clear.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_clear.Image = global::workStation2.Properties.Resources.qk;
            this.button_clear.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_clear.Location = new System.Drawing.Point(171, 3);
            this.button_clear.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_clear.Name = "button_clear";
            this.button_clear.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_clear.Radius = 10;
            this.button_clear.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_clear.RectSize = 2;
            this.button_clear.Size = new System.Drawing.Size(50, 60);
            this.button_clear.TabIndex = 7;
            this.button_clear.Text = "清空";
            this.button_clear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_clear.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_clear.Click += new System.EventHandler(this.button_clear_Click);
            // 
            // button_import
            // 
            this.button_import.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_import.FillColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_import.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.button_import.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.button_import.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button_import.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_import.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_import.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_import.Image = global::workStation2.Properties.Resources._23_dr;
            this.button_import.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_import.Location = new System.Drawing.Point(227, 3);
            this.button_import.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_import.Name = "button_import";
            this.button_import.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_import.Radius = 10;
            this.button_import.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_import.RectSize = 2;
            this.button_import.Size = new System.Drawing.Size(50, 60);
            this.button_import.TabIndex = 4;
            this.button_import.Text = "导入";
            this.button_import.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_import.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_import.Visible = false;
            // 
            // button_save
            // 
            this.button_save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button_save.FillColor = System.Drawing.SystemColors.ControlLightLight;
            this.button_save.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.button_save.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.button_save.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.button_save.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_save.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_save.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.button_save.Image = global::workStation2.Properties.Resources._24_BC;
            this.button_save.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.button_save.Location = new System.Drawing.Point(283, 3);
            this.button_save.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_save.Name = "button_save";
            this.button_save.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_save.Radius = 10;
            this.button_save.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_save.RectSize = 2;
            this.button_save.Size = new System.Drawing.Size(50, 60);
            this.button_save.TabIndex = 3;
            this.button_save.Text = "保存";
            this.button_save.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_save.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // uiSymbolButton_measurement
            // 
            this.uiSymbolButton_measurement.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiSymbolButton_measurement.FillColor = System.Drawing.Color.Transparent;
            this.uiSymbolButton_measurement.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.uiSymbolButton_measurement.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.uiSymbolButton_measurement.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.uiSymbolButton_measurement.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_measurement.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_measurement.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_measurement.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.uiSymbolButton_measurement.Location = new System.Drawing.Point(339, 3);
            this.uiSymbolButton_measurement.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSymbolButton_measurement.Name = "uiSymbolButton_measurement";
            this.uiSymbolButton_measurement.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.uiSymbolButton_measurement.Radius = 10;
            this.uiSymbolButton_measurement.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.uiSymbolButton_measurement.RectSize = 2;
            this.uiSymbolButton_measurement.Size = new System.Drawing.Size(50, 60);
            this.uiSymbolButton_measurement.Style = Sunny.UI.UIStyle.Custom;
            this.uiSymbolButton_measurement.Symbol = 362790;
            this.uiSymbolButton_measurement.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_measurement.SymbolHoverColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_measurement.SymbolOffset = new System.Drawing.Point(-2, 0);
            this.uiSymbolButton_measurement.SymbolPressColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_measurement.SymbolSelectedColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_measurement.SymbolSize = 36;
            this.uiSymbolButton_measurement.TabIndex = 12;
            this.uiSymbolButton_measurement.Text = "测量";
            this.uiSymbolButton_measurement.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.uiSymbolButton_measurement.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSymbolButton_measurement.Click += new System.EventHandler(this.uiSymbolButton_measurement_Click);
            // 
            // uiSymbolButton_fixed
            // 
            this.uiSymbolButton_fixed.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiSymbolButton_fixed.FillColor = System.Drawing.Color.Transparent;
            this.uiSymbolButton_fixed.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.uiSymbolButton_fixed.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.uiSymbolButton_fixed.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.uiSymbolButton_fixed.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_fixed.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_fixed.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_fixed.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.uiSymbolButton_fixed.Location = new System.Drawing.Point(395, 3);
            this.uiSymbolButton_fixed.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSymbolButton_fixed.Name = "uiSymbolButton_fixed";
            this.uiSymbolButton_fixed.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.uiSymbolButton_fixed.Radius = 10;
            this.uiSymbolButton_fixed.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.uiSymbolButton_fixed.RectSize = 2;
            this.uiSymbolButton_fixed.Size = new System.Drawing.Size(50, 60);
            this.uiSymbolButton_fixed.Style = Sunny.UI.UIStyle.Custom;
            this.uiSymbolButton_fixed.Symbol = 557779;
            this.uiSymbolButton_fixed.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_fixed.SymbolHoverColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_fixed.SymbolOffset = new System.Drawing.Point(-2, 0);
            this.uiSymbolButton_fixed.SymbolPressColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_fixed.SymbolSelectedColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_fixed.SymbolSize = 36;
            this.uiSymbolButton_fixed.TabIndex = 13;
            this.uiSymbolButton_fixed.Text = "固定标尺";
            this.uiSymbolButton_fixed.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.uiSymbolButton_fixed.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSymbolButton_fixed.Click += new System.EventHandler(this.uiSymbolButton1_Click);
            // 
            // uiSwitch_adaptive
            // 
            this.uiSwitch_adaptive.Active = true;
            this.uiSwitch_adaptive.ActiveColor = System.Drawing.Color.FromArgb(50, 90, 160);
            this.uiSwitch_adaptive.ActiveText = "自适应";
            this.uiSwitch_adaptive.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_adaptive.InActiveText = "自适应";
            this.uiSwitch_adaptive.Location = new System.Drawing.Point(507, 13);
            this.uiSwitch_adaptive.Margin = new System.Windows.Forms.Padding(3, 13, 0, 3);
            this.uiSwitch_adaptive.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_adaptive.Name = "uiSwitch_adaptive";
            this.uiSwitch_adaptive.Size = new System.Drawing.Size(97, 40);
            this.uiSwitch_adaptive.TabIndex = 10;
            this.uiSwitch_adaptive.Text = "uiSwitch1";
            this.uiSwitch_adaptive.Visible = false;
            this.uiSwitch_adaptive.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_adaptive_ValueChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.uiLabel_channel_1);
            this.flowLayoutPanel1.Controls.Add(this.uiSwitch_channel_1);
            this.flowLayoutPanel1.Controls.Add(this.uiLabel_channel_2);
            this.flowLayoutPanel1.Controls.Add(this.uiSwitch_channel_2);
            this.flowLayoutPanel1.Controls.Add(this.uiLabel_channel_3);
            this.flowLayoutPanel1.Controls.Add(this.uiSwitch_channel_3);
            this.flowLayoutPanel1.Controls.Add(this.uiLabel_channel_4);
            this.flowLayoutPanel1.Controls.Add(this.uiSwitch_channel_4);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(607, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(194, 64);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // uiLabel_channel_1
            // 
            this.uiLabel_channel_1.AutoSize = true;
            this.uiLabel_channel_1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel_channel_1.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.uiLabel_channel_1.Location = new System.Drawing.Point(0, 8);
            this.uiLabel_channel_1.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.uiLabel_channel_1.Name = "uiLabel_channel_1";
            this.uiLabel_channel_1.Size = new System.Drawing.Size(18, 17);
            this.uiLabel_channel_1.TabIndex = 10;
            this.uiLabel_channel_1.Text = "1.";
            // 
            // uiSwitch_channel_1
            // 
            this.uiSwitch_channel_1.Active = true;
            this.uiSwitch_channel_1.ActiveColor = System.Drawing.Color.FromArgb(0, 204, 160);
            this.uiSwitch_channel_1.ActiveText = "通道1";
            this.uiSwitch_channel_1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_channel_1.InActiveText = "通道1";
            this.uiSwitch_channel_1.Location = new System.Drawing.Point(18, 3);
            this.uiSwitch_channel_1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.uiSwitch_channel_1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_channel_1.Name = "uiSwitch_channel_1";
            this.uiSwitch_channel_1.Size = new System.Drawing.Size(70, 26);
            this.uiSwitch_channel_1.TabIndex = 6;
            this.uiSwitch_channel_1.Text = "uiSwitch1";
            this.uiSwitch_channel_1.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_channel_1_ValueChanged);
            // 
            // uiLabel_channel_2
            // 
            this.uiLabel_channel_2.AutoSize = true;
            this.uiLabel_channel_2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel_channel_2.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.uiLabel_channel_2.Location = new System.Drawing.Point(91, 8);
            this.uiLabel_channel_2.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.uiLabel_channel_2.Name = "uiLabel_channel_2";
            this.uiLabel_channel_2.Size = new System.Drawing.Size(18, 17);
            this.uiLabel_channel_2.TabIndex = 11;
            this.uiLabel_channel_2.Text = "2.";
            // 
            // uiSwitch_channel_2
            // 
            this.uiSwitch_channel_2.Active = true;
            this.uiSwitch_channel_2.ActiveColor = System.Drawing.Color.FromArgb(255, 120, 60);
            this.uiSwitch_channel_2.ActiveText = "通道2";
            this.uiSwitch_channel_2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_channel_2.InActiveText = "通道2";
            this.uiSwitch_channel_2.Location = new System.Drawing.Point(109, 3);
            this.uiSwitch_channel_2.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.uiSwitch_channel_2.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_channel_2.Name = "uiSwitch_channel_2";
            this.uiSwitch_channel_2.Size = new System.Drawing.Size(70, 26);
            this.uiSwitch_channel_2.TabIndex = 7;
            this.uiSwitch_channel_2.Text = "uiSwitch2";
            this.uiSwitch_channel_2.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_channel_2_ValueChanged);
            // 
            // uiLabel_channel_3
            // 
            this.uiLabel_channel_3.AutoSize = true;
            this.uiLabel_channel_3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel_channel_3.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.uiLabel_channel_3.Location = new System.Drawing.Point(0, 40);
            this.uiLabel_channel_3.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.uiLabel_channel_3.Name = "uiLabel_channel_3";
            this.uiLabel_channel_3.Size = new System.Drawing.Size(18, 17);
            this.uiLabel_channel_3.TabIndex = 12;
            this.uiLabel_channel_3.Text = "3.";
            // 
            // uiSwitch_channel_3
            // 
            this.uiSwitch_channel_3.Active = true;
            this.uiSwitch_channel_3.ActiveColor = System.Drawing.Color.FromArgb(100, 180, 255);
            this.uiSwitch_channel_3.ActiveText = "通道3";
            this.uiSwitch_channel_3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_channel_3.InActiveText = "通道3";
            this.uiSwitch_channel_3.Location = new System.Drawing.Point(18, 35);
            this.uiSwitch_channel_3.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.uiSwitch_channel_3.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_channel_3.Name = "uiSwitch_channel_3";
            this.uiSwitch_channel_3.Size = new System.Drawing.Size(70, 26);
            this.uiSwitch_channel_3.TabIndex = 8;
            this.uiSwitch_channel_3.Text = "uiSwitch1";
            this.uiSwitch_channel_3.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_channel_3_ValueChanged);
            // 
            // uiLabel_channel_4
            // 
            this.uiLabel_channel_4.AutoSize = true;
            this.uiLabel_channel_4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiLabel_channel_4.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.uiLabel_channel_4.Location = new System.Drawing.Point(91, 40);
            this.uiLabel_channel_4.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.uiLabel_channel_4.Name = "uiLabel_channel_4";
            this.uiLabel_channel_4.Size = new System.Drawing.Size(18, 17);
            this.uiLabel_channel_4.TabIndex = 13;
            this.uiLabel_channel_4.Text = "4.";
            // 
            // uiSwitch_channel_4
            // 
            this.uiSwitch_channel_4.Active = true;
            this.uiSwitch_channel_4.ActiveColor = System.Drawing.Color.FromArgb(255, 80, 160);
            this.uiSwitch_channel_4.ActiveText = "通道4";
            this.uiSwitch_channel_4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_channel_4.InActiveText = "通道4";
            this.uiSwitch_channel_4.Location = new System.Drawing.Point(109, 35);
            this.uiSwitch_channel_4.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.uiSwitch_channel_4.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_channel_4.Name = "uiSwitch_channel_4";
            this.uiSwitch_channel_4.Size = new System.Drawing.Size(70, 26);
            this.uiSwitch_channel_4.TabIndex = 9;
            this.uiSwitch_channel_4.Text = "uiSwitch1";
            this.uiSwitch_channel_4.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_channel_4_ValueChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(807, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel2.TabIndex = 9;
            // 
            // tableLayoutPanel_can_mode
            // 
            this.tableLayoutPanel_can_mode.ColumnCount = 3;
            this.tableLayoutPanel_can_mode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_can_mode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_can_mode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel_can_mode.Controls.Add(this.uiButton_control_3, 2, 0);
            this.tableLayoutPanel_can_mode.Controls.Add(this.uiButton_motor_stop, 1, 0);
            this.tableLayoutPanel_can_mode.Controls.Add(this.uiButton_motor_start, 0, 0);
            this.tableLayoutPanel_can_mode.Controls.Add(this.textBox_speed_manual_speed_adjustment, 1, 1);
            this.tableLayoutPanel_can_mode.Controls.Add(this.label_set_speed, 0, 1);
            this.tableLayoutPanel_can_mode.Controls.Add(this.roundButton_set_speed, 2, 1);
            this.tableLayoutPanel_can_mode.Location = new System.Drawing.Point(813, 3);
            this.tableLayoutPanel_can_mode.Name = "tableLayoutPanel_can_mode";
            this.tableLayoutPanel_can_mode.RowCount = 2;
            this.tableLayoutPanel_can_mode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_can_mode.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_can_mode.Size = new System.Drawing.Size(282, 62);
            this.tableLayoutPanel_can_mode.TabIndex = 11;
            // 
            // uiButton_control_3
            // 
            this.uiButton_control_3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButton_control_3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_control_3.FillColor = System.Drawing.Color.White;
            this.uiButton_control_3.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_control_3.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_control_3.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_control_3.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_control_3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_control_3.ForeColor = System.Drawing.Color.Black;
            this.uiButton_control_3.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_control_3.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_control_3.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_control_3.Location = new System.Drawing.Point(191, 3);
            this.uiButton_control_3.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_control_3.Name = "uiButton_control_3";
            this.uiButton_control_3.RectSize = 2;
            this.uiButton_control_3.Size = new System.Drawing.Size(88, 25);
            this.uiButton_control_3.TabIndex = 60;
            this.uiButton_control_3.Text = "控制3";
            this.uiButton_control_3.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_control_3.Click += new System.EventHandler(this.uiButton_control_3_Click);
            // 
            // uiButton_motor_stop
            // 
            this.uiButton_motor_stop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButton_motor_stop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_motor_stop.FillColor = System.Drawing.Color.White;
            this.uiButton_motor_stop.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_motor_stop.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_motor_stop.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_motor_stop.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_motor_stop.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_motor_stop.ForeColor = System.Drawing.Color.Black;
            this.uiButton_motor_stop.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_motor_stop.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_motor_stop.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_motor_stop.Location = new System.Drawing.Point(97, 3);
            this.uiButton_motor_stop.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_motor_stop.Name = "uiButton_motor_stop";
            this.uiButton_motor_stop.RectSize = 2;
            this.uiButton_motor_stop.Size = new System.Drawing.Size(88, 25);
            this.uiButton_motor_stop.TabIndex = 59;
            this.uiButton_motor_stop.Text = "电机停止";
            this.uiButton_motor_stop.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_motor_stop.Click += new System.EventHandler(this.uiButton1_Click);
            // 
            // uiButton_motor_start
            // 
            this.uiButton_motor_start.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uiButton_motor_start.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiButton_motor_start.FillColor = System.Drawing.Color.White;
            this.uiButton_motor_start.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_motor_start.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_motor_start.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_motor_start.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_motor_start.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_motor_start.ForeColor = System.Drawing.Color.Black;
            this.uiButton_motor_start.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_motor_start.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_motor_start.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_motor_start.Location = new System.Drawing.Point(3, 3);
            this.uiButton_motor_start.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_motor_start.Name = "uiButton_motor_start";
            this.uiButton_motor_start.RectSize = 2;
            this.uiButton_motor_start.Size = new System.Drawing.Size(88, 25);
            this.uiButton_motor_start.TabIndex = 58;
            this.uiButton_motor_start.Text = "电机启动";
            this.uiButton_motor_start.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_motor_start.Click += new System.EventHandler(this.uiButton_motor_start_Click);
            // 
            // textBox_speed_manual_speed_adjustment
            // 
            this.textBox_speed_manual_speed_adjustment.Location = new System.Drawing.Point(97, 34);
            this.textBox_speed_manual_speed_adjustment.Name = "textBox_speed_manual_speed_adjustment";
            this.textBox_speed_manual_speed_adjustment.Size = new System.Drawing.Size(74, 23);
            this.textBox_speed_manual_speed_adjustment.TabIndex = 56;
            this.textBox_speed_manual_speed_adjustment.Text = "100";
            // 
            // label_set_speed
            // 
            this.label_set_speed.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label_set_speed.AutoSize = true;
            this.label_set_speed.Location = new System.Drawing.Point(17, 37);
            this.label_set_speed.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label_set_speed.Name = "label_set_speed";
            this.label_set_speed.Size = new System.Drawing.Size(59, 17);
            this.label_set_speed.TabIndex = 55;
            this.label_set_speed.Text = "手动调速:";
            // 
            // roundButton_set_speed
            // 
            this.roundButton_set_speed.BackColor = System.Drawing.Color.White;
            this.roundButton_set_speed.BorderColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.roundButton_set_speed.BorderWidth = 2;
            this.roundButton_set_speed.CornerRadius = 10;
            this.roundButton_set_speed.FlatAppearance.BorderSize = 0;
            this.roundButton_set_speed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.roundButton_set_speed.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.roundButton_set_speed.HoverBackColor = System.Drawing.Color.FromArgb(240, 248, 255);
            this.roundButton_set_speed.Location = new System.Drawing.Point(191, 32);
            this.roundButton_set_speed.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.roundButton_set_speed.Name = "roundButton_set_speed";
            this.roundButton_set_speed.PressedBackColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.roundButton_set_speed.ShowToolTip = "";
            this.roundButton_set_speed.Size = new System.Drawing.Size(72, 27);
            this.roundButton_set_speed.TabIndex = 57;
            this.roundButton_set_speed.Text = "设置";
            this.roundButton_set_speed.UseVisualStyleBackColor = false;
            this.roundButton_set_speed.Click += new System.EventHandler(this.roundButton_set_speed_Click);
            // 
            // uiToolTip1
            // 
            this.uiToolTip1.BackColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.uiToolTip1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.uiToolTip1.ForeColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.uiToolTip1.OwnerDraw = true;
            // 
            // uiSymbolButton_adaptive
            // 
            this.uiSymbolButton_adaptive.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiSymbolButton_adaptive.FillColor = System.Drawing.Color.Transparent;
            this.uiSymbolButton_adaptive.FillHoverColor = System.Drawing.Color.FromArgb(233, 234, 234);
            this.uiSymbolButton_adaptive.FillPressColor = System.Drawing.Color.FromArgb(224, 242, 255);
            this.uiSymbolButton_adaptive.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.uiSymbolButton_adaptive.ForeColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_adaptive.ForeHoverColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_adaptive.ForePressColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.uiSymbolButton_adaptive.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.uiSymbolButton_adaptive.Location = new System.Drawing.Point(451, 3);
            this.uiSymbolButton_adaptive.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSymbolButton_adaptive.Name = "uiSymbolButton_adaptive";
            this.uiSymbolButton_adaptive.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.uiSymbolButton_adaptive.Radius = 10;
            this.uiSymbolButton_adaptive.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.uiSymbolButton_adaptive.RectSize = 2;
            this.uiSymbolButton_adaptive.Size = new System.Drawing.Size(50, 60);
            this.uiSymbolButton_adaptive.Style = Sunny.UI.UIStyle.Custom;
            this.uiSymbolButton_adaptive.Symbol = 361542;
            this.uiSymbolButton_adaptive.SymbolColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_adaptive.SymbolHoverColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_adaptive.SymbolOffset = new System.Drawing.Point(-2, 0);
            this.uiSymbolButton_adaptive.SymbolPressColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_adaptive.SymbolSelectedColor = System.Drawing.Color.FromArgb(18, 150, 219);
            this.uiSymbolButton_adaptive.SymbolSize = 36;
            this.uiSymbolButton_adaptive.TabIndex = 14;
            this.uiSymbolButton_adaptive.Text = "自适应";
            this.uiSymbolButton_adaptive.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.uiSymbolButton_adaptive.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSymbolButton_adaptive.Click += new System.EventHandler(this.uiSymbolButton_adaptive_Click);
            // 
            // Form_oscilloscope
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1187, 506);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "Form_oscilloscope";
            this.Text = "Form_shiBoQi";
            this.panel2.ResumeLayout(false);
            this.flowLayoutPanel_func.ResumeLayout(false);
            this.flowLayoutPanel_func.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel_can_mode.ResumeLayout(false);
            this.tableLayoutPanel_can_mode.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
