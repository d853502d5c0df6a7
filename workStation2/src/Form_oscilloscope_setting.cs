using System.Collections.Generic;
using System.Windows.Forms;
using workStation2.CommonField;

namespace workStation2
{
    /// <summary>
    /// 旧版示波器设置窗体（由 MyProject.Form_Shiboqi_Setting 按需创建）。
    /// Its one reader, Form_oscilloscope.button_start_Click, takes list_byte_cmd into a local it
    /// never uses; the channels are set in Form_oscilloscope_setting_new. So this keeps only the
    /// list and an empty dialog: nothing opens it.
    /// </summary>
    public class Form_oscilloscope_setting : BaseForm
    {
        /// <summary>
        /// 示波器读命令列表（旧版）：保持为空
        /// </summary>
        public List<byte[]> list_byte_cmd = new List<byte[]>();

        public Form_oscilloscope_setting()
        {
            Name = "Form_oscilloscope_setting";
            StartPosition = FormStartPosition.CenterParent;
            if (bc.SystemLanguageObject != null) Text = bc.SystemLanguageObject.GetProperty("oscilloscope_setting");
        }
    }
}
