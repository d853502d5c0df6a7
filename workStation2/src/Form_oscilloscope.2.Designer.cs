namespace workStation2
{
    partial class Form_oscilloscope
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.uiSwitch_adaptive = new Sunny.UI.UISwitch();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.uiSwitch_channel_1 = new Sunny.UI.UISwitch();
            this.uiSwitch_channel_2 = new Sunny.UI.UISwitch();
            this.uiSwitch_channel_3 = new Sunny.UI.UISwitch();
            this.uiSwitch_channel_4 = new Sunny.UI.UISwitch();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.uiToolTip1 = new Sunny.UI.UIToolTip(this.components);
            this.panel2.SuspendLayout();
            this.flowLayoutPanel_func.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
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
            this.flowLayoutPanel_func.Controls.Add(this.uiSwitch_adaptive);
            this.flowLayoutPanel_func.Controls.Add(this.flowLayoutPanel1);
            this.flowLayoutPanel_func.Controls.Add(this.flowLayoutPanel2);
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
            this.button_setting.Size = new System.Drawing.Size(70, 60);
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
            this.button_start.Location = new System.Drawing.Point(79, 3);
            this.button_start.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_start.Name = "button_start";
            this.button_start.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_start.Radius = 10;
            this.button_start.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_start.RectSize = 2;
            this.button_start.Size = new System.Drawing.Size(70, 60);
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
            this.button_stop.Location = new System.Drawing.Point(155, 3);
            this.button_stop.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_stop.Name = "button_stop";
            this.button_stop.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_stop.Radius = 10;
            this.button_stop.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_stop.RectSize = 2;
            this.button_stop.Size = new System.Drawing.Size(70, 60);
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
            this.button_clear.Location = new System.Drawing.Point(231, 3);
            this.button_clear.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_clear.Name = "button_clear";
            this.button_clear.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_clear.Radius = 10;
            this.button_clear.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_clear.RectSize = 2;
            this.button_clear.Size = new System.Drawing.Size(70, 60);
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
            this.button_import.Location = new System.Drawing.Point(307, 3);
            this.button_import.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_import.Name = "button_import";
            this.button_import.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_import.Radius = 10;
            this.button_import.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_import.RectSize = 2;
            this.button_import.Size = new System.Drawing.Size(70, 60);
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
            this.button_save.Location = new System.Drawing.Point(383, 3);
            this.button_save.MinimumSize = new System.Drawing.Size(1, 1);
            this.button_save.Name = "button_save";
            this.button_save.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.button_save.Radius = 10;
            this.button_save.RectColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.button_save.RectSize = 2;
            this.button_save.Size = new System.Drawing.Size(70, 60);
            this.button_save.TabIndex = 3;
            this.button_save.Text = "保存";
            this.button_save.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button_save.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // uiSwitch_adaptive
            // 
            this.uiSwitch_adaptive.Active = true;
            this.uiSwitch_adaptive.ActiveColor = System.Drawing.Color.FromArgb(50, 90, 160);
            this.uiSwitch_adaptive.ActiveText = "自适应";
            this.uiSwitch_adaptive.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_adaptive.InActiveText = "自适应";
            this.uiSwitch_adaptive.Location = new System.Drawing.Point(459, 13);
            this.uiSwitch_adaptive.Margin = new System.Windows.Forms.Padding(3, 13, 100, 3);
            this.uiSwitch_adaptive.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_adaptive.Name = "uiSwitch_adaptive";
            this.uiSwitch_adaptive.Size = new System.Drawing.Size(125, 40);
            this.uiSwitch_adaptive.TabIndex = 10;
            this.uiSwitch_adaptive.Text = "uiSwitch1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.uiSwitch_channel_1);
            this.flowLayoutPanel1.Controls.Add(this.uiSwitch_channel_2);
            this.flowLayoutPanel1.Controls.Add(this.uiSwitch_channel_3);
            this.flowLayoutPanel1.Controls.Add(this.uiSwitch_channel_4);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(687, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(212, 64);
            this.flowLayoutPanel1.TabIndex = 8;
            // 
            // uiSwitch_channel_1
            // 
            this.uiSwitch_channel_1.Active = true;
            this.uiSwitch_channel_1.ActiveColor = System.Drawing.Color.FromArgb(0, 204, 160);
            this.uiSwitch_channel_1.ActiveText = "通道1";
            this.uiSwitch_channel_1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_channel_1.InActiveText = "通道1";
            this.uiSwitch_channel_1.Location = new System.Drawing.Point(3, 3);
            this.uiSwitch_channel_1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_channel_1.Name = "uiSwitch_channel_1";
            this.uiSwitch_channel_1.Size = new System.Drawing.Size(100, 26);
            this.uiSwitch_channel_1.TabIndex = 6;
            this.uiSwitch_channel_1.Text = "uiSwitch1";
            this.uiSwitch_channel_1.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_channel_1_ValueChanged);
            // 
            // uiSwitch_channel_2
            // 
            this.uiSwitch_channel_2.Active = true;
            this.uiSwitch_channel_2.ActiveColor = System.Drawing.Color.FromArgb(255, 120, 60);
            this.uiSwitch_channel_2.ActiveText = "通道2";
            this.uiSwitch_channel_2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_channel_2.InActiveText = "通道2";
            this.uiSwitch_channel_2.Location = new System.Drawing.Point(3, 35);
            this.uiSwitch_channel_2.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_channel_2.Name = "uiSwitch_channel_2";
            this.uiSwitch_channel_2.Size = new System.Drawing.Size(100, 26);
            this.uiSwitch_channel_2.TabIndex = 7;
            this.uiSwitch_channel_2.Text = "uiSwitch2";
            this.uiSwitch_channel_2.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_channel_2_ValueChanged);
            // 
            // uiSwitch_channel_3
            // 
            this.uiSwitch_channel_3.Active = true;
            this.uiSwitch_channel_3.ActiveColor = System.Drawing.Color.FromArgb(100, 180, 255);
            this.uiSwitch_channel_3.ActiveText = "通道3";
            this.uiSwitch_channel_3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_channel_3.InActiveText = "通道3";
            this.uiSwitch_channel_3.Location = new System.Drawing.Point(109, 3);
            this.uiSwitch_channel_3.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_channel_3.Name = "uiSwitch_channel_3";
            this.uiSwitch_channel_3.Size = new System.Drawing.Size(100, 26);
            this.uiSwitch_channel_3.TabIndex = 8;
            this.uiSwitch_channel_3.Text = "uiSwitch1";
            this.uiSwitch_channel_3.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_channel_3_ValueChanged);
            // 
            // uiSwitch_channel_4
            // 
            this.uiSwitch_channel_4.Active = true;
            this.uiSwitch_channel_4.ActiveColor = System.Drawing.Color.FromArgb(255, 80, 160);
            this.uiSwitch_channel_4.ActiveText = "通道4";
            this.uiSwitch_channel_4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiSwitch_channel_4.InActiveText = "通道4";
            this.uiSwitch_channel_4.Location = new System.Drawing.Point(109, 35);
            this.uiSwitch_channel_4.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiSwitch_channel_4.Name = "uiSwitch_channel_4";
            this.uiSwitch_channel_4.Size = new System.Drawing.Size(100, 26);
            this.uiSwitch_channel_4.TabIndex = 9;
            this.uiSwitch_channel_4.Text = "uiSwitch1";
            this.uiSwitch_channel_4.ValueChanged += new Sunny.UI.UISwitch.OnValueChanged(this.uiSwitch_channel_4_ValueChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(905, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel2.TabIndex = 9;
            // 
            // uiToolTip1
            // 
            this.uiToolTip1.BackColor = System.Drawing.Color.FromArgb(54, 54, 54);
            this.uiToolTip1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.uiToolTip1.ForeColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.uiToolTip1.OwnerDraw = true;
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
            this.ResumeLayout(false);

        }
    }
}
