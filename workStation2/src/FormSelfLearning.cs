/*
 * Shows and edits a drive's motor type, five rated values and auto-tuning mode, and moves each of
 * them to and from one device register. RefreshUi reads the registers named by the device's
 * SelfLearningObject through GetValueWithDot, which divides each raw number by 10 to the power of
 * that register's dot_position. Get_self_learning_cmd does the reverse multiplication when the
 * confirm button builds the writes. That button queues six writes, one per field, and then the
 * mode command from Create_self_learn_cmd. The form looks up the device type of cf.MyProject at
 * each step and shares these tables: the address-to-title and title-to-FunCode tables in cf, and
 * the mode dictionary in SLC.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using workStation2.Language;
using Sunny.UI;
using workStation2.CommonField;
using workStation2.CommonMember;
using static workStation2.CommonMember.MFC;

namespace workStation2
{
    /// <summary>
    /// This form edits a drive's motor nameplate values and auto-tuning mode. It reads and writes
    /// them through the per-device address and function-code tables.
    /// </summary>
    public class FormSelfLearning : BaseForm
    {
        /// <summary>
        /// SettingLanguage sets this field, and the warning messages and GetMotorType read it, so
        /// both depend on the constructor having run SettingLanguage.
        /// </summary>
        private BaseLanguage bsl;
        private ComboBox comboBox_self_learning;
        private Label label_self_learning;
        private TextBox textBox_rated_speed;
        private Label label_rated_speed;
        private TextBox textBox_rated_current;
        private Label label_rated_current;
        private TextBox textBox_rated_power;
        private Label label_rated_power;
        private TableLayoutPanel tableLayoutPanel1;
        private TextBox textBox_rated_frequency;
        private TextBox textBox_rated_voltage;
        private Label label_motor_type;
        private ComboBox comboBox_motor_type;
        private Label label_rated_voltage;
        private Label label_rated_frequency;
        private UIButton button_determine;
        private UIButton button_start_motor;
        private UIButton button_refresh;
        /// <summary>
        /// Dispose disposes this container only when it is non-null, and the InitializeComponent
        /// shown here never assigns it.
        /// </summary>
        private IContainer components = null;

        public FormSelfLearning()
        {
            // This must run first, because SettingLanguage writes to the controls it creates.
            InitializeComponent();

            // This replaces the designer's fixed item and label texts, so it must run before
            // anything reads or selects combo items.
            SettingLanguage();

            // The confirm and start buttons get their handlers only here, after
            // InitializeComponent has created them.
            Ini_setting();
        }

        private void Ini_setting()
        {
            // The refresh button is wired in InitializeComponent. Adding it here as well would run
            // RefreshUi twice per click.
            button_determine.Click += button_determine_Click;
            button_start_motor.Click += button_start_motor_Click;
        }

        /// <summary>
        /// This replaces designer texts with strings from the system language object. The item
        /// order it sets decides the motor type index that is written to the device.
        /// </summary>
        private void SettingLanguage()
        {
            bsl = bc.SystemLanguageObject;

            // Clearing first keeps the list at exactly three items, so indices 0 to 2 stay aligned
            // with the written values.
            comboBox_motor_type.Items.Clear();
            comboBox_motor_type.Items.AddRange(new string[]{
                bsl.GetProperty("common_asynchronous_motor"),
                bsl.GetProperty("inverter_asynchronous_motor"),
                bsl.GetProperty("permanent_magnet_synchronous_motor")});

            comboBox_self_learning.Items.Clear();
            // The device type is not yet known here, so an empty type is used. RefreshUi later
            // reloads this list for the project's device.
            comboBox_self_learning.Items.AddRange(cf.funcBase.GetDeviceSelfLearningParameters(""));

            label_motor_type.Text = bsl.GetProperty("motor_type");
            label_rated_power.Text = bsl.GetProperty("rated_power");
            label_rated_voltage.Text = bsl.GetProperty("rated_voltage");
            label_rated_current.Text = bsl.GetProperty("rated_current");
            label_rated_frequency.Text = bsl.GetProperty("rated_frequency");
            label_rated_speed.Text = bsl.GetProperty("rated_speed");
            label_self_learning.Text = bsl.GetProperty("self_learning_mode");
            button_determine.Text = bsl.GetProperty("determine_self_learning_parameters");
            button_start_motor.Text = bsl.GetProperty("starter_motor");
            button_refresh.Text = bsl.GetProperty("button_refresh");
        }

        /// <summary>
        /// This reloads the mode list for the project's device type and then reads six registers
        /// from the device, one GetValueWithDot call each.
        /// </summary>
        public void RefreshUi()
        {
            MyProject project = cf.MyProject;

            // Clearing the items also drops the current mode selection, so the mode must be chosen
            // again after each refresh.
            comboBox_self_learning.Items.Clear();
            comboBox_self_learning.Items.AddRange(cf.funcBase.GetDeviceSelfLearningParameters(project.DeviceType));

            // Index 0 stays selected when the motor type register gives no usable index.
            comboBox_motor_type.SelectedIndex = 0;

            // This throws if the project's device type has no entry, so the refresh only works for
            // configured device types.
            SelfLearningObject SLO = cf.dict_self_learning[project.DeviceType];
            int motor_index;
            // The read value has already been scaled to display text, so only whole-number text
            // within the item count selects an item. For example, "1" picks the second motor type,
            // while "1.5" or "5" keeps index 0.
            if (int.TryParse(GetValueWithDot(SLO.address_motor_type), out motor_index) && motor_index >= 0 && motor_index < comboBox_motor_type.Items.Count)
                comboBox_motor_type.SelectedIndex = motor_index;
            textBox_rated_power.Text = GetValueWithDot(SLO.address_power);
            textBox_rated_voltage.Text = GetValueWithDot(SLO.address_voltage);
            textBox_rated_current.Text = GetValueWithDot(SLO.address_current);
            textBox_rated_frequency.Text = GetValueWithDot(SLO.address_frequency);
            textBox_rated_speed.Text = GetValueWithDot(SLO.address_speed);
        }

        /// <summary>
        /// This reads one register of the current project's device and formats it using that
        /// register's dot_position.
        /// </summary>
        private string GetValueWithDot(string address)
        {
            MyProject project = cf.MyProject;

            string value = cf.funcBase.GetDeviceAddressValue(project, address, "", false, "0");

            // Both dictionary lookups throw when the address or its title is missing for the
            // device type. Nothing here catches that, so RefreshUi stops at that field.
            string title = cf.dict_func_address[project.DeviceType][address];
            int dot_position = cf.dict_func_node_object[project.DeviceType][title].dot_position;

            // A value the device does not return as a number is shown as 0. Raw register integers
            // carry an implied decimal point: raw 2205 with dot_position 1 displays as 220.5.
            float number_s, number_f = float.TryParse(value, out number_s) ? number_s : 0;
            // Math.Pow gives a double, so the division is done in double. A dot_position of 0
            // leaves the number unchanged, so 1450 shows as "1450". ToString uses the current
            // culture's decimal separator.
            return (number_f / Math.Pow(10, dot_position)).ToString();
        }

        /// <summary>
        /// This checks both selections, then queues the motor type and the five rated values in a
        /// fixed order, and ends with the mode write.
        /// </summary>
        private void button_determine_Click(object sender, EventArgs e)
        {
            Create_self_learn_cmd(comboBox_self_learning.Text);

            if (comboBox_motor_type.SelectedIndex == -1)//判断是否选择了电机类型
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_29"));
                return;
            }
            if (comboBox_self_learning.SelectedIndex == -1)//判断是否选择了自学习模式
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_31"));
                return;
            }

            string motor_type_str = GetMotorType(comboBox_motor_type.SelectedItem.ToString());
            string self_learn_type_str = comboBox_self_learning.SelectedItem.ToString();

            MyProject project=cf.MyProject;
            // This lookup is outside any try, so a device type without an entry throws out of the
            // click handler.
            SelfLearningObject project_self_learning = cf.dict_self_learning[project.DeviceType];

            // The device receives the combo index (0, 1 or 2), so the item order set in
            // SettingLanguage must stay the same.
            int number = comboBox_motor_type.SelectedIndex;
            byte[] start_cmd = Get_self_learning_cmd(project_self_learning.address_motor_type, number.ToString());
            // A null command aborts the rest of the sequence, so writes already queued stay
            // applied and the mode is not sent.
            if (start_cmd == null) return;
            cf.funcCom.AddFastCmd(project, start_cmd);

            // Box text is passed on unchecked. Get_self_learning_cmd turns text that does not
            // parse into 0, so an empty box writes 0 and does not stop the sequence.
            string power_number = textBox_rated_power.Text;
            start_cmd = Get_self_learning_cmd(project_self_learning.address_power, power_number);
            if (start_cmd == null) return;
            cf.funcCom.AddFastCmd(project, start_cmd);

            string voltage_number = textBox_rated_voltage.Text;
            start_cmd = Get_self_learning_cmd(project_self_learning.address_voltage, voltage_number);
            if (start_cmd == null) return;
            cf.funcCom.AddFastCmd(project, start_cmd);

            string current_number = textBox_rated_current.Text;
            start_cmd = Get_self_learning_cmd(project_self_learning.address_current, current_number);
            if (start_cmd == null) return;
            cf.funcCom.AddFastCmd(project, start_cmd);

            string frequency_number = textBox_rated_frequency.Text;
            start_cmd = Get_self_learning_cmd(project_self_learning.address_frequency, frequency_number);
            if (start_cmd == null) return;
            cf.funcCom.AddFastCmd(project, start_cmd);

            string speed_number = textBox_rated_speed.Text;
            start_cmd = Get_self_learning_cmd(project_self_learning.address_speed, speed_number);
            if (start_cmd == null) return;
            cf.funcCom.AddFastCmd(project, start_cmd);

            cf.funcBase.SetRunningLog("button_determine_Click " + project.DeviceType + " 已设置电机参数",2,true);

            // The auto-tuning mode is queued after all rated values, so it is the last write the
            // device receives.
            start_cmd = Create_self_learn_cmd(self_learn_type_str);
            cf.funcCom.AddFastCmd(project, start_cmd);
            cf.funcBase.SetRunningLog("button_determine_Click " + project.DeviceType + " 已设置自学习类型",2,true);
        }

        /// <summary>
        /// This maps motor type display text to a four-digit code by list position: the first item
        /// gives "0000", the second "0001" and the third "0002".
        /// </summary>
        private string GetMotorType(string motor_type)
        {
            // These names are compared with the current language's strings. Text matching none of
            // them yields an empty string.
            if (motor_type == bsl.GetProperty("common_asynchronous_motor"))
                return "0000";
            else if (motor_type == bsl.GetProperty("inverter_asynchronous_motor"))
                return "0001";
            else if (motor_type == bsl.GetProperty("permanent_magnet_synchronous_motor"))
                return "0002";
            else
                return "";
        }

        /// <summary>
        /// This builds a single-register write for a display value, or returns null when the
        /// register or value cannot be resolved.
        /// </summary>
        private byte[] Get_self_learning_cmd(string address, string value)
        {
            // Any lookup or conversion failure returns null, and the caller then stops sending the
            // remaining writes.
            try
            {
                MyProject project=cf.MyProject;
                string title = cf.dict_func_address[project.DeviceType][address];
                FunCode FC = cf.dict_func_node_object[project.DeviceType][title];

                int dot_position = FC.dot_position;
                // The text is parsed with the current culture, so a separator that does not match
                // the culture makes TryParse fail and the value becomes 0.
                float number_s, number_f = float.TryParse(value, out number_s) ? number_s : 0;

                // This reverses the scaling in GetValueWithDot: 220.5 entered with dot_position 1
                // becomes 2205 before hex conversion. Text that does not parse is sent as 0.
                float number_f1 = (float)(number_f * Math.Pow(10, dot_position));
                // The scaled float is passed as text and is not rounded. For example, 220.55 with
                // dot_position 1 becomes "2205.5" before it reaches DecConvertHex.
                string number_str = cf.funcBase.DecConvertHex(number_f1.ToString(), 4);

                Console.WriteLine($"Get_self_learning_cmd {title} 不带小数点的10进制数{number_f1} 16进制数 {number_str} 小数点位数{dot_position}");
                // The function code 06, the register address and the hex text make up the command
                // whose bytes the caller queues.
                return cf.funcCom.create_com_cmd(project, 06, address, number_str);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// This sends one fixed write, the value "0001" to register "2000" with code 0x06. It does
        /// not depend on any field on the form.
        /// </summary>
        private void button_start_motor_Click(object sender, EventArgs e)
        {
            MyProject project = cf.MyProject;
            byte[] cmd = cf.funcCom.create_com_cmd(project, 0x06, "2000", "0001");
            // The start command is queued only while the serial port is open. Otherwise the click
            // does nothing and shows no message.
            if (cf.funcCom.Check_serial_port_open(project)) cf.funcCom.AddFastCmd(project, cmd);
        }

        /// <summary>
        /// This builds the mode write to register F125 from the mode display text passed in. The
        /// parameter, not the combo box, drives the lookup.
        /// </summary>
        private byte[] Create_self_learn_cmd(string self_learn_type)
        {
            MyProject project = cf.MyProject;
            string cmd_str = "0000";
            string selected_str = comboBox_self_learning.Text;

            // This maps the shown mode text back to its key. If no display text matches, the key
            // falls back to "0000".
            foreach (var key_value in SLC.dict_self_learn[project.DeviceType])
            {
                if (key_value.Value == self_learn_type)
                {
                    cmd_str = key_value.Key;
                    break;
                }
            }

            byte[] bytes = cf.funcCom.create_com_cmd(project, 0x06, "F125", cmd_str);

            return bytes;
        }

        /// <summary>
        /// This is wired only in InitializeComponent. It re-reads every field from the device and
        /// discards any unsent edits in the boxes.
        /// </summary>
        private void button_refresh_Click(object sender, EventArgs e)
        {
            RefreshUi();
        }

        /// <summary>
        /// This disposes the designer container when disposing is true and then always calls the
        /// base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds a table of 7 columns and 5 rows. The first and last columns take 44.4% each,
        /// which centers the content. Labels sit in columns 1 and 4 and inputs in columns 2 and 5,
        /// the action buttons sit in row 3, and the refresh button sits in row 0, column 6. The
        /// Chinese texts set here are overwritten by SettingLanguage.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label_self_learning = new Label();
            this.label_rated_frequency = new Label();
            this.label_rated_voltage = new Label();
            this.label_motor_type = new Label();
            this.label_rated_power = new Label();
            this.label_rated_current = new Label();
            this.label_rated_speed = new Label();
            this.textBox_rated_power = new TextBox();
            this.textBox_rated_current = new TextBox();
            this.textBox_rated_speed = new TextBox();
            this.comboBox_self_learning = new ComboBox();
            this.textBox_rated_frequency = new TextBox();
            this.textBox_rated_voltage = new TextBox();
            this.comboBox_motor_type = new ComboBox();
            this.button_determine = new UIButton();
            this.button_start_motor = new UIButton();
            this.button_refresh = new UIButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 44.44444F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.11111F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 44.44444F));
            this.tableLayoutPanel1.Controls.Add(this.label_self_learning, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label_rated_frequency, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label_rated_voltage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_motor_type, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_rated_power, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label_rated_current, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_rated_speed, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBox_rated_power, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBox_rated_current, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBox_rated_speed, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_self_learning, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBox_rated_frequency, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.textBox_rated_voltage, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBox_motor_type, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.button_determine, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.button_start_motor, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.button_refresh, 6, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.Size = new Size(724, 383);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // label_self_learning
            // 
            this.label_self_learning.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.label_self_learning.AutoSize = true;
            this.label_self_learning.Location = new Point(130, 228);
            this.label_self_learning.Name = "label_self_learning";
            this.label_self_learning.Size = new Size(68, 76);
            this.label_self_learning.TabIndex = 12;
            this.label_self_learning.Text = "自学习模式";
            // 
            // label_rated_frequency
            // 
            this.label_rated_frequency.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.label_rated_frequency.AutoSize = true;
            this.label_rated_frequency.Location = new Point(125, 152);
            this.label_rated_frequency.Name = "label_rated_frequency";
            this.label_rated_frequency.Size = new Size(79, 76);
            this.label_rated_frequency.TabIndex = 3;
            this.label_rated_frequency.Text = "额定频率(Hz)";
            // 
            // label_rated_voltage
            // 
            this.label_rated_voltage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.label_rated_voltage.AutoSize = true;
            this.label_rated_voltage.Location = new Point(128, 76);
            this.label_rated_voltage.Name = "label_rated_voltage";
            this.label_rated_voltage.Size = new Size(72, 76);
            this.label_rated_voltage.TabIndex = 2;
            this.label_rated_voltage.Text = "额定电压(V)";
            // 
            // label_motor_type
            // 
            this.label_motor_type.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.label_motor_type.AutoSize = true;
            this.label_motor_type.Location = new Point(136, 0);
            this.label_motor_type.Name = "label_motor_type";
            this.label_motor_type.Size = new Size(56, 76);
            this.label_motor_type.TabIndex = 0;
            this.label_motor_type.Text = "电机类型";
            // 
            // label_rated_power
            // 
            this.label_rated_power.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.label_rated_power.AutoSize = true;
            this.label_rated_power.Location = new Point(377, 0);
            this.label_rated_power.Name = "label_rated_power";
            this.label_rated_power.Size = new Size(84, 76);
            this.label_rated_power.TabIndex = 1;
            this.label_rated_power.Text = "额定功率(KW)";
            // 
            // label_rated_current
            // 
            this.label_rated_current.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.label_rated_current.AutoSize = true;
            this.label_rated_current.Location = new Point(383, 76);
            this.label_rated_current.Name = "label_rated_current";
            this.label_rated_current.Size = new Size(72, 76);
            this.label_rated_current.TabIndex = 3;
            this.label_rated_current.Text = "额定电流(A)";
            // 
            // label_rated_speed
            // 
            this.label_rated_speed.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.label_rated_speed.AutoSize = true;
            this.label_rated_speed.Location = new Point(375, 152);
            this.label_rated_speed.Name = "label_rated_speed";
            this.label_rated_speed.Size = new Size(88, 76);
            this.label_rated_speed.TabIndex = 3;
            this.label_rated_speed.Text = "额定转速(rpm)";
            // 
            // textBox_rated_power
            // 
            this.textBox_rated_power.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.textBox_rated_power.Location = new Point(477, 3);
            this.textBox_rated_power.Name = "textBox_rated_power";
            this.textBox_rated_power.Size = new Size(121, 23);
            this.textBox_rated_power.TabIndex = 0;
            // 
            // textBox_rated_current
            // 
            this.textBox_rated_current.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.textBox_rated_current.Location = new Point(477, 79);
            this.textBox_rated_current.Name = "textBox_rated_current";
            this.textBox_rated_current.Size = new Size(121, 23);
            this.textBox_rated_current.TabIndex = 1;
            // 
            // textBox_rated_speed
            // 
            this.textBox_rated_speed.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.textBox_rated_speed.Location = new Point(477, 155);
            this.textBox_rated_speed.Name = "textBox_rated_speed";
            this.textBox_rated_speed.Size = new Size(121, 23);
            this.textBox_rated_speed.TabIndex = 1;
            // 
            // comboBox_self_learning
            // 
            this.comboBox_self_learning.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.comboBox_self_learning.FormattingEnabled = true;
            this.comboBox_self_learning.Location = new Point(210, 231);
            this.comboBox_self_learning.Name = "comboBox_self_learning";
            this.comboBox_self_learning.Size = new Size(121, 25);
            this.comboBox_self_learning.TabIndex = 1;
            // 
            // textBox_rated_frequency
            // 
            this.textBox_rated_frequency.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.textBox_rated_frequency.Location = new Point(210, 155);
            this.textBox_rated_frequency.Name = "textBox_rated_frequency";
            this.textBox_rated_frequency.Size = new Size(121, 23);
            this.textBox_rated_frequency.TabIndex = 1;
            // 
            // textBox_rated_voltage
            // 
            this.textBox_rated_voltage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.textBox_rated_voltage.Location = new Point(210, 79);
            this.textBox_rated_voltage.Name = "textBox_rated_voltage";
            this.textBox_rated_voltage.Size = new Size(121, 23);
            this.textBox_rated_voltage.TabIndex = 1;
            // 
            // comboBox_motor_type
            // 
            this.comboBox_motor_type.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.comboBox_motor_type.FormattingEnabled = true;
            this.comboBox_motor_type.Items.AddRange(new object[] {
            "普通异步电机",
            "变频器异步电机",
            "永磁同步电机"});
            this.comboBox_motor_type.Location = new Point(210, 3);
            this.comboBox_motor_type.Name = "comboBox_motor_type";
            this.comboBox_motor_type.Size = new Size(121, 25);
            this.comboBox_motor_type.TabIndex = 0;
            // 
            // button_determine
            // 
            this.button_determine.Cursor = Cursors.Hand;
            this.button_determine.Dock = DockStyle.Fill;
            this.button_determine.FillColor = Color.White;
            this.button_determine.FillHoverColor = Color.FromArgb(230, 230, 230);
            this.button_determine.FillPressColor = Color.FromArgb(224, 242, 255);
            this.button_determine.Font = new Font("微软雅黑", 9F);
            this.button_determine.ForeColor = Color.FromArgb(33, 33, 33);
            this.button_determine.ForeHoverColor = Color.FromArgb(33, 33, 33);
            this.button_determine.Location = new Point(367, 231);
            this.button_determine.MinimumSize = new Size(1, 1);
            this.button_determine.Name = "button_determine";
            this.button_determine.RectColor = Color.FromArgb(51, 153, 255);
            this.button_determine.RectSize = 2;
            this.button_determine.Size = new Size(104, 70);
            this.button_determine.TabIndex = 13;
            this.button_determine.Text = "确认自学习参数";
            this.button_determine.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // 
            // button_start_motor
            // 
            this.button_start_motor.Cursor = Cursors.Hand;
            this.button_start_motor.Dock = DockStyle.Fill;
            this.button_start_motor.FillColor = Color.White;
            this.button_start_motor.FillHoverColor = Color.FromArgb(230, 230, 230);
            this.button_start_motor.FillPressColor = Color.FromArgb(224, 242, 255);
            this.button_start_motor.Font = new Font("微软雅黑", 9F);
            this.button_start_motor.ForeColor = Color.FromArgb(33, 33, 33);
            this.button_start_motor.ForeHoverColor = Color.FromArgb(33, 33, 33);
            this.button_start_motor.Location = new Point(477, 231);
            this.button_start_motor.MinimumSize = new Size(1, 1);
            this.button_start_motor.Name = "button_start_motor";
            this.button_start_motor.RectColor = Color.FromArgb(51, 153, 255);
            this.button_start_motor.RectSize = 2;
            this.button_start_motor.Size = new Size(121, 70);
            this.button_start_motor.TabIndex = 14;
            this.button_start_motor.Text = "启动电机";
            this.button_start_motor.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            // 
            // button_refresh
            // 
            this.button_refresh.Cursor = Cursors.Hand;
            this.button_refresh.FillColor = Color.White;
            this.button_refresh.FillHoverColor = Color.FromArgb(230, 230, 230);
            this.button_refresh.FillPressColor = Color.FromArgb(224, 242, 255);
            this.button_refresh.Font = new Font("微软雅黑", 9F);
            this.button_refresh.ForeColor = Color.FromArgb(33, 33, 33);
            this.button_refresh.ForeHoverColor = Color.FromArgb(33, 33, 33);
            this.button_refresh.Location = new Point(604, 3);
            this.button_refresh.MinimumSize = new Size(1, 1);
            this.button_refresh.Name = "button_refresh";
            this.button_refresh.RectColor = Color.FromArgb(51, 153, 255);
            this.button_refresh.RectSize = 2;
            this.button_refresh.Size = new Size(90, 30);
            this.button_refresh.TabIndex = 15;
            this.button_refresh.Text = "刷新";
            this.button_refresh.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.button_refresh.Click += new EventHandler(this.button_refresh_Click);
            // 
            // FormSelfLearning
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.FromArgb(244, 247, 252);
            this.ClientSize = new Size(724, 383);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormSelfLearning";
            this.Text = "FormSelfLearning";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
