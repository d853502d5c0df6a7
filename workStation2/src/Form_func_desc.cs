using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Language;
using static workStation2.CommonMember.MFC;

namespace workStation2
{
    /// <summary>
    /// 功能码详情：双击功能码表的信息列打开，显示该功能码的全部属性和详细描述
    /// </summary>
    public class Form_func_desc : BaseForm
    {
        private TextBox textBox_info;
        private BaseLanguage bsl;

        public Form_func_desc()
        {
            bsl = bc.SystemLanguageObject;
            textBox_info = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Font = new Font("微软雅黑", 10F) };
            Controls.Add(textBox_info);
            ClientSize = new Size(420, 320);
            StartPosition = FormStartPosition.CenterParent;
            Text = bsl.GetProperty("describe");
            Name = "Form_func_desc";
        }

        /// <summary>
        /// 按当前工程的型号填入功能码 func_code 的属性
        /// </summary>
        public void Ini_form(string func_code)
        {
            // The indexers throw if the project's device type has no function-code table, or if
            // func_code is not in it; callers pass codes taken from that same table.
            FunCode fc = cf.dict_func_node_object[cf.MyProject.DeviceType][func_code];
            // The window title becomes the code and its name, replacing the generic caption set in
            // the constructor.
            Text = func_code + " " + fc.name;
            // A multiline TextBox breaks lines only on "\r\n". The empty entry leaves a blank line
            // between the attribute list and the detailed description.
            textBox_info.Text = string.Join("\r\n", new[]
            {
                bsl.GetProperty("function_code") + ": " + func_code,
                bsl.GetProperty("name") + ": " + fc.name,
                bsl.GetProperty("address") + ": " + fc.address,
                bsl.GetProperty("min_value") + ": " + fc.min_value,
                bsl.GetProperty("max_value") + ": " + fc.max_value,
                bsl.GetProperty("default_value") + ": " + fc.default_value,
                bsl.GetProperty("unit") + ": " + fc.unit,
                bsl.GetProperty("read_write_attributes") + ": " + fc.write_property_desc,
                "",
                fc.detail_desc
            });
        }
    }
}
