using System;
using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2
{
    /// <summary>
    /// 串口数据显示：手动发送一条指令（可自动加CRC16），CommunicationManager 把这条指令和设备的应答
    /// 以不同颜色显示在这里
    /// </summary>
    public class FormComShow : BaseForm
    {
        private RichTextBox richTextBox_show;
        private TextBox textBox_send;
        private CheckBox checkBox_crc;
        private Button button_send;
        private BaseLanguage bsl;

        public FormComShow()
        {
            bsl = bc.SystemLanguageObject;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            Panel panel_send = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            textBox_send = new TextBox { Location = new Point(8, 8), Size = new Size(330, 26) };
            checkBox_crc = new CheckBox { Text = bsl.GetProperty("auto_crc_16"), Checked = true, Location = new Point(345, 10), Size = new Size(150, 24) };
            button_send = new Button { Text = bsl.GetProperty("send"), Location = new Point(500, 6), Size = new Size(80, 28) };
            button_send.Click += button_send_Click;
            panel_send.Controls.AddRange(new Control[] { textBox_send, checkBox_crc, button_send });
            richTextBox_show = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            Controls.Add(richTextBox_show);
            Controls.Add(panel_send);
            ClientSize = new Size(600, 400);
            Text = bsl.GetProperty("com_data_show");
            Name = "FormComShow";
        }

        /// <summary>
        /// 以指定颜色和字号追加文本（可在通信线程调用）
        /// </summary>
        public void AppendColoredText(string text, Color color, int font_size)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => AppendColoredText(text, color, font_size)));
                return;
            }
            richTextBox_show.SelectionStart = richTextBox_show.TextLength;
            richTextBox_show.SelectionColor = color;
            richTextBox_show.SelectionFont = new Font("微软雅黑", font_size);
            richTextBox_show.AppendText(text + "\n");
            richTextBox_show.ScrollToCaret();
        }

        private void button_send_Click(object sender, EventArgs e)
        {
            MyProject mp = cf.MyProject;
            if (mp == null || !mp.IsOpen)
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_16"));
                return;
            }
            byte[] cmd;
            try
            {
                cmd = cf.funcCom.HandleSendMsg(textBox_send.Text, checkBox_crc.Checked);
            }
            catch (FormatException)
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_8"));
                return;
            }
            // The manager sends the fast queue and echoes this exact array with its reply here.
            cf.ManualCmd = cmd;
            cf.funcCom.AddFastCmd(mp, cmd);
        }
    }
}
