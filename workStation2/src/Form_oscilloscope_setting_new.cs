using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.CommonMember;
using workStation2.Language;

namespace workStation2
{
    /// <summary>
    /// 示波器通道设置：每个通道从本型号的示波器参数（os_Parameters）里选一个功能码。
    /// Each channel gets one parameter of the model's os_Parameters list; OK fills the four
    /// dictionaries the oscilloscope and the receivers read, keyed by the channel number "0".."3"
    /// (the index into Form_oscilloscope.lineSeries). A channel left empty has no key.
    /// </summary>
    public class Form_oscilloscope_setting_new : BaseForm
    {
        /// <summary>
        /// 通道数，与 Form_oscilloscope 的 lineSeries 个数相同
        /// </summary>
        private const int channel_count = 4;

        /// <summary>
        /// 通道号 → 该通道寄存器的 RTU 读命令（功能码 03，1 个寄存器）
        /// </summary>
        public Dictionary<string, byte[]> dict_byte_cmd = new Dictionary<string, byte[]>();

        /// <summary>
        /// 通道号 → 倍率（10 的 -小数点位数 次方），原始值乘它得到显示值
        /// </summary>
        public Dictionary<string, float> dict_aj_rate = new Dictionary<string, float>();

        /// <summary>
        /// 通道号 → 寄存器地址（4 位十六进制，大写）
        /// </summary>
        public Dictionary<string, string> dict_address = new Dictionary<string, string>();

        /// <summary>
        /// 通道号 → 参数名称
        /// </summary>
        public Dictionary<string, string> dict_name = new Dictionary<string, string>();

        private BaseLanguage bsl;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label_parameter;
        /// <summary>
        /// These are filled in InitializeComponent. Index k is channel k and dictionary key
        /// k.ToString().
        /// </summary>
        private Label[] label_channel = new Label[channel_count];
        private ComboBox[] comboBox_channel = new ComboBox[channel_count];
        private Button button_ok;
        private Button button_cancel;

        /// <summary>
        /// 下拉框里的一项：示波器参数的功能码和它的功能码对象
        /// </summary>
        private class OsItem
        {
            public string func_code;
            public MFC.FunCode fc;

            public override string ToString()
            {
                return func_code + " " + fc.name;
            }
        }

        public Form_oscilloscope_setting_new()
        {
            // Must run before SettingLanguage, which writes text into the controls created here.
            InitializeComponent();
            SettingLanguage();
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            label_parameter = new Label();
            button_ok = new Button();
            button_cancel = new Button();
            SuspendLayout();

            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Padding = new Padding(10);
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowCount = channel_count + 2;

            // 第 0 行：列标题
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            label_parameter.Name = "label_parameter";
            label_parameter.AutoSize = true;
            label_parameter.Anchor = AnchorStyles.Left;
            tableLayoutPanel1.Controls.Add(label_parameter, 1, 0);

            // 每个通道一行：通道名 + 参数下拉框
            for (int k = 0; k < channel_count; k++)
            {
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
                Label label = new Label();
                label.Name = "label_channel_" + (k + 1);
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                ComboBox comboBox = new ComboBox();
                comboBox.Name = "comboBox_channel_" + (k + 1);
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Dock = DockStyle.Fill;
                label_channel[k] = label;
                comboBox_channel[k] = comboBox;
                tableLayoutPanel1.Controls.Add(label, 0, k + 1);
                tableLayoutPanel1.Controls.Add(comboBox, 1, k + 1);
            }

            // 最后一行：确定 / 取消
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.FlowDirection = FlowDirection.RightToLeft;
            flowLayoutPanel1.Dock = DockStyle.Fill;
            button_cancel.Name = "button_cancel";
            button_cancel.Size = new Size(90, 30);
            button_cancel.Click += button_cancel_Click;
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(90, 30);
            button_ok.Click += button_ok_Click;
            flowLayoutPanel1.Controls.Add(button_cancel);
            flowLayoutPanel1.Controls.Add(button_ok);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, channel_count + 1);
            tableLayoutPanel1.SetColumnSpan(flowLayoutPanel1, 2);

            Name = "Form_oscilloscope_setting_new";
            ClientSize = new Size(460, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = button_ok;
            CancelButton = button_cancel;
            Controls.Add(tableLayoutPanel1);
            ResumeLayout(false);
        }

        private void SettingLanguage()
        {
            bsl = bc.SystemLanguageObject;
            // Without a language object, every caption stays empty.
            if (bsl == null) return;
            Text = bsl.GetProperty("oscilloscope_setting");
            label_parameter.Text = bsl.GetProperty("parameter_name");
            for (int k = 0; k < channel_count; k++)
            {
                // Labels count from 1, but dictionary keys count from 0: label "channel1" is key
                // "0".
                label_channel[k].Text = bsl.GetProperty("channel") + (k + 1);
            }
            button_ok.Text = bsl.GetProperty("button_ok");
            button_cancel.Text = bsl.GetProperty("button_cancel");
        }

        /// <summary>
        /// 用当前项目型号的示波器参数列表重新填每个通道的下拉框，并选中各通道已设定的参数（按地址）。
        /// Runs each time the dialog is shown (so an edit left by Cancel is dropped) and after a
        /// parameter is added to or removed from the list.
        /// </summary>
        public void IniItem()
        {
            MyProject mp = cf.MyProject;
            List<MFC.OsParameter> list_os = null;
            Dictionary<string, MFC.FunCode> dict_fc = null;
            if (mp != null)
            {
                cf.dict_list_os_params.TryGetValue(mp.DeviceType, out list_os);
                cf.dict_func_node_object.TryGetValue(mp.DeviceType, out dict_fc);
            }

            for (int k = 0; k < channel_count; k++)
            {
                ComboBox comboBox = comboBox_channel[k];
                comboBox.Items.Clear();
                // 第一项为空：该通道不用
                comboBox.Items.Add("");
                int select_index = 0;
                // address stays null when OK last left this channel empty, so nothing is
                // preselected.
                dict_address.TryGetValue(k.ToString(), out string address);
                if (list_os != null && dict_fc != null)
                {
                    foreach (MFC.OsParameter op in list_os)
                    {
                        // A code the loaded table lacks cannot be read, so it is not offered.
                        if (!dict_fc.TryGetValue(op.func_code, out MFC.FunCode fc)) continue;
                        int index = comboBox.Items.Add(new OsItem { func_code = op.func_code, fc = fc });
                        // Only the first parameter whose address matches is selected. When the
                        // address is not in the list, the empty item stays selected.
                        if (select_index == 0 && address != null && fc.address == address) select_index = index;
                    }
                }
                // Index 0 is the empty item, meaning the channel is unused.
                comboBox.SelectedIndex = select_index;
            }
        }

        /// <summary>
        /// 主题切换后由 ThemeManager 调用：底色与文字色跟随示波器的深/浅配色
        /// </summary>
        public void RefreshThemeColors()
        {
            // SEW is the only theme treated as dark; every other theme gets the light colours.
            bool is_dark = cf.CurrentTheme == Theme.SEW;
            Color back_color = is_dark ? Color.FromArgb(40, 50, 60) : Color.FromArgb(240, 247, 255);
            Color text_color = is_dark ? Color.White : Color.Black;
            BackColor = back_color;
            tableLayoutPanel1.BackColor = back_color;
            flowLayoutPanel1.BackColor = back_color;
            label_parameter.ForeColor = text_color;
            foreach (Label label in label_channel)
            {
                label.ForeColor = text_color;
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Rebuilding on every show drops selections left by Cancel and picks up changes to the
            // list.
            if (Visible) IniItem();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            MyProject mp = cf.MyProject;
            Dictionary<string, byte[]> new_byte_cmd = new Dictionary<string, byte[]>();
            Dictionary<string, float> new_aj_rate = new Dictionary<string, float>();
            Dictionary<string, string> new_address = new Dictionary<string, string>();
            Dictionary<string, string> new_name = new Dictionary<string, string>();
            for (int k = 0; k < channel_count; k++)
            {
                OsItem item = comboBox_channel[k].SelectedItem as OsItem;
                // The empty first item is a string, not an OsItem, so an unused channel gets no
                // key in any dictionary.
                if (item == null) continue;
                string channel = k.ToString();
                // Function 03 with count "0001" reads a single register at the parameter's
                // address.
                new_byte_cmd[channel] = cf.funcCom.create_com_cmd(mp, 3, item.fc.address, "0001");
                // 小数点位数 1 → 0.1，2 → 0.01
                new_aj_rate[channel] = (float)Math.Pow(10, -item.fc.dot_position);
                new_address[channel] = item.fc.address;
                new_name[channel] = item.fc.name;
            }
            // New dictionaries replace the old ones whole, so a receiver thread that is walking the
            // old ones does not see them change under it. Rates and names go first, since the
            // receivers look them up by the keys they find in dict_address.
            dict_aj_rate = new_aj_rate;
            dict_name = new_name;
            dict_address = new_address;
            // The command dictionary is replaced last, after the other three already hold the new
            // channels.
            dict_byte_cmd = new_byte_cmd;
            // Setting DialogResult closes a dialog opened with ShowDialog and returns this value
            // to the caller.
            DialogResult = DialogResult.OK;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
