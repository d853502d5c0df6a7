using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2.Communication.CAN
{
    /// <summary>
    /// 一个站号的标签页（FormMainCAN 的标签页里）：把这个站号连为工程的 CAN 节点，显示连接状态和
    /// 收到的心跳帧数。FuncCAN.ParseCAN 只给工程当前站号（mp.object_CAN.data_id）计心跳。
    /// </summary>
    public class FormCAN : BaseForm
    {
        /// <summary>
        /// CANopen 站号
        /// </summary>
        public uint station;

        private BaseLanguage bsl;

        private IContainer components;
        private FlowLayoutPanel flowLayoutPanel_main;
        public Sunny.UI.UIButton uiButton_connect;
        private Label label_state;
        private Label label_heart;
        private Timer timer_state;

        public FormCAN(uint station)
        {
            this.station = station;
            bsl = bc.SystemLanguageObject;
            InitializeComponent();
            uiButton_connect.Text = bsl.GetProperty("button_connect");
            UpdateState(null, null);
            timer_state.Start();
        }

        private void InitializeComponent()
        {
            components = new Container();
            flowLayoutPanel_main = new FlowLayoutPanel();
            uiButton_connect = new Sunny.UI.UIButton();
            label_state = new Label();
            label_heart = new Label();
            timer_state = new Timer(components);

            uiButton_connect.Size = new Size(100, 35);
            uiButton_connect.Click += uiButton_connect_Click;
            label_state.AutoSize = true;
            label_state.Margin = new Padding(20, 12, 3, 0);
            label_heart.AutoSize = true;
            label_heart.Margin = new Padding(20, 12, 3, 0);

            flowLayoutPanel_main.Dock = DockStyle.Fill;
            flowLayoutPanel_main.Controls.Add(uiButton_connect);
            flowLayoutPanel_main.Controls.Add(label_state);
            flowLayoutPanel_main.Controls.Add(label_heart);

            timer_state.Interval = 1000;
            timer_state.Tick += UpdateState;

            ClientSize = new Size(700, 300);
            Controls.Add(flowLayoutPanel_main);
            Text = station.ToString();
        }

        /// <summary>
        /// 适配器已由 FormMainCAN 打开，Connect 只把工程的 CAN 对象换成这个站号并发预启动帧。
        /// 工程未连接时连接工程（轮询开始时按新站号建轮询指令）；已连接时按新站号重建监视的轮询指令，
        /// 如同 CommunicationManager 在轮询开始时那样。
        /// </summary>
        private async void uiButton_connect_Click(object sender, EventArgs e)
        {
            cf.form_can = this;
            await cf.func_can_new.Connect(cf.form_main_can.can_id, cf.form_main_can.can_channel, station);
            MyProject mp = cf.MyProject;
            if (!mp.IsOpen) cf.MainForm.ConnectToolStripMenuItem_Click(null, null);
            else if (cf.flag_show_monitor) cf.funcCom.GetRunningParams(mp);
            UpdateState(null, null);
        }

        /// <summary>
        /// 已连接：适配器打开、工程连接、且这个站号是工程的 CAN 节点
        /// </summary>
        private void UpdateState(object sender, EventArgs e)
        {
            MyProject mp = cf.MyProject;
            bool selected = mp != null && mp.object_CAN != null && mp.object_CAN.data_id == station;
            bool connected = selected && mp.IsOpen && cf.flag_agv_can_is_open;
            label_state.Text = bsl.GetProperty("connect_status") + " " + bsl.GetProperty(connected ? "Connected_show" : "Disconnected_show");
            label_heart.Text = bsl.GetProperty("heart_tick") + ": " + (selected ? cf.funcBase.GetDeviceAddressValue(mp, bc.CanHeartBeatAddress) : "-");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
