using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;
using workStation2.CommonField;
using workStation2.CommonMethod;
using workStation2.Communication.MosbusTcp;

using static workStation2.Tests.App;
namespace workStation2.Tests
{
    /// <summary>The Modbus TCP and Bluetooth bridge links with the simulated drive, and their framing.</summary>
    public class LinkTests : IDisposable
    {
        const int TcpPort = 15022;
        const int BtPort = 23342;

        public void Dispose() => App.Reset();

        /// <summary>Picks the link type in the control panel's communication tab.</summary>
        static void ChooseLink(MainForm main, string link)
        {
            // A link that stops answering must fail the test before the no-data alarm, whose
            // message box opens on a timer thread that the test cannot close.
            bc.CommunicationTimeout = 60;
            Ui.Click(main.uiSymbolButton_control_panel);
            Ui.Field<Sunny.UI.UIComboBox>(cf.form_com, "uiComboBox_comm_type").SelectedItem = link;
        }

        /// <summary>Opens P0 and waits for the drive's P0.03 (register F003) to show in the grid.</summary>
        static void OpenAreaP0(MainForm main, string shown)
        {
            App.ClickNode(main, App.Node("P0"));
            Assert.True(Ui.WaitFor(() => App.Column("now_value")[App.Row("P0.03")] == shown));
        }

        [Fact]
        public void Modbus_tcp_reads_and_writes_the_drive_and_a_wrong_port_fails()
        {
            using (var drive = new Drive(null, TcpPort, "--set", "0xF003=4000"))
            {
                MainForm main = App.StartMain();
                ChooseLink(main, "Modbus_TCP");
                FormModbusTcp panel = cf.form_modbus_tcp;
                TextBox port = Ui.Field<TextBox>(panel, "textBox_port");
                Ui.Field<TextBox>(panel, "textBox_ip").Text = "127.0.0.1";
                port.Text = "1";
                Assert.StartsWith("Connection Error: ", Ui.MessageOk(() => Ui.Click(panel.uiSymbolButton_connect)));
                Assert.False(cf.MyProject.IsOpen);

                port.Text = TcpPort.ToString();
                Ui.Click(panel.uiSymbolButton_connect);
                Assert.True(Ui.WaitFor(() => Connected));
                Assert.Equal(Text("button_disconnect"), panel.uiSymbolButton_connect.Text);
                OpenAreaP0(main, "40.00");
                EditValue("P0.04", "30");
                Assert.True(Ui.WaitFor(() => drive.Read(0xF004)[0] == 3000));

                Ui.Click(panel.uiSymbolButton_connect);
                Assert.False(cf.MyProject.IsOpen);
                Assert.True(Ui.WaitFor(() => !Connected));
                Assert.Equal(Text("button_connect"), panel.uiSymbolButton_connect.Text);
            }
        }

        [Fact]
        public void Bluetooth_reads_and_writes_the_drive_through_the_bridge_and_a_silent_bridge_fails()
        {
            using (var drive = new Drive(null, TcpPort, "--set", "0xF003=4500"))
            {
                MainForm main = App.StartMain();
                // The bridge's port, set as the settings dialog sets it; the bridge relays to the drive.
                bc.CommunicationBlueToothPort = BtPort;
                FuncConfig.SaveSystemConfig();
                Environment.SetEnvironmentVariable("DRIVESIM_TCP_PORT", TcpPort.ToString());
                // A bridge listening on another port does not answer: connecting fails as the code says.
                Environment.SetEnvironmentVariable("BTL_PORT", "0");
                ChooseLink(main, "BlueTooth");
                var error = Assert.Throws<InvalidOperationException>(() => App.Menu("menu_connect_com").PerformClick());
                Assert.Equal("Bluetooth connection failed.", error.Message);
                Assert.False(cf.MyProject.IsOpen);

                // Once that bridge has ended, connecting starts it again, on the set port.
                cf.funcBlueTooth.process.Kill();
                cf.funcBlueTooth.process.WaitForExit();
                Environment.SetEnvironmentVariable("BTL_PORT", null);
                App.Menu("menu_connect_com").PerformClick();
                Assert.True(Ui.WaitFor(() => Connected));
                OpenAreaP0(main, "45.00");
                EditValue("P0.04", "25");
                Assert.True(Ui.WaitFor(() => drive.Read(0xF004)[0] == 2500));

                App.Menu("menu_disconnect").PerformClick();
                Assert.False(cf.MyProject.IsOpen);
                Assert.True(Ui.WaitFor(() => !Connected));
                cf.funcBlueTooth.process.Kill();
            }
        }

        [Fact]
        public void Mbap_header_counts_the_transaction_and_an_rtu_frame_loses_station_and_crc()
        {
            App.Entrance().Dispose();
            // Built frames: transaction id counting up, protocol id 0, length = unit byte + PDU, unit id 1.
            byte[] read = FuncTcp.ReadHoldingRegisters(0xF003, 2);
            byte[] write = FuncTcp.WriteMultipleRegisters(0xF015, new ushort[] { 0x0010, 0x0002 });
            Assert.Equal((read[0] << 8 | read[1]) + 1, write[0] << 8 | write[1]);
            Assert.Equal(new byte[] { 0, 0, 0, 6, 1, 0x03, 0xF0, 0x03, 0, 2 }, read.Skip(2));
            Assert.Equal(new byte[] { 0, 0, 0, 11, 1, 0x10, 0xF0, 0x15, 0, 2, 4, 0x00, 0x10, 0x00, 0x02 }, write.Skip(2));

            // The grid's 32-bit write is an RTU frame (function 10 with its CRC): sent over TCP it
            // reaches the drive as the same PDU.
            using (var drive = new Drive(null, TcpPort))
            {
                var tcp = new FuncTcp(new MyProject());
                tcp.SetConnectionInfo("127.0.0.1", TcpPort);
                tcp.Open();
                tcp.SendAndReceive(cf.funcCom.HandleSendMsg("01 10 F0 15 00 02 04 00 10 00 02", true));
                Assert.Equal(new ushort[] { 0x0010, 0x0002 }, drive.Read(0xF015, 2));
                tcp.Close();
            }
        }

        [Fact]
        public void Bluetooth_request_is_one_json_line_without_crc_and_the_reply_loses_its_last_two_bytes()
        {
            App.Entrance().Dispose();
            byte[] read = cf.funcCom.HandleSendMsg("01 03 F0 03 00 02", true);
            byte[] answer = cf.funcCom.HandleSendMsg("01 03 04 0F A0 0D AC", true);
            string hex = BitConverter.ToString(answer).Replace("-", "");
            var requests = new List<string>();
            int port = Bridge(requests, hex + "0000", hex.Replace("0FA0", "0FA1") + "0000", "0000", null);
            var mp = new MyProject { IsOpen = true };
            var bt = new FuncBlueTooth(mp) { client = new TcpClient("127.0.0.1", port) };

            Assert.Equal(answer, bt.SendAndReceive(read));
            JObject request = JObject.Parse(requests[0]);
            Assert.Equal("UART", (string)request["C"]);
            Assert.Equal("0103F0030002", (string)request["D"]);
            // A bad CRC or a "D" too short gives nothing and keeps the link.
            Assert.Empty(bt.SendAndReceive(read));
            Assert.Empty(bt.SendAndReceive(read));
            Assert.True(mp.IsOpen);
            // With the bridge gone nothing comes back and the link is marked closed.
            for (int i = 0; i < 3 && mp.IsOpen; i++) Assert.Empty(bt.SendAndReceive(read));
            Assert.False(mp.IsOpen);
        }

        /// <summary>
        /// Plays the bridge for one client on a free port: each request line (without its BOM) is kept
        /// and answered with the next "D" of replies; a null reply closes the connection.
        /// </summary>
        static int Bridge(List<string> requests, params string[] replies)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    var reader = new StreamReader(client.GetStream());
                    var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" };
                    foreach (string reply in replies)
                    {
                        string line = reader.ReadLine();
                        if (line == null || reply == null) break;
                        lock (requests) requests.Add(line.TrimStart('\uFEFF'));
                        writer.WriteLine("{\"C\":\"UART\",\"D\":\"" + reply + "\"}");
                    }
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }
    }
}
