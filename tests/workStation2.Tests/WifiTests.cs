using System.Windows.Forms;
using Xunit;
using ZALDEREL;

namespace workStation2.Tests
{
    /// <summary>The FormWifi dialog of the Bluetooth bridge part.</summary>
    public class WifiTests
    {
        /// <summary>
        /// Sets both text boxes without showing the dialog.
        /// </summary>
        static FormWifi Filled(string ssid, string pwd)
        {
            var form = new FormWifi();
            Ui.Field<TextBox>(form, "textBox_wifi_id").Text = ssid;
            Ui.Field<TextBox>(form, "textBox_wifi_pwd").Text = pwd;
            return form;
        }

        [Fact]
        public void Ok_builds_the_setwifi_command_only_with_both_fields()
        {
            using (FormWifi form = Filled("plant-ap", "s3cret"))
            {
                Ui.Click(Ui.Field<Button>(form, "button_ok"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("SETWIFI", (string)form.wifi_cmd["C"]);
                Assert.Equal("plant-ap", (string)form.wifi_cmd["D"]["SSID"]);
                Assert.Equal("s3cret", (string)form.wifi_cmd["D"]["PWD"]);
            }
            // With an empty password, OK still returns DialogResult.OK but wifi_cmd stays null. A
            // caller has to test wifi_cmd, not only the result.
            using (FormWifi form = Filled("plant-ap", ""))
            {
                Ui.Click(Ui.Field<Button>(form, "button_ok"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Null(form.wifi_cmd);
            }
        }

        [Fact]
        public void Cancel_returns_cancel()
        {
            using (FormWifi form = Filled("plant-ap", "s3cret"))
            {
                Ui.Click(Ui.Field<Button>(form, "button_cancel"));
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
                // Cancel builds no command, even with both fields filled.
                Assert.Null(form.wifi_cmd);
            }
        }
    }
}
