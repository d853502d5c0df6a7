using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2
{
    /// <summary>
    /// 调试窗口：显示 FuncBase.SetRunningLog 写入的运行日志，复选框选择显示哪些类别
    /// （发送 0、接收 1、主要操作 2、其他 3，以及是否同时打印到控制台）。
    /// 日志可能来自通信线程，先存入队列，窗口显示时由定时器刷新
    /// </summary>
    public class FormDebug : BaseForm
    {
        public CheckBox checkBox_show_send;
        public CheckBox checkBox_show_receive;
        public CheckBox checkBox_show_main_operation;
        public CheckBox checkBox_show_other;
        public CheckBox checkBox_show_console;
        private RichTextBox richTextBox_info;
        private Timer timer_refresh;
        private readonly Queue<string> list_info = new Queue<string>();
        private bool info_changed = false;
        private const int max_lines = 500;

        public FormDebug()
        {
            InitializeComponent();
            SettingLanguage();
        }

        private void SettingLanguage()
        {
            BaseLanguage bsl = bc.SystemLanguageObject;
            Text = bsl.GetProperty("Form_debug");
            checkBox_show_send.Text = bsl.GetProperty("display_send_cmd");
            checkBox_show_receive.Text = bsl.GetProperty("display_receive_cmd");
            checkBox_show_main_operation.Text = bsl.GetProperty("display_main_operation");
            checkBox_show_other.Text = bsl.GetProperty("display_other_operation");
            checkBox_show_console.Text = bsl.GetProperty("Console_printing");
        }

        private void InitializeComponent()
        {
            FlowLayoutPanel panel_check = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            checkBox_show_send = new CheckBox { Checked = true, AutoSize = true };
            checkBox_show_receive = new CheckBox { Checked = true, AutoSize = true };
            checkBox_show_main_operation = new CheckBox { Checked = true, AutoSize = true };
            checkBox_show_other = new CheckBox { Checked = true, AutoSize = true };
            checkBox_show_console = new CheckBox { Checked = false, AutoSize = true };
            panel_check.Controls.AddRange(new Control[] { checkBox_show_send, checkBox_show_receive, checkBox_show_main_operation, checkBox_show_other, checkBox_show_console });
            richTextBox_info = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, Font = new Font("微软雅黑", 9F) };
            timer_refresh = new Timer { Interval = 300 };
            timer_refresh.Tick += (sender, e) => ShowInfo();
            Controls.Add(richTextBox_info);
            Controls.Add(panel_check);
            ClientSize = new Size(760, 480);
            Name = "FormDebug";
            VisibleChanged += (sender, e) => timer_refresh.Enabled = Visible;
            // Closing only hides the window, so the log and the check boxes are kept.
            FormClosing += (sender, e) =>
            {
                if (e.CloseReason != CloseReason.UserClosing) return;
                e.Cancel = true;
                Hide();
            };
        }

        /// <summary>
        /// 追加一条日志（可在任意线程调用），只保留最近 500 条
        /// </summary>
        public void Add_info(string info)
        {
            lock (list_info)
            {
                list_info.Enqueue(DateTime.Now.ToString("HH:mm:ss.fff") + "  " + info);
                while (list_info.Count > max_lines) list_info.Dequeue();
                info_changed = true;
            }
        }

        private void ShowInfo()
        {
            lock (list_info)
            {
                if (!info_changed) return;
                richTextBox_info.Lines = list_info.ToArray();
                info_changed = false;
            }
            richTextBox_info.SelectionStart = richTextBox_info.TextLength;
            richTextBox_info.ScrollToCaret();
        }
    }
}
