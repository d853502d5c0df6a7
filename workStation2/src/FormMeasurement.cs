/*
 * Shows four channel values in a topmost window, stacked top-down in a flow panel. The constructor
 * puts the labels into ls_label in channel order, so index 0 is channel 1. Dispose only hides the
 * window.
 */
using System.Collections.Generic;
using Sunny.UI;
using System.Windows.Forms;
using System.ComponentModel;

namespace workStation2
{
    /// <summary>
    /// 测量页面
    /// </summary>
    public class FormMeasurement :BaseForm
    {
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// 通道1的值
        /// </summary>
        public Label label_channel_1;
        /// <summary>
        /// 通道2的值
        /// </summary>
        public Label label_channel_2;
        /// <summary>
        /// 通道3的值
        /// </summary>
        public Label label_channel_3;
        /// <summary>
        /// 通道4的值
        /// </summary>
        public Label label_channel_4;
        /// <summary>
        /// 集合标签
        /// </summary>
        public List<Label> ls_label = new List<Label>();
        private IContainer components = null;
        public FormMeasurement()
        {
            InitializeComponent();
            // This must come after InitializeComponent, which creates the labels; before it, these
            // fields are still null.
            ls_label.Add(label_channel_1);
            ls_label.Add(label_channel_2);
            ls_label.Add(label_channel_3);
            ls_label.Add(label_channel_4);
            TopMost = true;
        }
        /// <summary>
        /// 隐藏自己
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Because this only hides the form, its labels stay usable and the window can be shown
            // again.
            this.Hide();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label_channel_1 = new System.Windows.Forms.Label();
            this.label_channel_2 = new System.Windows.Forms.Label();
            this.label_channel_3 = new System.Windows.Forms.Label();
            this.label_channel_4 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.label_channel_1);
            this.flowLayoutPanel1.Controls.Add(this.label_channel_2);
            this.flowLayoutPanel1.Controls.Add(this.label_channel_3);
            this.flowLayoutPanel1.Controls.Add(this.label_channel_4);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(606, 80);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // label_channel_1
            // 
            this.label_channel_1.AutoSize = true;
            this.label_channel_1.Location = new System.Drawing.Point(3, 0);
            this.label_channel_1.Name = "label_channel_1";
            this.label_channel_1.Size = new System.Drawing.Size(0, 17);
            this.label_channel_1.TabIndex = 0;
            // 
            // label_channel_2
            // 
            this.label_channel_2.AutoSize = true;
            this.label_channel_2.Location = new System.Drawing.Point(3, 17);
            this.label_channel_2.Name = "label_channel_2";
            this.label_channel_2.Size = new System.Drawing.Size(0, 17);
            this.label_channel_2.TabIndex = 1;
            // 
            // label_channel_3
            // 
            this.label_channel_3.AutoSize = true;
            this.label_channel_3.Location = new System.Drawing.Point(3, 34);
            this.label_channel_3.Name = "label_channel_3";
            this.label_channel_3.Size = new System.Drawing.Size(0, 17);
            this.label_channel_3.TabIndex = 2;
            // 
            // label_channel_4
            // 
            this.label_channel_4.AutoSize = true;
            this.label_channel_4.Location = new System.Drawing.Point(3, 51);
            this.label_channel_4.Name = "label_channel_4";
            this.label_channel_4.Size = new System.Drawing.Size(0, 17);
            this.label_channel_4.TabIndex = 3;
            // 
            // FormMeasurement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 80);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "FormMeasurement";
            this.Text = "FormMeasurement";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
