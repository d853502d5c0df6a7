/*
 * Runs a tabbed drive-control window. Its run page sends start/stop mode words, frequency or speed
 * setpoints and a factory reset to the connected device. Its other pages hold shared child forms
 * for communication settings, self-learning and factory testing. The constructor builds the
 * controls, loads the language table into bsl, then wires handlers and child forms in IniSetting,
 * and the later steps rely on that order. Commands read cf.MyProject, build frames through
 * cf.funcCom and hand them to AddFastCmd or ResetDevice. Timestamped results go to the rich text
 * box, while the track bar and up-down box mirror each other in units the mode combo box picks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using workStation2;
using workStation2.C_DRAVEVIO;
using workStation2.Language;
using workStation2.CommonField;
using workStation2.CommonMethod;
using workStation2.Company;

namespace workStation2
{
    /// <summary>
    /// Keeps only bsl, the language name and two tab page references as its own state; the project,
    /// the user, the child forms and the helpers all come from cf at the moment each handler runs.
    /// </summary>
    public class Form_communication : BaseForm
    {
        /// <summary>
        /// Language table chosen by SettingLanguage. Every caption, log line and both switch
        /// statements look up keys in it, so it must be set before any handler can run.
        /// </summary>
        private BaseLanguage bsl;

        private Panel panel_main;
        private TabPage tabPage_comm_setting;
        private TabPage tabPage_run;
        private TabPage tabPage_self_learn;
        private TabPage tabPage_read_write;
        public Panel panel_communicate;
        public Panel panel1_3;
        public Panel panel1_3_2;
        private Panel panel2_3;
        private Panel panel2_1;
        private Panel panel2_2;
        private Panel panel2_2_2;
        private Panel panel2_2_1;
        private ComboBox comboBox_tab2_set_mode;
        /// <summary>
        /// Shows RPM with no decimals in speed mode, or percent with two decimals in frequency
        /// mode. Its ValueChanged handler copies the value into the track bar.
        /// </summary>
        private NumericUpDown numericUpDown_tab2_set;
        /// <summary>
        /// In frequency mode it holds hundredths of a percent from 0 to 10000. In other modes it
        /// holds the same whole number as the up-down box.
        /// </summary>
        private TrackBar trackBar_value;
        private TableLayoutPanel tableLayoutPanel1;
        private Sunny.UI.UISymbolButton button1;
        private Sunny.UI.UISymbolButton button4;
        private Sunny.UI.UISymbolButton button7;
        private Sunny.UI.UISymbolButton button3;
        private Sunny.UI.UISymbolButton button2;
        private FlowLayoutPanel flowLayoutPanel6;
        internal TabControl tabControl;
        private Panel panel_self_learn;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panel_2_3;
        private Panel panel_2_1;
        private Panel panel_2_2;
        private TabPage tabPage_dravevio_test;
        private TableLayoutPanel tableLayoutPanel3;
        private Panel panel_5_1;
        /// <summary>
        /// Run log. Every command handler appends its timestamped line here through
        /// textbox_add_info.
        /// </summary>
        private RichTextBox richTextBox_show_info;
        private FlowLayoutPanel flowLayoutPanel2;
        public Sunny.UI.UIButton uiButton_setting;
        private Label label_tab2_set_limit;
        private Sunny.UI.UISymbolButton button5;
        private Sunny.UI.UISymbolButton button8;
        private Sunny.UI.UISymbolButton uiSymbolButton_recover_factory_setting;
        private Sunny.UI.UISymbolButton button6;
        private Sunny.UI.UIToolTip uiToolTip1;

        private TabPage tp = null;
        /// <summary>
        /// Still refers to the page after it leaves TabPages, so show_self_learn_panel can add it
        /// back; Add appends it as the last tab.
        /// </summary>
        private TabPage tp_dravevio_test = null;

        /// <summary>
        /// Read once when the form is built. Later language changes do not reach this form.
        /// </summary>
        private string language_name = cf.User.language_name;

        /// <summary>
        /// Owns uiToolTip1, which InitializeComponent creates with this container, so Dispose
        /// releases both.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 初始化
        /// <summary>
        /// InitializeComponent must come first because every later step reads or writes the
        /// designer's controls.
        /// </summary>
        public Form_communication()
        {
            InitializeComponent();
            // The theme is applied on Load, after the constructor has finished all the setup
            // below.
            this.Load += (s, e) => ThemeManager.ApplyTheme(this);    // 加载主题皮肤
            // Must run before IniSetting. It fills the mode combo box, which Tab_run_ini_setting
            // selects by index 0, and it titles tabs by index before the read/write page is
            // removed.
            SettingLanguage();

            IniSetting();
        }

        private void IniSetting()
        {
            MakeButtonsTransparent();
            IniButtonClick();

            IniUi();

            cf.funcBase.SetButtonStyle(Controls);
            Tab_com_ini_setting();
            Tab_run_ini_setting();
            Tab_self_learn_ini_setting();
            Tab_dravevio_test_ini_setting();

            // Once removed, a page is no longer reachable through TabPages. The next two
            // references keep pages that show_self_learn_panel may add back.
            tabControl.TabPages.Remove(tabPage_read_write);

            tp = tabPage_self_learn;
            tp_dravevio_test = tabPage_dravevio_test;

            // Subscribed last because the handler reads cf.form_dravevio_test, which
            // Tab_dravevio_test_ini_setting makes sure exists.
            Resize += new EventHandler(MainForm_ResizeEnd);
        }

        /// <summary>
        /// The company test is an exact, case-sensitive comparison with cf.User.company. Hidden
        /// buttons stay wired in IniButtonClick; they are only taken out of view.
        /// </summary>
        private void IniUi()
        {
            // 如果为ABB或者SEW，ui界面变化，隐藏部分按键
            if (cf.User.company == "DRAVEVIO" || cf.User.company == "SEW")
            {
                // For these companies only forward run, deceleration stop and fault recovery stay
                // visible.
                button2.Visible = false;
                button3.Visible = false;
                button4.Visible = false;
                button5.Visible = false;
                button8.Visible = false;
            }
        }

        /// <summary>
        /// Each of the eight buttons passes its own number as the mode string, so button N writes
        /// the value N to the start/stop address. The button's Text is read at click time, so the
        /// localized caption is what gets logged.
        /// </summary>
        private void IniButtonClick()
        {
            // 启动的命令
            button1.Click += (sender, e) =>
            {
                OperateDeviceStartAndStop("1", button1.Text);
            };

            button2.Click += (sender, e) =>
            {
                OperateDeviceStartAndStop("2", button2.Text);
            };

            button3.Click += (sender, e) =>
            {
                OperateDeviceStartAndStop("3", button3.Text);
            };

            button4.Click += (sender, e) =>
            {
                OperateDeviceStartAndStop("4", button4.Text);
            };

            button5.Click += (sender, e) =>
            {
                OperateDeviceStartAndStop("5", button5.Text);
            };

            button6.Click += (sender, e) =>
            {
                OperateDeviceStartAndStop("6", button6.Text);
            };

            button7.Click += (sender, e) =>
            {
                OperateDeviceStartAndStop("7", button7.Text);
            };

            button8.Click += (sender, e) =>
            {
                OperateDeviceStartAndStop("8", button8.Text);
            };

            // 设置转速的命令
            uiButton_setting.Click += button_tab2_set_confirm_Click;
        }

        private void MakeButtonsTransparent()
        {
            // 设置按钮的图片和文字位置
            Sunny.UI.UISymbolButton[] b = { button1, button2, button3, button4, button5, button6, button7, button8 };
            foreach (Sunny.UI.UISymbolButton p in b)
            {
                if (p == null) continue;
                // 设置图像的位置为顶部居中
                p.ImageAlign = ContentAlignment.TopCenter;
                // 设置文本的垂直对齐方式为底部居中
                p.TextAlign = ContentAlignment.BottomCenter;

                // Five pixels of padding above and below keep the image and the text off the
                // button edges.
                p.Padding = new Padding(0, 5, 0, 5);

                p.Invalidate(); // 重绘按钮以应用新的位置
            }
        }

        // 通讯类型
        private void Tab_com_ini_setting()
        {
            // Embeds the shared communication form cf.form_com in the comm setting page.
            cf.funcBase.Panel_show(panel_communicate, cf.form_com, true);
        }

        // 自学习
        private void Tab_self_learn_ini_setting()
        {
            // The child form is kept in cf and reused on later visits, not recreated.
            if (cf.form_self_learn == null)
                cf.form_self_learn = new FormSelfLearning();
            cf.funcBase.Panel_show(panel_2_2, cf.form_self_learn, true);
        }

        // 出厂测试
        private void Tab_dravevio_test_ini_setting()
        {
            if (cf.form_dravevio_test == null)
                cf.form_dravevio_test = new Form_DRAVEVIO_test();
            cf.funcBase.Panel_show(panel_5_1, cf.form_dravevio_test, false);
        }

        // 运行
        private void Tab_run_ini_setting()
        {
            comboBox_tab2_set_mode.SelectedIndexChanged += new EventHandler(comboBox_tab2_set_mode_select_change);
            // Set after subscribing so the handler runs once and applies the units and ranges of
            // the first mode.
            comboBox_tab2_set_mode.SelectedIndex = 0;
        }
        #endregion

        #region 业务逻辑

        // 创建启动和停止命令
        private string CreateStartAndStopCommand(string mode)
        {
            MyProject mp = cf.MyProject;

            string command;
            // The address must have at least four characters, or Substring throws. Example:
            // station "1", address "2000" and mode "6" give "01 06 20 00 00 06". That is the
            // station padded to two digits, the 06 code, the address as two pairs, then the mode
            // as two pairs with a zero high pair.
            string stop_address = cf.funcCom.GetStartAndStopAddress(mp, mp.DeviceType);
            // 构造设置启停命令
            command = mp.Station.PadLeft(2, '0') + " 06 " + stop_address.Substring(0, 2) + " " + stop_address.Substring(2, 2) + " 00 " + mode.PadLeft(2, '0');

            return command;
        }

        // 操作设备启动和停止
        internal void OperateDeviceStartAndStop(string mode, string text)
        {
            MyProject mp = cf.MyProject;

            string command = CreateStartAndStopCommand(mode);
            if (string.IsNullOrEmpty(command)) return;

            // With the link closed nothing is sent, and the log records the not-connected message
            // instead.
            if (mp.IsOpen)
            {
                // 发送命令
                byte[] a = cf.funcCom.HandleSendMsg(command, true);

                // HandleSendMsg has turned the spaced text command into the byte array that is
                // echoed to the console here and then passed to AddFastCmd with the project.
                Console.WriteLine("OperateDeviceStartAndStop");
                cf.funcBase.PrintByteArray(a, true, true);

                cf.funcCom.AddFastCmd(mp, a);
                // Each log line is the getNowTime(2) timestamp, ten spaces, and then the button
                // caption.
                string info = cf.funcBase.getNowTime(2) + "          " + text;
                textbox_add_info(info);
            }
            else
            {
                string info = cf.funcBase.getNowTime(2) + "          " + bsl.GetProperty("messageBox_info_16");
                textbox_add_info(info);
            }
        }

        // textbox输出
        private void textbox_add_info(string info)
        {
            // All of this form's log output passes through here, so this is the one place that
            // decides how lines are appended.
            cf.funcBase.RichTextBox_add(richTextBox_show_info, info);
        }

        #endregion

        #region 点击事件
        // 确认设置 事件
        private void button_tab2_set_confirm_Click(object sender, EventArgs e)
        {
            MyProject mp = cf.MyProject;

            // Cases match by localized display text, so combo items must be added with the same
            // bsl strings.
            switch (comboBox_tab2_set_mode.Text)
            {
                case string s when s == bsl.GetProperty("communicate_speed_setting"):
                    // The cast drops any fraction. Four-digit padding turns 25 into "0025" before
                    // conversion.
                    int num = (int)numericUpDown_tab2_set.Value;
                    string speed_string = num.ToString().PadLeft(4, '0');

                    // Speed is sent only for BLDC devices and within the control's range. Anything
                    // else shows messageBox_info_13.
                    if (cf.funcBase.IsBLDC() && num >= numericUpDown_tab2_set.Minimum && num <= numericUpDown_tab2_set.Maximum)
                    {
                        // Speed always goes to the fixed address "2001". Frequency takes its
                        // address from the device type.
                        byte[] command = cf.funcCom.create_com_cmd(mp, 6, "2001", cf.funcBase.DecConvertHex(speed_string, 4));

                        // Unlike the frequency case, this path neither checks mp.IsOpen nor writes
                        // a log line. The frame is echoed to the console and queued.
                        cf.funcBase.PrintByteArray(command, true, true);

                        cf.funcCom.AddFastCmd(mp, command);

                    }
                    else
                    {
                        cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_13"));
                    }
                    break;
                case string s when s == bsl.GetProperty("communicate_frequency_setting"):
                    if (mp.IsOpen)
                    {
                        // Reads the track bar, which holds hundredths: 50.25% is sent as 5025. The
                        // log shows the up-down value with a percent sign.
                        int frequency = trackBar_value.Value;
                        string frequency_string = cf.funcBase.DecConvertHex(frequency.ToString(), 4);

                        // The frequency address comes from mp.DeviceType, so the same percent can
                        // be written to different addresses on different device types.
                        string addr_frequency = cf.funcCom.GetFrequencyAddress(mp, mp.DeviceType);
                        byte[] command = cf.funcCom.create_com_cmd(mp, 6, addr_frequency, frequency_string);
                        cf.funcCom.AddFastCmd(mp, command);

                        // The logged value is numericUpDown_tab2_set.Value, which the two mirror
                        // handlers keep equal to the track bar value divided by 100.
                        string info = string.Format("{0}          {1} {2}%", cf.funcBase.getNowTime(2), bsl.GetProperty("setting_frequency"), numericUpDown_tab2_set.Value);
                        textbox_add_info(info);
                    }
                    else
                    {
                        string info = cf.funcBase.getNowTime(2) + "          " + bsl.GetProperty("messageBox_info_16");
                        textbox_add_info(info);
                    }
                    break;
                default:
                    // Reached when the combo text matches neither localized key, for example when
                    // nothing is selected, and then nothing is sent.
                    cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_14"));
                    return;
            }
        }

        // 下拉选择运行方式变化
        private void comboBox_tab2_set_mode_select_change(object sender, EventArgs e)
        {
            // Runs once from Tab_run_ini_setting and again on each selection change. It sets the
            // unit label, the decimals and the ranges of both controls for the chosen mode.
            switch (comboBox_tab2_set_mode.Text)
            {
                case string s when s == bsl.GetProperty("communicate_speed_setting"):
                    numericUpDown_tab2_set.DecimalPlaces = 0;
                    label_tab2_set_limit.Text = bsl.GetProperty("RPM");
                    // Speed is 1 to 6000 RPM. Frequency runs the track bar 0 to 10000 in
                    // hundredths of a percent.
                    set_max_min(1, 6000);
                    break;
                case string s when s == bsl.GetProperty("communicate_frequency_setting"):
                    numericUpDown_tab2_set.DecimalPlaces = 2;
                    label_tab2_set_limit.Text = "%";
                    set_max_min(0, 10000);
                    // Lowering Maximum to 100 clamps any larger current value to 100. ValueChanged
                    // then sets the track bar to 10000, so the two controls still agree.
                    numericUpDown_tab2_set.Maximum = 10000 / 100;
                    break;
                default:
                    // With an unknown mode both controls show a bare whole number from 0 to 10000
                    // with no unit.
                    numericUpDown_tab2_set.DecimalPlaces = 0;
                    label_tab2_set_limit.Text = "";
                    set_max_min(0, 10000);
                    break;
            }
        }

        // 设置最大最小值
        private void set_max_min(int min_value, int max_value)
        {
            // Changing either bound clamps the current Value into range. NumericUpDown then raises
            // ValueChanged, which writes the track bar.
            numericUpDown_tab2_set.Maximum = max_value;
            numericUpDown_tab2_set.Minimum = min_value;

            trackBar_value.Maximum = max_value;
            trackBar_value.Minimum = min_value;
        }

        #endregion

        #region 主要方法
        public void show_self_learn_panel()
        {
            // company_object is read as Pelreto. Only its enable_password_protected flag is used,
            // and only in the DRAVEVIO branch.
            Company.Pelreto dd = cf.User.company_object;

            bool isShow = cf.funcBase.CheckUserLevel(bc.level_admin) && !tabControl.TabPages.ContainsKey("tabPage_self_learn");

            // DRAVEVIO without password protection shows the factory test tab and drops
            // self-learning. With protection both are removed.
            if (cf.User.company == "DRAVEVIO")
            {
                // Every Add and Remove below is guarded by ContainsKey, so calling this method
                // again leaves the tab set as it is and never adds a page twice.
                if (!dd.enable_password_protected)
                {
                    // ContainsKey matches the page's Name, not its displayed text.
                    if (!tabControl.TabPages.ContainsKey("tabPage_dravevio_test"))
                        tabControl.TabPages.Add(tp_dravevio_test);
                    // 若添加abb页面，则去除自学习页面
                    if (tabControl.TabPages.ContainsKey("tabPage_self_learn"))
                        tabControl.TabPages.Remove(tabPage_self_learn);
                }
                else
                {
                    // 若开启了管理员密码保护，去除abb页面
                    if (tabControl.TabPages.ContainsKey("tabPage_dravevio_test"))
                        tabControl.TabPages.Remove(tabPage_dravevio_test);
                    // 若开启了管理员密码保护，去除自学习页面
                    if (tabControl.TabPages.ContainsKey("tabPage_self_learn"))
                        tabControl.TabPages.Remove(tabPage_self_learn);
                }
            }
            else
            {
                // 若非ABB公司则无abb测试页面，去除ABB
                // 去除自学习页面
                if (tabControl.TabPages.ContainsKey("tabPage_self_learn"))
                    tabControl.TabPages.Remove(tabPage_self_learn);

                // A removed page is still held by its field, so a later call can add the factory
                // test page back if the DRAVEVIO branch asks for it.
                if (tabControl.TabPages.ContainsKey("tabPage_dravevio_test"))
                    tabControl.TabPages.Remove(tabPage_dravevio_test);

                // 如果设备是agv，去除运行页面
                if (cf.DeviceGroup == bc.device_agv && tabControl.TabPages.ContainsKey("tabPage_run"))
                {
                    // Other companies lose both special tabs, and AGV devices also lose the run
                    // tab.
                    tabControl.TabPages.Remove(tabPage_run);
                }
            }
        }
        #endregion

        #region 频率部分
        private void trackBar_value_Scroll(object sender, EventArgs e)
        {
            // 频率界面下，需要除以100
            if (comboBox_tab2_set_mode.Text == bsl.GetProperty("communicate_frequency_setting"))
            {
                // Assigning the up-down Value raises ValueChanged, which writes the track bar back
                // from the same number. For example, 5025 becomes 50.25 and goes back to 5025,
                // leaving the track bar where the user put it.
                int value = trackBar_value.Value;
                // Track-bar hundredths become percent, e.g. 5025 gives 50.25.
                numericUpDown_tab2_set.Value = (decimal)(value / 100f);
                Console.WriteLine(string.Format("trackBar_value_Scroll {0}", value / 100));
            }
            else
            {
                // TrackBar raises Scroll only on user movement, so setting Value from code does
                // not call back into trackBar_value_Scroll.
                numericUpDown_tab2_set.Value = trackBar_value.Value;
            }
        }

        private void numericUpDown_tab2_set_ValueChanged(object sender, EventArgs e)
        {
            // 频率界面下，需要乘100
            if (comboBox_tab2_set_mode.Text == bsl.GetProperty("communicate_frequency_setting"))
            {
                // In frequency mode the up-down box is capped at 100, so the product stays within
                // the track bar's 10000 maximum. TrackBar throws on a Value outside its range.
                float value = (float)numericUpDown_tab2_set.Value;
                // Percent becomes hundredths, truncated by the cast, e.g. 50.25 gives 5025.
                trackBar_value.Value = (int)(value * 100);
            }
            else
            {
                // Outside frequency mode both controls share one range from set_max_min, so the
                // number is copied directly; the cast drops any fraction.
                trackBar_value.Value = (int)numericUpDown_tab2_set.Value;
            }
        }
        #endregion

        #region  辅助功能
        /// <summary>
        /// Attached to Resize rather than ResizeEnd, so it runs on every size change during a drag,
        /// not just at the end. It uses the whole form's size, not the panel's.
        /// </summary>
        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            int form_width, form_width_dravevio, form_height, form_height_dravevio;

            // Centres the factory-test form in panel_5_1 with margins of half the size difference.
            // For example, width 1083 and a 600-wide form give a left margin of 541 - 300 = 241.
            form_width = Width / 2;
            form_width_dravevio = cf.form_dravevio_test.Width / 2;

            form_height = Height / 2;
            form_height_dravevio = cf.form_dravevio_test.Height / 2;

            // 设置 dravevio_panel 的上边距和左边距，使其居中
            panel_5_1.Margin = new Padding(form_width - form_width_dravevio, form_height - form_height_dravevio, panel_5_1.Margin.Right, panel_5_1.Margin.Bottom);
        }

        #endregion

        private void SettingLanguage()
        {
            // The dictionary indexer throws if the language name has no entry.
            bsl = cf.dict_language[language_name];

            // 设置语言
            uiButton_setting.Text = bsl.GetProperty("setting");

            // These captions are read again by the click handlers and written to the log, so
            // changing a language key changes both the button and its log line.
            button1.Text = bsl.GetProperty("forward_running");
            button2.Text = bsl.GetProperty("reverse_running");
            button3.Text = bsl.GetProperty("forward_inching");
            button4.Text = bsl.GetProperty("reverse_inching");
            button5.Text = bsl.GetProperty("free_shutdown");
            button6.Text = bsl.GetProperty("deceleration_shutdown");
            button7.Text = bsl.GetProperty("recovery_failure");
            button8.Text = bsl.GetProperty("jog_stop");

            uiSymbolButton_recover_factory_setting.Text = bsl.GetProperty("recover_factory_setting");

            // Indices follow the order the designer adds pages: 0 run, 1 self-learn, 2 read/write,
            // 3 comm setting, 4 factory test. They stay valid only while no page has been removed.
            tabControl.TabPages[0].Text = bsl.GetProperty("set_run");
            tabControl.TabPages[3].Text = bsl.GetProperty("communicate_type");
            tabControl.TabPages[1].Text = bsl.GetProperty("self_learning");
            tabControl.TabPages[4].Text = bsl.GetProperty("factory_testing");

            comboBox_tab2_set_mode.Items.AddRange(new object[] {
                bsl.GetProperty("communicate_frequency_setting")});

            // 设置提示文本
            uiToolTip1.SetToolTip(button1, bsl.GetProperty("forward_running"));
            uiToolTip1.SetToolTip(button2, bsl.GetProperty("reverse_running"));
            uiToolTip1.SetToolTip(button3, bsl.GetProperty("forward_inching"));
            uiToolTip1.SetToolTip(button4, bsl.GetProperty("reverse_inching"));
            uiToolTip1.SetToolTip(button5, bsl.GetProperty("free_shutdown"));
            uiToolTip1.SetToolTip(button6, bsl.GetProperty("deceleration_shutdown"));
            uiToolTip1.SetToolTip(button7, bsl.GetProperty("recovery_failure"));
            uiToolTip1.SetToolTip(button8, bsl.GetProperty("jog_stop"));

            uiToolTip1.SetToolTip(uiSymbolButton_recover_factory_setting, bsl.GetProperty("recover_factory_setting"));
        }

        private void uiSymbolButton_recover_factory_setting_Click(object sender, EventArgs e)
        {
            MyProject mp = cf.MyProject;

            if (mp.IsOpen)
            {
                // Factory reset is sent only when the link is open. Either outcome is written to
                // the log.
                cf.funcCom.ResetDevice(cf.MyProject);
                string info = cf.funcBase.getNowTime(2) + "          " + bsl.GetProperty("recover_factory_setting");
                textbox_add_info(info);
            }
            else
            {
                string info = cf.funcBase.getNowTime(2) + "          " + bsl.GetProperty("messageBox_info_16");
                textbox_add_info(info);
            }
        }

        /// <summary>
        /// Disposing components also disposes uiToolTip1, which was created with that container.
        /// The controls in the Controls tree are released by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 界面布局
        /// <summary>
        /// Designer layout. Only three handlers are wired here: the track bar Scroll, the up-down
        /// ValueChanged and the factory reset Click. The eight run buttons and the setting button
        /// are wired in IniButtonClick. The Chinese captions and DecimalPlaces 2 set here are
        /// defaults that SettingLanguage and the mode handler overwrite.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel_main = new Panel();
            tabControl = new TabControl();
            tabPage_run = new TabPage();
            panel2_2 = new Panel();
            panel2_2_2 = new Panel();
            richTextBox_show_info = new RichTextBox();
            panel2_2_1 = new Panel();
            flowLayoutPanel6 = new FlowLayoutPanel();
            comboBox_tab2_set_mode = new ComboBox();
            trackBar_value = new TrackBar();
            numericUpDown_tab2_set = new NumericUpDown();
            label_tab2_set_limit = new Label();
            uiButton_setting = new Sunny.UI.UIButton();
            panel2_3 = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            flowLayoutPanel2 = new FlowLayoutPanel();
            button1 = new Sunny.UI.UISymbolButton();
            button2 = new Sunny.UI.UISymbolButton();
            button3 = new Sunny.UI.UISymbolButton();
            button4 = new Sunny.UI.UISymbolButton();
            button5 = new Sunny.UI.UISymbolButton();
            button6 = new Sunny.UI.UISymbolButton();
            button7 = new Sunny.UI.UISymbolButton();
            button8 = new Sunny.UI.UISymbolButton();
            uiSymbolButton_recover_factory_setting = new Sunny.UI.UISymbolButton();
            panel2_1 = new Panel();
            tabPage_self_learn = new TabPage();
            panel_self_learn = new Panel();
            tableLayoutPanel2 = new TableLayoutPanel();
            panel_2_3 = new Panel();
            panel_2_1 = new Panel();
            panel_2_2 = new Panel();
            tabPage_read_write = new TabPage();
            tabPage_comm_setting = new TabPage();
            panel_communicate = new Panel();
            panel1_3 = new Panel();
            panel1_3_2 = new Panel();
            tabPage_dravevio_test = new TabPage();
            tableLayoutPanel3 = new TableLayoutPanel();
            panel_5_1 = new Panel();
            uiToolTip1 = new Sunny.UI.UIToolTip(components);
            panel_main.SuspendLayout();
            tabControl.SuspendLayout();
            tabPage_run.SuspendLayout();
            panel2_2.SuspendLayout();
            panel2_2_2.SuspendLayout();
            panel2_2_1.SuspendLayout();
            flowLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)trackBar_value).BeginInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown_tab2_set).BeginInit();
            panel2_3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            tabPage_self_learn.SuspendLayout();
            panel_self_learn.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tabPage_comm_setting.SuspendLayout();
            panel1_3.SuspendLayout();
            tabPage_dravevio_test.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // panel_main
            // 
            panel_main.Controls.Add(tabControl);
            panel_main.Dock = DockStyle.Fill;
            panel_main.Location = new Point(0, 0);
            panel_main.Name = "panel_main";
            panel_main.Size = new Size(1083, 543);
            panel_main.TabIndex = 0;
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabPage_run);
            tabControl.Controls.Add(tabPage_self_learn);
            tabControl.Controls.Add(tabPage_read_write);
            tabControl.Controls.Add(tabPage_comm_setting);
            tabControl.Controls.Add(tabPage_dravevio_test);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            tabControl.Location = new Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.Padding = new Point(6, 6);
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(1083, 543);
            tabControl.TabIndex = 0;
            // 
            // tabPage_run
            // 
            tabPage_run.Controls.Add(panel2_2);
            tabPage_run.Controls.Add(panel2_3);
            tabPage_run.Controls.Add(panel2_1);
            tabPage_run.Location = new Point(4, 32);
            tabPage_run.Name = "tabPage_run";
            tabPage_run.Padding = new Padding(3);
            tabPage_run.Size = new Size(1075, 507);
            tabPage_run.TabIndex = 1;
            tabPage_run.Text = "给定/运行";
            tabPage_run.UseVisualStyleBackColor = true;
            // 
            // panel2_2
            // 
            panel2_2.Controls.Add(panel2_2_2);
            panel2_2.Controls.Add(panel2_2_1);
            panel2_2.Dock = DockStyle.Fill;
            panel2_2.Location = new Point(3, 103);
            panel2_2.Name = "panel2_2";
            panel2_2.Size = new Size(1069, 162);
            panel2_2.TabIndex = 2;
            // 
            // panel2_2_2
            // 
            panel2_2_2.Controls.Add(richTextBox_show_info);
            panel2_2_2.Dock = DockStyle.Fill;
            panel2_2_2.Location = new Point(0, 37);
            panel2_2_2.Name = "panel2_2_2";
            panel2_2_2.Size = new Size(1069, 125);
            panel2_2_2.TabIndex = 1;
            // 
            // richTextBox_show_info
            // 
            richTextBox_show_info.Dock = DockStyle.Fill;
            richTextBox_show_info.Location = new Point(0, 0);
            richTextBox_show_info.Name = "richTextBox_show_info";
            richTextBox_show_info.Size = new Size(1069, 125);
            richTextBox_show_info.TabIndex = 0;
            richTextBox_show_info.Text = "";
            // 
            // panel2_2_1
            // 
            panel2_2_1.BackColor = SystemColors.InactiveBorder;
            panel2_2_1.Controls.Add(flowLayoutPanel6);
            panel2_2_1.Dock = DockStyle.Top;
            panel2_2_1.Location = new Point(0, 0);
            panel2_2_1.Name = "panel2_2_1";
            panel2_2_1.Size = new Size(1069, 37);
            panel2_2_1.TabIndex = 0;
            // 
            // flowLayoutPanel6
            // 
            flowLayoutPanel6.Controls.Add(comboBox_tab2_set_mode);
            flowLayoutPanel6.Controls.Add(trackBar_value);
            flowLayoutPanel6.Controls.Add(numericUpDown_tab2_set);
            flowLayoutPanel6.Controls.Add(label_tab2_set_limit);
            flowLayoutPanel6.Controls.Add(uiButton_setting);
            flowLayoutPanel6.Dock = DockStyle.Fill;
            flowLayoutPanel6.Location = new Point(0, 0);
            flowLayoutPanel6.Name = "flowLayoutPanel6";
            flowLayoutPanel6.Padding = new Padding(0, 3, 0, 0);
            flowLayoutPanel6.Size = new Size(1069, 37);
            flowLayoutPanel6.TabIndex = 0;
            // 
            // comboBox_tab2_set_mode
            // 
            comboBox_tab2_set_mode.FormattingEnabled = true;
            comboBox_tab2_set_mode.Location = new Point(3, 6);
            comboBox_tab2_set_mode.Name = "comboBox_tab2_set_mode";
            comboBox_tab2_set_mode.Size = new Size(198, 25);
            comboBox_tab2_set_mode.TabIndex = 0;
            // 
            // trackBar_value
            // 
            trackBar_value.Location = new Point(207, 6);
            trackBar_value.Margin = new Padding(3, 3, 25, 3);
            trackBar_value.Name = "trackBar_value";
            trackBar_value.Size = new Size(270, 45);
            trackBar_value.TabIndex = 4;
            trackBar_value.TickStyle = TickStyle.None;
            trackBar_value.Scroll += new EventHandler(trackBar_value_Scroll);
            // 
            // numericUpDown_tab2_set
            // 
            numericUpDown_tab2_set.DecimalPlaces = 2;
            numericUpDown_tab2_set.Location = new Point(505, 6);
            numericUpDown_tab2_set.Name = "numericUpDown_tab2_set";
            numericUpDown_tab2_set.Size = new Size(79, 23);
            numericUpDown_tab2_set.TabIndex = 0;
            numericUpDown_tab2_set.ValueChanged += new EventHandler(numericUpDown_tab2_set_ValueChanged);
            // 
            // label_tab2_set_limit
            // 
            label_tab2_set_limit.AutoSize = true;
            label_tab2_set_limit.Location = new Point(590, 9);
            label_tab2_set_limit.Margin = new Padding(3, 6, 25, 0);
            label_tab2_set_limit.Name = "label_tab2_set_limit";
            label_tab2_set_limit.Size = new Size(43, 17);
            label_tab2_set_limit.TabIndex = 42;
            label_tab2_set_limit.Text = "label2";
            // 
            // uiButton_setting
            // 
            uiButton_setting.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            uiButton_setting.Cursor = Cursors.Hand;
            uiButton_setting.FillColor = Color.White;
            uiButton_setting.FillDisableColor = Color.FromArgb(240, 240, 240);
            uiButton_setting.FillHoverColor = Color.FromArgb(245, 247, 250);
            uiButton_setting.FillPressColor = Color.FromArgb(233, 238, 243);
            uiButton_setting.FillSelectedColor = Color.FromArgb(233, 238, 243);
            uiButton_setting.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiButton_setting.ForeColor = Color.Black;
            uiButton_setting.ForeHoverColor = Color.Black;
            uiButton_setting.ForePressColor = Color.Black;
            uiButton_setting.ForeSelectedColor = Color.Black;
            uiButton_setting.Location = new Point(661, 6);
            uiButton_setting.Margin = new Padding(3, 3, 30, 3);
            uiButton_setting.MinimumSize = new Size(1, 1);
            uiButton_setting.Name = "uiButton_setting";
            uiButton_setting.Radius = 10;
            uiButton_setting.RectSize = 2;
            uiButton_setting.Size = new Size(73, 25);
            uiButton_setting.TabIndex = 41;
            uiButton_setting.Text = "设置";
            uiButton_setting.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // panel2_3
            // 
            panel2_3.BackColor = SystemColors.InactiveBorder;
            panel2_3.Controls.Add(tableLayoutPanel1);
            panel2_3.Dock = DockStyle.Bottom;
            panel2_3.Font = new Font("微软雅黑", 12F, FontStyle.Bold, GraphicsUnit.Point, 134);
            panel2_3.Location = new Point(3, 265);
            panel2_3.Name = "panel2_3";
            panel2_3.Size = new Size(1069, 239);
            panel2_3.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(flowLayoutPanel2, 1, 0);
            tableLayoutPanel1.Controls.Add(uiSymbolButton_recover_factory_setting, 2, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(1069, 239);
            tableLayoutPanel1.TabIndex = 9;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Controls.Add(button1);
            flowLayoutPanel2.Controls.Add(button2);
            flowLayoutPanel2.Controls.Add(button3);
            flowLayoutPanel2.Controls.Add(button4);
            flowLayoutPanel2.Controls.Add(button5);
            flowLayoutPanel2.Controls.Add(button6);
            flowLayoutPanel2.Controls.Add(button7);
            flowLayoutPanel2.Controls.Add(button8);
            flowLayoutPanel2.Dock = DockStyle.Fill;
            flowLayoutPanel2.Location = new Point(267, 0);
            flowLayoutPanel2.Margin = new Padding(0);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(534, 239);
            flowLayoutPanel2.TabIndex = 0;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Top;
            button1.Cursor = Cursors.Hand;
            button1.FillColor = SystemColors.InactiveBorder;
            button1.FillHoverColor = Color.FromArgb(240, 240, 240);
            button1.FillPressColor = Color.FromArgb(224, 242, 255);
            button1.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            button1.ForeColor = Color.FromArgb(33, 33, 33);
            button1.ForeHoverColor = Color.FromArgb(33, 33, 33);
            button1.Image = workStation2.Properties.Resources.control_1;
            button1.ImageAlign = ContentAlignment.TopCenter;
            button1.Location = new Point(3, 3);
            button1.MinimumSize = new Size(1, 1);
            button1.Name = "button1";
            button1.RectColor = Color.FromArgb(51, 153, 255);
            button1.RectSize = 2;
            button1.Size = new Size(127, 113);
            button1.TabIndex = 10;
            button1.Text = "正转运行";
            button1.TextAlign = ContentAlignment.BottomCenter;
            button1.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // button2
            // 
            button2.Anchor = AnchorStyles.Top;
            button2.Cursor = Cursors.Hand;
            button2.FillColor = SystemColors.InactiveBorder;
            button2.FillHoverColor = Color.FromArgb(240, 240, 240);
            button2.FillPressColor = Color.FromArgb(224, 242, 255);
            button2.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            button2.ForeColor = Color.FromArgb(33, 33, 33);
            button2.ForeHoverColor = Color.FromArgb(33, 33, 33);
            button2.Image = workStation2.Properties.Resources.control_2;
            button2.ImageAlign = ContentAlignment.TopCenter;
            button2.Location = new Point(136, 3);
            button2.MinimumSize = new Size(1, 1);
            button2.Name = "button2";
            button2.RectColor = Color.FromArgb(51, 153, 255);
            button2.RectSize = 2;
            button2.Size = new Size(127, 113);
            button2.TabIndex = 11;
            button2.Text = "反转运行";
            button2.TextAlign = ContentAlignment.BottomCenter;
            button2.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // button3
            // 
            button3.Anchor = AnchorStyles.Top;
            button3.Cursor = Cursors.Hand;
            button3.FillColor = SystemColors.InactiveBorder;
            button3.FillHoverColor = Color.FromArgb(240, 240, 240);
            button3.FillPressColor = Color.FromArgb(224, 242, 255);
            button3.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            button3.ForeColor = Color.FromArgb(33, 33, 33);
            button3.ForeHoverColor = Color.FromArgb(33, 33, 33);
            button3.Image = workStation2.Properties.Resources.control_3;
            button3.ImageAlign = ContentAlignment.TopCenter;
            button3.Location = new Point(269, 3);
            button3.MinimumSize = new Size(1, 1);
            button3.Name = "button3";
            button3.RectColor = Color.FromArgb(51, 153, 255);
            button3.RectSize = 2;
            button3.Size = new Size(127, 113);
            button3.TabIndex = 12;
            button3.Text = "正转点动";
            button3.TextAlign = ContentAlignment.BottomCenter;
            button3.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // button4
            // 
            button4.Anchor = AnchorStyles.Top;
            button4.Cursor = Cursors.Hand;
            button4.FillColor = SystemColors.InactiveBorder;
            button4.FillHoverColor = Color.FromArgb(240, 240, 240);
            button4.FillPressColor = Color.FromArgb(224, 242, 255);
            button4.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            button4.ForeColor = Color.FromArgb(33, 33, 33);
            button4.ForeHoverColor = Color.FromArgb(33, 33, 33);
            button4.Image = workStation2.Properties.Resources.control_4;
            button4.ImageAlign = ContentAlignment.TopCenter;
            button4.Location = new Point(402, 3);
            button4.MinimumSize = new Size(1, 1);
            button4.Name = "button4";
            button4.RectColor = Color.FromArgb(51, 153, 255);
            button4.RectSize = 2;
            button4.Size = new Size(127, 113);
            button4.TabIndex = 13;
            button4.Text = "反转点动";
            button4.TextAlign = ContentAlignment.BottomCenter;
            button4.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // button5
            // 
            button5.Anchor = AnchorStyles.Top;
            button5.Cursor = Cursors.Hand;
            button5.FillColor = SystemColors.InactiveBorder;
            button5.FillHoverColor = Color.FromArgb(240, 240, 240);
            button5.FillPressColor = Color.FromArgb(224, 242, 255);
            button5.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            button5.ForeColor = Color.FromArgb(33, 33, 33);
            button5.ForeHoverColor = Color.FromArgb(33, 33, 33);
            button5.Image = workStation2.Properties.Resources.control_5;
            button5.ImageAlign = ContentAlignment.TopCenter;
            button5.Location = new Point(3, 122);
            button5.MinimumSize = new Size(1, 1);
            button5.Name = "button5";
            button5.RectColor = Color.FromArgb(51, 153, 255);
            button5.RectSize = 2;
            button5.Size = new Size(127, 114);
            button5.TabIndex = 14;
            button5.Text = "自由停机";
            button5.TextAlign = ContentAlignment.BottomCenter;
            button5.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // button6
            // 
            button6.Anchor = AnchorStyles.Top;
            button6.Cursor = Cursors.Hand;
            button6.FillColor = SystemColors.InactiveBorder;
            button6.FillHoverColor = Color.FromArgb(240, 240, 240);
            button6.FillPressColor = Color.FromArgb(224, 242, 255);
            button6.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            button6.ForeColor = Color.FromArgb(33, 33, 33);
            button6.ForeHoverColor = Color.FromArgb(33, 33, 33);
            button6.Image = workStation2.Properties.Resources.control_6;
            button6.ImageAlign = ContentAlignment.TopCenter;
            button6.Location = new Point(136, 122);
            button6.MinimumSize = new Size(1, 1);
            button6.Name = "button6";
            button6.RectColor = Color.FromArgb(51, 153, 255);
            button6.RectSize = 2;
            button6.Size = new Size(127, 114);
            button6.TabIndex = 18;
            button6.Text = "减速停机";
            button6.TextAlign = ContentAlignment.BottomCenter;
            button6.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // button7
            // 
            button7.Anchor = AnchorStyles.Top;
            button7.Cursor = Cursors.Hand;
            button7.FillColor = SystemColors.InactiveBorder;
            button7.FillHoverColor = Color.FromArgb(240, 240, 240);
            button7.FillPressColor = Color.FromArgb(224, 242, 255);
            button7.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            button7.ForeColor = Color.FromArgb(33, 33, 33);
            button7.ForeHoverColor = Color.FromArgb(33, 33, 33);
            button7.Image = workStation2.Properties.Resources.control_7;
            button7.ImageAlign = ContentAlignment.TopCenter;
            button7.Location = new Point(269, 122);
            button7.MinimumSize = new Size(1, 1);
            button7.Name = "button7";
            button7.RectColor = Color.FromArgb(51, 153, 255);
            button7.RectSize = 2;
            button7.Size = new Size(127, 114);
            button7.TabIndex = 16;
            button7.Text = "故障恢复";
            button7.TextAlign = ContentAlignment.BottomCenter;
            button7.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // button8
            // 
            button8.Anchor = AnchorStyles.Top;
            button8.Cursor = Cursors.Hand;
            button8.FillColor = SystemColors.InactiveBorder;
            button8.FillHoverColor = Color.FromArgb(240, 240, 240);
            button8.FillPressColor = Color.FromArgb(224, 242, 255);
            button8.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            button8.ForeColor = Color.FromArgb(33, 33, 33);
            button8.ForeHoverColor = Color.FromArgb(33, 33, 33);
            button8.Image = workStation2.Properties.Resources.control_8;
            button8.ImageAlign = ContentAlignment.TopCenter;
            button8.Location = new Point(402, 122);
            button8.MinimumSize = new Size(1, 1);
            button8.Name = "button8";
            button8.RectColor = Color.FromArgb(51, 153, 255);
            button8.RectSize = 2;
            button8.Size = new Size(127, 114);
            button8.TabIndex = 17;
            button8.Text = "点动停止";
            button8.TextAlign = ContentAlignment.BottomCenter;
            button8.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // 
            // uiSymbolButton_recover_factory_setting
            // 
            uiSymbolButton_recover_factory_setting.Cursor = Cursors.Hand;
            uiSymbolButton_recover_factory_setting.FillColor = SystemColors.InactiveBorder;
            uiSymbolButton_recover_factory_setting.FillDisableColor = Color.FromArgb(240, 240, 240);
            uiSymbolButton_recover_factory_setting.FillHoverColor = Color.FromArgb(245, 247, 250);
            uiSymbolButton_recover_factory_setting.FillPressColor = Color.FromArgb(233, 238, 243);
            uiSymbolButton_recover_factory_setting.FillSelectedColor = Color.FromArgb(233, 238, 243);
            uiSymbolButton_recover_factory_setting.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, 134);
            uiSymbolButton_recover_factory_setting.ForeColor = Color.FromArgb(33, 33, 33);
            uiSymbolButton_recover_factory_setting.ForeHoverColor = Color.FromArgb(33, 33, 33);
            uiSymbolButton_recover_factory_setting.ImageAlign = ContentAlignment.TopCenter;
            uiSymbolButton_recover_factory_setting.Location = new Point(804, 3);
            uiSymbolButton_recover_factory_setting.MinimumSize = new Size(1, 1);
            uiSymbolButton_recover_factory_setting.Name = "uiSymbolButton_recover_factory_setting";
            uiSymbolButton_recover_factory_setting.RectSize = 2;
            uiSymbolButton_recover_factory_setting.Size = new Size(127, 114);
            uiSymbolButton_recover_factory_setting.Symbol = 557384;
            uiSymbolButton_recover_factory_setting.SymbolColor = Color.FromArgb(18, 150, 219);
            uiSymbolButton_recover_factory_setting.SymbolDisableColor = Color.FromArgb(160, 185, 200);
            uiSymbolButton_recover_factory_setting.SymbolHoverColor = Color.FromArgb(36, 165, 235);
            uiSymbolButton_recover_factory_setting.SymbolPressColor = Color.FromArgb(12, 130, 195);
            uiSymbolButton_recover_factory_setting.SymbolSelectedColor = Color.FromArgb(12, 130, 195);
            uiSymbolButton_recover_factory_setting.SymbolSize = 100;
            uiSymbolButton_recover_factory_setting.TabIndex = 18;
            uiSymbolButton_recover_factory_setting.Text = "恢复出厂设置";
            uiSymbolButton_recover_factory_setting.TextAlign = ContentAlignment.BottomCenter;
            uiSymbolButton_recover_factory_setting.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiSymbolButton_recover_factory_setting.Click += new EventHandler(uiSymbolButton_recover_factory_setting_Click);
            // 
            // panel2_1
            // 
            panel2_1.BackColor = SystemColors.InactiveBorder;
            panel2_1.Dock = DockStyle.Top;
            panel2_1.Location = new Point(3, 3);
            panel2_1.Name = "panel2_1";
            panel2_1.Size = new Size(1069, 100);
            panel2_1.TabIndex = 0;
            // 
            // tabPage_self_learn
            // 
            tabPage_self_learn.BackColor = SystemColors.InactiveBorder;
            tabPage_self_learn.Controls.Add(panel_self_learn);
            tabPage_self_learn.Location = new Point(4, 32);
            tabPage_self_learn.Name = "tabPage_self_learn";
            tabPage_self_learn.Size = new Size(1075, 507);
            tabPage_self_learn.TabIndex = 2;
            tabPage_self_learn.Text = "自学习";
            // 
            // panel_self_learn
            // 
            panel_self_learn.BackColor = Color.FromArgb(244, 247, 252);
            panel_self_learn.Controls.Add(tableLayoutPanel2);
            panel_self_learn.Dock = DockStyle.Fill;
            panel_self_learn.Location = new Point(0, 0);
            panel_self_learn.Name = "panel_self_learn";
            panel_self_learn.Size = new Size(1075, 507);
            panel_self_learn.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Controls.Add(panel_2_3, 0, 2);
            tableLayoutPanel2.Controls.Add(panel_2_1, 0, 0);
            tableLayoutPanel2.Controls.Add(panel_2_2, 0, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 3;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 30F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            tableLayoutPanel2.Size = new Size(1075, 507);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // panel_2_3
            // 
            panel_2_3.AutoSize = true;
            panel_2_3.Dock = DockStyle.Fill;
            panel_2_3.Location = new Point(0, 304);
            panel_2_3.Margin = new Padding(0);
            panel_2_3.Name = "panel_2_3";
            panel_2_3.Size = new Size(1075, 203);
            panel_2_3.TabIndex = 2;
            // 
            // panel_2_1
            // 
            panel_2_1.AutoSize = true;
            panel_2_1.Dock = DockStyle.Fill;
            panel_2_1.Location = new Point(0, 0);
            panel_2_1.Margin = new Padding(0);
            panel_2_1.Name = "panel_2_1";
            panel_2_1.Size = new Size(1075, 152);
            panel_2_1.TabIndex = 1;
            // 
            // panel_2_2
            // 
            panel_2_2.AutoSize = true;
            panel_2_2.Dock = DockStyle.Fill;
            panel_2_2.Location = new Point(0, 152);
            panel_2_2.Margin = new Padding(0);
            panel_2_2.Name = "panel_2_2";
            panel_2_2.Size = new Size(1075, 152);
            panel_2_2.TabIndex = 0;
            // 
            // tabPage_read_write
            // 
            tabPage_read_write.BackColor = SystemColors.InactiveBorder;
            tabPage_read_write.Location = new Point(4, 32);
            tabPage_read_write.Name = "tabPage_read_write";
            tabPage_read_write.Size = new Size(1075, 507);
            tabPage_read_write.TabIndex = 3;
            tabPage_read_write.Text = "读/写";
            // 
            // tabPage_comm_setting
            // 
            tabPage_comm_setting.Controls.Add(panel_communicate);
            tabPage_comm_setting.Controls.Add(panel1_3);
            tabPage_comm_setting.Location = new Point(4, 32);
            tabPage_comm_setting.Name = "tabPage_comm_setting";
            tabPage_comm_setting.Padding = new Padding(3);
            tabPage_comm_setting.Size = new Size(1075, 507);
            tabPage_comm_setting.TabIndex = 0;
            tabPage_comm_setting.Text = "通讯类型";
            tabPage_comm_setting.UseVisualStyleBackColor = true;
            // 
            // panel_communicate
            // 
            panel_communicate.BackColor = SystemColors.InactiveBorder;
            panel_communicate.Dock = DockStyle.Fill;
            panel_communicate.Location = new Point(3, 3);
            panel_communicate.Name = "panel_communicate";
            panel_communicate.Size = new Size(1069, 501);
            panel_communicate.TabIndex = 2;
            // 
            // panel1_3
            // 
            panel1_3.AutoSize = true;
            panel1_3.Controls.Add(panel1_3_2);
            panel1_3.Dock = DockStyle.Bottom;
            panel1_3.Location = new Point(3, 504);
            panel1_3.Name = "panel1_3";
            panel1_3.Size = new Size(1069, 0);
            panel1_3.TabIndex = 1;
            // 
            // panel1_3_2
            // 
            panel1_3_2.BackColor = SystemColors.InactiveBorder;
            panel1_3_2.Dock = DockStyle.Fill;
            panel1_3_2.Location = new Point(0, 0);
            panel1_3_2.Name = "panel1_3_2";
            panel1_3_2.Size = new Size(1069, 0);
            panel1_3_2.TabIndex = 1;
            // 
            // tabPage_dravevio_test
            // 
            tabPage_dravevio_test.BackColor = Color.FromArgb(244, 247, 252);
            tabPage_dravevio_test.Controls.Add(tableLayoutPanel3);
            tabPage_dravevio_test.Location = new Point(4, 32);
            tabPage_dravevio_test.Name = "tabPage_dravevio_test";
            tabPage_dravevio_test.Padding = new Padding(3);
            tabPage_dravevio_test.Size = new Size(1075, 507);
            tabPage_dravevio_test.TabIndex = 4;
            tabPage_dravevio_test.Text = "出厂测试";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.ColumnCount = 1;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel3.Controls.Add(panel_5_1, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(3, 3);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Size = new Size(1069, 501);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // panel_5_1
            // 
            panel_5_1.Dock = DockStyle.Fill;
            panel_5_1.Location = new Point(3, 3);
            panel_5_1.Name = "panel_5_1";
            panel_5_1.Size = new Size(1063, 495);
            panel_5_1.TabIndex = 0;
            // 
            // uiToolTip1
            // 
            uiToolTip1.BackColor = Color.White;
            uiToolTip1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiToolTip1.ForeColor = Color.Black;
            uiToolTip1.OwnerDraw = true;
            uiToolTip1.RectColor = Color.FromArgb(80, 160, 255);
            uiToolTip1.TitleFont = new Font("微软雅黑", 12F);
            // 
            // Form_communication
            // 
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.GradientActiveCaption;
            ClientSize = new Size(1083, 543);
            Controls.Add(panel_main);
            Name = "Form_communication";
            Text = "Form_communication";
            panel_main.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            tabPage_run.ResumeLayout(false);
            panel2_2.ResumeLayout(false);
            panel2_2_2.ResumeLayout(false);
            panel2_2_1.ResumeLayout(false);
            flowLayoutPanel6.ResumeLayout(false);
            flowLayoutPanel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)trackBar_value).EndInit();
            ((System.ComponentModel.ISupportInitialize)numericUpDown_tab2_set).EndInit();
            panel2_3.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel2.ResumeLayout(false);
            tabPage_self_learn.ResumeLayout(false);
            panel_self_learn.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tabPage_comm_setting.ResumeLayout(false);
            tabPage_comm_setting.PerformLayout();
            panel1_3.ResumeLayout(false);
            tabPage_dravevio_test.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
