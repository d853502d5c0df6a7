using System.Drawing;
using System.Windows.Forms;

namespace ZALDEREL
{
    partial class FormWifi
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            label_wifi_id_show = new Label();
            textBox_wifi_id = new TextBox();
            label_wifi_pwd_show = new Label();
            textBox_wifi_pwd = new TextBox();
            button_ok = new Button();
            button_cancel = new Button();
            SuspendLayout();
            // 
            // label_wifi_id_show
            // 
            label_wifi_id_show.AutoSize = true;
            label_wifi_id_show.Location = new Point(83, 33);
            label_wifi_id_show.Name = "label_wifi_id_show";
            label_wifi_id_show.Size = new Size(51, 17);
            label_wifi_id_show.TabIndex = 0;
            label_wifi_id_show.Text = "WIFI ID";
            // 
            // textBox_wifi_id
            // 
            textBox_wifi_id.Location = new Point(182, 30);
            textBox_wifi_id.Name = "textBox_wifi_id";
            textBox_wifi_id.Size = new Size(129, 23);
            textBox_wifi_id.TabIndex = 1;
            // 
            // label_wifi_pwd_show
            // 
            label_wifi_pwd_show.AutoSize = true;
            label_wifi_pwd_show.Location = new Point(51, 72);
            label_wifi_pwd_show.Name = "label_wifi_pwd_show";
            label_wifi_pwd_show.Size = new Size(106, 17);
            label_wifi_pwd_show.TabIndex = 2;
            label_wifi_pwd_show.Text = "WIFI PASSWORD";
            // 
            // textBox_wifi_pwd
            // 
            textBox_wifi_pwd.Location = new Point(182, 69);
            textBox_wifi_pwd.Name = "textBox_wifi_pwd";
            textBox_wifi_pwd.Size = new Size(129, 23);
            textBox_wifi_pwd.TabIndex = 3;
            // 
            // button_ok
            // 
            button_ok.Location = new Point(60, 127);
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(75, 23);
            button_ok.TabIndex = 4;
            button_ok.Text = "确定";
            button_ok.UseVisualStyleBackColor = true;
            button_ok.Click += button_ok_Click;
            // 
            // button_cancel
            // 
            button_cancel.Location = new Point(236, 127);
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(75, 23);
            button_cancel.TabIndex = 5;
            button_cancel.Text = "取消";
            button_cancel.UseVisualStyleBackColor = true;
            button_cancel.Click += button_cancel_Click;
            // 
            // FormWifi
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(364, 154);
            Controls.Add(button_cancel);
            Controls.Add(button_ok);
            Controls.Add(textBox_wifi_pwd);
            Controls.Add(label_wifi_pwd_show);
            Controls.Add(textBox_wifi_id);
            Controls.Add(label_wifi_id_show);
            Name = "FormWifi";
            Text = "FormWifi";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label_wifi_id_show;
        private TextBox textBox_wifi_id;
        private Label label_wifi_pwd_show;
        private TextBox textBox_wifi_pwd;
        private Button button_ok;
        private Button button_cancel;
    }
}
