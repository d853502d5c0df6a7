using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2.Communication.CAN
{
    /// <summary>
    /// CAN 面板：打开/关闭 CAN 适配器，扫描站号，每个找到的站号一个标签页（FormCAN）。
    /// Opening goes through FuncCANNew.Connect, which opens and starts the adapter, subscribes
    /// ParseCAN to the receive thread and connects the project. Scanning sends nothing: every
    /// node sends its heartbeat frame (0x700 + station) by itself, and FuncCAN.ParseCAN calls
    /// CreateTabPage for each station not yet in list_scanned_station while flag_scan_station is set.
    /// </summary>
    public class FormMainCAN : BaseForm
    {
        /// <summary>
        /// 适配器的设备索引和通道（第一台 USBCAN2 的第一路）
        /// </summary>
        public uint can_id = 0;
        public uint can_channel = 0;

        /// <summary>
        /// 扫描中：FuncCAN.ParseCAN 收到新站号的心跳帧时建标签页
        /// </summary>
        public bool flag_scan_station = false;

        /// <summary>
        /// 本次扫描找到的站号
        /// </summary>
        public List<uint> list_scanned_station = new List<uint>();

        /// <summary>
        /// 扫描收听心跳帧的时间(ms)，与 FuncCAN.GetConnectFrameID 旧版的等待时间相同
        /// </summary>
        private const int scan_time = 2000;

        private BaseLanguage bsl;

        private TableLayoutPanel tableLayoutPanel_main;
        private FlowLayoutPanel flowLayoutPanel_button;
        public Sunny.UI.UIButton uiButton_open_can;
        public Sunny.UI.UIButton uiButton_scan;
        private TabControl tabControl_station;

        public FormMainCAN()
        {
            bsl = bc.SystemLanguageObject;
            // CAN 通讯对象只有一个，打开面板时建立
            if (cf.func_can_new == null) cf.func_can_new = new FuncCANNew();
            InitializeComponent();
            uiButton_open_can.Text = bsl.GetProperty(cf.flag_agv_can_is_open ? "turn_off" : "turn_on");
            uiButton_scan.Text = bsl.GetProperty("search");
        }

        private void InitializeComponent()
        {
            tableLayoutPanel_main = new TableLayoutPanel();
            flowLayoutPanel_button = new FlowLayoutPanel();
            uiButton_open_can = new Sunny.UI.UIButton();
            uiButton_scan = new Sunny.UI.UIButton();
            tabControl_station = new TabControl();

            uiButton_open_can.Size = new Size(100, 35);
            uiButton_open_can.Click += uiButton_open_can_Click;
            uiButton_scan.Size = new Size(100, 35);
            uiButton_scan.Click += uiButton_scan_Click;

            flowLayoutPanel_button.Dock = DockStyle.Fill;
            flowLayoutPanel_button.Controls.Add(uiButton_open_can);
            flowLayoutPanel_button.Controls.Add(uiButton_scan);

            tabControl_station.Dock = DockStyle.Fill;

            tableLayoutPanel_main.Dock = DockStyle.Fill;
            tableLayoutPanel_main.ColumnCount = 1;
            tableLayoutPanel_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel_main.RowCount = 2;
            tableLayoutPanel_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            tableLayoutPanel_main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel_main.Controls.Add(flowLayoutPanel_button, 0, 0);
            tableLayoutPanel_main.Controls.Add(tabControl_station, 0, 1);

            ClientSize = new Size(800, 400);
            Controls.Add(tableLayoutPanel_main);
            Text = "CAN";
        }

        /// <summary>
        /// 打开：FuncCANNew.Connect 打开适配器并连接工程，不发预启动（站号在标签页里选）。
        /// 站号先用工程已有的 CAN 对象的，没有时用 1（FuncCAN.GetConnectFrameID 的默认站号）。
        /// 关闭：断开工程，停止接收，关闭适配器，清除找到的站号。
        /// </summary>
        private async void uiButton_open_can_Click(object sender, EventArgs e)
        {
            MyProject mp = cf.MyProject;
            if (!cf.flag_agv_can_is_open)
            {
                cf.flag_agv_can_is_open = true;
                uint station = mp.object_CAN != null ? mp.object_CAN.data_id : 1;
                await cf.func_can_new.Connect(can_id, can_channel, station, true);
            }
            else
            {
                cf.flag_agv_can_is_open = false;
                flag_scan_station = false;
                mp.IsOpen = false;
                cf.funcCan.OnFrameReceived -= cf.func_can_new.ParseCAN;
                // Join 接收线程放到别的线程里，接收线程里的日志可能要回到界面线程
                await Task.Run(() => cf.funcCan.StopReceive());
                cf.func_can_new.CloseCAN(can_id, can_channel);
                cf.func_can_new.UpdateCanOpenState(false);
                RemoveTabPages();
                list_scanned_station.Clear();
                uiButton_open_can.Text = bsl.GetProperty("turn_on");
            }
        }

        /// <summary>
        /// 扫描：清掉上次找到的站号，收听 scan_time 毫秒的心跳帧
        /// </summary>
        private async void uiButton_scan_Click(object sender, EventArgs e)
        {
            if (!cf.flag_agv_can_is_open)
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_16"));
                return;
            }
            RemoveTabPages();
            list_scanned_station.Clear();
            flag_scan_station = true;
            uiButton_scan.Enabled = false;
            await Task.Delay(scan_time);
            flag_scan_station = false;
            uiButton_scan.Enabled = true;
        }

        /// <summary>
        /// 为找到的站号建标签页。FuncCAN.ParseCAN 在接收线程里调用它：站号马上记入
        /// list_scanned_station，标签页在界面线程里建。
        /// </summary>
        public void CreateTabPage(string station)
        {
            list_scanned_station.Add(uint.Parse(station));
            if (InvokeRequired)
                BeginInvoke((Action)(() => AddTabPage(station)));
            else
                AddTabPage(station);
        }

        private void AddTabPage(string station)
        {
            TabPage page = new TabPage(bsl.GetProperty("label_com_station") + " " + station);
            tabControl_station.TabPages.Add(page);
            cf.funcBase.Panel_show(page, new FormCAN(uint.Parse(station)), true);
        }

        private void RemoveTabPages()
        {
            while (tabControl_station.TabPages.Count > 0)
            {
                TabPage page = tabControl_station.TabPages[0];
                tabControl_station.TabPages.Remove(page);
                page.Dispose();
            }
        }
    }
}
