using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using workStation2.CAN;
using workStation2.CommonField;
using workStation2.Communication.CAN;

using static workStation2.Tests.App;
namespace workStation2.Tests
{
    /// <summary>
    /// The CAN link of the AGV group against the adapter stand-in (stubs/ControlCAN), which
    /// runs inside this process and simulates one CANopen drive. Its node id and heartbeat period
    /// are read once per process from the environment, so they are set before any test opens it;
    /// its object memory lives as long as the process, so every test writes values of its own.
    /// Each test opens the adapter through the control panel and closes it again in Dispose.
    /// </summary>
    public class CanTests : IDisposable
    {
        /// <summary>Above 9, so a station id taken for hex or decimal text shows.</summary>
        const uint node = 12;

        static CanTests()
        {
            Environment.SetEnvironmentVariable("CANSIM_NODE", node.ToString());
            Environment.SetEnvironmentVariable("CANSIM_HB_MS", "500");
        }

        /// <summary>
        /// Closes the adapter with the panel's button and waits, pumping messages, until the polling
        /// loop has ended: its last status update is an Invoke on this thread.
        /// </summary>
        public void Dispose()
        {
            if (cf.flag_agv_can_is_open)
            {
                Ui.Click(cf.form_main_can.uiButton_open_can);
                Ui.WaitFor(() => cf.form_main_can.uiButton_open_can.Text == Text("turn_on"));
            }
            Ui.WaitFor(() => !Ui.Field<bool>(cf.CommManager, "_isRunning"));
            App.Reset();
        }

        /// <summary>The AGV group from the program's start, with CAN chosen on the control panel.</summary>
        static MainForm StartCan()
        {
            MainForm main = App.StartMain(5);
            Ui.Click(main.uiSymbolButton_control_panel);
            Ui.Field<ComboBox>(cf.form_com, "uiComboBox_comm_type").SelectedItem = bc.ConnCan;
            return main;
        }

        /// <summary>Opens the adapter, scans, and connects the project with the simulated node's tab.</summary>
        static MainForm ConnectNode()
        {
            MainForm main = StartCan();
            FormMainCAN can = cf.form_main_can;
            Ui.Click(can.uiButton_open_can);
            Assert.True(Ui.WaitFor(() => cf.MyProject.IsOpen));
            Ui.Click(can.uiButton_scan);
            Assert.True(Ui.WaitFor(() => Station(node) != null));
            Ui.Click(Station(node).uiButton_connect);
            Assert.True(Ui.WaitFor(() => cf.MyProject.object_CAN.data_id == node));
            return main;
        }

        static FormCAN Station(uint station)
        {
            TabControl tabs = Ui.Field<TabControl>(cf.form_main_can, "tabControl_station");
            return tabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<FormCAN>()).FirstOrDefault(f => f.station == station);
        }

        /// <summary>
        /// The node's object read with the program's own SDO read: the cached value is spoiled
        /// first, so what comes back is the reply.
        /// </summary>
        static string ReadObject(string index, string sub = "00")
        {
            MyProject mp = cf.MyProject;
            cf.funcBase.SetDeviceAddressValue(mp, index, "-999999");
            cf.func_can_new.AddFastCmd(cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, index, sub));
            Ui.WaitFor(() => cf.funcBase.GetDeviceAddressValue(mp, index) != "-999999");
            return cf.funcBase.GetDeviceAddressValue(mp, index);
        }

        static FuncCAN.VCI_CAN_OBJ Frame(uint id, params byte[] data)
        {
            return new FuncCAN.VCI_CAN_OBJ { ID = id, DataLen = (byte)data.Length, Data = data.Concat(new byte[8 - data.Length]).ToArray(), Reserved = new byte[3] };
        }

        [Fact]
        public void Open_and_scan_finds_the_node_and_a_closed_adapter_is_refused()
        {
            MainForm main = StartCan();
            FormMainCAN can = cf.form_main_can;
            Assert.Equal(Text("messageBox_info_16"), Ui.MessageOk(() => Ui.Click(can.uiButton_scan)));
            Assert.Null(Station(node));
            // The monitor hidden and shown again before a node is chosen: nothing to read yet.
            Ui.Click(main.uiSymbolButton_monitor_params);
            Ui.Click(main.uiSymbolButton_monitor_params);
            Assert.Empty(cf.MyProject.CommonCmd);

            Ui.Click(can.uiButton_open_can);
            Assert.True(Ui.WaitFor(() => cf.MyProject.IsOpen));
            Assert.Equal(Text("turn_off"), can.uiButton_open_can.Text);
            Ui.Click(can.uiButton_scan);
            Assert.True(Ui.WaitFor(() => can.uiButton_scan.Enabled && !can.flag_scan_station));
            Assert.Equal(new uint[] { node }, can.list_scanned_station);
            Assert.NotNull(Station(node));
            // The node chosen, the monitor reads it.
            Ui.Click(Station(node).uiButton_connect);
            Assert.True(Ui.WaitFor(() => cf.MyProject.CommonCmd.Count > 0));
        }

        [Fact]
        public void Can_area_is_read_from_the_node_and_an_edit_is_written_to_it()
        {
            MainForm main = ConnectNode();
            App.ClickNode(main, App.Node("P0"));
            // P0.04 is the node's heartbeat period (1017), 500 ms in this process.
            Assert.True(Ui.WaitFor(() => App.Column("now_value")[App.Row("P0.04")] == "500"));

            App.EditValue("P0.01", "4");

            // The area's refresh reads it again, with the cached value spoiled first.
            cf.funcBase.SetDeviceAddressValue(cf.MyProject, "6060", "12345");
            Ui.Click(Ui.Field<Control>(cf.form_func_area, "uiButton_refresh"));
            Assert.True(Ui.WaitFor(() => App.Column("now_value")[App.Row("P0.01")] == "4"));
        }

        [Fact]
        public void Save_to_EEPROM_writes_save_to_1010_sub_indexes_2_and_4()
        {
            MainForm main = ConnectNode();
            App.ClickNode(main, App.Node("P0"));
            string message = null;
            Ui.Answer<Base.BaseMessageBox>(box => { message = box.label_message.Text; Ui.Click(box.button_ok); }, () =>
            {
                Ui.Click(Ui.Field<Control>(cf.form_func_area, "uiButton_save_params"));
                Ui.WaitFor(() => message != null, 10000);
            });
            Assert.Equal(Text("messageBox_info_24"), message);
            // "save" as the value 0x65766173
            Assert.Equal("1702257011", ReadObject("1010", "02"));
            Assert.Equal("1702257011", ReadObject("1010", "04"));
        }

        [Fact]
        public void Oscilloscope_motor_start_stop_and_speed_reach_the_node()
        {
            MainForm main = ConnectNode();
            Ui.Click(main.uiSymbolButton_oscilloscope);
            Form_oscilloscope os = cf.MyProject.Form_ShiBoQi;
            TextBox speed = Ui.Field<TextBox>(os, "textBox_speed_manual_speed_adjustment");

            speed.Text = "300";
            Ui.Click(os.uiButton_motor_start);
            Assert.Equal("15", ReadObject("6040"));
            Assert.Equal("300", ReadObject("60FF"));
            speed.Text = "-200";
            Ui.Click(os.roundButton_set_speed);
            Assert.Equal("-200", ReadObject("60FF"));
            Ui.Click(os.uiButton_motor_stop);
            Assert.Equal("7", ReadObject("6040"));
            Assert.Equal("0", ReadObject("60FF"));
        }

        [Fact]
        public void Can_SDO_commands_read_with_40_and_write_four_bytes_with_23_after_the_frame_id()
        {
            StartCan();
            FuncCANNew can = cf.func_can_new;
            Assert.Equal(new byte[] { 0x06, 0x0C, 0x40, 0x41, 0x60, 0x00, 0, 0, 0, 0 }, can.CreateCmd("060C", "6041"));
            // Any value of up to 8 hex digits is a 4-byte expedited download, low byte first.
            Assert.Equal(new byte[] { 0x06, 0x0C, 0x23, 0x40, 0x60, 0x00, 0x0F, 0, 0, 0 }, can.CreateCmd("060C", "6040", "00", "F", false));
            Assert.Equal(new byte[] { 0x06, 0x0C, 0x23, 0xFF, 0x60, 0x00, 0x38, 0xFF, 0xFF, 0xFF }, can.CreateCmd("060C", "60FF", "00", "FFFFFF38", false));
            Assert.Equal(new byte[] { 0x23, 0x10, 0x10, 0x02, 0x73, 0x61, 0x76, 0x65 }, can.CreateCmd("", "1010", "02", "65766173", false, true));
            // Station ids count in decimal: 12 is 0x60C out, 0x58C back.
            Object_CAN oc = can.CreateCANObject(0, 0, node);
            Assert.Equal(new uint[] { 0x60C, 0x58C }, new[] { oc.send_data_id, oc.receive_data_id });
            Assert.Equal("060C", oc.send_data_id_string);
        }

        [Fact]
        public void Can_SDO_replies_are_parsed_for_stations_1_to_15_and_write_answers_change_nothing()
        {
            StartCan();
            MyProject mp = cf.MyProject;
            FuncCANNew can = cf.func_can_new;
            mp.object_CAN = can.CreateCANObject(0, 0, node);
            string value(string index) => cf.funcBase.GetDeviceAddressValue(mp, index);

            can.ParseCAN(Frame(0x58C, 0x4B, 0x41, 0x60, 0x00, 0x37, 0x12, 0x00, 0x00));
            Assert.Equal("4663", value("6041"));
            // A 32-bit code keeps its sign (P0.02, 60FF).
            can.ParseCAN(Frame(0x58C, 0x43, 0xFF, 0x60, 0x00, 0x38, 0xFF, 0xFF, 0xFF));
            Assert.Equal("-200", value("60FF"));
            // A write's answer (60) carries no value.
            can.ParseCAN(Frame(0x58C, 0x60, 0x41, 0x60, 0x00, 0x00, 0x00, 0x00, 0x00));
            Assert.Equal("4663", value("6041"));
            // Station 15 is the last one answered, 16 is out of range.
            can.ParseCAN(Frame(0x58F, 0x4B, 0x41, 0x60, 0x00, 0x05, 0x00, 0x00, 0x00));
            Assert.Equal("5", value("6041"));
            can.ParseCAN(Frame(0x590, 0x4B, 0x41, 0x60, 0x00, 0x06, 0x00, 0x00, 0x00));
            Assert.Equal("5", value("6041"));
        }

        [Fact]
        public void Heartbeats_count_for_the_project_station_and_a_scan_adds_each_station_once()
        {
            StartCan();
            MyProject mp = cf.MyProject;
            FormMainCAN form = cf.form_main_can;
            FuncCANNew can = cf.func_can_new;
            mp.object_CAN = can.CreateCANObject(0, 0, node);
            string beats() => cf.funcBase.GetDeviceAddressValue(mp, bc.CanHeartBeatAddress);

            can.ParseCAN(Frame(0x700 + node, 0x05));
            can.ParseCAN(Frame(0x700 + node, 0x05));
            can.ParseCAN(Frame(0x705, 0x7F));
            Assert.Equal("2", beats());
            // Outside a scan no tab is made.
            Assert.Empty(form.list_scanned_station);

            form.flag_scan_station = true;
            can.ParseCAN(Frame(0x705, 0x7F));
            can.ParseCAN(Frame(0x705, 0x7F));
            can.ParseCAN(Frame(0x70F, 0x7F));
            can.ParseCAN(Frame(0x710, 0x7F));
            form.flag_scan_station = false;
            Assert.Equal(new uint[] { 5, 15 }, form.list_scanned_station);
            Assert.True(Ui.WaitFor(() => Station(5) != null && Station(15) != null));
        }
    }
}
