/*
 * Runs the start-up dialog where the user picks a device group, a display language and, through a
 * combo box that Ctrl+Alt+M shows or hides, a company, and writes those choices to the shared
 * CommonField state and the system config. The constructor loads the language tables and config,
 * applies the company profile, builds the translated list, attaches event handlers and creates the
 * shared helper objects, in that order. Handlers are attached only after the first selections are
 * made, so start-up does not run SwitchLanguage, ListBoxIndexChanged or the company handler. The
 * company object supplies the list rows, layout and background image, and SettingLanguage rebuilds
 * the list whenever the language or company changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using workStation2.CommonMethod;
using workStation2.CommonField;
using workStation2.CommonMember;
using System.Reflection;
using System.Diagnostics;
using workStation2.CAN;
using workStation2.Language;
using Sunny.UI;
using workStation2.Company;

namespace workStation2
{
    public partial class MainEntrance : BaseForm
    {
        /// <summary>
        /// Language object that supplies this form's titles, labels and message texts;
        /// SettingLanguage sets it.
        /// </summary>
        private BaseLanguage bsl;
        /// <summary>
        /// Selected device-group row; loaded from DeviceGroupIndex, saved on each selection change
        /// and restored after each list rebuild.
        /// </summary>
        private int item_index = 0;
        /// <summary>
        /// Company last picked in the hidden combo box.
        /// </summary>
        private string company;
        /// <summary>
        /// Shown label of the selected row, which ListBoxIndexChanged maps to a group code.
        /// </summary>
        private string item_text = "";
        /// <summary>
        /// Created once; later calls only change its image.
        /// </summary>
        private PictureBox backgroundPictureBox;
        /// <summary>
        /// Set once the picture box exists, so InitializeBackgroundPictureBox never adds a second
        /// one.
        /// </summary>
        private bool pictbox_visible = false;


        // Defined by this form dict
        private Dictionary<string, string> dev_group_translate = new Dictionary<string, string>(){
            {"变频器","INVERTER" },
            {"伺服","SERVO" },
            {"HMI","HMI" },
            {"多传","MULTI" },
            {"直流无刷", "BLDC" },
            {"AGV", "AGV" },
            {"VSMJ", "VSMJ" },
        };

        /// <summary>
        /// Order matters: LoadSystemConfig sets item_index and the language object that IniUi and
        /// SettingLanguage read, and SettingLanguage sets bsl before IniSetting, whose picture-box
        /// setup may show translated error messages.
        /// </summary>
        public MainEntrance()
        {
            try
            {
                InitializeComponent();
                LoadSystemLanguage();
                LoadSystemConfig();
                IniUi();

                // Base function of the classes
                SettingLanguage();
                IniSetting();
                IniParams();



            } catch (Exception e) {
                // Any exception in the start-up chain is only written to the console; the form is
                // still built with whatever state was reached before the failure.
                Console.WriteLine(e.StackTrace);
            }
        }



        #region[INI]
        private void LoadSystemLanguage()
        {
            // Runs before LoadSystemConfig, which looks up the language object in
            // CommonField.cf.dict_language.
            FuncLoadLanguage.Load(CommonField.bc.languagePath);

        }
        /// <summary>
        /// The index range check uses the six designer items, because SettingLanguage has not yet
        /// replaced them; a saved 3 passes here even if the company list later has fewer rows, and
        /// SettingLanguage then falls back to 0.
        /// </summary>
        private void LoadSystemConfig()
        {
            FuncConfig.LoadSystemConfig();
            // A missing, non-numeric or out-of-range DeviceGroupIndex gives 0.
            item_index = int.TryParse(FuncConfig.GetSystemConfigValue("base", "DeviceGroupIndex"), out int i) && i >= 0 && i < listBox_device_type.Items.Count ? i : 0;
            // An unknown language falls back to Chinese, as IniUi does.
            if (!CommonField.cf.dict_language.ContainsKey(CommonField.bc.SystemLanguage ?? "")) CommonField.bc.SystemLanguage = "Chinese";
            // SettingLanguage copies this object into bsl.
            CommonField.bc.SystemLanguageObject = CommonField.cf.dict_language[CommonField.bc.SystemLanguage];
            Console.WriteLine($"LoadSystemConfig {CommonField.bc.SystemLanguage} {CommonField.bc.SystemCompanyName} {CommonField.bc.CommunicationAddressLimit} {CommonField.bc.CommunicationPeriod} {CommonField.bc.CommunicationTimeout} {CommonField.bc.CommunicationBlueToothPort}");

        }
        private void IniUi()
        {
            StartPosition = FormStartPosition.CenterScreen;
            // Setting the selection and the radio buttons here runs no handler, because IniSetting
            // attaches them later.
            listBox_device_type.SelectedIndex = item_index;
            // Creates the shared User if it is absent, so company and company_object can be set.
            if (CommonField.cf.User == null) CommonField.cf.User = new User();
            CommonField.cf.User.company = CommonField.bc.SystemCompanyName; // 公司名称
            // 根据语言配置选择对应的语言
            switch (CommonField.bc.SystemLanguage){
                case "Chinese":
                    radioButton_cn.Checked = true;
                    break;
                case "English":
                    radioButton_en.Checked = true;
                    break;
                default:
                    radioButton_cn.Checked = true;
                    break;
            }

            // 根据公司名称对应
            switch (CommonField.bc.SystemCompanyName)
            {
                // Each known company name gets its own profile object; only SEW also changes the
                // theme, and an unknown name falls back to CompanyDefault.
                case "DRAVEVIO":
                    CommonField.cf.User.company_object = new DRAVEVIO();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "ATLAS":
                    CommonField.cf.User.company_object = new ATLAS();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "SEW":
                    CommonField.cf.User.company_object = new SEW();
                    CommonField.cf.CurrentTheme = CommonField.Theme.SEW;
                    break;
                case "WELLAVIK":
                    CommonField.cf.User.company_object = new WELLAVIK();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "PELRETO":
                    CommonField.cf.User.company_object = new Pelreto();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "DEFAULT":
                    CommonField.cf.User.company_object = new CompanyDefault();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "QUAMEVO":
                    CommonField.cf.User.company_object = new QuameVo();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "SELVARA":
                    CommonField.cf.User.company_object = new SelvaRa();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "SYDETRO":
                    CommonField.cf.User.company_object = new Sydetro();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "JALVONOR":
                    CommonField.cf.User.company_object = new JALVONOR();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "RENVAREL":
                    CommonField.cf.User.company_object = new RENVAREL();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                default:
                    CommonField.cf.User.company_object = new CompanyDefault();
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
            }

            // Runs after company_object is set and fills the hidden company combo box.
            IniCompanyItem();

        }
        private void IniSetting()
        {
            this.radioButton_cn.CheckedChanged += new System.EventHandler(this.SwitchLanguage);
            this.radioButton_en.CheckedChanged += new System.EventHandler(this.SwitchLanguage);
            listBox_device_type.SelectedIndexChanged += new EventHandler(this.ListBoxIndexChanged);
            uiButton_cancel.Click += new EventHandler(this.button_cancel);
            uiButton_ok.Click += new EventHandler(this.button_ok);
            // Double-clicking a list row does the same as OK.
            listBox_device_type.DoubleClick += new EventHandler(this.button_ok);
            // KeyPreview lets the form's KeyDown see Ctrl+Alt+M even when a child control has
            // focus.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(Show_company_select);
            // Needs company_object from IniUi and bsl from SettingLanguage, both set earlier in
            // the constructor.
            InitializeBackgroundPictureBox();

            // 根据当前选择情况设置标志符
            string key = listBox_device_type.Text;
            // Gets the group code from the shown label, which is already translated: a Chinese
            // label maps through dev_group_translate (伺服 gives SERVO), and any other label is
            // upper-cased (a label such as Servo gives SERVO).
            if (this.dev_group_translate.ContainsKey(key))
                CommonField.cf.DeviceGroup = this.dev_group_translate[key];
            else
                CommonField.cf.DeviceGroup = key.ToUpper();
            // HMI uses the INVERTER group code.
            if (CommonField.cf.DeviceGroup == "HMI") CommonField.cf.DeviceGroup = "INVERTER";
        }
        private void IniCompanyItem() {
            // 初始化公司下拉菜单
            comboBox_company.Items.Clear();
            comboBox_company.Items.AddRange(CommonField.bc.list_company.ToArray());

            // 设置下拉框的当前选项
            string company_name = CommonField.bc.SystemCompanyName;
            // FindStringExact gives -1 for a name that is not in list_company, which leaves the
            // combo box with nothing selected.
            int index = comboBox_company.FindStringExact(company_name);
            comboBox_company.SelectedIndex = index;
            // Attached after the selection is set, so start-up does not save the company again or
            // rebuild the UI; IniUi calls this once, so the handler is attached once.
            comboBox_company.SelectedIndexChanged += comboBox_company_SelectedIndexChanged;

            Console.WriteLine($"IniCompanyItem {CommonField.cf.User.company} {index}");
        }
        private void Show_company_select(object sender, KeyEventArgs e)
        {
            // The combo box starts hidden; each Ctrl+Alt+M toggles whether it shows.
            if (e.Control && e.Alt && e.KeyCode == Keys.M) // 检查是否按下了 ctrl+alt+m
            {
                comboBox_company.Visible = !comboBox_company.Visible;
            }
        }
        // init common params for function
        private void IniParams()
        {
            // button_ok uses funcBase and sql_manager, so these must exist before the user can
            // press OK.
            CommonField.cf.funcBase = new FuncBase();
            CommonField.cf.funcCom = new CommonMethod.FuncCom();
            CommonField.cf.funcCan = new FuncCAN();
            CommonField.cf.FuncBaseCAN = new Communication.CAN.FuncBaseCAN();
            CommonField.cf.funcBlueTooth = new FuncBlueTooth();
            CommonField.cf.form_debug = new FormDebug();
            CommonField.cf.sql_manager = new SqlManager();
            Console.WriteLine(CommonField.bc.SystemLanguage);
            CommonField.cf.sql_manager.GetCompanyDevice(); // 根据公司获取TABLE表名
            CommonField.cf.dict_list_device_version = new Dictionary<string, List<string>>(); // 此项参数后续用到，否则会报错
        }
        #endregion

        #region[EVENT]
        private void button_ok(object sender, EventArgs e)
        {
            // Goes on only when a row is selected; otherwise it asks the user to choose one.
            if (listBox_device_type.SelectedItem != null)
            {
                // Saves the config first, so the language, company and index chosen here are kept
                // even if the group check below fails.
                this.SaveUserConfig();
                CommonField.cf.sql_manager.LoadDeviceGroup();
                // Sorts each group's list in place after loading.
                foreach (var key in CommonField.cf.dict_device_group.Keys)
                    CommonField.cf.dict_device_group[key].Sort();
                // Rejects only a group that is present but empty; a group code missing from
                // dict_device_group passes. For example, DeviceGroup SERVO with an empty list
                // shows messageBox_info_6 and the dialog stays open.
                if (CommonField.cf.dict_device_group.ContainsKey(CommonField.cf.DeviceGroup) && CommonField.cf.dict_device_group[CommonField.cf.DeviceGroup].Count == 0)
                {
                    CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("messageBox_info_6"));
                }
                else
                {
                    // DialogResult.OK tells the caller that a group was accepted; language_name
                    // records the language in use at that moment.
                    this.DialogResult = DialogResult.OK;
                    CommonField.cf.User.language_name = CommonField.bc.SystemLanguage;
                    CommonField.cf.funcBase.SetRunningLog($"进入 {CommonField.cf.DeviceGroup}", 2, true);
                    this.Close();
                }
            }
            else 
                CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("message_choose_one_device"));

        }
        private void button_cancel(object sender, EventArgs e)
        {
            // Closes without setting DialogResult to OK.
            this.Close();
        }
        private void ListBoxIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.item_text = this.listBox_device_type.Text;
                this.item_index = this.listBox_device_type.SelectedIndex;

                // 保存当前选中的项的索引
                FuncConfig.SetSystemConfigValue("base", "DeviceGroupIndex", item_index);

                // 将.NET的选中的项目的名称映射为全局位置使用的对应表
                switch (CommonField.bc.SystemLanguage)
                {
                    // In Chinese the label must be a dev_group_translate key; any other label
                    // throws KeyNotFoundException, which the catch turns into INVERTER.
                    case "Chinese":
                        CommonField.cf.DeviceGroup = this.dev_group_translate[this.item_text];
                        break;
                    default:
                        // Other languages only upper-case the label.
                        CommonField.cf.DeviceGroup = this.item_text.ToUpper();
                        break;
                }
                if (CommonField.cf.DeviceGroup == "HMI") CommonField.cf.DeviceGroup = "INVERTER";

            }
            catch
            {
                // Any exception in the block, including a missing translation or a config write
                // error, falls back to INVERTER.
                CommonField.cf.DeviceGroup = "INVERTER";
            }

        }
        private void SwitchLanguage(object sender, EventArgs e)
        {
            // Both radio buttons raise this handler, so one switch can run it twice; each run
            // reads only radioButton_cn.Checked, so the last run matches the final state.
            if (!radioButton_cn.Checked)
            {
                CommonField.cf.User.language = new English();
                CommonField.bc.SystemLanguage = "English";
            }
            else
            {
                CommonField.cf.User.language = new Chinese();
                CommonField.bc.SystemLanguage = "Chinese";
            }
            FuncConfig.SetSystemConfigValue("base", "language", CommonField.bc.SystemLanguage);
            CommonField.bc.SystemLanguageObject = CommonField.cf.dict_language[CommonField.bc.SystemLanguage];
            // Rebuilding the list clears and refills its rows, so the saved item_index is set
            // again afterwards, with 0 used when it is past the new row count.
            SettingLanguage();
            try
            {
                listBox_device_type.SelectedIndex = item_index;
            }
            catch (Exception e1)
            {
                listBox_device_type.SelectedIndex = 0;
            }
           
        }
        private void InitializeBackgroundPictureBox()
        {
            // Only the first call creates the picture box; later calls, from the company handler,
            // just change its image.
            if (!pictbox_visible) {
                backgroundPictureBox = new PictureBox();
                backgroundPictureBox.Dock = DockStyle.Fill;
                backgroundPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                this.Controls.Add(backgroundPictureBox);
                // Index Count - 1 puts the picture box at the back of the z-order, so the list,
                // buttons and group box are drawn on top of it.
                this.Controls.SetChildIndex(this.backgroundPictureBox, this.Controls.Count - 1);
                pictbox_visible = true;
            }
            try
            {
                string company = CommonField.cf.User.company;
                Company.Pelreto company_read = CommonField.cf.User.company_object;
                // The background comes from the current company profile.
                backgroundPictureBox.Image = company_read.background_image;
                uiButton_ok.BackColor = Color.Transparent;
            }
            catch (FileNotFoundException ex)
            {
                // A FileNotFoundException while reading the image gets its own message; any other
                // error gets the general load-error message.
                CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("message_img_not_fund"));
            }
            catch (Exception ex)
            {
                CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("message_img_load_error"));

            }

        }
        private void SaveUserConfig()
        {
            // button_ok calls this before it loads the device groups.
            FuncConfig.SaveSystemConfig();
        }
        private void SettingLanguage()
        {
            // Every message box in this form reads bsl, so this must run before any of them can
            // appear.
            bsl = CommonField.bc.SystemLanguageObject;
            this.Text = bsl.GetProperty("choose_type");
            this.groupBox_language.Text = bsl.GetProperty("switch_language");
            uiButton_ok.Text = bsl.GetProperty("button_ok");
            uiButton_cancel.Text = bsl.GetProperty("button_cancel");
            listBox_device_type.Items.Clear();

            Company.Pelreto company_object = CommonField.cf.User.company_object;
          
            // Rows are rebuilt from the company's array_device_group keys, each shown through bsl,
            // so both the language and the company decide which rows appear.
            foreach (string str in company_object.array_device_group)
            {
                listBox_device_type.Items.Add(bsl.GetProperty(str));
            }           
            // Positions, size and whether the language box shows also come from the company
            // profile.
            listBox_device_type.Location = company_object.list_box_location;
            listBox_device_type.Size = company_object.list_box_size;
            groupBox_language.Location= company_object.group_languiage_location;
            groupBox_language.Visible = company_object.group_box_visible;
            try
            {
                // SelectedIndex throws ArgumentOutOfRangeException when item_index is past the new
                // row count; for example, index 5 with four rows falls back to 0.
                listBox_device_type.SelectedIndex = item_index;
            }
            catch (Exception e)
            {
                listBox_device_type.SelectedIndex = 0;
            }
        }
        private void comboBox_company_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saves the chosen company, swaps the profile object and sets the company's default
            // language.
            company = comboBox_company.Text;
            CommonField.cf.User.company = company;
            CommonField.bc.SystemCompanyName = company;
            FuncConfig.SetSystemConfigValue("base", "Company", company);
            switch (company)
            {
                // company_object is replaced before the radio button changes, so any
                // SwitchLanguage run this triggers already builds the list for the new company.
                case "DRAVEVIO":

                    CommonField.cf.User.company_object = new DRAVEVIO();
                    radioButton_en.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "WELLAVIK":
                    CommonField.cf.User.company_object = new WELLAVIK();
                    radioButton_en.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "SEW":
                    CommonField.cf.User.company_object = new SEW();
                    radioButton_cn.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.SEW;
                    break;
                case "ATLAS":
                    CommonField.cf.User.company_object = new ATLAS();
                    radioButton_en.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "DEFAULT":
                    CommonField.cf.User.company_object = new CompanyDefault();
                    radioButton_cn.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "QUAMEVO":
                    CommonField.cf.User.company_object = new QuameVo();
                    radioButton_cn.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "SELVARA":
                    CommonField.cf.User.company_object = new SelvaRa();
                    radioButton_cn.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "SYDETRO":
                    CommonField.cf.User.company_object = new Sydetro();
                    radioButton_cn.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "JALVONOR":
                    CommonField.cf.User.company_object = new JALVONOR();
                    radioButton_en.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                case "RENVAREL":
                    CommonField.cf.User.company_object = new RENVAREL();
                    radioButton_en.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
                default:
                    CommonField.cf.User.company_object = new CompanyDefault();
                    radioButton_cn.Checked = true;
                    CommonField.cf.CurrentTheme = CommonField.Theme.None;
                    break;
            }
            // Called again directly because checking a radio button that is already checked raises
            // no CheckedChanged, and the list would then keep the old company's rows and layout.
            SettingLanguage();
            // Swaps in the new company's background image; the picture box itself is not created
            // again.
            InitializeBackgroundPictureBox();
        }
        #endregion

        /// <summary>
        /// The designer attaches this empty handler to the OK button; button_ok, which IniSetting
        /// attaches to the same Click event, does the work.
        /// </summary>
        private void uiButton_ok_Click(object sender, EventArgs e)
        {

        }
    }
}
