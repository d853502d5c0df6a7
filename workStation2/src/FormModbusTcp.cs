using System;
using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Communication.MosbusTcp;
using workStation2.Language;

namespace workStation2
{
    /// <summary>
    /// Modbus TCP 通信设置：从站IP、端口和连接按钮（FormCommunicateNew 选择 Modbus_TCP 时显示），
    /// 连接后与串口一样由 CommunicationManager 轮询
    /// </summary>
    public class FormModbusTcp : BaseForm
    {
        public Sunny.UI.UISymbolButton uiSymbolButton_connect;
        private TextBox textBox_ip;
        private TextBox textBox_port;
        private BaseLanguage bsl;
        private static readonly Color ColorConnected = Color.Red;
        private static readonly Color ColorDisconnected = Color.FromArgb(18, 150, 219);

        public string SlaveIP => textBox_ip.Text.Trim();
        public int SlavePort => int.Parse(textBox_port.Text.Trim());

        public FormModbusTcp()
        {
            bsl = bc.SystemLanguageObject;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Controls.Add(new Label { Text = "IP:", Location = new Point(40, 33), Size = new Size(60, 24) });
            textBox_ip = new TextBox { Text = "127.0.0.1", Location = new Point(100, 30), Size = new Size(160, 26) };
            Controls.Add(new Label { Text = "Port:", Location = new Point(280, 33), Size = new Size(60, 24) });
            textBox_port = new TextBox { Text = "502", Location = new Point(340, 30), Size = new Size(80, 26) };
            uiSymbolButton_connect = new Sunny.UI.UISymbolButton
            {
                Text = bsl.GetProperty("button_connect"),
                Location = new Point(440, 28),
                Size = new Size(100, 28),
                SymbolColor = ColorDisconnected
            };
            uiSymbolButton_connect.Click += uiSymbolButton_connect_Click;
            Controls.AddRange(new Control[] { textBox_ip, textBox_port, uiSymbolButton_connect });
            ClientSize = new Size(800, 450);
            Name = "FormModbusTcp";
            ResumeLayout(false);
        }

        private void uiSymbolButton_connect_Click(object sender, EventArgs e)
        {
            MyProject mp = cf.MyProject;
            if (mp == null) return;
            if (mp.IsOpen)
            {
                mp.IsOpen = false;
                cf.CommManager.Stop();
                mp.CommunicationChannel?.Close();
                UpdateConnectionUI(false);
                return;
            }
            try
            {
                FuncTcp funcTcp = mp.CommunicationChannel as FuncTcp ?? new FuncTcp(mp);
                funcTcp.SetConnectionInfo(SlaveIP, SlavePort);
                mp.CommunicationChannel = funcTcp;
                funcTcp.Open();
                mp.IsOpen = true;
                cf.CommManager.Start(mp);
                UpdateConnectionUI(true);
            }
            catch (Exception ex)
            {
                mp.IsOpen = false;
                cf.CommManager.Stop();
                UpdateConnectionUI(false);
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), "Connection Error: " + ex.Message);
            }
        }

        internal void UpdateConnectionUI(bool isConnected)
        {
            uiSymbolButton_connect.Text = bsl.GetProperty(isConnected ? "button_disconnect" : "button_connect");
            uiSymbolButton_connect.SymbolColor = isConnected ? ColorConnected : ColorDisconnected;
        }
    }
}
