using System.Linq;
using System.Windows.Forms;
using Xunit;
using workStation2.CommonField;

namespace workStation2.Tests
{
    /// <summary>Issue 2: the entry dialog (J1-J6).</summary>
    public class StartTests
    {
        [Fact]
        public void J1_entry_dialog_opens_with_languages_groups_and_buttons()
        {
            MainEntrance entrance = App.Entrance();
            try
            {
                ListBox groups = Ui.Field<ListBox>(entrance, "listBox_device_type");
                Assert.True(Ui.Field<RadioButton>(entrance, "radioButton_cn").Checked);
                Assert.Equal(new[] { "变频器", "伺服", "HMI", "多传", "直流无刷", "AGV" }, groups.Items.Cast<string>());
                Assert.Equal("确定", Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_ok").Text);
                Assert.Equal("取消", Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_cancel").Text);
            }
            finally { entrance.Close(); }
        }
    }
}
