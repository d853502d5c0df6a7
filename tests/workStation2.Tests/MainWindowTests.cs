/*
 * Tests of the main window run with no device attached. Each test starts the program through
 * App.StartMain and drives its controls with the Ui helpers. It then checks the function tree, the
 * grid columns read through App.Column and App.Row, and the files under App.Root. Ui.Answer deals
 * with modal dialogs: its first delegate acts on the dialog once it is shown, and its second opens
 * it. The private helpers below use reflection to reach handlers that are not public and to read
 * the row objects of the list pages. Dispose calls App.Reset after every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using workStation2.CommonField;
using workStation2.CommonMethod;

using static workStation2.Tests.App;
namespace workStation2.Tests
{
    /// <summary>Projects, the function tree and the parameter tables, with no device.</summary>
    public class MainWindowTests : IDisposable
    {
        /// <summary>
        /// Runs after each test, whether it passed or failed, so that App.Reset clears what that
        /// test left behind before the next test starts.
        /// </summary>
        public void Dispose() => App.Reset();

        [Fact]
        public void Model_dialog_keeps_asking_until_a_model_is_chosen()
        {
            MainForm main = App.StartMain();
            Form_selectDev dialog = cf.form_select_dev;
            ComboBox types = Ui.Field<ComboBox>(dialog, "comboBox_device_type");
            bool kept_open = false;
            string message = null;
            // ShowDialog blocks until the dialog closes, so a model has to be chosen inside the
            // first delegate or the second one never returns.
            Ui.Answer<Form_selectDev>(shown =>
            {
                // With no model selected, the close is refused with a message, and kept_open
                // records that the dialog was still visible afterwards.
                types.SelectedIndex = -1;
                message = Ui.MessageOk(() => shown.Close());
                kept_open = shown.Visible;
                App.ChooseModel(shown, "T200");
            }, () => dialog.ShowDialog());
            // The refusal text is the localized string with a full stop added to the end.
            Assert.Equal(Text("please_choose_one_device") + ".", message);
            Assert.True(kept_open);
            Assert.Equal("T200", dialog.choose_device_type);
            // Only the type is chosen here, so the version that comes back is the dialog's first
            // one, 1.0.0.
            Assert.Equal("1.0.0", dialog.choose_device_version);
        }

        [Fact]
        public void First_start_creates_a_project_from_the_template_with_its_areas()
        {
            MainForm main = App.StartMain();
            // On first start the program creates the project folder InverterProject_1 under
            // IProject, holding project.db and config.ini.
            string dir = Path.Combine(App.Root, "IProject", "InverterProject_1");
            Assert.True(File.Exists(Path.Combine(dir, "project.db")));
            string config = File.ReadAllText(Path.Combine(dir, "config.ini"));
            Assert.Matches(@"DeviceSeries\s*=\s*INVERTER", config);
            Assert.Matches(@"DeviceType\s*=\s*T200", config);
            TreeNode project = cf.TreeView.Nodes[0];
            Assert.Equal("InverterProject_1", project.Text);
            // The project's first child holds the four areas, in template order.
            Assert.Equal(new[] { "P0 基本功能参数", "P1 电机参数", "PF 厂家参数", "D0 监视参数" },
                project.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            // The tree's New menu adds the next project, at the version chosen; the open one keeps its own.
            ContextMenuStrip menu = cf.TreeView.ContextMenuStrip;
            // The New menu opens the model dialog, and the version is set to 1.1.0 before OK is
            // clicked; the new project is numbered 2.
            Ui.Answer<Form_selectDev>(d =>
            {
                Ui.Field<ComboBox>(d, "comboBox_version").SelectedItem = "1.1.0";
                Ui.Click(d.uiButton_ok);
            }, () => App.Menu("menu_new_create").PerformClick());
            Assert.Matches(@"Version\s*=\s*1\.1\.0", File.ReadAllText(Path.Combine(App.Root, "IProject", "InverterProject_2", "config.ini")));
            Assert.Matches(@"Version\s*=\s*1\.0\.0", File.ReadAllText(Path.Combine(dir, "config.ini")));
            Assert.Equal(2, cf.TreeView.Nodes.Count);
            // Building the tree again keeps one click handler and one menu.
            var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component)
                .GetProperty("Events", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(cf.TreeView);
            object click = typeof(TreeView).GetField("NodeMouseClickEvent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            Assert.Single(events[click].GetInvocationList());
            Assert.Same(menu, cf.TreeView.ContextMenuStrip);
        }

        [Fact]
        public void Delete_archives_a_project_and_refuses_a_child_node()
        {
            MainForm main = App.StartMain();
            cf.TreeView.SelectedNode = App.Node("P0");
            // A child node cannot be deleted: the warning is shown and the project stays in the
            // tree.
            Assert.Equal(Text("tree_warn_1"), Ui.MessageOk(() => App.Menu("menu_delete").PerformClick()));
            Assert.Single(cf.TreeView.Nodes);

            cf.TreeView.SelectedNode = cf.TreeView.Nodes[0];
            // Deleting the project node moves its folder to OProject under a name that starts with
            // "InverterProject_1+", with config.ini kept inside.
            App.Menu("menu_delete").PerformClick();
            Assert.Empty(cf.TreeView.Nodes);
            Assert.False(Directory.Exists(Path.Combine(App.Root, "IProject", "InverterProject_1")));
            string archived = Directory.GetDirectories(Path.Combine(App.Root, "OProject")).Single();
            Assert.StartsWith("InverterProject_1+", Path.GetFileName(archived));
            Assert.True(File.Exists(Path.Combine(archived, "config.ini")));
        }

        [Fact]
        public void Expand_and_collapse_all_or_one_node()
        {
            MainForm main = App.StartMain();
            TreeNode project = cf.TreeView.Nodes[0];
            // Collapse and expand all act on the whole tree, while collapse and expand act only on
            // the selected node.
            App.Menu("menu_collapse_all").PerformClick();
            Assert.False(project.IsExpanded);
            App.Menu("menu_expand_all").PerformClick();
            Assert.True(project.Nodes[0].IsExpanded);
            cf.TreeView.SelectedNode = project.Nodes[0];
            App.Menu("menu_collapse").PerformClick();
            Assert.False(project.Nodes[0].IsExpanded);
            App.Menu("menu_expand").PerformClick();
            Assert.True(project.Nodes[0].IsExpanded);
        }

        [Fact]
        public void Area_lists_its_codes_and_the_manufacturer_area_needs_the_password()
        {
            MainForm main = App.StartMain();
            App.ClickNode(main, App.Node("P0"));
            // Columns are looked up by name and rows by function code, so the checks do not depend
            // on column order.
            Assert.Contains("P0.03", App.Column("function_code"));
            int row = App.Row("P0.03");
            Assert.Equal("最大频率", App.Column("name")[row]);
            Assert.Equal("50.00", App.Column("default_value")[row]);
            Assert.Equal("600.00", App.Column("max_value")[row]);
            // Nothing has been read from a device yet, so the current value shows as zero in the
            // code's format.
            Assert.Equal("0.00", App.Column("now_value")[row]);

            // Wrong password: the area stays closed.
            Ui.Answer<Form_checkUser>(check => EnterPassword(check, "0"), () =>
                Ui.MessageOk(() => App.ClickNode(main, App.Node("PF"))));
            Assert.DoesNotContain("PF.00", App.Column("function_code"));
            // The level-2 password opens it and raises the user level.
            Ui.Answer<Form_checkUser>(check => EnterPassword(check, cf.User.company_object.password_level2), () => App.ClickNode(main, App.Node("PF")));
            Assert.Contains("PF.00", App.Column("function_code"));
            Assert.Equal(bc.level_admin, cf.User.level);
        }

        /// <summary>
        /// Looks the method up by name among public and non-public instance methods, so private
        /// handlers such as Form_Closing can be called.
        /// </summary>
        static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(owner, args);
        }

        /// <summary>
        /// Calls a grid handler as a click would, with the function area as sender; column 0
        /// toggles the focus mark, as the focus test shows.
        /// </summary>
        static void CellClick(string handler, int column, int row) =>
            Invoke(cf.form_func_area, handler, cf.form_func_area, new DataGridViewCellEventArgs(column, row));

        /// <summary>The list shown for a tree view node (a Form_baseFunc2 page), as the row objects.</summary>
        static object[] ListView(MainForm main, string node_key)
        {
            // The node key is passed through Text, since the tree shows localized names. The
            // selected tab holds the Form_baseFunc2 as the first child of its first child.
            App.ClickNode(main, App.Node(Text(node_key)));
            TabPage page = Ui.Field<TabControl>(cf.form_func_area, "tabControl").SelectedTab;
            var view = (Form_baseFunc2)page.Controls[0].Controls[0];
            return view.objectListView1.Items.Cast<BrightIdeasSoftware.OLVListItem>().Select(i => i.RowObject).ToArray();
        }

        /// <summary>
        /// Tries a public field first and then a property; it gives null when neither exists or the
        /// value is null.
        /// </summary>
        static string Aspect(object row, string name) => row.GetType().GetField(name)?.GetValue(row)?.ToString() ?? row.GetType().GetProperty(name)?.GetValue(row)?.ToString();

        [Fact]
        public void Focus_box_adds_and_removes_a_code_in_the_focus_view_and_project_db()
        {
            MainForm main = App.StartMain();
            App.ClickNode(main, App.Node("P0"));
            // The first click on the focus cell adds P0.03 both to the care list in project.db and
            // to the focus page, and the second click removes it from both.
            CellClick("dataGridView1_CellClick", 0, App.Row("P0.03"));
            Assert.Contains("P0.03", cf.sql_manager.LoadCareDb(cf.MyProject.DbPath));
            Assert.Contains(ListView(main, "focus_func_code"), r => Aspect(r, "id") == "P0.03");

            App.ClickNode(main, App.Node("P0"));
            CellClick("dataGridView1_CellClick", 0, App.Row("P0.03"));
            Assert.DoesNotContain("P0.03", cf.sql_manager.LoadCareDb(cf.MyProject.DbPath));
            Assert.DoesNotContain(ListView(main, "focus_func_code"), r => Aspect(r, "id") == "P0.03");
        }

        [Fact]
        public void History_frequent_changes_and_defaults_come_back_from_project_db()
        {
            MainForm main = App.StartMain();
            // Disconnected, only the top level may change the cached value.
            cf.funcBase.SetUserLevel(bc.level_super_admin);
            App.ClickNode(main, App.Node("P0"));
            App.EditValue("P0.03", "60.00");
            App.EditValue("P0.03", "70.00");
            // "80" is entered without decimals, so the history can show whether values are stored
            // as typed.
            App.EditValue("P0.03", "80");
            App.EditValue("P0.04", "50.00");

            // Restarts while keeping the projects, so the history and the change counts come only
            // from project.db.
            main = App.StartMain(keep_projects: true);
            object[] history = ListView(main, "modify_record");
            Assert.Equal(4, history.Length);
            Assert.Equal(3, history.Count(r => Aspect(r, "id") == "P0.03"));
            // Shown as entered and as shown before, not scaled again.
            Assert.Contains(history, r => Aspect(r, "id") == "P0.03" && Aspect(r, "value") == "80" && Aspect(r, "old_value") == "70");

            // The cached values were changed in memory only; after a restart nothing differs from
            // its default except what is cached again.
            App.ClickNode(main, App.Node("P0"));
            // Register values are cached directly: 8000 in F003 is shown as 80.00 for P0.03. P0.04
            // is expected to match its default, so it is left out of the default comparison.
            cf.funcBase.SetDeviceAddressValue(cf.MyProject, "F003", "8000");
            cf.funcBase.SetDeviceAddressValue(cf.MyProject, "F004", "5000");
            object[] frequent = ListView(main, "frequently_modify_function_codes");
            // P0.04 was changed only once and does not appear; P0.03 appears with its three
            // changes.
            Assert.Equal("P0.03", Aspect(frequent.Single(), "id"));
            Assert.Equal("3", Aspect(frequent.Single(), "change_count"));
            Assert.Equal("80.00", Aspect(frequent.Single(), "value"));
            object[] compare = ListView(main, "compare_default");
            Assert.Contains(compare, r => Aspect(r, "id") == "P0.03" && Aspect(r, "value") == "80.00" && Aspect(r, "default_value") == "50.00");
            Assert.DoesNotContain(compare, r => Aspect(r, "id") == "P0.04");
        }

        [Fact]
        public void Hide_tree_and_function_code_panel_buttons()
        {
            MainForm main = App.StartMain();
            Panel tree = Ui.Field<Panel>(main, "panel_tree_view");
            // Hiding the tree and then opening the control panel swaps the content panel; the
            // function code button shows the tree again at a width of 270.
            Ui.Click(Ui.Field<Sunny.UI.UISymbolButton>(main, "uiSymbolButton_hide_tree"));
            Assert.False(tree.Visible);
            Ui.Click(main.uiSymbolButton_control_panel);
            Assert.Same(cf.form_communication, main.panel_show.Controls[0]);
            Ui.Click(main.uiSymbolButton_func_code_panel);
            Assert.True(tree.Visible);
            Assert.Equal(270, tree.Width);
            Assert.Same(cf.form_func_area, main.panel_show.Controls[0]);
        }

        [Fact]
        public void Switching_the_version_rewrites_config_ini_and_reloads_the_table()
        {
            MainForm main = App.StartMain();
            // The switch button reopens the model dialog. Choosing 1.1.0 rewrites Version in the
            // open project's config.ini and updates the version label.
            Ui.Answer<Form_selectDev>(dialog =>
            {
                Ui.Field<ComboBox>(dialog, "comboBox_version").SelectedItem = "1.1.0";
                Ui.Click(dialog.uiButton_ok);
            }, () => Ui.Click(main.uiSymbolButton_switch_device_type));
            Assert.Matches(@"Version\s*=\s*1\.1\.0", File.ReadAllText(cf.MyProject.ConfigPath));
            Assert.Equal("1.1.0", main.label_version_show.Text);
            App.ClickNode(main, App.Node("P0"));
            // P0.23 exists only in the 1.1.0 table, so it shows which table was loaded.
            Assert.Contains("P0.23", App.Column("function_code"));

            // Back to 1.0.0: the 1.1.0-only code is gone.
            Ui.Answer<Form_selectDev>(dialog =>
            {
                Ui.Field<ComboBox>(dialog, "comboBox_version").SelectedItem = "1.0.0";
                Ui.Click(dialog.uiButton_ok);
            }, () => Ui.Click(main.uiSymbolButton_switch_device_type));
            App.ClickNode(main, App.Node("P0"));
            Assert.DoesNotContain("P0.23", App.Column("function_code"));
        }

        [Fact]
        public void Detail_view_and_search_by_name_or_unit()
        {
            MainForm main = App.StartMain();
            App.ClickNode(main, App.Node("P0"));
            string detail = null;
            // A double-click on column 2 opens the description dialog. For P0.19 its text holds
            // the register address F013 and the option list.
            Ui.Answer<Form_func_desc>(desc => { detail = Ui.Field<TextBox>(desc, "textBox_info").Text; desc.Close(); },
                () => CellClick("dataGridView1_CellDoubleClick", 2, App.Row("P0.19")));
            Assert.Contains("F013", detail);
            Assert.Contains("0: 1s; 1: 0.1s; 2: 0.01s", detail);

            var search_box = Ui.Field<Sunny.UI.UITextBox>(cf.form_func_area, "uiTextBox_search");
            var search_type = Ui.Field<Sunny.UI.UIComboBox>(cf.form_func_area, "uiComboBox_search");
            // A name search for 时间 matches exactly P0.17 to P0.19; the codes are sorted so that
            // the check does not depend on grid order.
            search_type.SelectedItem = Text("name");
            search_box.Text = "时间";
            Ui.Click(Ui.Field<Control>(cf.form_func_area, "uiButton_search"));
            Assert.Equal(new[] { "P0.17", "P0.18", "P0.19" }, App.Column("function_code").OrderBy(c => c));
            search_type.SelectedItem = Text("unit");
            // The unit search ignores case: "hz" finds the units written "HZ".
            search_box.Text = "hz";
            Ui.Click(Ui.Field<Control>(cf.form_func_area, "uiButton_search"));
            Assert.Contains("P0.03", App.Column("function_code"));
            Assert.All(App.Column("unit"), unit => Assert.Equal("HZ", unit.ToUpper()));
        }

        [Fact]
        public void Setting_panel_shows_and_saves_the_communication_values()
        {
            MainForm main = App.StartMain();
            string[] shown = null;
            string saved_message = null;
            Ui.Answer<FormSetting>(setting =>
            {
                // Reads the shown values before editing: period 100, timeout 3, address limit 10,
                // port 23334.
                shown = new[] { "textBox_period", "textBox_timeout", "textBox_address_limit", "textBox_port" }.Select(f => Ui.Field<TextBox>(setting, f).Text).ToArray();
                Ui.Field<TextBox>(setting, "textBox_period").Text = "150";
                saved_message = Ui.MessageOk(() => Ui.Click(Ui.Field<Button>(setting, "button_confirm")));
            }, () => Ui.Click(main.uiSymbolButton_setting_panel));
            Assert.Equal(new[] { "100", "3", "10", "23334" }, shown);
            Assert.Equal(Text("com_params_setting_success"), saved_message);
            // Confirming writes CommunicationPeriod to Config/user.ini and updates bc at once.
            Assert.Matches(@"CommunicationPeriod\s*=\s*150", File.ReadAllText(Path.Combine(App.Root, "Config", "user.ini")));
            Assert.Equal(150, bc.CommunicationPeriod);

            // Out of its range, a value is refused and nothing is saved.
            Ui.Answer<FormSetting>(setting =>
            {
                // An address limit of 11 is outside 1 to 10, so it is refused. The dialog stays
                // open and must be closed by hand, and bc keeps 10.
                Ui.Field<TextBox>(setting, "textBox_address_limit").Text = "11";
                saved_message = Ui.MessageOk(() => Ui.Click(Ui.Field<Button>(setting, "button_confirm")));
                setting.Close();
            }, () => Ui.Click(main.uiSymbolButton_setting_panel));
            Assert.Equal(Text("please_enter_number1_10"), saved_message);
            Assert.Equal(10, bc.CommunicationAddressLimit);
        }

        [Fact]
        public void Exit_asks_to_confirm()
        {
            MainForm main = App.StartMain();
            // Form_Closing is called directly. Cancel in the confirm box sets Cancel to true, and
            // the OK path shows messageBox_info_37 and leaves Cancel false.
            var stay = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Ui.Answer<Base.BaseMessageBox>(box => Ui.Click(box.button_cancel), () => Invoke(main, "Form_Closing", main, stay));
            Assert.True(stay.Cancel);
            var leave = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Assert.Equal(Text("messageBox_info_37"), Ui.MessageOk(() => Invoke(main, "Form_Closing", main, leave)));
            Assert.False(leave.Cancel);
        }

        [Fact]
        public void Debug_window_shows_the_running_log_by_its_check_boxes()
        {
            MainForm main = App.StartMain();
            // The settings dialog's debug button opens the debug window, and the settings dialog
            // is then closed.
            Ui.Answer<FormSetting>(setting => { Ui.Click(Ui.Field<Button>(setting, "button_debug")); setting.Close(); },
                () => Ui.Click(main.uiSymbolButton_setting_panel));
            Assert.True(cf.form_debug.Visible);
            RichTextBox log = Ui.Field<RichTextBox>(cf.form_debug, "richTextBox_info");
            // The entry logged at level 2 is shown. Once checkBox_show_send is cleared, the entry
            // logged at level 0 does not appear.
            cf.funcBase.SetRunningLog("main operation shown", 2);
            cf.form_debug.checkBox_show_send.Checked = false;
            cf.funcBase.SetRunningLog("send hidden", 0);
            Assert.True(Ui.WaitFor(() => log.Text.Contains("main operation shown")));
            Assert.DoesNotContain("send hidden", log.Text);
        }

        /// <summary>
        /// If the dialog is still open after OK, with DialogResult None, Cancel closes it so that
        /// the enclosing Ui.Answer can return.
        /// </summary>
        internal static void EnterPassword(Form_checkUser check, string password)
        {
            Ui.Field<TextBox>(check, "textBox_password").Text = password;
            Ui.Click(Ui.Field<Button>(check, "button_ok"));
            if (check.DialogResult == DialogResult.None) Ui.Click(Ui.Field<Button>(check, "button_cancel"));
        }
    }
}
