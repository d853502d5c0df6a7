/*
 * Runs the application against a simulated drive and checks how edits, CSV import and export,
 * control-panel commands, axis switching and password protection reach the drive's registers or
 * the cached values. Tests that edit first open an area with OpenArea, so its codes have been read
 * before anything is changed. They then act through the UI and poll registers, grid cells or
 * messages until the expected result shows. Edit handles the single edit dialog, while Answering
 * answers every form that pops up through AnswerFile or AnswerMessage. Dispose ends the serial
 * link after every test, so no connection carries over.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using workStation2.CommonField;

using static workStation2.Tests.App;
namespace workStation2.Tests
{
    /// <summary>
    /// Writing to the simulated drive and the rules the writes rest on.
    /// </summary>
    public class WriteTests : IDisposable
    {
        /// <summary>
        /// The ports come from SerialLinkTests, so every simulated drive here listens where the
        /// connection helpers there expect it.
        /// </summary>
        const string Port = SerialLinkTests.Port;
        const int TcpPort = SerialLinkTests.TcpPort;

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so the link is
        /// ended even when an assertion fails midway.
        /// </summary>
        public void Dispose() => SerialLinkTests.EndLink();

        /// <summary>
        /// Reads one register and keeps only its first word. 32-bit values are checked as two
        /// calls, low word at the lower address.
        /// </summary>
        static int Reg(Drive drive, int address) => drive.Read(address)[0];

        /// <summary>
        /// Double-clicks the code's value cell, enters value in the edit dialog and presses OK.
        /// Returns the message shown then (null when none); opened tells whether the dialog came up.
        /// </summary>
        static string Edit(string code, string value, out bool opened)
        {
            // The flag goes through a local because a C# lambda cannot assign an out parameter
            // directly.
            bool shown = false;
            string message = Ui.MessageOk(() => shown = App.EditValue(code, value));
            opened = shown;
            return message;
        }

        /// <summary>
        /// Fails the test when the dialog never opened. Tests that expect the edit to be refused
        /// before any dialog use the three-argument form.
        /// </summary>
        static string Edit(string code, string value)
        {
            string message = Edit(code, value, out bool opened);
            Assert.True(opened);
            return message;
        }

        /// <summary>The project database's change history rows, as "code value old".</summary>
        static List<string> History(MyProject mp)
        {
            // Each row joins the code, the new value and the old value with spaces. For example,
            // the first edit of P0.04 from 0 to 45.5 gives "P0.04 45.5 0".
            var rows = new List<string>();
            using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + mp.DbPath))
            {
                connection.Open();
                using (var cmd = new Mono.Data.Sqlite.SqliteCommand("SELECT FunctNo, Value, OldValue FROM changeDb", connection))
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read()) rows.Add(reader[0] + " " + reader[1] + " " + reader[2]);
            }
            return rows;
        }

        /// <summary>Opens the area from the tree and waits until its codes have been read.</summary>
        static void OpenArea(MainForm main, string area)
        {
            App.ClickNode(main, App.Node(area));
            // Editing before both collections are empty could race the area's initial reads, so
            // the wait covers the pending progress entries and the fast command queue.
            Assert.True(Ui.WaitFor(() => cf.dict_progress_base_value.Count == 0 && cf.MyProject.FastCmd.Count == 0));
        }

        /// <summary>
        /// Runs body and then pumps messages until until holds; every form that becomes visible
        /// meanwhile is handed to answer once (modal dialogs included).
        /// </summary>
        static void Answering(Action<Form> answer, Action body, Func<bool> until, int ms = 15000)
        {
            // The set makes each form get answered once, however many ticks see it still open.
            var seen = new HashSet<Form>();
            // The timer's ticks keep firing while a modal dialog runs its own message loop, so
            // dialogs opened inside body are answered too.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The list is a snapshot, because answering a form can close it and change
                // OpenForms during enumeration.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                    if (seen.Add(form)) answer(form);
            };
            timer.Start();
            try
            {
                body();
                // until is polled for at most ms milliseconds, and the timer is stopped in finally
                // so no later test gets its forms answered.
                Assert.True(Ui.WaitFor(until, ms));
            }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>Mono's file dialog: types path as the file name and presses Open/Save.</summary>
        static bool AnswerFile(Form form, string path)
        {
            // Any other form returns false, which lets the caller offer it to AnswerMessage
            // instead.
            if (form.GetType().FullName != "System.Windows.Forms.CommonDialog+DialogForm") return false;
            // The dialog form holds its FileDialog in a private "owner" field. Filling the file
            // name box and invoking the private open/save handler acts like typing a path and
            // pressing the button.
            object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, new object[] { null, EventArgs.Empty });
            return true;
        }

        /// <summary>A message box: its text is kept and OK pressed.</summary>
        static bool AnswerMessage(Form form, List<string> messages)
        {
            if (!(form is Base.BaseMessageBox box)) return false;
            // The text is recorded before OK is pressed, so callers can compare the whole sequence
            // of messages afterwards.
            messages.Add(box.label_message.Text);
            Ui.Click(box.button_ok);
            return true;
        }

        [Fact]
        public void Edit_writes_16_and_32_bit_values_checks_the_range_and_logs_the_change()
        {
            using (var drive = new Drive(Port, TcpPort))
            {
                MainForm main = SerialLinkTests.StartConnected();
                OpenArea(main, "P0");
                // P0.04 has two decimals, so 45.5 is stored as 45.5 × 100 = 4550 in register
                // 0xF004.
                Assert.Null(Edit("P0.04", "45.5"));
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF004) == 4550));
                Assert.Equal("45.5", App.Column("now_value")[App.Row("P0.04")]);
                Assert.Contains("P0.04 45.5 0", History(cf.MyProject));

                // 700 is above P0.04's 600.00 maximum, so the warning comes back and the register
                // keeps 4550, as checked below.
                Assert.Equal(Text("message_funcArea_warn4"), Edit("P0.04", "700"));
                Assert.Null(Edit("P0.21", "100000"));
                // 100000 is 0x186A0: the low word 0x86A0 goes to 0xF015 and the high word 1 to
                // 0xF016.
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF015) == 0x86A0 && Reg(drive, 0xF016) == 1));
                // A Modbus write-multiple-registers frame: station 01, function 10, start F015,
                // two registers, four data bytes, low word first.
                Assert.True(drive.Logged("rx 01 10 F0 15 00 02 04 86 A0 00 01"));
                Assert.Equal(4550, Reg(drive, 0xF004));

                // Disconnected, a normal user is refused; level 3 changes the cached value only.
                SerialLinkTests.ConnectButton(false);
                Assert.Equal(Text("messageBox_info_16"), Edit("P0.04", "20"));
                cf.funcBase.SetUserLevel(bc.level_super_admin);
                Assert.Null(Edit("P0.04", "20"));
                // The cached value is 20 scaled by two decimals, while the drive register stays at
                // 4550.
                Assert.Equal("2000", cf.funcBase.GetDeviceAddressValue(cf.MyProject, "F004"));
                Assert.Equal(4550, Reg(drive, 0xF004));
            }
        }

        [Fact]
        public void A_stop_write_code_is_not_edited_while_the_drive_runs()
        {
            // Presetting 0x3000 to 1 makes the app see the drive as running.
            using (var drive = new Drive(Port, TcpPort, "--set", "0x3000=1"))
            {
                MainForm main = SerialLinkTests.StartConnected();
                OpenArea(main, "P0");
                Assert.True(Ui.WaitFor(() => cf.funcBase.CheckRunState()));
                // While running, the dialog does not even open for this code, so the helper that
                // asserts the opening cannot be used.
                Edit("P0.03", "55", out bool opened);
                Assert.False(opened);
                // Writing 3 to 0x3000 leaves the running state, and once CheckRunState turns false
                // the same edit goes through as 55 × 100 = 5500.
                drive.Write(0x3000, 3);
                Assert.True(Ui.WaitFor(() => !cf.funcBase.CheckRunState()));
                Assert.Null(Edit("P0.03", "55"));
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF003) == 5500));
            }
        }

        [Fact]
        public void Refresh_reads_the_area_again()
        {
            using (var drive = new Drive(Port, TcpPort, "--set", "0xF004=4000"))
            {
                MainForm main = SerialLinkTests.StartConnected();
                OpenArea(main, "P0");
                // 0xF004 = 4000 with two decimals shows as "40.00". After the drive alone changes
                // to 3000, only the refresh shows "30.00".
                Assert.True(Ui.WaitFor(() => App.Column("now_value")[App.Row("P0.04")] == "40.00"));
                drive.Write(0xF004, 3000);
                Ui.Click(cf.form_func_area.uiButton_refresh);
                Assert.True(Ui.WaitFor(() => App.Column("now_value")[App.Row("P0.04")] == "30.00"));
            }
        }

        [Fact]
        public void Control_panel_runs_stops_sets_the_frequency_and_resets()
        {
            using (var drive = new Drive(Port, TcpPort))
            {
                MainForm main = SerialLinkTests.StartConnected();
                Ui.Click(main.uiSymbolButton_control_panel);
                Form_communication panel = cf.form_communication;
                Ui.Click(Ui.Field<Sunny.UI.UISymbolButton>(panel, "button1"));
                // The first button writes 1 to 0x2000. The second writes 6, and the info box then
                // shows the deceleration-shutdown text.
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x2000) == 1));
                Ui.Click(Ui.Field<Sunny.UI.UISymbolButton>(panel, "button6"));
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x2000) == 6));
                Assert.Contains(Text("deceleration_shutdown"), Ui.Field<RichTextBox>(panel, "richTextBox_show_info").Text);

                NumericUpDown percent = Ui.Field<NumericUpDown>(panel, "numericUpDown_tab2_set");
                // The percentage is written with two decimals scaled away: 50.25 gives 5025 in
                // 0x1000.
                percent.Value = 50.25m;
                Ui.Click(panel.uiButton_setting);
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x1000) == 5025));
                // The box's top is 100 %, the track bar's end.
                percent.Value = percent.Maximum;
                Ui.Click(panel.uiButton_setting);
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x1000) == 10000));

                // The factory-reset button ends with 1 written to 0xF019.
                Ui.Click(Ui.Field<Sunny.UI.UISymbolButton>(panel, "uiSymbolButton_recover_factory_setting"));
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF019) == 1));

                // Disconnected, a command only logs the not-connected message.
                SerialLinkTests.ConnectButton(false);
                Ui.Click(Ui.Field<Sunny.UI.UISymbolButton>(panel, "button1"));
                Assert.EndsWith(Text("messageBox_info_16") + "\n", Ui.Field<RichTextBox>(panel, "richTextBox_show_info").Text);
                // The refused command left 0x2000 at the 6 written before disconnecting.
                Assert.Equal(6, Reg(drive, 0x2000));
            }
        }

        [Fact]
        public void Import_writes_the_rows_of_a_parameter_csv_and_refuses_a_bad_row()
        {
            using (var drive = new Drive(Port, TcpPort))
            {
                MainForm main = SerialLinkTests.StartConnected();
                OpenArea(main, "P0");
                string path = Path.Combine(App.Root, "import_test.csv");
                // Six rows: two plain valid codes, a 32-bit code, a value above its maximum, an
                // unknown code without 0x, and a raw 0xF021 address.
                File.WriteAllText(path, "功能码,名称,当前值,小数点,默认值,最大值,最小值,特殊组,\n"
                    + "P0.04,上限频率,45.50,2,50.00,600.00,0.00,\n"
                    + "P1.02,电机额定电压,400,0,380,2000,1,\n"
                    + "P0.21,设定计数值,100000,0,1000,1000000,1,\n"
                    + "P0.05,下限频率,700.00,2,0.00,600.00,0.00,\n"
                    + "F020,,7,0,,,,\n"
                    + "0xF021,,-5,0,,,,\n");
                var messages = new List<string>();
                // Every popup is first tried as the file dialog and otherwise treated as a message
                // box. The wait ends when the first two rows have reached the drive and the final
                // message has appeared.
                Answering(form => { if (!AnswerFile(form, path)) AnswerMessage(form, messages); },
                    () => Ui.Click(cf.form_func_area.uiButton_import_params),
                    () => Reg(drive, 0xF004) == 4550 && Reg(drive, 0xF102) == 400 && messages.Contains(Text("messageBox_info_20")));
                // The 32-bit code is written whole, both words.
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF015) == 0x86A0 && Reg(drive, 0xF016) == 1));
                // An unknown code without 0x is refused like a value out of range; a raw address
                // takes a negative value as its two's complement.
                Assert.Equal(new[] { "P0.05 " + Text("now_value") + ": 700.00 " + Text("message_funcArea_warn4"),
                    "F020 " + Text("now_value") + ": 7 " + Text("message_funcArea_warn4"), Text("messageBox_info_22"), Text("messageBox_info_20") }, messages);
                // The refused P0.05 row of 700.00 left its register untouched.
                Assert.Equal(0, Reg(drive, 0xF005));
                // -5 as a 16-bit two's complement is 0x10000 - 5 = 0xFFFB.
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF021) == 0xFFFB));
                // F020 was refused, so nothing reached 0xF020.
                Assert.Equal(0, Reg(drive, 0xF020));
            }
        }

        [Fact]
        public void Export_reads_the_chosen_areas_and_saves_them_as_csv()
        {
            // The presets give the export known values: 4000 shows as 40.00, and 0x86A0 with high
            // word 1 is 100000.
            using (var drive = new Drive(Port, TcpPort, "--set", "0xF004=4000", "--set", "0xF102=380", "--set", "0xF015=0x86A0", "--set", "0xF016=1"))
            {
                MainForm main = SerialLinkTests.StartConnected();
                OpenArea(main, "P0");
                string path = Path.Combine(App.Root, "export_test.csv");
                // Deleting first makes sure the lines read later come from this export and not
                // from an earlier run.
                File.Delete(path);
                var messages = new List<string>();
                Answering(form =>
                {
                    // The area selection grid comes before the save dialog. Its first cell is the
                    // tick box and its second the area's label.
                    if (form is Base.BaseDataGridView grid)
                    {
                        // P0 (the open area) is ticked; tick P1 too.
                        grid.dataGridView1.Rows.Cast<DataGridViewRow>().First(r => r.Cells[1].Value.ToString().StartsWith("P1 ")).Cells[0].Value = true;
                        Ui.Click(grid.button_ok);
                    }
                    else if (!AnswerFile(form, path)) AnswerMessage(form, messages);
                }, () => Ui.Click(cf.form_func_area.uiButton_export_params), () => messages.Contains(Text("messageBox_info_9")));
                string[] lines = File.ReadAllLines(path);
                Assert.Equal("功能码,名称,当前值,小数点,默认值,最大值,最小值,特殊组,", lines[0]);
                Assert.Contains("P0.04,上限频率,40.00,2,50.00,600.00,0.00,", lines);
                Assert.Contains("P1.02,电机额定电压,380,0,380,2000,1,", lines);
                Assert.Contains("P0.21,设定计数值,100000,0,1000,1000000,1,", lines);
                // Only the ticked areas P0 and P1 appear, with no D0 or PF rows.
                Assert.DoesNotContain(lines, l => l.StartsWith("D0.") || l.StartsWith("PF."));
            }
        }

        [Fact]
        public void Bldc_saves_to_eeprom_and_switches_its_station()
        {
            using (var drive = new Drive(Port, TcpPort))
            {
                MainForm main = SerialLinkTests.StartConnected(4, model: "BL3D");
                OpenArea(main, "P0");
                Ui.Click(cf.form_func_area.uiButton_save_params);
                // For this model, saving writes 1 to register 0x0010.
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x0010) == 1));

                Assert.Equal(4, cf.form_func_area.uiComboBox_now_axis.Items.Count);
                // The count taken before switching lets Logged match only requests sent after the
                // switch.
                int before = drive.Lines.Count;
                cf.form_func_area.uiComboBox_now_axis.SelectedIndex = 1;
                // The station follows the selected index plus one, as two digits. Index 1 gives
                // "02" and the next read, function 03 from 0x2100, goes to station 02.
                Assert.Equal("02", cf.MyProject.Station);
                Assert.True(Ui.WaitFor(() => drive.Logged("rx 02 03 21 00", before)));
            }

            // In English the group offers the same model, with the English tables.
            SerialLinkTests.EndLink();
            // The English start runs without a drive. Index 2 gives station "03" here.
            MainForm english = App.StartMain(4, "English", model: "BL3D");
            App.ClickNode(english, App.Node("P0"));
            Assert.Contains("Maximum speed", App.Column("name"));
            Assert.Equal(4, cf.form_func_area.uiComboBox_now_axis.Items.Count);
            cf.form_func_area.uiComboBox_now_axis.SelectedIndex = 2;
            Assert.Equal("03", cf.MyProject.Station);
        }

        [Fact]
        public void T800_switches_axis_and_assigns_axes_from_the_rectifier()
        {
            using (var drive = new Drive(Port, TcpPort))
            {
                MainForm main = SerialLinkTests.StartConnected(3);
                OpenArea(main, "P0");
                var axis = cf.form_func_area.uiComboBox_now_axis;
                // This model starts on index 1. Selecting index 2 writes 2 to 0x2011 and sets
                // T800Axis to 2.
                Assert.Equal(1, axis.SelectedIndex);
                axis.SelectedIndex = 2;
                // The next switch clears the fast queue: the exchange under way ends first.
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x2011) == 2 && cf.MyProject.FastCmd.Count == 0));
                Assert.Equal(2, cf.MyProject.T800Axis);

                // Auto-assign is refused on an inverter axis, then sent from the rectifier.
                Assert.Equal(Text("message_funcArea_warn1"), Ui.MessageOk(() => Ui.Click(cf.form_func_area.uiButton_auto_axis)));
                // Index 0 writes 0 to 0x2011, switches the device type to the rectifier and
                // reloads the tree. Only then does auto-assign show its message and write 0x0EB8
                // to 0x1F06.
                axis.SelectedIndex = 0;
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x2011) == 0 && cf.MyProject.FastCmd.Count == 0));
                Assert.Equal(Text("T800_rectification"), cf.MyProject.DeviceType);
                Assert.True(Ui.WaitFor(() => cf.MyProject.TreeNode.Nodes[0].Nodes.Count > 0));
                Assert.Equal(Text("messageBox_info_34"), Ui.MessageOk(() => Ui.Click(cf.form_func_area.uiButton_auto_axis)));
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x1F06) == 0x0EB8));
            }
        }

        [Fact]
        public void Search_lists_the_axes_that_answer_on_the_project_port()
        {
            using (var drive = new Drive(Port, TcpPort, "--axes", "3"))
            {
                MainForm main = SerialLinkTests.StartConnected(3);
                // The search wants the project's port closed.
                SerialLinkTests.ConnectButton(false);
                var messages = new List<string>();
                // The until check is true at once, so the wait ends as soon as the search returns.
                // The message has been collected by then.
                Answering(form => AnswerMessage(form, messages), () => Ui.Click(cf.form_func_area.uiButton_search_enable_axis), () => true);
                Assert.Equal(new[] { Text("messageBox_info_2") }, messages);
                // A function 06 single-register write of 0x0010 to 0x2011 shows the search used
                // the port directly.
                Assert.True(drive.Logged("RTU rx 01 06 20 11 00 10"));
                // Axes 0-2 answered: the rectifier and one entry per answer, the rectifier selected.
                var axis = cf.form_func_area.uiComboBox_now_axis;
                Assert.Equal(new[] { Text("rectification"), Text("inversion") + "1", Text("inversion") + "2", Text("inversion") + "3" },
                    axis.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(0, axis.SelectedIndex);
                // The search leaves the project's port closed.
                Assert.False(cf.MyProject.SerialPort.IsOpen);
            }
        }

        /// <summary>The main window's password-protect button answered with password.</summary>
        static string PasswordProtect(MainForm main, string password)
        {
            // The nested answer enters the password into the check-user form that the button
            // opens. The outer call returns the message shown afterwards, null when none.
            return Ui.MessageOk(() => Ui.Answer<Form_checkUser>(check => MainWindowTests.EnterPassword(check, password),
                () => Ui.Click(main.uiSymbolButton_password_protect)));
        }

        [Fact]
        public void Password_protect_needs_the_level_2_password_and_lifts_protection()
        {
            // This company starts protected, so the PF area is left out of the tree.
            MainForm main = App.StartMain(0, "Chinese", "DRAVEVIO");
            var company = cf.User.company_object;
            Assert.True(company.enable_password_protected);
            Assert.DoesNotContain(cf.TreeView.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("PF"));
            // A wrong password shows a message and the protection stays on.
            Assert.NotNull(PasswordProtect(main, "0"));
            Assert.True(company.enable_password_protected);

            // The level-2 password lifts protection, adds PF to the tree and raises the user to
            // admin level.
            Assert.Null(PasswordProtect(main, company.password_level2));
            Assert.False(company.enable_password_protected);
            Assert.Contains(cf.TreeView.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("PF"));
            App.ClickNode(main, App.Node("PF"));
            Assert.Contains("PF.02", App.Column("function_code"));

            Assert.Equal(bc.level_admin, cf.User.level);

            // After ProtectedTime the protection is back, PF is hidden again and the level is User.
            int seconds = new C_DRAVEVIO.Config_DRAVEVIO().ProtectedTime;
            // Five seconds are added to ProtectedTime as a margin for the timer that restores
            // protection.
            Assert.True(Ui.WaitFor(() => company.enable_password_protected, seconds * 1000 + 5000));
            Assert.True(Ui.WaitFor(() => !cf.TreeView.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Any(n => n.Text.StartsWith("PF"))));
            Assert.Equal(bc.level_user, cf.User.level);
            Assert.Equal(Text("regular_user"), main.label_user_level.Text);
        }

        [Fact]
        public void Factory_test_tab_runs_the_drive_and_exports_the_record()
        {
            // 0x7004 = 250 with two decimals is the "2.50" current checked below.
            using (var drive = new Drive(Port, TcpPort, "--set", "0x7004=250"))
            {
                MainForm main = SerialLinkTests.StartConnected(0, "DRAVEVIO");
                // Protection off (the password lifts it for a while).
                cf.User.company_object.enable_password_protected = false;
                Ui.Click(main.uiSymbolButton_control_panel);
                TabControl tabs = Ui.Field<TabControl>(cf.form_communication, "tabControl");
                Assert.True(tabs.TabPages.ContainsKey("tabPage_dravevio_test"));
                // For this company the tabs show the test page but not the self-learn page.
                Assert.False(tabs.TabPages.ContainsKey("tabPage_self_learn"));

                var test = cf.form_dravevio_test;
                Ui.Field<TextBox>(test, "textBox_bill_number").Text = "B1";
                Ui.Field<TextBox>(test, "textBox_production_number").Text = "N1";
                Ui.Click(Ui.Field<Button>(test, "button_start"));
                Assert.True(Ui.WaitFor(() => Reg(drive, 0x2000) == 1));
                // Opening D0 makes its codes be read, which brings 0x7004 into the label.
                OpenArea(main, "D0");
                string path = Path.Combine(App.Root, "factory_test.csv");
                File.Delete(path);
                var messages = new List<string>();
                Answering(form => { if (!AnswerFile(form, path)) AnswerMessage(form, messages); },
                    () => Ui.Click(Ui.Field<Button>(test, "button_finish")), () => messages.Count > 0);
                Assert.Equal(6, Reg(drive, 0x2000));
                Assert.Equal("2.50", Ui.Field<Label>(test, "label_current").Text);
                Assert.Equal(new[] { Text("messageBox_info_9") }, messages);
                // The header row has two empty trailing fields, and the data row has the bill
                // number, the production number and the current.
                Assert.Equal(new[] { Text("bill_number") + "," + Text("production_number") + "," + Text("current_e") + ",,", "B1,N1,2.50" }, File.ReadAllLines(path));
            }
        }

        [Fact]
        public void Csv_export_writes_the_columns_import_reads_and_a_short_row_fails_the_import()
        {
            MainForm main = App.StartMain();
            MyProject mp = cf.MyProject;
            // No drive is connected, so these values only go into the cache that the export reads.
            cf.funcBase.SetDeviceAddressValue(mp, "F004", "4550");
            cf.funcBase.SetDeviceAddressValue(mp, "7000", "1234");
            string path = Path.Combine(App.Root, "columns_test.csv");
            Assert.Equal(Text("messageBox_info_9"), Ui.MessageOk(() => cf.funcBase.ExportCSV(cf.form_func_area.dataGridView1, path, new List<string> { "P0", "D0" })));
            string[] lines = File.ReadAllLines(path);
            // Eight named columns plus the empty field after the trailing comma give 9.
            Assert.Equal(9, lines[0].Split(',').Length);
            Assert.Contains("P0.04,上限频率,45.50,2,50.00,600.00,0.00,", lines);
            // Read-only monitor codes are not exported; they could not be imported.
            Assert.DoesNotContain(lines, l => l.StartsWith("D0."));

            // Four fields are too few for a row, so the import stops with info_21.
            File.WriteAllText(path, lines[0] + "\nP0.04,上限频率,45.50,2\n");
            Assert.Equal(Text("messageBox_info_21"), Ui.MessageOk(() => cf.funcBase.ImportCSV(cf.form_func_area.dataGridView1, path)));
            File.WriteAllText(path, lines[0] + "\nP0.04,上限频率,45.50,2,50.00,600.00,0.00,\n");
            // A complete row passes parsing but is refused with the not-connected message that a
            // disconnected edit also shows.
            Assert.Equal(Text("messageBox_info_16"), Ui.MessageOk(() => cf.funcBase.ImportCSV(cf.form_func_area.dataGridView1, path)));
        }

        [Fact]
        public void Signed_16_bit_and_32_bit_values_are_written_as_the_drive_stores_them()
        {
            using (var drive = new Drive(Port, TcpPort))
            {
                // SV200: P0.06 speed command is signed, P0.02 gear numerator has 32 bits.
                MainForm main = SerialLinkTests.StartConnected(1);
                OpenArea(main, "P0");
                // -100 is stored as 0x10000 - 100 = 0xFF9C.
                Assert.Null(Edit("P0.06", "-100"));
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF006) == 0xFF9C));
                Assert.Null(Edit("P0.02", "70000"));
                // 70000 is 0x11170: 0x1170 goes to 0xF002 and 1 to 0xF003.
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF002) == 0x1170 && Reg(drive, 0xF003) == 1));
                Ui.Click(cf.form_func_area.uiButton_refresh);
                // After the refresh both values read back as entered, so the sign and the high
                // word survive the round trip.
                Assert.True(Ui.WaitFor(() => App.Column("now_value")[App.Row("P0.06")] == "-100" && App.Column("now_value")[App.Row("P0.02")] == "70000"));
                // Nine digits are written as entered, not rounded to single precision.
                Assert.Null(Edit("P0.02", "123456789"));
                // 123456789 is 0x075BCD15. A single-precision float would hold 123456792
                // (0x075BCD18) instead, so 0xCD15 shows the exact value was written.
                Assert.True(Ui.WaitFor(() => Reg(drive, 0xF002) == 0xCD15 && Reg(drive, 0xF003) == 0x075B));
            }
        }

        [Fact]
        public void Range_and_protection_checks()
        {
            App.StartMain(0, "Chinese", "DRAVEVIO");
            MyProject mp = cf.MyProject;
            // The bounds are inclusive: 0 and 600.00 pass, while 600.01 and -1 fail.
            Assert.True(cf.funcBase.CheckValueIsLegal("P0.04", "0"));
            Assert.True(cf.funcBase.CheckValueIsLegal("P0.04", "600.00"));
            Assert.False(cf.funcBase.CheckValueIsLegal("P0.04", "600.01"));
            Assert.False(cf.funcBase.CheckValueIsLegal("P0.04", "-1"));
            // DRAVEVIO starts protected: P0.02's value 9 and the whole PF.02 are refused.
            Assert.True(cf.funcBase.FuncCodeValueIsProtected(mp, "P0.02", "9"));
            Assert.False(cf.funcBase.FuncCodeValueIsProtected(mp, "P0.02", "0"));
            Assert.True(cf.funcBase.FuncCodeIsProtected(mp, "PF.02"));
            Assert.True(cf.funcBase.FuncAreaIsProtected(mp, "PF"));
            // Turning the company flag off clears the value and code checks at once, without a
            // password.
            cf.User.company_object.enable_password_protected = false;
            Assert.False(cf.funcBase.FuncCodeValueIsProtected(mp, "P0.02", "9"));
            Assert.False(cf.funcBase.FuncCodeIsProtected(mp, "PF.02"));
        }
    }
}
