/*
 * Supplies every piece of fixed interface text the program shows, as Chinese strings held in one
 * class of read-only properties. The strings cover product type selection, serial port settings
 * and status, the function code parameter table, the oscilloscope, firmware burning, motor
 * self-learning, password protection, CSV import and export, tool tips and message box texts. Each
 * property is virtual and expression-bodied, so code asks an instance of this class (or of a class
 * derived from it) for a text by property name. A derived class can override only the texts it
 * changes. Every property it leaves alone falls back to the Chinese literal defined here.
 */
namespace workStation2.Language
{
    /// <summary>
    /// The class is concrete and every member is virtual, so it works both as a complete text set
    /// on its own and as a base whose overrides replace individual strings. Every property returns
    /// a constant literal on each read. There is no shared state and no initialization order to
    /// respect.
    /// </summary>
    public class Chinese
    {
        /// <summary>
        /// The prompt and the five names after it form the product type choice list. The list
        /// covers frequency inverter, servo, HMI, multi-drive and brushless DC. The HMI entry is
        /// the Latin abbreviation, the same as its own property name.
        /// </summary>
        public virtual string choose_type => "请选择产品类型";

        public virtual string inverter => "变频器";

        public virtual string servo => "伺服";

        public virtual string hmi => "HMI";

        public virtual string multi => "多传";

        public virtual string BLDC => "直流无刷";


        /// <summary>
        /// Unlike the other texts, the title is a Latin-script name rather than Chinese, so it
        /// reads the same whether or not a derived class overrides it.
        /// </summary>
        public virtual string software_title => "DriveLink Center";

        /// <summary>
        /// Paired with com_state_close: these two report that the serial port is already open or
        /// already closed, for requests that would not change the port's state.
        /// </summary>
        public virtual string com_state_open => "串口已处于打开状态";

        public virtual string com_state_close => "串口已处于关闭状态";

        public virtual string com_none_port => "没有串口设备";

        /// <summary>
        /// The text for a reserved function code slot. messageBox_info_25 further down is the
        /// matching warning not to modify reserved function codes.
        /// </summary>
        public virtual string func_retain => "保留";

        public virtual string com_can_not_open => "串口无法打开";

        /// <summary>
        /// The properties from here to func_desc_modify are column and field captions for the
        /// function code parameter view. They cover current value, name, code, default, maximum,
        /// minimum and the modify actions.
        /// </summary>
        public virtual string now_value => "当前值";

        public virtual string name => "名称";

        public virtual string function_code => "功能码";

        public virtual string default_value => "默认值";

        public virtual string max_value => "最大值";

        public virtual string min_value => "最小值";

        public virtual string modify_now_value => "修改当前值";

        public virtual string modify => "修改";

        public virtual string is_modify => "是否修改";

        public virtual string func_desc_modify => "功能描述/修改";

        public virtual string device_address => "设备地址";

        public virtual string simple_param => "参数简称";

        public virtual string read_write_param => "读写属性";

        /// <summary>
        /// The three parameter categories that follow are self-learning, power-determined and
        /// factory-calibration.
        /// </summary>
        public virtual string study_param => "自学习参数";

        public virtual string power_determined_param => "功率确定参数";

        public virtual string factory_calibration_param => "出厂校正参数";

        public virtual string dot_point => "小数点";

        public virtual string unit => "单位";

        public virtual string describe => "详细描述";

        public virtual string confirm_modify => "确认修改";

        public virtual string delete => "删除";

        public virtual string is_delete => "是否删除";

        public virtual string is_modify_params => "是否修改参数";

        /// <summary>
        /// Three outcome texts of a parameter edit. The first is a successful change with a hint to
        /// click the function area to refresh. The second is a deleted user-defined parameter. The
        /// third says a built-in inverter parameter is reinitialized to its original value rather
        /// than removed.
        /// </summary>
        public virtual string modify_success_1 => "修改成功!点击功能区进行刷新即可";

        public virtual string modify_success_2 => "用户自定义参数删除成功";

        public virtual string modify_success_3 => "该参数是变频器自带参数,将自动初始化为原先参数";

        public virtual string print => "打印";

        public virtual string search => "搜索";

        public virtual string search_type => "搜索类型";

        public virtual string choose_device_type => "选择设备类型";

        public virtual string please_choose_one_device => "请选择一个选项后再关闭窗体";

        public virtual string start => "开始";

        public virtual string save => "保存";

        public virtual string import => "导入";

        public virtual string setting1 => "配置";

        public virtual string setting => "设置";

        /// <summary>
        /// The caption carries its unit in brackets, milliseconds, so any value typed beside it is
        /// read as a millisecond interval.
        /// </summary>
        public virtual string refresh_time => "刷新时间(ms)";

        /// <summary>
        /// The "(16)" suffix marks the address as base 16. This matches messageBox_info_8, which
        /// reports a failed hexadecimal conversion.
        /// </summary>
        public virtual string target_address => "目标地址(16)";

        public virtual string dot_point_number => "小数点位";

        public virtual string show_unit => "显示单位";

        public virtual string adjust_ratio => "可调变比";

        public virtual string horizontal_position_adjustment => "水平位置调整";

        public virtual string oscilloscope_setting => "示波器设置";

        public virtual string oscilloscope_check => "请确认示波器监视地址";

        public virtual string oscilloscope_write_address => "请写入正确的目标地址";

        public virtual string communication_speed_setting => "通讯速度设定";

        public virtual string communication_frequency_setting => "通讯频率设定";

        public virtual string RPM => "转";

        public virtual string set_run => "给定/运行";

        public virtual string communicate_type => "通讯类型";

        public virtual string clear => "清空";

        public virtual string start_show => "开始显示";

        public virtual string show_send => "显示发送";

        public virtual string show_receive => "显示接收";

        public virtual string com_data_show => "串口数据显示";

        public virtual string file_position => "文件位置";

        public virtual string choose_file => "选择文件";

        /// <summary>
        /// The buttons for upgrading, switching to the new version and disconnecting during an
        /// upgrade. disconnect_upgrade holds the same text as button_disconnect, but each is a
        /// separate property, so overriding one leaves the other unchanged.
        /// </summary>
        public virtual string update => "升级";
        public virtual string change_new_version => "切换";
        public virtual string disconnect_upgrade => "断开";
        public virtual string debug_mode => "开发者模式";

        /// <summary>
        /// Tells the user that upgrades take BPJ format files supplied by the manufacturer. The BPJ
        /// file dialog texts are select_bpj_file1 and select_bpj_file2.
        /// </summary>
        public virtual string update_info => "请使用厂家提供的BPJ格式文件升级";

        public virtual string prepare_update_fail1 => "预更新失败";

        /// <summary>
        /// Holds exactly the same text as prepare_update_fail1 ("pre-update failed"). The two are
        /// independent properties, so they must be changed together to stay identical.
        /// </summary>
        public virtual string update_fail1 => "预更新失败";

        public virtual string now_update_progress => "当前进度";

        /// <summary>
        /// The two status texts here follow the upgrade order. First all data blocks are sent and
        /// the end command is about to go. Then the end command has been sent and the user must
        /// power the device off and on to switch to the new version.
        /// </summary>
        public virtual string data_block_success => "数据块发送完成,即将发送结束命令";

        /// <summary>
        /// The inner quotation marks are escaped with backslashes inside the C# literal, so the
        /// displayed text shows them around "重新上电" (power on again).
        /// </summary>
        public virtual string send_end_data => "结束命令已发送,请 \"重新上电\" 以切换新版本";

        public virtual string send_head_tick => "发送头文件帧";

        /// <summary>
        /// di and ci are the two halves of an ordinal count, "第" before a number and "次" after it.
        /// For example, di + 3 + ci displays "第3次", the third time, as when counting header frame
        /// sends.
        /// </summary>
        public virtual string di => "第";

        public virtual string ci => "次";

        public virtual string enter_update => "进入升级页面";

        public virtual string burn_update => "烧录升级";


        /// <summary>
        /// A file dialog filter in the two-part "description|pattern" form separated by a vertical
        /// bar. The pattern *.BPJ limits the listing to BPJ files. select_bpj_file2 is the matching
        /// dialog title.
        /// </summary>
        public virtual string select_bpj_file1 => "BPJ文件(*.BPJ)|*.BPJ";

        public virtual string select_bpj_file2 => "选择BPJ文件";


        /// <summary>
        /// The same two-part filter format as the BPJ filter, here restricting the list to *.Bin
        /// files, with select_bin_file2 as the title.
        /// </summary>
        public virtual string select_bin_file1 => "Bin文件(*.Bin)|*.Bin";

        public virtual string select_bin_file2 => "选择Bin文件";


        /// <summary>
        /// Both this caption and com_read_period end in a colon, so the entered count or interval
        /// in milliseconds is meant to sit right after the label.
        /// </summary>
        public virtual string continue_read_address => "连读地址数:";

        public virtual string com_read_period => "通信发送间隔(ms):";

        public virtual string com_params_setting_success => "串口参数设置成功";

        /// <summary>
        /// Input validation messages: digits only, an integer range of 1 to 10000, and an integer
        /// range of 1 to 10.
        /// </summary>
        public virtual string please_enter_number => "请输入纯数字";

        public virtual string please_enter_number1_100 => "请输入1-10000的整数";

        public virtual string please_enter_number1_10 => "请输入1-10的整数";

        public virtual string com_params_setting => "通信参数设置";

        public virtual string button_ok => "确定";

        public virtual string button_cancel => "取消";

        public virtual string button_func_code => "功能码";

        public virtual string button_shiBOQi => "示波器";

        public virtual string button_tong_xun => "控制面板";

        public virtual string button_change_dev_type => "切换型号";

        public virtual string button_burn => "烧录升级";

        public virtual string button_setting => "设置面板";

        public virtual string button_refresh => "刷新";

        public virtual string button_connect => "连接";

        public virtual string button_disconnect => "断开";

        public virtual string button_show_com => "显示串口";

        public virtual string button_import_params => "导入参数";

        public virtual string button_export_params => "导出参数";

        public virtual string button_auto_assign_axes => "自动分配轴号";

        public virtual string button_search_useful_axes => "搜索可连接轴";

        /// <summary>
        /// Motor command labels for forward and reverse run, forward and reverse jog, coast stop,
        /// deceleration stop, fault reset and jog stop. forward_rotation_operation and
        /// reverse_operation further down repeat the first two texts.
        /// </summary>
        public virtual string forward_running => "正转运行";

        public virtual string reverse_running => "反转运行";

        public virtual string forward_inching => "正转点动";

        public virtual string reverse_inching => "反转点动";

        public virtual string free_shutdown => "自由停机";

        public virtual string deceleration_shutdown => "减速停机";

        public virtual string recovery_failure => "故障恢复";

        public virtual string jog_stop => "点动停止";

        /// <summary>
        /// Radio button captions for parameter access: read only, write only, read/write,
        /// readable-writable and stop writing.
        /// </summary>
        public virtual string radio_button_read_only => "只读";

        public virtual string radio_button_write_only => "只写";

        public virtual string radio_button_read_write => "读写";

        public virtual string radio_button_read_write1 => "可读写";

        public virtual string radio_button_stop_write => "停止写";

        /// <summary>
        /// Captions for the three pages of the main tab control. Pages 1 and 2 repeat the texts of
        /// setting1 and setting, but stay separate properties.
        /// </summary>
        public virtual string tabControl_main_form_page_0 => "主页";

        public virtual string tabControl_main_form_page_1 => "配置";

        public virtual string tabControl_main_form_page_2 => "设置";

        public virtual string titleLabel_left => "功能导航窗口";

        public virtual string titleLabel_right => "监视参数";

        public virtual string titleLable_shiboqi => "示波器";

        public virtual string label_show0 => "当前项目:";

        public virtual string label_show1 => "设备型号:";

        public virtual string label_show2 => "用户等级:";

        public virtual string label_com_station => "站地址";

        public virtual string label_com_serialport => "端口";

        public virtual string label_com_baud_rate => "波特率";

        public virtual string label_com_check_bit => "校验位";

        public virtual string label_com_data_bit => "数据位";

        public virtual string label_com_stop_bit => "停止位";

        /// <summary>
        /// The warning contains escaped quotation marks so that the button name it refers to shows
        /// in quotes after the port settings change.
        /// </summary>
        public virtual string label_com_warn => "变更串口设置后，请点击\"确认通信\"按钮，保存当前设置。";

        /// <summary>
        /// The three parity choices shown next to label_com_check_bit: none, odd and even.
        /// </summary>
        public virtual string label_com_none_parity => "无校验";

        public virtual string label_com_odd_parity => "奇校验";

        public virtual string label_com_even_parity => "偶校验";


        public virtual string label_warn => "提醒";

        public virtual string label_now_axes => "当前轴号";

        public virtual string check_password_next => "请输入密码以进行下一步";

        public virtual string check_password => "密码校验";

        public virtual string password => "密码";

        public virtual string message_title_info => "提示";

        public virtual string message_title_warn => "注意";

        public virtual string message_title_error => "警告";

        public virtual string message_choose_one_device => "请选择一个设备";

        public virtual string message_img_not_fund => "背景图片未找到";

        public virtual string message_img_load_error => "背景图片未加载成功";

        public virtual string message_please_close_com => "当前串口正在打开中,请断开当前连接,再次尝试修改串口设置";



        /// <summary>
        /// The first of three fragments of the wrong-password message. The second,
        /// message_password_wrong2, follows a remaining-attempts number: for 2 left, the text reads
        /// "密码错误!还有" + 2 + "次机会". The third announces cancellation after three wrong entries in a
        /// row.
        /// </summary>
        public virtual string message_password_wrong1 => "密码错误!还有";

        public virtual string message_password_wrong2 => "次机会";

        public virtual string message_password_wrong3 => "您已连续三次输入错误的密码,当前操作已取消.";



        public virtual string message_crypto_info1 => "请勿频繁点击切换.";


        /// <summary>
        /// States the rule that automatic axis number assignment works only while the rectification
        /// module is selected. messageBox_info_2 says the search needs a closed port and switches
        /// back to rectification when done.
        /// </summary>
        public virtual string message_funcArea_warn1 => "请切换到整流模块,只能处于整流模块时,才能自动分配轴号.";

        public virtual string message_funcArea_warn2 => "请关闭串口后,再尝试本操作.";

        public virtual string message_funcArea_warn3 => "请输入符合该项格式的内容!";

        public virtual string message_funcArea_warn4 => "输入值不在限定范围内!";



        public virtual string tree_func_code => "功能码";

        public virtual string tree_manufacturer_parameters => "厂家参数";

        public virtual string tree_warn_1 => "请选择项目的根节点进行删除";

        public virtual string menu_new_create => "新建项目";

        public virtual string menu_delete => "删除当前项目";

        public virtual string menu_connect_com => "连接设备";

        public virtual string menu_disconnect => "断开连接";

        public virtual string menu_expand_all => "展开所有节点";

        public virtual string menu_expand => "展开当前节点";

        public virtual string menu_collapse_all => "折叠所有节点";

        public virtual string menu_collapse => "折叠当前节点";

        /// <summary>
        /// The allowed block number range of 0 to 255 is exactly the range of one unsigned byte.
        /// </summary>
        public virtual string warning1 => "块编号必须在0-255之间";

        /// <summary>
        /// The notices here cover an open port being closed automatically, an offer to fetch
        /// connectable inverter modules with the port closed, and a request to close the port
        /// before using the feature.
        /// </summary>
        public virtual string messageBox_info_1 => "检测到当前串口处于打开状态,将自动关闭.";

        public virtual string messageBox_info_2 => "是否自动获取可连接的逆变模块?需要在串口关闭的情况下使用.完成后将自动切换为整流模块.";

        public virtual string messageBox_info_3 => "请先关闭串口,再使用此功能.";

        public virtual string rectification => "整流";

        public virtual string inversion => "逆变";

        /// <summary>
        /// number_0 to number_9 return the single digits as strings, one property per digit, so
        /// each digit label can be overridden like any other text.
        /// </summary>
        public virtual string number_0 => "0";

        public virtual string number_1 => "1";

        public virtual string number_2 => "2";

        public virtual string number_3 => "3";

        public virtual string number_4 => "4";

        public virtual string number_5 => "5";

        public virtual string number_6 => "6";

        public virtual string number_7 => "7";

        public virtual string number_8 => "8";

        public virtual string number_9 => "9";

        public virtual string frequently_modify_function_codes => "常修改功能码";

        public virtual string modify_record => "修改记录";

        public virtual string focus_func_code => "关注功能码";

        public virtual string compare_default => "比较默认值";

        public virtual string equipment_failure => "设备故障";

        public virtual string equipment_failure_reason => "故障原因";

        public virtual string equipment_failure_solution => "解决方法";

        public virtual string equipment_failure_state => "设备故障状态";

        public virtual string equipment_running_state => "设备运行状态";

        public virtual string parameter_attributes => "参数属性";

        public virtual string read_write_attributes => "读写属性";

        public virtual string index1 => "索引";

        public virtual string read_write_method => "读写方式";

        public virtual string number_of_modifications => "修改次数";

        public virtual string annotation => "注释";


        public virtual string date_time => "日期时间";

        public virtual string focus => "关注";

        public virtual string equipment => "设备";

        public virtual string equipment_state => "设备状态";

        public virtual string number => "数值";

        public virtual string new_value => "新值";

        public virtual string last_value => "旧值";

        /// <summary>
        /// The title and filter of the CSV save dialog. The filter holds two description|pattern
        /// pairs joined by bars: CSV files first, then all files.
        /// </summary>
        public virtual string file_dialog_title_1 => "选择保存CSV文件的位置";

        public virtual string file_dialog_info_1 => "CSV文件 (*.csv)|*.csv|所有文件 (*.*)|*.*";

        /// <summary>
        /// The four user level names, from ordinary user and administrator to developer and
        /// unverified user, which fill the user level caption label_show2.
        /// </summary>
        public virtual string regular_user => "普通用户";

        public virtual string manager => "管理员";

        public virtual string developer => "开发者";

        public virtual string unverified_user => "未验证用户";

        public virtual string parameter_name => "参数名";

        public virtual string parameter_value => "参数值";

        public virtual string device_type => "设备型号";

        public virtual string confirm_communicate => "确认通信设置";

        public virtual string communicate_frequency_setting => "通讯设定频率";

        public virtual string communicate_speed_setting => "通讯设定速度";

        public virtual string not_fund_source_file => "找不到源文件.";

        /// <summary>
        /// The language selector caption contains both the Chinese word and the English word
        /// "Language" around a slash, so the text reads in either language.
        /// </summary>
        public virtual string switch_language => "选择语言/Language";
        public virtual string send_data => "发送数据";
        public virtual string receive_data => "接收数据";

        public virtual string messageBox_info_4 => "创建新项目失败";

        public virtual string main_form => "主页";

        public virtual string messageBox_info_5 => "目标地址未填写";

        public virtual string stop => "停止";

        public virtual string modify_time => "修改时间";

        /// <summary>
        /// Shown when no device is available under the current language setting, and asks the user
        /// to switch language.
        /// </summary>
        public virtual string messageBox_info_6 => "当前语言设置下,不存在可用设备,请切换语言设置";

        public virtual string modify_item => "修改项";

        public virtual string messageBox_info_7 => "转换失败,请检查输入的内容是否为10进制数字";

        public virtual string messageBox_info_8 => "转换失败,请检查输入的内容是否为16进制数字";

        public virtual string messageBox_info_9 => "CSV文件已成功导出";

        public virtual string messageBox_info_10 => "CSV文件导出失败";

        public virtual string messageBox_info_11 => "CSV文件为空";

        public virtual string messageBox_info_12 => "请选择同型号,同功能区的文件导入";

        public virtual string messageBox_info_13 => "请选择正确的通讯设定速度";

        public virtual string messageBox_info_14 => "当前功能开发中";

        /// <summary>
        /// Ends in a colon, so the welcome text is followed directly by a value appended after it.
        /// </summary>
        public virtual string messageBox_info_15 => "欢迎您:";

        public virtual string messageBox_info_16 => "请先打开串口";

        public virtual string messageBox_info_17 => "当前机型不能使用烧录功能";

        public virtual string messageBox_info_18 => "长时间无数据返回,串口已断开";

        public virtual string messageBox_info_19 => "升级流程已进入,如要继续,请点击断开按钮";

        public virtual string loading => "加载中...";

        public virtual string oscilloscope_active => "主动模式";

        public virtual string oscilloscope_triggered => "触发模式";

        public virtual string save_parameter => "保存参数";

        public virtual string channel_address => "通道";

        /// <summary>
        /// Both com_info texts quote button captions with escaped quotation marks. They describe a
        /// two-step order: confirm the communication settings first, then click connect to open the
        /// port.
        /// </summary>
        public virtual string com_info_1 => "修改设置后,请点击\"确认通讯设置\"按钮保存当前设置";

        public virtual string com_info_2 => "点击\"确认\"按钮后,请点击\"连接\"按钮,打开串口连接";

        public virtual string select => "选择";

        public virtual string messageBox_info_20 => "参数导入成功,请等待数据写入";

        public virtual string messageBox_info_21 => "参数导入失败,请检查文件是否保存或已被占用";

        public virtual string messageBox_info_22 => "请确定是否导入该参数?";

        public virtual string messageBox_info_23 => "串口打开失败,请检查串口是否被占用。";

        public virtual string refresh_func_area => "刷新当前功能区";

        public virtual string messageBox_info_24 => "保存命令已发送.有些参数需重新上电才能生效.";
        public virtual string messageBox_info_25 => "请不要修改保留的功能码";

        public virtual string vsmj => "VSMJ";

        public virtual string messageBox_info_26 => "没有可以正确导入的参数";

        /// <summary>
        /// The three motor type choices are common asynchronous, inverter asynchronous and
        /// permanent magnet synchronous. They are followed by the rated data captions for power,
        /// voltage, current, frequency and speed used for motor entry.
        /// </summary>
        public virtual string common_asynchronous_motor => "普通异步电机";

        public virtual string inverter_asynchronous_motor => "变频器异步电机";

        public virtual string permanent_magnet_synchronous_motor => "永磁同步电机";
        public virtual string motor_type => "电机类型";
        public virtual string rated_power => "额定功率";
        public virtual string rated_voltage => "额定电压";
        public virtual string rated_current => "额定电流";
        public virtual string rated_frequency => "额定频率";
        public virtual string rated_speed => "额定转速";


        public virtual string self_learning_mode => "自学习模式";

        public virtual string func_area => "功能区";
        public virtual string click_to_select_all => "点击此处以全选";

        public virtual string export_form_text => "导出选中的功能区";

        public virtual string password_protect => "密码保护";

        public virtual string select_all_item => "全选";

        /// <summary>
        /// The self-learning mode choices are no operation, static and dynamic. They are followed
        /// by the actions that confirm the parameters and start the motor. messageBox_info_27 to
        /// messageBox_info_33 are the matching prompts and errors.
        /// </summary>
        public virtual string no_operation => "无操作";

        public virtual string static_self_learning => "静态自学习";

        public virtual string dynamic_self_learning => "动态自学习";

        public virtual string determine_self_learning_parameters => "确定自学习参数";

        public virtual string starter_motor => "启动电机";

        public virtual string messageBox_info_27 => "是否确定该自学习参数?";

        public virtual string messageBox_info_28 => "即将启动电机,请查看电机面板以了解自学习进度.";

        public virtual string messageBox_info_29 => "请选择正确的电机类型";

        public virtual string messageBox_info_30 => "请填写正确的自学习参数";

        public virtual string messageBox_info_31 => "请选择正确的自学习类型";

        public virtual string messageBox_info_32 => "当前串口设备未打开,请连接上串口后再试.";

        public virtual string messageBox_info_33 => "当前设备暂不支持使用本程序进行自学习.";

        public virtual string oscilloscope_mode => "示波器模式";
        public virtual string self_learning => "自学习";
        public virtual string auto_crc_16 => "自动CRC16校验";
        public virtual string display_running_params => "显示运行参数";
        public virtual string address => "地址";
        public virtual string value => "值";
        public virtual string send => "发送";
        /// <summary>
        /// The two entries join a model prefix to the rectification and inversion words already
        /// defined as rectification and inversion.
        /// </summary>
        public virtual string T800_rectification => "T800_整流";
        public virtual string T800_inversion => "T800_逆变";
        public virtual string messageBox_info_34 => "是否自动分配逆变轴?";
        public virtual string messageBox_info_35 => "已发送自学习指令";
        public virtual string bill_number => "订单号";
        public virtual string production_number => "产品编号";
        public virtual string current_e => "电流";
        public virtual string blue_tooth => "蓝牙";
        public virtual string messageBox_info_36 => "因为受到密码保护,该值不可写入";
        public virtual string messageBox_info_37 => "是否退出当前程序?";
        public virtual string start_time_s => "开始时间(s)";
        public virtual string channel => "通道";

        public virtual string messageBox_info_38 => "示波器已处于开启状态";
        public virtual string messageBox_info_39 => "请于停止状态下清除波形";
        public virtual string no_channel => "";
        /// <summary>
        /// Tells the user that when several parameters choose the same oscilloscope channel, the
        /// last one to select it is used.
        /// </summary>
        public virtual string messageBox_info_40 => "有重复使用的通道,将使用最后一个选择该通道的参数";

        public virtual string title_1 => "新增示波器参数";
        public virtual string title_2 => "删除示波器参数";
        public virtual string messageBox_info_41 => "操作失败,输入的功能码发生错误";
        public virtual string messageBox_info_42 => "新增参数成功";
        public virtual string messageBox_info_43 => "新增参数失败";
        public virtual string messageBox_info_44 => "删除参数成功";
        public virtual string messageBox_info_45 => "删除参数失败";
        public virtual string messageBox_info_46 => "请先选择一个功能码参数";
        public virtual string messageBox_info_47 => "当前功能码参数不位于示波器参数中";
        /// <summary>
        /// The oscilloscope parameter messages here cover refusing to delete built-in parameters,
        /// confirming removal of all user-added oscilloscope parameters, and a parameter that is
        /// already present.
        /// </summary>
        public virtual string messageBox_info_48 => "当前功能码参数是系统自带的参数,不能删除";
        public virtual string messageBox_info_49 => "请注意,本操作将会删除所有用户手动添加的示波器参数,请再次确认";
        public virtual string messageBox_info_50 => "当前功能码参数已经是示波器参数了";

        public virtual string add_parameter => "新增参数";

        public virtual string delete_parameter => "删除参数";

        public virtual string ini_parameter => "初始化参数";

        public virtual string base_progress_bar_name => "进度条";

        public virtual string messageBox_info_51 => "权限不足,不允许修改参数属性";

        /// <summary>
        /// order_number and product_number repeat the texts of bill_number and production_number.
        /// Each pair is kept in step by hand only.
        /// </summary>
        public virtual string order_number => "订单号";

        public virtual string product_number => "产品编号";

        public virtual string import_parameters => "导入参数";

        public virtual string start_test => "开始测试";

        public virtual string finish_test => "结束测试";

        public virtual string factory_testing => "出厂测试";

        public virtual string messageBox_info_52 => "串口连接已断开";

        /// <summary>
        /// The caption ends in a colon so the set frequency value can be appended after it.
        /// </summary>
        public virtual string setting_frequency => "设定频率为:";

        /// <summary>
        /// The device labels CAN and AGV are Latin abbreviations, like hmi above, and match their
        /// property names.
        /// </summary>
        public virtual string device_can => "CAN";

        public virtual string device_agv => "AGV";

        public virtual string serial_number => "序号";
        public virtual string version_number => "版本";

        public virtual string messageBox_info_53 => "请选择正确的设备类型";

        public virtual string messageBox_info_54 => "请选择正确的设备版本";

        public virtual string length => "长度";

        public virtual string forward_rotation_operation => "正转运行";

        public virtual string reverse_operation => "反转运行";

        public virtual string shutdown => "停机";

        public virtual string messageBox_info_55 => "只能输入整数格式的速度";

        public virtual string turn_on => "打开";

        public virtual string turn_off => "关闭";

        /// <summary>
        /// The label for the UDP connection port. messageBox_info_56 is the error shown for an
        /// unacceptable port value.
        /// </summary>
        public virtual string conn_port => "UDP连接端口:";

        public virtual string messageBox_info_56 => "请输入合理的端口值(0-65536)";

        public virtual string form_monitor => "监视参数窗口";

        public virtual string messageBox_info_57 => "检测到已经开启过一个蓝牙程序了,是否还要继续打开?请确保当前有且仅有一个蓝牙程序.";

        public virtual string messageBox_info_58 => "只能输入整数格式的停止时间";

        public virtual string connection_timeout => "连接超时时间(s)";

        /// <summary>
        /// Options of the debug window: show sent and received commands, show main and other
        /// operations, print to console and scroll to the bottom.
        /// </summary>
        public virtual string display_send_cmd => "显示发送命令";

        public virtual string display_receive_cmd => "显示接收命令";

        public virtual string display_main_operation => "显示主要操作";

        public virtual string display_other_operation => "显示其他操作";

        public virtual string Console_printing => "控制台打印";

        public virtual string Scroll_to_bottom => "滚动到底部";

        public virtual string Form_debug => "调试窗口";

        public virtual string messageBox_info_59 => "搜索内容不能为空";

        /// <summary>
        /// The heart_tick text names the heartbeat frame. The connection status label and its
        /// connected and disconnected values follow.
        /// </summary>
        public virtual string heart_tick => "心跳帧";

        public virtual string device_version => "设备版本:";

        public virtual string connect_status => "通信状态:";

        public virtual string Connected_show => "已连接";

        public virtual string Disconnected_show => "未连接";

        /// <summary>
        /// Each tool tip uses the form "button name:description". Most names match the button_
        /// captions above, so renaming a button means editing its tool tip too.
        /// </summary>
        public virtual string tiptool_1 => "控制面板:控制设备启停和配置通信参数";
        public virtual string tiptool_2 => "设置面板";
        public virtual string tiptool_3 => "功能码:点击后切换回功能码界面";
        public virtual string tiptool_4 => "监视参数窗口:显示/隐藏监视参数界面";
        public virtual string tiptool_5 => "示波器:切换到示波器界面";
        public virtual string tiptool_6 => "切换型号:切换当前项目所选择的型号和版本";
        public virtual string tiptool_7 => "烧录升级:使用升级包升级固件";
        public virtual string tiptool_8 => "密码保护:进行密码校验,通过后获取所属权限";
        public virtual string tiptool_9 => "导出参数:选择指定功能码导出为文档";
        public virtual string tiptool_10 => "导入参数:选择指定文档数据导入参数";
        public virtual string tiptool_11 => "刷新:刷新本界面";
        public virtual string tiptool_12 => "搜索:根据搜索类型,对指定内容进行搜索";
        public virtual string tiptool_13 => "自动分配轴号:多传设备,刚上电时,可以通过此功能自动分配内部轴号";
        public virtual string tiptool_14 => "搜索可用轴:多传设备,可以通过此功能搜索可以使用的轴号";
        public virtual string tiptool_15 => "保存参数:使设备保存当前参数,下次上电仍加载当前参数";
        public virtual string tiptool_16 => "消除警报:消除AGV设备警报";
        /// <summary>
        /// clear_alarm repeats the name at the start of tiptool_16 as a standalone label.
        /// </summary>
        public virtual string clear_alarm => "消除警报";

        /// <summary>
        /// The last text is "restore factory settings". Like every other member, it is virtual, so
        /// a derived class can replace it.
        /// </summary>
        public virtual string recover_factory_setting => "恢复出厂设置";
    }
}
