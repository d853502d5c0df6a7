using System.Drawing;

namespace workStation2.Communication
{
    partial class FormCommunicateNew
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Sunny.UI.UITableLayoutPanel uiTableLayoutPanel1;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label_device_type;
        private System.Windows.Forms.Label label_comm_type;
        internal System.Windows.Forms.Label label_dev_type;
        public Sunny.UI.UISymbolButton uiSymbolButton_confirm_config;
        private Sunny.UI.UIComboBox uiComboBox_comm_type;
        private Sunny.UI.UIPanel uiPanel_show_comm_type;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            uiTableLayoutPanel1 = new Sunny.UI.UITableLayoutPanel();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            label_device_type = new System.Windows.Forms.Label();
            label_comm_type = new System.Windows.Forms.Label();
            label_dev_type = new System.Windows.Forms.Label();
            uiSymbolButton_confirm_config = new Sunny.UI.UISymbolButton();
            uiComboBox_comm_type = new Sunny.UI.UIComboBox();
            uiPanel_show_comm_type = new Sunny.UI.UIPanel();
            uiTableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // uiTableLayoutPanel1
            // 
            uiTableLayoutPanel1.ColumnCount = 1;
            uiTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            uiTableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 0);
            uiTableLayoutPanel1.Controls.Add(uiPanel_show_comm_type, 0, 1);
            uiTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            uiTableLayoutPanel1.Location = new Point(0, 0);
            uiTableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            uiTableLayoutPanel1.Name = "uiTableLayoutPanel1";
            uiTableLayoutPanel1.RowCount = 2;
            uiTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            uiTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            uiTableLayoutPanel1.Size = new Size(1034, 507);
            uiTableLayoutPanel1.TabIndex = 0;
            uiTableLayoutPanel1.TagString = null;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 5;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanel2.Controls.Add(label_device_type, 0, 0);
            tableLayoutPanel2.Controls.Add(label_comm_type, 2, 0);
            tableLayoutPanel2.Controls.Add(label_dev_type, 1, 0);
            tableLayoutPanel2.Controls.Add(uiSymbolButton_confirm_config, 4, 0);
            tableLayoutPanel2.Controls.Add(uiComboBox_comm_type, 3, 0);
            tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(1034, 50);
            tableLayoutPanel2.TabIndex = 37;
            // 
            // label_device_type
            // 
            label_device_type.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label_device_type.AutoSize = true;
            label_device_type.Font = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label_device_type.Location = new Point(149, 10);
            label_device_type.Margin = new System.Windows.Forms.Padding(0, 10, 3, 0);
            label_device_type.Name = "label_device_type";
            label_device_type.Size = new Size(59, 17);
            label_device_type.TabIndex = 5;
            label_device_type.Text = "设备型号:";
            // 
            // label_comm_type
            // 
            label_comm_type.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            label_comm_type.AutoSize = true;
            label_comm_type.Font = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            label_comm_type.Location = new Point(574, 11);
            label_comm_type.Margin = new System.Windows.Forms.Padding(0, 11, 0, 0);
            label_comm_type.Name = "label_comm_type";
            label_comm_type.Size = new Size(59, 17);
            label_comm_type.TabIndex = 2;
            label_comm_type.Text = "通信类型:";
            // 
            // label_dev_type
            // 
            label_dev_type.Anchor = System.Windows.Forms.AnchorStyles.Top;
            label_dev_type.AutoSize = true;
            label_dev_type.Font = new Font("微软雅黑", 12F);
            label_dev_type.ForeColor = Color.Red;
            label_dev_type.Location = new Point(265, 8);
            label_dev_type.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            label_dev_type.Name = "label_dev_type";
            label_dev_type.Size = new Size(103, 21);
            label_dev_type.TabIndex = 5;
            label_dev_type.Tag = "KeepColor";
            label_dev_type.Text = "TESTDEVICE";
            // 
            // uiSymbolButton_confirm_config
            // 
            uiSymbolButton_confirm_config.Anchor = System.Windows.Forms.AnchorStyles.Top;
            uiSymbolButton_confirm_config.Cursor = System.Windows.Forms.Cursors.Hand;
            uiSymbolButton_confirm_config.FillColor = Color.Transparent;
            uiSymbolButton_confirm_config.FillColor2 = Color.Transparent;
            uiSymbolButton_confirm_config.FillDisableColor = Color.FromArgb(240, 240, 240);
            uiSymbolButton_confirm_config.FillHoverColor = Color.FromArgb(245, 247, 250);
            uiSymbolButton_confirm_config.FillPressColor = Color.FromArgb(233, 238, 243);
            uiSymbolButton_confirm_config.FillSelectedColor = Color.FromArgb(233, 238, 243);
            uiSymbolButton_confirm_config.Font = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiSymbolButton_confirm_config.ForeColor = Color.FromArgb(225, 0, 0);
            uiSymbolButton_confirm_config.ForeHoverColor = Color.Red;
            uiSymbolButton_confirm_config.ForePressColor = Color.Red;
            uiSymbolButton_confirm_config.ForeSelectedColor = Color.Red;
            uiSymbolButton_confirm_config.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiSymbolButton_confirm_config.Location = new Point(874, 6);
            uiSymbolButton_confirm_config.Margin = new System.Windows.Forms.Padding(30, 6, 30, 3);
            uiSymbolButton_confirm_config.MinimumSize = new Size(1, 1);
            uiSymbolButton_confirm_config.Name = "uiSymbolButton_confirm_config";
            uiSymbolButton_confirm_config.Radius = 9;
            uiSymbolButton_confirm_config.RectSize = 2;
            uiSymbolButton_confirm_config.Size = new Size(129, 28);
            uiSymbolButton_confirm_config.Symbol = 61459;
            uiSymbolButton_confirm_config.SymbolColor = Color.FromArgb(225, 0, 0);
            uiSymbolButton_confirm_config.SymbolDisableColor = Color.FromArgb(180, 140, 140);
            uiSymbolButton_confirm_config.SymbolHoverColor = Color.FromArgb(245, 20, 20);
            uiSymbolButton_confirm_config.SymbolOffset = new Point(5, 0);
            uiSymbolButton_confirm_config.SymbolPressColor = Color.FromArgb(195, 0, 0);
            uiSymbolButton_confirm_config.SymbolSelectedColor = Color.FromArgb(195, 0, 0);
            uiSymbolButton_confirm_config.SymbolSize = 28;
            uiSymbolButton_confirm_config.TabIndex = 124;
            uiSymbolButton_confirm_config.Tag = "AccentRed";
            uiSymbolButton_confirm_config.Text = "确认通信配置";
            uiSymbolButton_confirm_config.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            uiSymbolButton_confirm_config.TipsFont = new Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            // 
            // uiComboBox_comm_type
            // 
            uiComboBox_comm_type.DataSource = null;
            uiComboBox_comm_type.FillColor = Color.White;
            uiComboBox_comm_type.Font = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiComboBox_comm_type.ItemHoverColor = Color.FromArgb(155, 200, 255);
            uiComboBox_comm_type.ItemSelectForeColor = Color.FromArgb(235, 243, 255);
            uiComboBox_comm_type.Location = new Point(637, 5);
            uiComboBox_comm_type.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            uiComboBox_comm_type.MinimumSize = new Size(63, 0);
            uiComboBox_comm_type.Name = "uiComboBox_comm_type";
            uiComboBox_comm_type.Padding = new System.Windows.Forms.Padding(0, 0, 30, 2);
            uiComboBox_comm_type.Size = new Size(150, 29);
            uiComboBox_comm_type.SymbolSize = 24;
            uiComboBox_comm_type.TabIndex = 125;
            uiComboBox_comm_type.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            uiComboBox_comm_type.Watermark = "";
            uiComboBox_comm_type.SelectedIndexChanged += uiComboBox_comm_type_SelectedIndexChanged;
            // 
            // uiPanel_show_comm_type
            // 
            uiPanel_show_comm_type.Dock = System.Windows.Forms.DockStyle.Fill;
            uiPanel_show_comm_type.Font = new Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiPanel_show_comm_type.Location = new Point(0, 50);
            uiPanel_show_comm_type.Margin = new System.Windows.Forms.Padding(0);
            uiPanel_show_comm_type.MinimumSize = new Size(1, 1);
            uiPanel_show_comm_type.Name = "uiPanel_show_comm_type";
            uiPanel_show_comm_type.Size = new Size(1034, 457);
            uiPanel_show_comm_type.TabIndex = 38;
            uiPanel_show_comm_type.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormCommunicateNew
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(1034, 507);
            Controls.Add(uiTableLayoutPanel1);
            Name = "FormCommunicateNew";
            Text = "FormCommunicateNew";
            uiTableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }


        #endregion
    }
}
