/*
 * Tests the oscilloscope and its measurement window. Most tests use the simulated drive, started
 * with preset registers on a pseudo-terminal port that also answers Modbus TCP on TcpPort. A live
 * test connects over COM, opens the oscilloscope, fills channels through the setting dialog, and
 * runs until each watched series has enough points; Dispose then disconnects, resets App and stops
 * the drive, in that order. Tests named Rule_ skip the drive and put points, rows or replies
 * straight into the series, the project or CommManager.OsHandle. The helpers reach non-public
 * members by name or reflection: PlotView's protected mouse handlers, the grid's cell mouse-down,
 * and form fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.WindowsForms;
using Xunit;
using workStation2.CommonField;

using static workStation2.Tests.App;
namespace workStation2.Tests
{
    /// <summary>The oscilloscope and the measurement window, with the simulated drive.</summary>
    public class OscilloscopeTests : IDisposable
    {
        /// <summary>
        /// The app connects to the drive through this port as COM; Drive.Read and Drive.Write use
        /// TcpPort to read and set the same registers.
        /// </summary>
        const string Port = "/dev/ttyUSB13";
        const int TcpPort = 15023;
        /// <summary>
        /// Only the live tests assign it; Rule_ tests leave it null, which is why Dispose uses the
        /// null-conditional call.
        /// </summary>
        Drive drive;

        /// <summary>
        /// Runs after every test whether it passed or not, so each step must work on a half-built
        /// state.
        /// </summary>
        public void Dispose()
        {
            // Disconnects, and keeps the messages pumping while the link's loop ends: its last
            // status updates are invoked on this thread.
            if (cf.MyProject != null && cf.MyProject.IsOpen)
            {
                // While the link is open the connect button acts as disconnect, so one click
                // closes it.
                Ui.Click(cf.formComNew.uiSymbolButton_connect);
                // The condition never becomes true, so this always waits the full 1500 ms.
                Ui.WaitFor(() => false, 1500);
            }
            // The measurement window is reached through a shared cf field, which is cleared here
            // together with the reset below.
            cf.form_measurement = null;
            App.Reset();
            // The drive is stopped last, after the app has let go of its port.
            drive?.Dispose();
        }

        /// <summary>Picks COM and the drive's port in the control panel's communication tab and connects.</summary>
        static void Connect(MainForm main)
        {
            // The communication tab of the control panel has to be showing before the COM port can
            // be chosen on it.
            Ui.Click(main.uiSymbolButton_control_panel);
            SerialLinkTests.ChooseCom(Port);
            Ui.Click(cf.formComNew.uiSymbolButton_connect);
            // Fails the test if the link is not open within Ui.WaitFor's default wait.
            Assert.True(Ui.WaitFor(() => cf.MyProject.IsOpen));
        }

        /// <summary>MainForm's oscilloscope button.</summary>
        static Form_oscilloscope Open(MainForm main)
        {
            Ui.Click(main.uiSymbolButton_oscilloscope);
            // The click creates or shows the form, but the form itself is taken from the project,
            // where the app keeps it.
            return cf.MyProject.Form_ShiBoQi;
        }

        /// <summary>
        /// The button is looked up by its field name on the form, so private controls can be
        /// pressed too.
        /// </summary>
        static void Press(Form_oscilloscope osc, string button) => Ui.Click(Ui.Field<Control>(osc, button));

        /// <summary>The setting button's dialog: channel k gets the parameter codes[k] ("" leaves it empty), then OK.</summary>
        static void Setup(Form_oscilloscope osc, params string[] codes)
        {
            // Ui.Answer gets ready to handle the dialog, then runs the second action, which opens
            // the dialog.
            Ui.Answer<Form_oscilloscope_setting_new>(dialog =>
            {
                ComboBox[] channels = Ui.Field<ComboBox[]>(dialog, "comboBox_channel");
                // Channel k is the k-th combo box, counted from 0, so codes map to channels in
                // order.
                for (int k = 0; k < codes.Length; k++)
                    channels[k].SelectedItem = channels[k].Items.Cast<object>().First(i => i.ToString().Split(' ')[0] == codes[k]);
                Ui.Click(Ui.Field<Button>(dialog, "button_ok"));
            }, () => Press(osc, "button_setting"));
        }

        /// <summary>Start, until every series in channels has at least n points.</summary>
        static void Run(Form_oscilloscope osc, int n, params int[] channels)
        {
            Press(osc, "button_start");
            // Channels are 0-based series indexes: Run(osc, 3, 0, 1) waits up to 10 s until series
            // 0 and series 1 each have at least 3 points.
            Assert.True(Ui.WaitFor(() => channels.All(k => osc.lineSeries[k].Points.Count >= n), 10000));
        }

        /// <summary>Stop, and a moment for a reply already on its way.</summary>
        static void Stop(Form_oscilloscope osc)
        {
            Press(osc, "button_stop");
            // The condition is never true, so this always waits 300 ms. A late reply is drawn
            // before the caller counts points.
            Ui.WaitFor(() => false, 300);
        }

        /// <summary>Lets the plot update and draw, so the axes have their actual ranges and transforms.</summary>
        static PlotView Paint(Form_oscilloscope osc)
        {
            PlotView view = Ui.Field<PlotView>(osc, "plotView");
            // InvalidatePlot(true) makes the model take in the new points. Refresh paints right
            // away, and DoEvents handles pending messages. Only then do ActualMinimum,
            // ActualMaximum and Transform match the plot as drawn.
            view.InvalidatePlot(true);
            view.Refresh();
            Application.DoEvents();
            return view;
        }

        static void Mouse(PlotView view, string what, MouseButtons button, Point p, int delta = 0)
        {
            // Calls Control's protected handler, such as OnMouseDown or OnMouseWheel, by
            // reflection, so the plot's controller gets the event without a real pointer. For the
            // wheel, delta 120 is one notch.
            typeof(Control).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(view, new object[] { new MouseEventArgs(button, 1, p.X, p.Y, delta) });
        }

        /// <summary>Drags a measurement line with the mouse to value (data units) on its axis.</summary>
        static void Drag(Form_oscilloscope osc, string line_name, double value)
        {
            PlotView view = Paint(osc);
            LineAnnotation line = Ui.Field<LineAnnotation>(osc, line_name);
            Axis x = view.Model.Axes[0], y = view.Model.Axes[1];
            OxyRect area = view.Model.PlotArea;
            bool vertical = line.Type == LineAnnotationType.Vertical;
            // The press is placed on the line's own pixel and 60% along the other axis, so it hits
            // the line itself.
            Point from = vertical ? new Point((int)Math.Round(x.Transform(line.X)), (int)(area.Top + area.Height * 0.6))
                : new Point((int)(area.Left + area.Width * 0.6), (int)Math.Round(y.Transform(line.Y)));
            // The target is turned into a whole pixel, so where the line lands can differ from
            // value by up to about one pixel's worth of data.
            Point to = vertical ? new Point((int)Math.Round(x.Transform(value)), from.Y) : new Point(from.X, (int)Math.Round(y.Transform(value)));
            // Down, then move, then up, with the left button held: the same order as a real drag.
            Mouse(view, "OnMouseDown", MouseButtons.Left, from);
            Mouse(view, "OnMouseMove", MouseButtons.Left, to);
            Mouse(view, "OnMouseUp", MouseButtons.Left, to);
        }

        /// <summary>Answers the save-file dialog that body opens with path.</summary>
        static void SaveAs(string path, Action body)
        {
            // The timer ticks on the UI thread while body is blocked in the modal save dialog, and
            // polls every 50 ms until that dialog is visible.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The dialog is found by its type name DialogForm among the open forms.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (dialog == null) return;
                // Stopped at the first visible dialog, so the dialog is answered only once.
                timer.Stop();
                // The file-name box is taken to be the combo box whose text matches ^D\d+$, and
                // path replaces its text.
                dialog.Controls.OfType<ComboBox>().First(c => Regex.IsMatch(c.Text, @"^D\d+$")).Text = path;
                Ui.Click(dialog.Controls.OfType<Button>().First(b => b.Text == "Save"));
            };
            timer.Start();
            // The finally block stops and disposes the timer even if body throws or no dialog ever
            // showed, so it cannot fire in a later test.
            try { body(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>The T200 rows of os_Parameters in the device database, as "code|name|original".</summary>
        static string[] OsRows()
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(App.Root, "Config", "InverterD.jpg")))
            {
                connection.Open();
                // Ordered by FunctNo, so the returned array has the same order on every run.
                var command = new SqliteCommand("SELECT FunctNo, Name, OriginalPara FROM os_Parameters WHERE DevType = 'T200' ORDER BY FunctNo", connection);
                var rows = new List<string>();
                using (var reader = command.ExecuteReader())
                    while (reader.Read()) rows.Add(reader[0] + "|" + reader[1] + "|" + reader[2]);
                return rows.ToArray();
            }
        }

        /// <summary>A right click on the code's row of the parameter grid, then the grid menu item with this text key.</summary>
        static string GridMenu(string code, string key)
        {
            DataGridView grid = cf.form_func_area.dataGridView1;
            // Simulates a right-button mouse-down on column 1 of the code's row, so the grid acts
            // on that row when its context menu item is used.
            typeof(DataGridView).GetMethod("OnCellMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[]
                { new DataGridViewCellMouseEventArgs(1, App.Row(code), 1, 1, new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0)) });
            // The menu item is found by the text it shows, Text(key), in the current language.
            ToolStripItem item = grid.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == Text(key));
            // Returns the text of the message box the item opens, after pressing its OK.
            return Ui.MessageOk(() => item.PerformClick());
        }

        [Fact]
        public void Channel_setup_offers_the_models_parameters_and_fills_the_channels()
        {
            MainForm main = App.StartMain();
            Form_oscilloscope osc = Open(main);
            string[] offered = null;
            Ui.Answer<Form_oscilloscope_setting_new>(dialog =>
            {
                // Reads the items of the second channel's combo box: an empty item first, then the
                // model's parameters.
                offered = Ui.Field<ComboBox[]>(dialog, "comboBox_channel")[1].Items.Cast<object>().Select(i => i.ToString()).ToArray();
                Ui.Click(Ui.Field<Button>(dialog, "button_cancel"));
            }, () => Press(osc, "button_setting"));
            Assert.Equal(new[] { "", "D0.00 运行频率", "D0.02 母线电压", "D0.04 输出电流", "D0.06 输出转矩" }, offered);

            // Channel 1, the second box, is left empty, so the dictionaries have keys "0" and "2"
            // only.
            Setup(osc, "D0.00", "", "D0.04");
            Form_oscilloscope_setting_new setting = cf.MyProject.Form_os_Setting;
            Assert.Equal(new[] { "0", "2" }, setting.dict_address.Keys.OrderBy(k => k));
            Assert.Equal("7004", setting.dict_address["2"]);
            Assert.Equal("输出电流", setting.dict_name["2"]);
            // The stored command is a complete RTU read of one register: station 01, function 03,
            // address 7000, count 0001, then the two CRC bytes.
            Assert.Equal("01 03 70 00 00 01 9E CA", BitConverter.ToString(setting.dict_byte_cmd["0"]).Replace('-', ' '));

            // Shown again, the dialog selects the channels' parameters; Cancel keeps them.
            string[] shown = null;
            Ui.Answer<Form_oscilloscope_setting_new>(dialog =>
            {
                // Reads the combo boxes' text, so an empty channel shows as "".
                shown = Ui.Field<ComboBox[]>(dialog, "comboBox_channel").Select(c => c.Text).ToArray();
                Ui.Click(Ui.Field<Button>(dialog, "button_cancel"));
            }, () => Press(osc, "button_setting"));
            Assert.Equal(new[] { "D0.00 运行频率", "", "D0.04 输出电流", "" }, shown);
            // Cancel keeps the two channels set before.
            Assert.Equal(2, cf.MyProject.Form_os_Setting.dict_address.Count);
        }

        [Fact]
        public void Add_and_remove_a_parameter_of_the_oscilloscope_list_from_the_parameter_table()
        {
            MainForm main = App.StartMain();
            App.ClickNode(main, App.Node("D0"));
            try
            {
                // title_1 adds D0.01 to the oscilloscope list; the row check below reads the
                // database directly.
                Assert.Equal(Text("messageBox_info_42"), GridMenu("D0.01", "title_1"));
                Assert.Contains("D0.01|设定频率|0", OsRows());
                string[] offered = null;
                Form_oscilloscope osc = Open(main);
                Ui.Answer<Form_oscilloscope_setting_new>(dialog =>
                {
                    offered = Ui.Field<ComboBox[]>(dialog, "comboBox_channel")[0].Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    Ui.Click(Ui.Field<Button>(dialog, "button_cancel"));
                }, () => Press(osc, "button_setting"));
                // The setting dialog's list now offers the added parameter.
                Assert.Contains("D0.01 设定频率", offered);

                App.ClickNode(main, App.Node("D0"));
                // title_2 removes D0.01 again, and its row leaves the table.
                Assert.Equal(Text("messageBox_info_44"), GridMenu("D0.01", "title_2"));
                Assert.DoesNotContain(OsRows(), r => r.StartsWith("D0.01|"));
            }
            finally { cf.sql_manager.DeleteOscilloscopeParameter("T200", "D0.01"); }
        }

        [Fact]
        public void Start_polls_the_channel_registers_and_the_curves_follow_the_drive()
        {
            // Register 7000 holds 1500 and 7004 holds 250. Through each channel's scale these show
            // as 15 and 2.5.
            drive = new Drive(Port, TcpPort, "--set", "0x7000=1500", "--set", "0x7004=250");
            MainForm main = App.StartMain();
            Connect(main);
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00", "D0.04");
            Run(osc, 3, 0, 1);
            // The drive's frame log shows the poll for one register at 7000.
            Assert.True(drive.Logged("rx 01 03 70 00 00 01"));
            Assert.Equal(15, osc.lineSeries[0].Points.Last().Y);
            Assert.Equal(2.5, osc.lineSeries[1].Points.Last().Y);
            List<DataPoint> points = osc.lineSeries[0].Points;
            // X is elapsed time, so it grows from the first point to the last.
            Assert.True(points.Last().X > points.First().X);

            // Written over TCP while polling runs: 3000 is scaled to 30 in the next points.
            drive.Write(0x7000, 3000);
            Assert.True(Ui.WaitFor(() => osc.lineSeries[0].Points.Last().Y == 30));
        }

        [Fact]
        public void Stop_ends_the_channel_polling_and_the_monitor_reads_again()
        {
            drive = new Drive(Port, TcpPort, "--set", "0x7000=1500");
            MainForm main = App.StartMain();
            Connect(main);
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00");
            Run(osc, 3, 0);
            Stop(osc);
            Assert.False(cf.flag_show_oscilloscope);
            // After Stop, no oscilloscope request is left queued and the oscilloscope flag is off.
            Assert.Empty(cf.MyProject.TopCmd);
            int count = osc.lineSeries[0].Points.Count;
            // The monitor's reads come back to the device values: a new bus voltage shows.
            drive.Write(0x7002, 5432);
            Assert.True(Ui.WaitFor(() => cf.funcBase.GetDeviceAddressValue(cf.MyProject, "7002") == "5432"));
            // At most one more point, from a reply that was already on its way when Stop was
            // pressed.
            Assert.InRange(osc.lineSeries[0].Points.Count, count, count + 1);
        }

        [Fact]
        public void Clear_empties_the_curves_and_restarts_the_time_but_not_while_running()
        {
            drive = new Drive(Port, TcpPort, "--set", "0x7000=1500");
            MainForm main = App.StartMain();
            Connect(main);
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00");
            Run(osc, 3, 0);
            // While running, Clear only shows messageBox_info_39 and keeps the points.
            Assert.Equal(Text("messageBox_info_39"), Ui.MessageOk(() => Press(osc, "button_clear")));
            Assert.NotEmpty(osc.lineSeries[0].Points);

            Stop(osc);
            Press(osc, "button_clear");
            Assert.All(osc.lineSeries, s => Assert.Empty(s.Points));
            // Clear also empties the project's list of recorded rows, which is what Save exports.
            Assert.Empty(cf.MyProject.oscilloscope);
            Run(osc, 1, 0);
            // The new run's time starts again from 0: its first point comes within a second.
            Assert.InRange(osc.lineSeries[0].Points[0].X, 0, 1);
        }

        [Fact]
        public void Save_writes_the_curves_to_csv()
        {
            drive = new Drive(Port, TcpPort, "--set", "0x7000=1500", "--set", "0x7004=250");
            MainForm main = App.StartMain();
            Connect(main);
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00", "D0.04");
            Run(osc, 2, 0, 1);
            Stop(osc);
            string path = Path.Combine(Path.GetTempPath(), "osc_j48.csv");
            // The file is deleted first, so the lines read below can only come from this save.
            File.Delete(path);
            string message = null;
            SaveAs(path, () => message = Ui.MessageOk(() => Press(osc, "button_save")));
            Assert.Equal(Text("messageBox_info_9"), message);
            string[] lines = File.ReadAllLines(path);
            // The header is written with a byte-order mark, which is trimmed before comparing.
            Assert.Equal(string.Join(",", Text("start_time_s"), Text("value"), Text("channel"), Text("name")), lines[0].TrimStart('\uFEFF'));
            // One CSV line per recorded row, plus the header.
            Assert.Equal(cf.MyProject.oscilloscope.Count, lines.Length - 1);
            // Each row is time, value, channel index and name: 15 is channel 0's 1500 scaled.
            Assert.Contains(lines, l => Regex.IsMatch(l, @"^[\d.]+,15,0,运行频率$"));
            Assert.Contains(lines, l => Regex.IsMatch(l, @"^[\d.]+,2\.5,1,输出电流$"));
        }

        [Fact]
        public void Channel_switches_adaptive_and_fixed_axes_and_the_cursor_read_out()
        {
            drive = new Drive(Port, TcpPort, "--set", "0x7000=1500", "--set", "0x7004=250");
            MainForm main = App.StartMain();
            Connect(main);
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00", "D0.04");
            // Switch 1 controls series 0; one press hides the curve and a second press shows it
            // again.
            Press(osc, "uiSwitch_channel_1");
            Assert.False(osc.lineSeries[0].IsVisible);
            Press(osc, "uiSwitch_channel_1");
            Assert.True(osc.lineSeries[0].IsVisible);

            // Adaptive off keeps a wheel zoom while the curves grow; on, the next redraw fits the data again.
            Run(osc, 5, 0, 1);
            PlotView view = Paint(osc);
            // This Axis object is kept and read again after later redraws.
            Axis x = view.Model.Axes[0];
            Press(osc, "uiSymbolButton_adaptive");
            Point middle = new Point((int)view.Model.PlotArea.Center.X, (int)view.Model.PlotArea.Center.Y);
            // Five notches up at the centre of the plot zoom in on both axes.
            for (int i = 0; i < 5; i++) Mouse(view, "OnMouseWheel", MouseButtons.None, middle, 120);
            Paint(osc);
            double zoomed = x.ActualMaximum;
            int count = osc.lineSeries[0].Points.Count;
            Assert.True(Ui.WaitFor(() => osc.lineSeries[0].Points.Count > count + 3));
            Assert.Equal(zoomed, Paint(osc).Model.Axes[0].ActualMaximum);
            // The zoomed maximum lies before the newest point, so the latest data is off screen.
            Assert.True(zoomed < osc.lineSeries[0].Points.Last().X);
            Press(osc, "uiSymbolButton_adaptive");
            // Adaptive on again: the next redraw fits the axis past the last point.
            Assert.True(Ui.WaitFor(() => x.ActualMaximum > osc.lineSeries[0].Points.Last().X));
            Stop(osc);

            // The measurement lines sit at a fraction of each axis; with fixed axes they keep their values.
            Press(osc, "uiSymbolButton_measurement");
            LineAnnotation y_1 = Ui.Field<LineAnnotation>(osc, "y_1");
            Axis y = Paint(osc).Model.Axes[1];
            // y_1 sits at 10% of the y range, compared to 6 decimal places.
            Assert.Equal(y.ActualMinimum + 0.1 * (y.ActualMaximum - y.ActualMinimum), y_1.Y, 6);
            for (int i = 0; i < 3; i++) Mouse(view, "OnMouseWheel", MouseButtons.None, middle, 120);
            Paint(osc);
            // Without fixed axes, y_1 follows the zoom and stays at 10% of the new range.
            Assert.Equal(y.ActualMinimum + 0.1 * (y.ActualMaximum - y.ActualMinimum), y_1.Y, 6);
            Press(osc, "uiSymbolButton_fixed");
            double kept = y_1.Y;
            // With fixed axes on, zooming out three notches leaves y_1's data value as it was.
            for (int i = 0; i < 3; i++) Mouse(view, "OnMouseWheel", MouseButtons.None, middle, -120);
            Paint(osc);
            Assert.Equal(kept, y_1.Y);
            Press(osc, "uiSymbolButton_measurement");

            // The cursor's position in data units is shown over the plot, and hidden when it leaves.
            Point p = new Point((int)view.Model.PlotArea.Left + 40, (int)view.Model.PlotArea.Top + 30);
            Cursor.Position = view.PointToScreen(p);
            Mouse(view, "OnMouseMove", MouseButtons.None, p);
            Label label = Ui.Field<Label>(osc, "labelXY");
            Match read_out = Regex.Match(label.Text, @"^X: (\S+) Y: (\S+)$");
            Assert.True(read_out.Success, label.Text);
            // The read-out matches the pixel changed back to data units, to 3 decimal places.
            Assert.Equal(x.InverseTransform(p.X), double.Parse(read_out.Groups[1].Value), 3);
            Assert.Equal(y.InverseTransform(p.Y), double.Parse(read_out.Groups[2].Value), 3);
            Assert.True(label.Visible);
            // OnMouseLeave is invoked by reflection, as for the other mouse events.
            typeof(Control).GetMethod("OnMouseLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { EventArgs.Empty });
            Assert.False(label.Visible);
        }

        [Fact]
        public void Measurement_window_shows_the_values_between_the_cursors()
        {
            drive = new Drive(Port, TcpPort, "--set", "0x7000=1500");
            MainForm main = App.StartMain();
            Connect(main);
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00");
            Run(osc, 20, 0);
            Stop(osc);
            Press(osc, "uiSymbolButton_measurement");
            Assert.True(cf.form_measurement.Visible);
            Axis y = Paint(osc).Model.Axes[1];
            // The horizontal lines go to the edges of the y axis, so every value of the flat curve
            // lies between them.
            Drag(osc, "y_1", y.ActualMinimum);
            Drag(osc, "y_2", y.ActualMaximum);
            // x_2 goes to the right end of the x axis. The count below takes points from x_1 to
            // x_2, both ends included.
            Drag(osc, "x_2", Ui.Field<PlotView>(osc, "plotView").Model.Axes[0].ActualMaximum);

            double x1 = Ui.Field<LineAnnotation>(osc, "x_1").X, x2 = Ui.Field<LineAnnotation>(osc, "x_2").X;
            int inside = osc.lineSeries[0].Points.Count(p => p.X >= x1 && p.X <= x2);
            string text = cf.form_measurement.ls_label[0].Text;
            Assert.StartsWith(Text("channel_address") + "1: 运行频率", text);
            // Every point is 15, so the maximum and minimum are both 15 and the range is 0.
            Assert.Contains(Text("os_max_value") + ":15 " + Text("os_min_value") + ":15 " + Text("os_range_value") + ":0", text);
            Assert.EndsWith(Text("os_count") + ":" + inside, text);

            Press(osc, "uiSymbolButton_measurement");
            Assert.False(cf.form_measurement.Visible);
        }

        [Fact]
        public void Rule_values_are_scaled_by_the_dot_position_and_signed_and_other_replies_are_not_drawn()
        {
            // 0xFFF6 read as a signed 16-bit value is -10, which scales by 0.1 to -1. 5400 × 0.1
            // is 540, and 1234 × 0.01 is 12.34.
            drive = new Drive(Port, TcpPort, "--set", "0x7000=1234", "--set", "0x7002=5400", "--set", "0x7006=0xFFF6");
            MainForm main = App.StartMain();
            Connect(main);
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00", "D0.02", "D0.06");
            // Each channel's scale factor, keyed by channel index.
            Assert.Equal(new[] { 0.01f, 0.1f, 0.1f }, new[] { "0", "1", "2" }.Select(k => cf.MyProject.Form_os_Setting.dict_aj_rate[k]));
            Run(osc, 2, 0, 1, 2);
            Stop(osc);
            Assert.Equal(12.34, osc.lineSeries[0].Points.Last().Y);
            Assert.Equal(540, osc.lineSeries[1].Points.Last().Y);
            Assert.Equal(-1, osc.lineSeries[2].Points.Last().Y);

            // A reply for no channel's register, and an exception reply, add no point.
            MyProject mp = cf.MyProject;
            int count = osc.lineSeries.Sum(s => s.Points.Count);
            // A correct reply, but for register 7001, which no channel watches.
            cf.CommManager.OsHandle(mp, cf.funcCom.create_com_cmd(mp, 3, "7001", "0001"), cf.funcCom.HandleSendMsg("01 03 02 00 05", true));
            // Function 0x83 is the Modbus exception reply to function 03, here with exception code
            // 02.
            cf.CommManager.OsHandle(mp, cf.funcCom.create_com_cmd(mp, 3, "7000", "0001"), cf.funcCom.HandleSendMsg("01 83 02", true));
            Assert.Equal(count, osc.lineSeries.Sum(s => s.Points.Count));
        }

        [Fact]
        public void Rule_csv_rows_are_time_value_channel_name_and_a_channel_without_a_name_writes_nothing()
        {
            MainForm main = App.StartMain();
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00", "D0.04");
            MyProject mp = cf.MyProject;
            // Each recorded row is channel, time, value: channel 1 at 0.5 s with 2.5.
            mp.oscilloscope.Add(new List<double> { 1, 0.5, 2.5 });
            mp.oscilloscope.Add(new List<double> { 0, 0.75, -12.25 });
            string path = Path.Combine(Path.GetTempPath(), "osc_rule.csv");
            File.Delete(path);
            osc.ExportCSV(path, false);
            // Rows come out in the order they were recorded, each as time,value,channel,name;
            // Skip(1) drops the header.
            Assert.Equal(new[] { "0.5,2.5,1,输出电流", "0.75,-12.25,0,运行频率" }, File.ReadAllLines(path).Skip(1));

            File.Delete(path);
            // Channel 3 has no parameter in this setup, so it has no name.
            mp.oscilloscope.Add(new List<double> { 3, 1, 1 });
            // With this row present, the export shows messageBox_info_10 and writes no file.
            Assert.Equal(Text("messageBox_info_10"), Ui.MessageOk(() => osc.ExportCSV(path, true)));
            Assert.False(File.Exists(path));
        }

        [Fact]
        public void Rule_measurement_counts_the_points_inside_the_cursors_of_each_shown_channel()
        {
            MainForm main = App.StartMain();
            Form_oscilloscope osc = Open(main);
            Setup(osc, "D0.00", "D0.04", "D0.02");
            // Series 0 values 1, 5, 3, 9 and 2 at times 0 to 4.
            osc.lineSeries[0].Points.AddRange(new[] { new DataPoint(0, 1), new DataPoint(1, 5), new DataPoint(2, 3), new DataPoint(3, 9), new DataPoint(4, 2) });
            osc.lineSeries[1].Points.AddRange(new[] { new DataPoint(0, 20), new DataPoint(4, 20) });
            osc.lineSeries[2].Points.AddRange(new[] { new DataPoint(1, 4), new DataPoint(2, 4) });
            // Hides series 2, so its label stays empty.
            Press(osc, "uiSwitch_channel_3");
            Press(osc, "uiSymbolButton_measurement");
            // Set beforehand, so the check below shows the label is rewritten to empty, not just
            // left alone.
            cf.form_measurement.ls_label[1].Text = "old";
            Drag(osc, "x_1", 0.5);
            // Between 0.5 and 3.5 the points are (1,5), (2,3) and (3,9). Bounded to 2.5..8, the 9
            // drops out, which leaves times 1 to 2 and values 5 and 3: range 2, count 2.
            Drag(osc, "x_2", 3.5);
            // Dragged past each other, the two horizontal lines still bound 2.5..8.
            Drag(osc, "y_1", 8);
            Drag(osc, "y_2", 2.5);
            string text = cf.form_measurement.ls_label[0].Text;
            Assert.Contains(Text("start_time_s") + ":1s " + Text("end_time_s") + ":2s " + Text("range_time") + ":1s", text);
            Assert.Contains(Text("os_max_value") + ":5 " + Text("os_min_value") + ":3 " + Text("os_range_value") + ":2", text);
            Assert.EndsWith(Text("os_count") + ":2", text);
            // Series 1's two points are 20, outside 2.5..8, so its label is empty.
            Assert.Equal("", cf.form_measurement.ls_label[1].Text);
            Assert.Equal("", cf.form_measurement.ls_label[2].Text);

            // While the oscilloscope runs, the read-out is left as it is.
            Press(osc, "button_start");
            Drag(osc, "x_2", 4.2);
            Assert.EndsWith(Text("os_count") + ":2", cf.form_measurement.ls_label[0].Text);
            Press(osc, "button_stop");
        }
    }
}
