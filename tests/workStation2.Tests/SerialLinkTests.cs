using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using workStation2.CommonField;

using static workStation2.Tests.App;
namespace workStation2.Tests
{
    /// <summary>The serial Modbus RTU link with the simulated drive and its rules.</summary>
    public class SerialLinkTests : IDisposable
    {
        internal const string Port = "/dev/ttyUSB11";
        internal const int TcpPort = 15021;

        public void Dispose() => EndLink();

        /// <summary>
        /// Ends a test: the link's loop is stopped while messages are pumped (it updates the window
        /// through Invoke, and a loop left waiting there keeps the test run from ending), then App.Reset.
        /// </summary>
        internal static void EndLink()
        {
            if (cf.MyProject != null && cf.MyProject.IsOpen) cf.MyProject.IsOpen = false;
            Ui.WaitFor(() => !Ui.Field<bool>(cf.CommManager, "_isRunning"));
            App.Reset();
        }

        /// <summary>Picks COM in the communication tab's link type and the drive's port in the serial settings.</summary>
        internal static void ChooseCom(string port = Port)
        {
            Ui.Field<Sunny.UI.UIComboBox>(cf.form_com, "uiComboBox_comm_type").SelectedItem = "COM";
            Ui.Field<ComboBox>(cf.formComNew, "comboBox_com").Text = port;
        }

        /// <summary>The program from its start, connected to the drive with the communication tab's button.</summary>
        internal static MainForm StartConnected(int group_index = 0, string company = "DEFAULT", string model = null)
        {
            MainForm main = App.StartMain(group_index, "Chinese", company, model);
            ChooseCom();
            ConnectButton();
            return main;
        }

        /// <summary>The communication tab's connect button, then waits for the status bar to follow.</summary>
        internal static void ConnectButton(bool connected = true)
        {
            Ui.Click(cf.formComNew.uiSymbolButton_connect);
            Assert.True(Ui.WaitFor(() => Connected == connected));
        }

        /// <summary>
        /// The texts of the message boxes that open within ms, each answered with OK on the thread
        /// that shows it (the link's timeout shows its box from a timer thread).
        /// </summary>
        internal static List<string> Messages(int ms)
        {
            var messages = new List<string>();
            Ui.WaitFor(() =>
            {
                Base.BaseMessageBox box = Application.OpenForms.OfType<Base.BaseMessageBox>().FirstOrDefault(f => f.Visible && f.IsHandleCreated);
                if (box != null)
                {
                    messages.Add(box.label_message.Text);
                    box.Invoke(new Action(() => box.button_ok.PerformClick()));
                }
                return false;
            }, ms);
            return messages;
        }

        /// <summary>A click on a grid cell, as the grid's CellClick handlers receive it.</summary>
        internal static void CellClick(DataGridView grid, int column, int row)
        {
            typeof(DataGridView).GetMethod("OnCellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }

        [Fact]
        public void Connect_from_the_tab_and_from_the_tree_menu()
        {
            using (var drive = new Drive(Port, TcpPort))
            {
                StartConnected();
                Assert.True(cf.MyProject.IsOpen);
                Assert.Equal(Text("button_disconnect"), cf.formComNew.uiSymbolButton_connect.Text);
                Assert.True(Ui.WaitFor(() => drive.Logged("rx 01 03 30 00")));
                Assert.Equal(Text("com_state_open"), Ui.MessageOk(() => App.Menu("menu_connect_com").PerformClick()));

                ConnectButton(false);
                // The tree's Connect opens the channel's port, which the project holds too: no
                // "port open failed".
                Assert.Null(Ui.MessageOk(() => App.Menu("menu_connect_com").PerformClick()));
                Assert.True(Ui.WaitFor(() => Connected));
                Assert.True(cf.MyProject.IsOpen);
                int polled = drive.Lines.Count;
                Assert.True(Ui.WaitFor(() => drive.Logged("rx 01 03 30 00", polled)));
            }
        }

        [Fact]
        public void Disconnect_from_both_places_and_when_the_port_goes()
        {
            var drive = new Drive(Port, TcpPort);
            bool pulled = false;
            try
            {
                StartConnected();
                App.Menu("menu_disconnect").PerformClick();
                Assert.True(Ui.WaitFor(() => !Connected));
                Assert.False(cf.MyProject.SerialPort.IsOpen);
                Assert.Equal(Text("button_connect"), cf.formComNew.uiSymbolButton_connect.Text);
                Assert.Equal(Text("com_state_close"), Ui.MessageOk(() => App.Menu("menu_disconnect").PerformClick()));

                ConnectButton();
                drive.Dispose();
                pulled = true;
                Assert.True(Ui.WaitFor(() => !Connected && !cf.MyProject.IsOpen));
                // The ended links' timeouts (CommunicationTimeout, 3 s) stay quiet: no reconnect
                // to the missing port, no "no data" message after a disconnect.
                Assert.Empty(Messages(6000));
                Assert.False(cf.MyProject.IsOpen);
            }
            finally { if (!pulled) drive.Dispose(); }
        }

        [Fact]
        public void A_silent_drive_ends_the_link_after_the_timeout()
        {
            // The drive answers station 2 only, so station 1's reads get no reply.
            using (var drive = new Drive(Port, TcpPort, "--station", "2"))
            {
                StartConnected();
                Assert.Equal(new[] { Text("connect_timeout_2") }, Messages(6000));
                Assert.True(Ui.WaitFor(() => !Connected && !cf.MyProject.IsOpen));
            }
        }

        [Fact]
        public void Opening_an_area_reads_its_codes_from_the_drive()
        {
            // P0.03 = 55.00 Hz, P0.21 = 100000 (32 bits: low word F015, high word F016).
            using (var drive = new Drive(Port, TcpPort, "--set", "0xF003=5500", "--set", "0xF015=0x86A0", "--set", "0xF016=1"))
            {
                MainForm main = StartConnected();
                App.ClickNode(main, App.Node("P0"));
                Assert.True(Ui.WaitFor(() => App.Column("now_value")[App.Row("P0.03")] == "55.00"));
                Assert.True(Ui.WaitFor(() => App.Column("now_value")[App.Row("P0.21")] == "100000"));
                Assert.True(drive.Logged("rx 01 03 F0 15 00 02"));
            }
        }

        [Fact]
        public void Monitor_panel_shows_run_state_fault_and_focused_codes()
        {
            using (var drive = new Drive(Port, TcpPort, "--set", "0x3000=1", "--set", "0x8000=7", "--set", "0x7003=380"))
            {
                MainForm main = StartConnected();
                App.ClickNode(main, App.Node("D0"));
                // Focusing D0.03 (output voltage) adds it to the monitor list and to the polling.
                if (!cf.MyProject.ListCare.Contains("D0.03")) CellClick(cf.form_func_area.dataGridView1, 0, App.Row("D0.03"));
                string Value(string name) => cf.MyProject.ListMonitor.First(m => m.name == name).value;
                Assert.True(Ui.WaitFor(() => Value("输出电压") == "380" && Value(Text("fault_condition")) == "7"));
                Assert.Equal(Text("forward_rotation_operation"), Value(Text("equipment_running_state")));
            }
        }

        [Fact]
        public void Frame_monitor_shows_a_sent_frame_and_the_reply()
        {
            using (var drive = new Drive(Port, TcpPort, "--set", "0xF003=5000"))
            {
                StartConnected();
                Ui.Click(cf.formComNew.uiSymbolButton_show_com);
                FormComShow show = cf.form_com_show;
                Assert.True(show.Visible);
                Ui.Field<TextBox>(show, "textBox_send").Text = "01 03 F0 03 00 01";
                Ui.Click(Ui.Field<Button>(show, "button_send"));
                RichTextBox text = Ui.Field<RichTextBox>(show, "richTextBox_show");
                Assert.True(Ui.WaitFor(() => text.Text.Contains("Receive")));
                Assert.Contains("Send\n01 03 F0 03 00 01 47 0A", text.Text);
                Assert.Contains("Receive\n01 03 02 13 88", text.Text);
                show.Close();
            }
        }

        static string Hex(byte[] frame) => BitConverter.ToString(frame).Replace("-", " ");

        /// <summary>The started program's project set up for the serial link, without a port.</summary>
        static MyProject SerialProject(string station = "1")
        {
            App.StartMain();
            MyProject mp = cf.MyProject;
            mp.ConnType = "COM";
            mp.Station = station;
            return mp;
        }

        [Fact]
        public void Crc16_is_appended_low_byte_first_and_a_bad_reply_is_not_stored()
        {
            MyProject mp = SerialProject();
            byte[] frame = cf.funcCom.HandleSendMsg("01 03 00 00 00 01", true);
            Assert.Equal("01 03 00 00 00 01 84 0A", Hex(frame));
            Assert.True(cf.funcCom.Check_crc16(frame));
            frame[3] ^= 0x10;
            Assert.False(cf.funcCom.Check_crc16(frame));
            Assert.False(cf.funcCom.Check_crc16(new byte[] { 0x01, 0x03 }));

            byte[] read = cf.funcCom.create_com_cmd(mp, 3, "F003", "0001");
            byte[] reply = cf.funcCom.HandleSendMsg("01 03 02 13 88", true);
            reply[4] ^= 0x01;
            cf.CommManager.HandleReceive(mp, read, reply);
            Assert.Equal("0", cf.funcBase.GetDeviceAddressValue(mp, "F003"));
            reply[4] ^= 0x01;
            cf.CommManager.HandleReceive(mp, read, reply);
            Assert.Equal("5000", cf.funcBase.GetDeviceAddressValue(mp, "F003"));
        }

        [Fact]
        public void Frames_carry_the_station_the_address_and_a_hex_count_or_value()
        {
            MyProject mp = SerialProject("0A");
            Assert.Equal("0A 06 20 00 01 F4", Hex(cf.funcCom.create_com_cmd(mp, 6, "2000", "1F4")).Substring(0, 17));
            var sixteen = Enumerable.Range(0, 16).Select(i => (0xF000 + i).ToString("X4")).ToList();
            Assert.Equal("0A 03 F0 00 00 10", Hex(cf.CommManager.GetCommunicationCommand(sixteen)).Substring(0, 17));
            Assert.Equal("0A 06 10 00 13 88", Hex(cf.CommManager.GetCommunicationCommand(new List<string> { "1000" }, false, "1388")).Substring(0, 17));
            mp.Station = "1";
            Assert.Equal("01 06 20 11 00 03", cf.funcCom.ChangeT800Axis(mp, 3));
            // Factory reset writes 1 to the code named by the language's recover_factory_setting (T200: P0.25 at F019).
            mp.FastCmd.Clear();
            cf.funcCom.ResetDevice(mp);
            Assert.Equal("01 06 F0 19 00 01", Hex(mp.FastCmd.Single()).Substring(0, 17));
        }

        [Fact]
        public void Addresses_are_grouped_in_runs_up_to_the_limit_with_the_high_word_of_32_bit_codes()
        {
            SerialProject();
            var groups = cf.funcCom.GetContinueAddressList(new List<string> { "F005", "F003", "F004", "F003", "F010", "F015" });
            Assert.Equal(new[] { "F003 F004 F005", "F010", "F015 F016" }, groups.Select(g => string.Join(" ", g)));
            var twelve = Enumerable.Range(0, 12).Select(i => (0x7000 + i).ToString("X4")).ToList();
            Assert.Equal(new[] { 10, 2 }, cf.funcCom.GetContinueAddressList(twelve).Select(g => g.Count));
            Assert.Equal(12, cf.funcCom.GetContinueAddressList(twelve, false).Count);
        }

        [Fact]
        public void Replies_are_stored_register_by_register_signed_where_the_code_says_and_refusals_split_the_read()
        {
            MyProject mp = SerialProject();
            // D0.05 and D0.06 (signed): 0x0064 and 0xFFF6.
            byte[] read = cf.CommManager.GetCommunicationCommand(new List<string> { "7005", "7006" });
            cf.CommManager.HandleReceive(mp, read, cf.funcCom.HandleSendMsg("01 03 04 00 64 FF F6", true));
            Assert.Equal("100", cf.funcBase.GetDeviceAddressValue(mp, "7005"));
            Assert.Equal("-10", cf.funcBase.GetDeviceAddressValue(mp, "7006"));

            // An exception reply to a block read queues one read per register; to a single read it
            // blacklists the address.
            mp.FastCmd.Clear();
            byte[] block = cf.CommManager.GetCommunicationCommand(new List<string> { "F100", "F101", "F102" });
            cf.CommManager.HandleReceive(mp, block, cf.funcCom.HandleSendMsg("01 83 02", true));
            Assert.Equal(new[] { "01 03 F1 00 00 01", "01 03 F1 01 00 01", "01 03 F1 02 00 01" }, mp.FastCmd.Select(f => Hex(f).Substring(0, 17)));
            cf.CommManager.HandleReceive(mp, mp.FastCmd[1], cf.funcCom.HandleSendMsg("01 83 02", true));
            Assert.Contains("F101", cf.dict_address_black_list[mp.DeviceType]);
        }
    }
}
