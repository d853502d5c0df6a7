using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using workStation2.CommonField;
using workStation2.CommonMethod;

namespace workStation2.Tests
{
    /// <summary>Issue 3: projects, the function tree and the parameter tables, with no device.</summary>
    public class MainWindowTests : IDisposable
    {
        public void Dispose() => App.Reset();

        static string Text(string key) => bc.SystemLanguageObject.GetProperty(key);

        [Fact]
        public void J61_model_dialog_keeps_asking_until_a_model_is_chosen()
        {
            MainForm main = App.StartMain();
            Form_selectDev dialog = cf.form_select_dev;
            ComboBox types = Ui.Field<ComboBox>(dialog, "comboBox_device_type");
            bool kept_open = false;
            string message = null;
            Ui.Answer<Form_selectDev>(shown =>
            {
                types.SelectedIndex = -1;
                message = Ui.MessageOk(() => shown.Close());
                kept_open = shown.Visible;
                App.ChooseModel(shown, "T200");
            }, () => dialog.ShowDialog());
            Assert.Equal(Text("please_choose_one_device") + ".", message);
            Assert.True(kept_open);
            Assert.Equal("T200", dialog.choose_device_type);
            Assert.Equal("1.0.0", dialog.choose_device_version);
        }

        [Fact]
        public void J7_first_start_creates_a_project_from_the_template_with_its_areas()
        {
            MainForm main = App.StartMain();
            string dir = Path.Combine(App.Root, "IProject", "InverterProject_1");
            Assert.True(File.Exists(Path.Combine(dir, "project.db")));
            string config = File.ReadAllText(Path.Combine(dir, "config.ini"));
            Assert.Matches(@"DeviceSeries\s*=\s*INVERTER", config);
            Assert.Matches(@"DeviceType\s*=\s*T200", config);
            TreeNode project = cf.TreeView.Nodes[0];
            Assert.Equal("InverterProject_1", project.Text);
            Assert.Equal(new[] { "P0 基本功能参数", "P1 电机参数", "PF 厂家参数", "D0 监视参数" },
                project.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

            // The tree's New menu adds the next project.
            Ui.Answer<Form_selectDev>(d => App.ChooseModel(d, "T200"), () => App.Menu("menu_new_create").PerformClick());
            Assert.True(Directory.Exists(Path.Combine(App.Root, "IProject", "InverterProject_2")));
            Assert.Equal(2, cf.TreeView.Nodes.Count);
        }

        [Fact]
        public void J8_delete_archives_a_project_and_refuses_a_child_node()
        {
            MainForm main = App.StartMain();
            cf.TreeView.SelectedNode = App.Node("P0");
            Assert.Equal(Text("tree_warn_1"), Ui.MessageOk(() => App.Menu("menu_delete").PerformClick()));
            Assert.Single(cf.TreeView.Nodes);

            cf.TreeView.SelectedNode = cf.TreeView.Nodes[0];
            App.Menu("menu_delete").PerformClick();
            Assert.Empty(cf.TreeView.Nodes);
            Assert.False(Directory.Exists(Path.Combine(App.Root, "IProject", "InverterProject_1")));
            string archived = Directory.GetDirectories(Path.Combine(App.Root, "OProject")).Single();
            Assert.StartsWith("InverterProject_1+", Path.GetFileName(archived));
            Assert.True(File.Exists(Path.Combine(archived, "config.ini")));
        }

        [Fact]
        public void J9_expand_and_collapse_all_or_one_node()
        {
            MainForm main = App.StartMain();
            TreeNode project = cf.TreeView.Nodes[0];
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
        public void J12_area_lists_its_codes_and_the_manufacturer_area_needs_the_password()
        {
            MainForm main = App.StartMain();
            App.ClickNode(main, App.Node("P0"));
            Assert.Contains("P0.03", App.Column("function_code"));
            int row = App.Row("P0.03");
            Assert.Equal("最大频率", App.Column("name")[row]);
            Assert.Equal("50.00", App.Column("default_value")[row]);
            Assert.Equal("600.00", App.Column("max_value")[row]);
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

        internal static void EnterPassword(Form_checkUser check, string password)
        {
            Ui.Field<TextBox>(check, "textBox_password").Text = password;
            Ui.Click(Ui.Field<Button>(check, "button_ok"));
            if (check.DialogResult == DialogResult.None) Ui.Click(Ui.Field<Button>(check, "button_cancel"));
        }
    }
}
