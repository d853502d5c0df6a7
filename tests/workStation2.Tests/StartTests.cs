/*
 * Opens the entry dialog through App.Entrance, works its controls with Ui's reflection helpers and
 * checks what each action leaves in shared program state: cf.DeviceGroup, cf.CurrentTheme, the
 * system config, the user's language and the saved user.ini. Dispose calls App.Reset after each
 * test, so that shared state is reset between tests. The last test loads a temporary language
 * table and reloads the program's own table in a finally block, because cf.dict_language is read
 * by every later test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using workStation2.CommonField;
using workStation2.CommonMethod;

namespace workStation2.Tests
{
    /// <summary>The entry dialog and the rules it rests on.</summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so App.Reset runs
        /// once per test, even after a failed assertion.
        /// </summary>
        public void Dispose() => App.Reset();

        /// <summary>
        /// Read again on each use, so it shows what the latest OK wrote to Config/user.ini under
        /// App.Root.
        /// </summary>
        static string UserIni => File.ReadAllText(Path.Combine(App.Root, "Config", "user.ini"));

        [Fact]
        public void Entry_dialog_opens_with_languages_groups_and_buttons()
        {
            MainEntrance entrance = App.Entrance();
            // The finally closes the dialog even when an assertion fails, so no open form carries
            // over into the next test.
            try
            {
                ListBox groups = Ui.Field<ListBox>(entrance, "listBox_device_type");
                Assert.True(Ui.Field<RadioButton>(entrance, "radioButton_cn").Checked);
                // Index 2 (HMI) and index 4 in this order are the positions the group tests below
                // select.
                Assert.Equal(new[] { "变频器", "伺服", "HMI", "多传", "直流无刷", "AGV" }, groups.Items.Cast<string>());
                Assert.Equal("确定", Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_ok").Text);
                Assert.Equal("取消", Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_cancel").Text);
            }
            finally { entrance.Close(); }

            // A saved group beyond the list and an unknown language open the first group in Chinese.
            entrance = App.Entrance("French", group_index: 9);
            Assert.Equal(0, Ui.Field<ListBox>(entrance, "listBox_device_type").SelectedIndex);
            Assert.True(Ui.Field<RadioButton>(entrance, "radioButton_cn").Checked);
            Ui.Click(Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_ok"));
            Assert.Equal(DialogResult.OK, entrance.DialogResult);
        }

        [Fact]
        public void English_relabels_the_dialog_and_is_saved_on_ok()
        {
            MainEntrance entrance = App.Entrance();
            // Only checking the radio button relabels the list and buttons at once; no OK is
            // needed for that.
            Ui.Field<RadioButton>(entrance, "radioButton_en").Checked = true;
            Assert.Equal("Inverter", Ui.Field<ListBox>(entrance, "listBox_device_type").Items[0]);
            Assert.Equal("OK", Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_ok").Text);
            Ui.Click(Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_ok"));
            Assert.Equal(DialogResult.OK, entrance.DialogResult);
            // The pattern allows spaces around the equals sign, so it matches either way the key
            // is written.
            Assert.Matches(@"language\s*=\s*English", UserIni);
            Assert.Equal("English", cf.User.language_name);

            // The main window that follows is in English too, its link tab included.
            App.StartMain(0, "English");
            // The three fields' texts are taken in the same order as the expected array.
            Assert.Equal(new[] { "Equipment Model:", "Connect Type:", "Confirm Setting" },
                new[] { "label_device_type", "label_comm_type", "uiSymbolButton_confirm_config" }.Select(f => Ui.Field<Control>(cf.form_com, f).Text));
        }

        [Fact]
        public void Picking_a_group_sets_the_device_group_and_hmi_opens_the_inverters()
        {
            MainEntrance entrance = App.Entrance();
            try
            {
                ListBox groups = Ui.Field<ListBox>(entrance, "listBox_device_type");
                // Selecting alone updates cf.DeviceGroup and stores the index as the text "4" in
                // the base section.
                groups.SelectedIndex = 4;
                Assert.Equal("BLDC", cf.DeviceGroup);
                Assert.Equal("4", FuncConfig.GetSystemConfigValue("base", "DeviceGroupIndex"));
                // HMI has no model of its own, so selecting it sets the group to INVERTER.
                groups.SelectedIndex = 2;
                Assert.Equal("INVERTER", cf.DeviceGroup);
            }
            finally { entrance.Close(); }
        }

        [Fact]
        public void Hidden_company_box_changes_company_groups_language_and_theme()
        {
            MainEntrance entrance = App.Entrance();
            ComboBox company = Ui.Field<ComboBox>(entrance, "comboBox_company");
            bool shown = company.Visible;
            // Control+Alt+M flips the box's visibility; comparing with the starting state lets the
            // check hold whether the box began shown or hidden.
            Ui.Key(entrance, Keys.Control | Keys.Alt | Keys.M);
            Assert.NotEqual(shown, company.Visible);
            company.SelectedItem = "SEW";
            // Choosing SEW changes the theme, forces Chinese and cuts the group list to a single
            // entry.
            Assert.Equal(Theme.SEW, cf.CurrentTheme);
            Assert.True(Ui.Field<RadioButton>(entrance, "radioButton_cn").Checked);
            Assert.Equal(new[] { "变频器" }, Ui.Field<ListBox>(entrance, "listBox_device_type").Items.Cast<string>());
            // No model is mapped to SEW, so OK saves the choice and then refuses the empty group.
            string message = Ui.MessageOk(() => Ui.Click(Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_ok")));
            // The expected text comes from the current language object, not a literal.
            Assert.Equal(bc.SystemLanguageObject.GetProperty("messageBox_info_6"), message);
            Assert.Matches(@"Company\s*=\s*SEW", UserIni);
            entrance.Close();
        }

        [Fact]
        public void Ok_on_the_saved_hmi_group_opens_the_inverter_workspace()
        {
            // HMI is the saved group and has no model: like picking it, OK opens INVERTER.
            MainEntrance entrance = App.Entrance(group_index: 2);
            Assert.Equal("INVERTER", cf.DeviceGroup);
            Ui.Click(Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_ok"));
            Assert.Equal(DialogResult.OK, entrance.DialogResult);
        }

        [Fact]
        public void Double_click_confirms_a_group_with_models()
        {
            MainEntrance entrance = App.Entrance(group_index: 0);
            // Raises the list's DoubleClick through Control's protected OnDoubleClick, the same
            // way Ui.Click raises Click.
            typeof(Control).GetMethod("OnDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(Ui.Field<ListBox>(entrance, "listBox_device_type"), new object[] { System.EventArgs.Empty });
            Assert.Equal(DialogResult.OK, entrance.DialogResult);
            // Group 0 is used because INVERTER has models, T200 among them, so the double click is
            // accepted.
            Assert.Contains("T200", cf.dict_device_group["INVERTER"]);
        }

        [Fact]
        public void Cancel_closes_without_ok()
        {
            MainEntrance entrance = App.Entrance();
            Ui.Click(Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_cancel"));
            // Cancel may close the dialog or only hide it; either passes.
            Assert.True(entrance.IsDisposed || !entrance.Visible);
            Assert.NotEqual(DialogResult.OK, entrance.DialogResult);
        }

        [Fact]
        public void Language_table_reads_quoted_texts_and_falls_back_to_the_key()
        {
            string path = Path.Combine(App.Root, "lang_test.csv");
            // The header names the languages; one row has a quoted field with a comma and doubled
            // quotes, another a quoted line break.
            File.WriteAllText(path, "key,Chinese,English\nhello,你好,\"Hello, \"\"world\"\"\"\ntwo_lines,一,\"a\nb\"\n");
            // The finally below reloads bc.languagePath so later tests see the program's own
            // table.
            FuncLoadLanguage.Load(path);
            try
            {
                Assert.Equal(new[] { "Chinese", "English" }, cf.list_language);
                Assert.Equal("Hello, \"world\"", cf.dict_language["English"].GetProperty("hello"));
                Assert.Equal("a\nb", cf.dict_language["English"].GetProperty("two_lines"));
                // A key absent from the table comes back as the key itself.
                Assert.Equal("missing_key", cf.dict_language["Chinese"].GetProperty("missing_key"));
            }
            finally { FuncLoadLanguage.Load(bc.languagePath); }
        }
    }
}
