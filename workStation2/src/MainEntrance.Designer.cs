namespace workStation2
{
    partial class MainEntrance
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.uiButton_ok = new Sunny.UI.UIButton();
            this.comboBox_company = new System.Windows.Forms.ComboBox();
            this.groupBox_language = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.radioButton_en = new System.Windows.Forms.RadioButton();
            this.radioButton_cn = new System.Windows.Forms.RadioButton();
            this.listBox_device_type = new System.Windows.Forms.ListBox();
            this.uiButton_cancel = new Sunny.UI.UIButton();
            this.groupBox_language.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiButton_ok
            // 
            this.uiButton_ok.BackColor = System.Drawing.Color.Transparent;
            this.uiButton_ok.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButton_ok.FillColor = System.Drawing.Color.White;
            this.uiButton_ok.FillColor2 = System.Drawing.Color.White;
            this.uiButton_ok.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_ok.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_ok.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_ok.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_ok.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_ok.ForeColor = System.Drawing.Color.Black;
            this.uiButton_ok.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_ok.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_ok.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_ok.LightColor = System.Drawing.Color.Transparent;
            this.uiButton_ok.Location = new System.Drawing.Point(27, 356);
            this.uiButton_ok.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_ok.Name = "uiButton_ok";
            this.uiButton_ok.Radius = 10;
            this.uiButton_ok.RadiusSides = Sunny.UI.UICornerRadiusSides.None;
            this.uiButton_ok.Size = new System.Drawing.Size(72, 35);
            this.uiButton_ok.TabIndex = 5;
            this.uiButton_ok.Text = "确定";
            this.uiButton_ok.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_ok.TipsForeColor = System.Drawing.Color.Black;
            this.uiButton_ok.TipsText = "点击确定";
            this.uiButton_ok.Click += new System.EventHandler(this.uiButton_ok_Click);
            // 
            // comboBox_company
            // 
            this.comboBox_company.FormattingEnabled = true;
            this.comboBox_company.Location = new System.Drawing.Point(448, 370);
            this.comboBox_company.Name = "comboBox_company";
            this.comboBox_company.Size = new System.Drawing.Size(123, 25);
            this.comboBox_company.TabIndex = 4;
            this.comboBox_company.Visible = false;
            // 
            // groupBox_language
            // 
            this.groupBox_language.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_language.Controls.Add(this.flowLayoutPanel1);
            this.groupBox_language.Location = new System.Drawing.Point(408, 22);
            this.groupBox_language.Name = "groupBox_language";
            this.groupBox_language.Size = new System.Drawing.Size(150, 80);
            this.groupBox_language.TabIndex = 3;
            this.groupBox_language.TabStop = false;
            this.groupBox_language.Text = "groupBox1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.radioButton_en);
            this.flowLayoutPanel1.Controls.Add(this.radioButton_cn);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 19);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(144, 58);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // radioButton_en
            // 
            this.radioButton_en.AutoSize = true;
            this.radioButton_en.Location = new System.Drawing.Point(3, 3);
            this.radioButton_en.Name = "radioButton_en";
            this.radioButton_en.Size = new System.Drawing.Size(67, 21);
            this.radioButton_en.TabIndex = 1;
            this.radioButton_en.TabStop = true;
            this.radioButton_en.Text = "English";
            this.radioButton_en.UseVisualStyleBackColor = true;
            // 
            // radioButton_cn
            // 
            this.radioButton_cn.AutoSize = true;
            this.radioButton_cn.Location = new System.Drawing.Point(3, 30);
            this.radioButton_cn.Name = "radioButton_cn";
            this.radioButton_cn.Size = new System.Drawing.Size(50, 21);
            this.radioButton_cn.TabIndex = 0;
            this.radioButton_cn.TabStop = true;
            this.radioButton_cn.Text = "中文";
            this.radioButton_cn.UseVisualStyleBackColor = true;
            // 
            // listBox_device_type
            // 
            this.listBox_device_type.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBox_device_type.FormattingEnabled = true;
            this.listBox_device_type.ItemHeight = 19;
            this.listBox_device_type.Items.AddRange(new object[] {
            "变频器",
            "伺服",
            "HMI",
            "多传",
            "直流无刷",
            "AGV"});
            this.listBox_device_type.Location = new System.Drawing.Point(27, 22);
            this.listBox_device_type.Margin = new System.Windows.Forms.Padding(4);
            this.listBox_device_type.Name = "listBox_device_type";
            this.listBox_device_type.Size = new System.Drawing.Size(150, 118);
            this.listBox_device_type.TabIndex = 0;
            // 
            // uiButton_cancel
            // 
            this.uiButton_cancel.BackColor = System.Drawing.Color.Transparent;
            this.uiButton_cancel.Cursor = System.Windows.Forms.Cursors.Default;
            this.uiButton_cancel.FillColor = System.Drawing.Color.White;
            this.uiButton_cancel.FillColor2 = System.Drawing.Color.White;
            this.uiButton_cancel.FillDisableColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiButton_cancel.FillHoverColor = System.Drawing.Color.FromArgb(245, 247, 250);
            this.uiButton_cancel.FillPressColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_cancel.FillSelectedColor = System.Drawing.Color.FromArgb(233, 238, 243);
            this.uiButton_cancel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_cancel.ForeColor = System.Drawing.Color.Black;
            this.uiButton_cancel.ForeHoverColor = System.Drawing.Color.Black;
            this.uiButton_cancel.ForePressColor = System.Drawing.Color.Black;
            this.uiButton_cancel.ForeSelectedColor = System.Drawing.Color.Black;
            this.uiButton_cancel.LightColor = System.Drawing.Color.Transparent;
            this.uiButton_cancel.Location = new System.Drawing.Point(105, 356);
            this.uiButton_cancel.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiButton_cancel.Name = "uiButton_cancel";
            this.uiButton_cancel.Radius = 10;
            this.uiButton_cancel.RadiusSides = Sunny.UI.UICornerRadiusSides.None;
            this.uiButton_cancel.Size = new System.Drawing.Size(72, 35);
            this.uiButton_cancel.TabIndex = 6;
            this.uiButton_cancel.Text = "取消";
            this.uiButton_cancel.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiButton_cancel.TipsForeColor = System.Drawing.Color.Black;
            this.uiButton_cancel.TipsText = "点击确定";
            // 
            // MainEntrance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.ClientSize = new System.Drawing.Size(583, 404);
            this.Controls.Add(this.uiButton_cancel);
            this.Controls.Add(this.uiButton_ok);
            this.Controls.Add(this.comboBox_company);
            this.Controls.Add(this.groupBox_language);
            this.Controls.Add(this.listBox_device_type);
            this.MaximumSize = new System.Drawing.Size(599, 443);
            this.MinimumSize = new System.Drawing.Size(599, 443);
            this.Name = "MainEntrance";
            this.Text = "MainEntranc";
            this.groupBox_language.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBox_device_type;
        private System.Windows.Forms.GroupBox groupBox_language;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.RadioButton radioButton_cn;
        private System.Windows.Forms.RadioButton radioButton_en;
        private System.Windows.Forms.ComboBox comboBox_company;
        private Sunny.UI.UIButton uiButton_ok;
        private Sunny.UI.UIButton uiButton_cancel;
    }
}
