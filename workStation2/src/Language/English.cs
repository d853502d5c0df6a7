/*
 * Supplies an English label or message for each key it overrides from the base language class.
 * Every member is an expression-bodied, read-only property whose getter returns one fixed string
 * literal. The class has no fields, no state and no methods, so keys can be read in any order and
 * any number of times. Code that holds an English instance through a Chinese-typed reference gets
 * these texts through virtual dispatch, so the same property access can yield either language. The
 * section comments group keys by the screen they are named after and have no effect on
 * compilation.
 */
namespace workStation2.Language
{
    /// <summary>
    /// English wording for the interface. Each member overrides the property of the same name in
    /// Chinese, so any text not overridden here still shows the base class wording when English is
    /// chosen. A name here must match a virtual or abstract member of Chinese exactly, or the
    /// override does not compile. Callers look texts up by member name, so the order of
    /// declarations has no effect.
    /// </summary>
    public class English : Chinese
    {
        // Product model
        override public string choose_type => "Choose Product Type";
        /// <summary>
        /// These product type labels go with choose_type above. Each getter returns the same
        /// literal on every call, and C# interns literals, so repeated reads give back one shared
        /// string instance.
        /// </summary>
        override public string inverter => "Inverter";
        override public string servo => "Servo";
        override public string hmi => "HMI";
        override public string multi => "Multi";
        /// <summary>
        /// Member names are case-sensitive in C#. BLDC must be spelled in capitals exactly as in
        /// the base class, or the override no longer matches a base member and the class stops
        /// compiling.
        /// </summary>
        override public string BLDC => "BLDC";


        // Main interface
        override public string software_title => "DriveLink Center";
        /// <summary>
        /// com_state_open and com_state_close differ only in their last word. If one is reworded,
        /// the other should be reworded the same way so the two states still read as a pair.
        /// </summary>
        override public string com_state_open => "DriveLink is opened";
        override public string com_state_close => "DriveLink is closed";

        override public string com_none_port => "No DriveLink";
        /// <summary>
        /// func_retain returns a single word with no surrounding text. Whatever it is shown beside
        /// is supplied by whoever reads this key, not by this string.
        /// </summary>
        override public string func_retain => "Reserved";
        override public string com_can_not_open => "DriveLink cannot open";

        // Data grid
        override public string now_value => "Current value";
        override public string name => "Name";
        override public string function_code => "Function code";
        override public string default_value => "Default value";
        override public string max_value => "Maximum";
        override public string min_value => "Minimum";
        /// <summary>
        /// modify_now_value repeats the wording of now_value with "Modify" in front. The two are
        /// separate keys, so renaming now_value does not change this label.
        /// </summary>
        override public string modify_now_value => "Modify Current value";
        override public string modify => "Modify";
        /// <summary>
        /// is_modify, is_delete and is_modify_params share the "... or not" wording. Each is its
        /// own key, so a change of style has to be made in all three.
        /// </summary>
        override public string is_modify => "Modify or not";
        override public string func_desc_modify => "Functional description/modification";
        override public string device_address => "Device address";
        override public string simple_param => "Parameter abbreviation";
        override public string read_write_param => "Read and Write Properties";
        override public string study_param => "Learning Parameter";
        override public string power_determined_param => "Power Determination Parameter";
        override public string factory_calibration_param => "Factory Calibration Parameter";
        /// <summary>
        /// dot_point ("Dot") and dot_point_number ("Dot point number") are separate keys with
        /// related wording. Editing one leaves the other as it is.
        /// </summary>
        override public string dot_point => "Dot";
        override public string unit => "Unit";
        override public string describe => "Detail description";
        override public string confirm_modify => "Confirm modify";
        override public string delete => "Delete";
        override public string is_delete => "Delete or not";
        override public string is_modify_params => "Modify Parameter or not";
        /// <summary>
        /// This message tells the user to click the ribbon to refresh. If that control or
        /// button_refresh is reworded, this sentence still names the old wording until it is edited
        /// by hand.
        /// </summary>
        override public string modify_success_1 => "Modified successfully! Just click on the ribbon to refresh it";
        override public string modify_success_2 => "User-defined parameter deletion successful";
        /// <summary>
        /// modify_success_2 and modify_success_3 are numbered after modify_success_1. The suffix is
        /// only part of the key, and nothing in this class ties the three together.
        /// </summary>
        override public string modify_success_3 => "This parameter is a built-in parameter of the frequency converter and will automatically initialize to its original value.";


        // Print
        override public string print => "Print";
        override public string search => "Search";
        /// <summary>
        /// search_type labels the choice that tiptool_12 describes in words. Both are fixed
        /// strings, so they stay consistent only by editing them together.
        /// </summary>
        override public string search_type => "Search Type";


        // startFrameProcess
        override public string choose_device_type => "Select Device Type";
        /// <summary>
        /// please_choose_one_device and message_choose_one_device both ask the user to pick a
        /// device, but they are separate keys with different wording. Each has to be edited on its
        /// own.
        /// </summary>
        override public string please_choose_one_device => "Please select an option before closing the form.";
        override public string start => "Start";

        // commonSettings
        override public string save => "Save";
        override public string import => "Import";
        override public string setting1 => "Configuration";
        /// <summary>
        /// setting ("Setting") is singular while tabControl_main_form_page_2 is plural
        /// ("Settings"). They are different keys, and neither follows the other.
        /// </summary>
        override public string setting => "Setting";
        /// <summary>
        /// The unit in brackets is part of the label text and nothing else. If the field's unit
        /// changes, this text has to be changed by hand.
        /// </summary>
        override public string refresh_time => "Refresh Time (ms)";
        /// <summary>
        /// As with refresh_time, the bracketed part is fixed label text. Nothing in this class
        /// formats it or checks it against the value the field accepts.
        /// </summary>
        override public string target_address => "Destination Address (16)";

        // common_string_name
        override public string dot_point_number => "Dot point number";
        override public string show_unit => "Show unit";
        override public string adjust_ratio => "Variable Ratio";
        override public string horizontal_position_adjustment => "Horizontal Position Adjustment";
        override public string oscilloscope_setting => "Oscilloscope Settings";
        /// <summary>
        /// oscilloscope_check and oscilloscope_write_address are prompts about the oscilloscope
        /// address. messageBox_info_5 further down covers the case where there is no address, and
        /// all three are independent strings.
        /// </summary>
        override public string oscilloscope_check => "Please confirm the oscilloscope monitoring address.";
        override public string oscilloscope_write_address => "Please enter the correct destination address.";
        /// <summary>
        /// communication_speed_setting and communication_frequency_setting differ from
        /// communicate_speed_setting and communicate_frequency_setting further down by one word in
        /// the key name, and their texts differ too. Writing the wrong one of the near-identical
        /// names still compiles, as long as the base class declares it.
        /// </summary>
        override public string communication_speed_setting => "Communication Speed Setting";
        override public string communication_frequency_setting => "Communication Frequency Setting";
        /// <summary>
        /// RPM is returned as the bare unit abbreviation. It reads the same in the label whatever
        /// number is placed beside it.
        /// </summary>
        override public string RPM => "RPM";
        override public string set_run => "Setting/Running";
        override public string communicate_type => "Connect Type";

        // comAddressSettings
        override public string clear => "Clear";
        override public string start_show => "Start displaying";
        override public string show_send => "Show Send";
        /// <summary>
        /// show_send and show_receive are toggle labels. send_data, receive_data, display_send_cmd
        /// and display_receive_cmd further down carry similar wording as separate keys.
        /// </summary>
        override public string show_receive => "Show receive";

        // comData
        override public string com_data_show => "Serial Port Data Display";

        // Upgrade
        override public string file_position => "File Location";
        override public string choose_file => "Select File";
        override public string update => "Update";
        /// <summary>
        /// change_new_version returns the single word "Switch". The longer explanation of what
        /// switching means is in send_end_data, which is a separate key.
        /// </summary>
        override public string change_new_version => "Switch";
        /// <summary>
        /// disconnect_upgrade, button_disconnect and menu_disconnect are distinct keys with
        /// overlapping wording. A wording change has to be made in each one where it should appear.
        /// </summary>
        override public string disconnect_upgrade => "Disconnect";
        override public string debug_mode => "Developer Mode";
        /// <summary>
        /// This instruction names the same file type as the select_bpj_file1 filter. If the
        /// accepted extension changes there, this sentence also has to change.
        /// </summary>
        override public string update_info => "Please use the manufacturer-provided BPJ format file for the upgrade.";
        override public string prepare_update_fail1 => "Prepare update fail1";
        override public string update_fail1 => "Update fail1";
        override public string now_update_progress => "Current Progress";
        override public string data_block_success => "Data block transmission complete. Transmission termination command pending.";
        /// <summary>
        /// data_block_success and send_end_data describe two successive stages in their wording.
        /// The order in which they are shown is decided outside this class.
        /// </summary>
        override public string send_end_data => "The shutdown command has been sent. Please power cycle to switch to the version.";
        override public string send_head_tick => "Send header frame";
        override public string di => "No.";
        override public string ci => "";
        override public string enter_update => "Enter the upgrade page";
        /// <summary>
        /// enter_update and burn_update are separate keys from button_burn ("Flash Upgrade"). They
        /// use different wording for related actions.
        /// </summary>
        override public string burn_update => "Flashing and Upgrading";
        /// <summary>
        /// This value is in Windows Forms file-dialog filter syntax: a description, then '|', then
        /// the match pattern. If it is assigned to FileDialog.Filter, an odd number of
        /// '|'-separated parts throws ArgumentException. Keep exactly one bar when translating.
        /// </summary>
        override public string select_bpj_file1 => "BPJ files (*.BPJ) | *.BPJ";
        /// <summary>
        /// This is the dialog caption that goes with the filter above. It is a separate key, so
        /// changing one does not change the other.
        /// </summary>
        override public string select_bpj_file2 => "Select BPJ file";

        /// <summary>
        /// This uses the same description|pattern filter syntax as the BPJ filter. Only the
        /// description part should be translated; the pattern after the bar must stay a valid
        /// wildcard.
        /// </summary>
        override public string select_bin_file1 => "Bin files (*.Bin) | *.Bin";
        /// <summary>
        /// This caption pairs with the Bin filter above in the same way select_bpj_file2 pairs with
        /// the BPJ filter. Caption and filter have to be changed separately.
        /// </summary>
        override public string select_bin_file2 => "Select Bin file";

        // opd900series_settings
        override public string continue_read_address => "Number of consecutive addresses:";
        /// <summary>
        /// These labels end with a colon inside the literal. Nothing here adds punctuation, so the
        /// colon has to stay in the text to keep appearing on screen.
        /// </summary>
        override public string com_read_period => "Communication transmission interval(ms):";
        override public string com_params_setting_success => "Serial port parameters successfully configured";
        override public string please_enter_number => "Please enter only numbers.";
        /// <summary>
        /// The numeric ranges in this message and the next are written into the text. Nothing in
        /// this class reads them from the check that rejects input, so the numbers must be kept in
        /// step with that check by hand.
        /// </summary>
        override public string please_enter_number1_100 => "Please enter an integer between 1 and 10,000.";
        override public string please_enter_number1_10 => "Please enter an integer between 1 and 10.";
        override public string com_params_setting => "Communication parameter settings";

        // TableRowControl
        override public string button_ok => "OK";
        override public string button_cancel => "Cancel";
        override public string button_func_code => "Function code";
        /// <summary>
        /// button_shiBOQi and titleLable_shiboqi both return "Oscilloscope". Their names differ in
        /// spelling and case, and each must be written exactly as in the base class to stay a valid
        /// override.
        /// </summary>
        override public string button_shiBOQi => "Oscilloscope";
        override public string button_tong_xun => "Control Panel";
        /// <summary>
        /// button_change_dev_type and tiptool_6 both start with "Switch Model". The tooltip prefix
        /// does not follow the button text automatically.
        /// </summary>
        override public string button_change_dev_type => "Switch Model";
        override public string button_burn => "Flash Upgrade";
        override public string button_setting => "Settings Panel";
        override public string button_refresh => "Refresh";
        override public string button_connect => "Connect";
        override public string button_disconnect => "Disconnect";
        override public string button_show_com => "Show COM";
        override public string button_import_params => "Import Parameters";
        override public string button_export_params => "Export Parameters";
        override public string button_auto_assign_axes => "Automatic Assignment of Axis Numbers";
        override public string button_search_useful_axes => "Search for connectable axes";
        override public string forward_running => "Forward operation";
        /// <summary>
        /// reverse_running ("Reverse operation") and reverse_operation ("Reverse Operation") differ
        /// only in capitalisation. They are still separate keys.
        /// </summary>
        override public string reverse_running => "Reverse operation";
        override public string forward_inching => "Forward jog";
        override public string reverse_inching => "Reverse jog";
        /// <summary>
        /// free_shutdown, deceleration_shutdown and the later shutdown are three separate keys.
        /// Only the first two name how the stop happens.
        /// </summary>
        override public string free_shutdown => "Free Shutdown";
        override public string deceleration_shutdown => "Decelerate Shutdown";
        override public string recovery_failure => "Fault Recovery";
        override public string jog_stop => "Jog Stop";
        override public string radio_button_read_only => "Read-Only";
        override public string radio_button_write_only => "Write-Only";
        override public string radio_button_read_write => "Reading and Writing";
        /// <summary>
        /// radio_button_read_write and radio_button_read_write1 differ only in joining words
        /// ("Reading and Writing" against "Reading-Writing"). Both exist, so two screens can show
        /// different forms.
        /// </summary>
        override public string radio_button_read_write1 => "Reading-Writing";
        override public string radio_button_stop_write => "Write after stop";

        // mainForm
        override public string tabControl_main_form_page_0 => "Home Page";
        /// <summary>
        /// tabControl_main_form_page_1 and setting1 both read "Configuration". They are separate
        /// keys.
        /// </summary>
        override public string tabControl_main_form_page_1 => "Configuration";
        override public string tabControl_main_form_page_2 => "Settings";
        override public string titleLabel_left => "Function Navigation Window";
        override public string titleLabel_right => "Monitoring Parameters";
        override public string titleLable_shiboqi => "Oscilloscope";
        /// <summary>
        /// label_show0 to label_show2 each end with a colon inside the literal. Any value shown
        /// after them is not part of these strings.
        /// </summary>
        override public string label_show0 => "Current Project:";
        override public string label_show1 => "Equipment Model:";
        override public string label_show2 => "User Level:";
        override public string label_com_station => "Station Address";
        override public string label_com_serialport => "Port";
        override public string label_com_baud_rate => "Baud rate";
        override public string label_com_check_bit => "Check digit";
        override public string label_com_data_bit => "Data dight";
        /// <summary>
        /// The six label_com_ keys name serial settings. The texts for the parity choices follow in
        /// label_com_none_parity, label_com_odd_parity and label_com_even_parity.
        /// </summary>
        override public string label_com_stop_bit => "Stop dight";
        /// <summary>
        /// The typographic quotes around Confirm need no escaping in a C# literal. Straight quotes,
        /// as in com_info_1, must be written as \".
        /// </summary>
        override public string label_com_warn => "Please click the “Confirm” button to save the current configuration after modifying the serial port settings.";
        override public string label_com_none_parity => "Unchecked";
        override public string label_com_odd_parity => "Odd Parity";
        override public string label_com_even_parity => "Even Parity";
        /// <summary>
        /// label_warn and message_title_warn both return "Warn" but are separate keys. One can be
        /// reworded without changing the other.
        /// </summary>
        override public string label_warn => "Warn";
        override public string label_now_axes => "Current Axle Number";

        override public string check_password_next => "Please enter the password";
        override public string check_password => "Password Verification";
        override public string password => "Password";
        /// <summary>
        /// message_title_info, message_title_warn and message_title_error are three separate
        /// titles. Each is returned as a single fixed word.
        /// </summary>
        override public string message_title_info => "Information";
        override public string message_title_warn => "Warn";
        override public string message_title_error => "Error";
        override public string message_choose_one_device => "Please select a device.";
        override public string message_img_not_fund => "Background image not found";
        override public string message_img_load_error => "The background image failed to load.";
        override public string message_please_close_com => "The serial port is currently being opened. Please disconnect the current connection and try modifying the serial port settings again.";
        /// <summary>
        /// message_password_wrong1, message_password_wrong2 and message_password_wrong3 are
        /// independent strings. Any joining of them into one message happens outside this class.
        /// </summary>
        override public string message_password_wrong1 => "Password incorrect!";
        override public string message_password_wrong2 => "Changes";
        /// <summary>
        /// "three times" is fixed text. If the number of allowed attempts is changed wherever it is
        /// counted, this message does not change with it.
        /// </summary>
        override public string message_password_wrong3 => "You have entered an incorrect password three times in a row. The current operation has been canceled.";
        override public string message_crypto_info1 => "Please refrain from switching frequently.";
        /// <summary>
        /// This message names the rectifier module mode. It goes with the rectification key and
        /// with button_auto_assign_axes, each of which is a separate string.
        /// </summary>
        override public string message_funcArea_warn1 => "Switch to the rectifier module. Automatic shaft number assignment is only enabled when the system is in rectifier module mode.";
        override public string message_funcArea_warn2 => "Please close the serial port before attempting this operation.";
        override public string message_funcArea_warn3 => "Please enter content that conforms to this format!";
        override public string message_funcArea_warn4 => "Input value is out of range!";
        override public string tree_func_code => "Function code";
        override public string tree_manufacturer_parameters => "Manufacturer Specifications";
        override public string tree_warn_1 => "Please select the root node of the project to delete.";
        override public string menu_new_create => "New Project";
        override public string menu_delete => "Delete the current project";
        override public string menu_connect_com => "Connect to the device";
        override public string menu_disconnect => "Disconnect from the device";
        override public string menu_expand_all => "Expand all nodes";
        override public string menu_expand => "Expand Current Node";
        override public string menu_collapse_all => "Collapse all nodes";
        override public string menu_collapse => "Collapse Current nodes";
        /// <summary>
        /// The bounds 0 and 255 are part of the literal. No range check in this class produces or
        /// enforces them.
        /// </summary>
        override public string warning1 => "The block ID must be between 0 and 255.";
        override public string messageBox_info_1 => "The current serial port is detected as open and will be closed automatically.";
        override public string messageBox_info_2 => "Whether to automatically detect connectable inverter modules.";
        override public string messageBox_info_3 => "Please close the serial port before using this feature.";

        /// <summary>
        /// rectification and inversion have prefixed counterparts further down. Changing these two
        /// does not change those.
        /// </summary>
        override public string rectification => "Rectification";
        override public string inversion => "Inversion";

        /// <summary>
        /// The digits are returned as plain ASCII characters, so texts built from them read the
        /// same in both languages.
        /// </summary>
        override public string number_0 => "0";
        /// <summary>
        /// With number_0 above, these keys cover each digit from 0 to 9 exactly once, ten keys in
        /// all.
        /// </summary>
        override public string number_1 => "1";
        override public string number_2 => "2";
        override public string number_3 => "3";
        override public string number_4 => "4";
        override public string number_5 => "5";
        override public string number_6 => "6";
        override public string number_7 => "7";
        override public string number_8 => "8";
        override public string number_9 => "9";

        override public string frequently_modify_function_codes => "Frequently modify function codes";
        override public string modify_record => "Revision History";
        override public string focus_func_code => "Follow Function Code";
        /// <summary>
        /// compare_default, modify_record and number_of_modifications are separate keys. None of
        /// them carries a value; each is a heading or label only.
        /// </summary>
        override public string compare_default => "Compare default values";
        override public string equipment_failure => "Equipment failure";
        override public string equipment_failure_reason => "Cause of the Failure";
        override public string equipment_failure_solution => "Solution";
        override public string equipment_failure_state => "Equipment Failure Status";
        override public string equipment_running_state => "Equipment Operating Status";
        override public string parameter_attributes => "Parameter Properties";
        override public string read_write_attributes => "Read & Write Properties";
        /// <summary>
        /// index1 returns "Index". The digit is part of the key name only and does not appear in
        /// the text.
        /// </summary>
        override public string index1 => "Index";
        override public string read_write_method => "Read & Write Mode";
        override public string number_of_modifications => "Number of modifications";
        override public string annotation => "Commentary";
        override public string date_time => "Date and Time";
        override public string focus => "Follow";
        override public string equipment => "Equipment";
        override public string equipment_state => "Equipment Status";
        /// <summary>
        /// number returns "Numerical value" and is unrelated to number_0 through number_9, which
        /// return single digits.
        /// </summary>
        override public string number => "Numerical value";
        override public string new_value => "New value";
        override public string last_value => "Last value";
        /// <summary>
        /// This dialog title goes with the filter in file_dialog_info_1. The two are separate keys
        /// and must be translated together.
        /// </summary>
        override public string file_dialog_title_1 => "Select the position of CSV file";
        /// <summary>
        /// This filter holds two description|pattern pairs, four parts in all: CSV files first,
        /// then all files. The first pair is the one a FileDialog selects by default when
        /// FilterIndex is 1.
        /// </summary>
        override public string file_dialog_info_1 => "CSV file (*.csv)|*.csv|All files (*.*)|*.*";
        /// <summary>
        /// regular_user, manager, developer and unverified_user are four separate level names. The
        /// label_show2 label ("User Level:") is a separate key.
        /// </summary>
        override public string regular_user => "User";
        override public string manager => "Manager";
        override public string developer => "Developer";
        override public string unverified_user => "Unverified User";
        /// <summary>
        /// parameter_name reuses the wording of name. Both exist, so a screen can change one label
        /// without the other.
        /// </summary>
        override public string parameter_name => "Name";
        override public string parameter_value => "Value";
        /// <summary>
        /// device_type ("Device Type") and choose_device_type ("Select Device Type") are separate
        /// keys with overlapping wording.
        /// </summary>
        override public string device_type => "Device Type";

        override public string confirm_communicate => "Confirm Setting";
        /// <summary>
        /// communicate_frequency_setting and communicate_speed_setting are shorter texts than the
        /// communication_ pair above. The two pairs are independent keys.
        /// </summary>
        override public string communicate_frequency_setting => "Frequency Setting";
        override public string communicate_speed_setting => "Speed Setting";

        override public string not_fund_source_file => "Could not fund the source file.";

        /// <summary>
        /// The Chinese words stay beside the English, so the language switch can be found by a
        /// reader of either language. Translating it fully into English would remove that.
        /// </summary>
        override public string switch_language => "Language/选择语言";

        /// <summary>
        /// send_data and receive_data end in "Data", while show_send and show_receive do not. Each
        /// pair is separate.
        /// </summary>
        override public string send_data => "Sent Data";
        override public string receive_data => "Received Data";
        override public string messageBox_info_4 => "Failed to create a new project";
        override public string main_form => "Main";
        override public string messageBox_info_5 => "No Target Address";
        /// <summary>
        /// stop returns a lowercase word. Capitalisation is part of the literal, and nothing here
        /// changes the case of the text when it is shown.
        /// </summary>
        override public string stop => "stop";
        override public string modify_time => "Modify Time";
        /// <summary>
        /// This message points the user to the language setting, which switch_language labels. The
        /// two strings are not linked.
        /// </summary>
        override public string messageBox_info_6 => "Under the current language setting, there are no available devices. Please switch the language setting";
        override public string modify_item => "Modified Item";

        override public string messageBox_info_7 => "Conversion failed. Please check if the input content is a decimal number";
        /// <summary>
        /// messageBox_info_7 and messageBox_info_8 differ only in naming decimal against
        /// hexadecimal. Which one is shown is decided outside this class.
        /// </summary>
        override public string messageBox_info_8 => "Conversion failed. Please check if the input content is a hexadecimal number";
        /// <summary>
        /// messageBox_info_9 to messageBox_info_11 report CSV export results. They go with the CSV
        /// file dialog keys above but are separate strings.
        /// </summary>
        override public string messageBox_info_9 => "The CSV file has been successfully exported";
        override public string messageBox_info_10 => "Exporting the CSV file failed";
        override public string messageBox_info_11 => "The CSV file is empty";
        override public string messageBox_info_12 => "Please select files of the same model and within the same functional area for import";
        override public string messageBox_info_13 => "Please select the correct communication setting speed";
        override public string messageBox_info_14 => "Currently in feature development";
        /// <summary>
        /// The trailing colon is part of the returned text. Anything that should follow it is not
        /// supplied by this key.
        /// </summary>
        override public string messageBox_info_15 => "Welcome:";
        override public string messageBox_info_16 => "Please open the serial port first";
        override public string messageBox_info_17 => "The current device cannot use the upgrade function";
        override public string messageBox_info_18 => "No data returned for a long time, serial port has been disconnected";
        override public string messageBox_info_19 => "The upgrade process has been initiated. To continue, please click the Disconnect button";
        /// <summary>
        /// The three dots are three ASCII full stops, not a single ellipsis character. A comparison
        /// against this exact text has to use the same characters.
        /// </summary>
        override public string loading => "Loading...";
        override public string save_parameter => "Save parameter";
        override public string oscilloscope_active => "Active";
        override public string oscilloscope_triggered => "Triggered";
        /// <summary>
        /// channel_address and channel both return "Channel". They are separate keys.
        /// </summary>
        override public string channel_address => "Channel";
        /// <summary>
        /// The escaped \" marks produce straight double quotes in the shown text. The quoted
        /// caption matches confirm_communicate ("Confirm Setting") only in part, so it may be worth
        /// checking both if either one changes.
        /// </summary>
        override public string com_info_1 => "After modifying the settings, please click the \"Confirm Settings\" button to save the current settings";
        /// <summary>
        /// The quoted "Connect" matches the wording of button_connect. Keep the two the same when
        /// renaming the button.
        /// </summary>
        override public string com_info_2 => "After clicking the \"Confirm\" button, please click the \"Connect\" button to open the serial port connection";
        /// <summary>
        /// refresh_func_area and button_refresh both return "Refresh". Each has to be edited on its
        /// own.
        /// </summary>
        override public string refresh_func_area => "Refresh";
        override public string messageBox_info_20 => "Parameter import successful, please wait for data to be written";
        override public string messageBox_info_21 => "Parameter import failed. Please check if the file is saved or occupied";
        /// <summary>
        /// messageBox_info_20 to messageBox_info_22 cover the import flow: success, failure and
        /// confirmation. Their order here has no effect on when each is shown.
        /// </summary>
        override public string messageBox_info_22 => "Please confirm whether to import this parameter?";
        override public string select => "Select";
        /// <summary>
        /// messageBox_info_23 and com_can_not_open both report that the port did not open, in
        /// different wording, and each is edited separately.
        /// </summary>
        override public string messageBox_info_23 => "Failed to open the serial port. Please check if the serial port is occupied.";
        override public string func_area => "Function Group";
        override public string click_to_select_all => "Click here to select all";
        override public string export_form_text => "Export the selected functional area";
        override public string password_protect => "Password Protected";
        override public string select_all_item => "Select All";
        override public string common_asynchronous_motor => "Common Asynchronous Motor";
        override public string inverter_asynchronous_motor => "Inverter Asynchronous Motor";
        /// <summary>
        /// permanent_magnet_synchronous_motor returns an abbreviation, while the two motor types
        /// above it are spelled out. All three are fixed literals under motor_type.
        /// </summary>
        override public string permanent_magnet_synchronous_motor => "PMSM";
        override public string motor_type => "Motor Type";
        /// <summary>
        /// Unlike refresh_time, these rated-value labels carry no unit text. Any unit shown beside
        /// them comes from somewhere other than these strings.
        /// </summary>
        override public string rated_power => "Rated Power";
        override public string rated_voltage => "Rated Voltage";
        override public string rated_current => "Rated Current";
        override public string rated_frequency => "Rated Frequency";
        override public string rated_speed => "Rated Speed";
        override public string self_learning_mode => "Self Learning Mode";
        override public string messageBox_info_25 => "Please do not modify the retained function codes";
        override public string vsmj => "VSMJ";
        override public string messageBox_info_26 => "There are no parameters that can be imported correctly";
        /// <summary>
        /// The number in a messageBox_info name is only a key. This one is declared after 25 and
        /// 26, and its position makes no difference to lookups.
        /// </summary>
        override public string messageBox_info_24 => "The save command has been sent Some parameters need t o be powered on again to take effect";
        override public string no_operation => "No operation";
        override public string static_self_learning => "Static self-learning";
        /// <summary>
        /// no_operation, static_self_learning and dynamic_self_learning are the three self-learning
        /// choices. self_learning_mode labels them, and each choice is a separate key.
        /// </summary>
        override public string dynamic_self_learning => "Dynamic self-learning";
        override public string determine_self_learning_parameters => "Determine self-learning parameters";
        override public string starter_motor => "Starter motor";
        override public string messageBox_info_27 => "Are you sure about this self-learning parameter?";
        override public string messageBox_info_28 => "The motor is about to start. Please check the motor panel to monitor the self-learning progress.";
        override public string messageBox_info_29 => "Please select the correct motor type";
        override public string messageBox_info_30 => "Please fill in the correct self-learning parameters";
        override public string messageBox_info_31 => "Please select the correct self-learning type";
        override public string messageBox_info_32 => "The current serial port device is not open. Please connect to the serial port and try again";
        /// <summary>
        /// messageBox_info_29 to messageBox_info_33 are separate checks in the self-learning flow.
        /// Each is a fixed sentence with no value placed inside it.
        /// </summary>
        override public string messageBox_info_33 => "The current device does not support self-learning using this program.";
        override public string oscilloscope_mode => "Oscilloscope mode";
        override public string self_learning => "self-learning";
        /// <summary>
        /// This is only the label text for the option. No CRC16 value is computed anywhere in this
        /// class.
        /// </summary>
        override public string auto_crc_16 => "Automatic CRC16 verification";
        override public string display_running_params => "Display operating parameters";
        override public string address => "Address";
        override public string value => "Value";
        /// <summary>
        /// address, value and send are single-word labels. value ("Value") matches parameter_value
        /// but is a separate key.
        /// </summary>
        override public string send => "Send";

        override public string T800_rectification => "T800E_Rectification";
        override public string T800_inversion => "T800E_Inversion";

        override public string messageBox_info_34 => "Whether to automatically allocate the inverter axis?";
        /// <summary>
        /// messageBox_info_34 and messageBox_info_35 are confirmations that sit beside related
        /// button texts. They do not change when those buttons are renamed.
        /// </summary>
        override public string messageBox_info_35 => "Self-learning command has been sent";
        /// <summary>
        /// bill_number and order_number below are separate keys with almost the same text. Editing
        /// one leaves the other unchanged.
        /// </summary>
        override public string bill_number => "Order number";
        /// <summary>
        /// production_number and product_number below both read "Product Number". Each must be
        /// edited on its own.
        /// </summary>
        override public string production_number => "Product Number";
        override public string current_e => "current";
        /// <summary>
        /// blue_tooth labels the connection type. messageBox_info_57 further down names it again in
        /// its own separate text.
        /// </summary>
        override public string blue_tooth => "Bluetooth";
        override public string messageBox_info_36 => "Due to password protection, this value cannot be written";
        override public string messageBox_info_37 => "Do you want to exit the current program ?";
        /// <summary>
        /// As with refresh_time, "(s)" is part of the label. The same holds for connection_timeout
        /// further down.
        /// </summary>
        override public string start_time_s => "Start time (s)";
        override public string channel => "Channel";
        override public string messageBox_info_38 => "The oscilloscope is already in the on state";
        /// <summary>
        /// messageBox_info_38 and messageBox_info_39 describe oscilloscope states, and the state
        /// words themselves are kept in oscilloscope_active and oscilloscope_triggered.
        /// </summary>
        override public string messageBox_info_39 => "Please clear the waveform when it is in a stopped state";
        /// <summary>
        /// Like ci, this override returns an empty string. It does not inherit the base class text.
        /// </summary>
        override public string no_channel => "";
        override public string messageBox_info_40 => "For channels that are reused, the parameters of the last selection of that channel will be used.";
        override public string title_1 => "Add oscilloscope parameters";
        /// <summary>
        /// title_1 and title_2 go with add_parameter and delete_parameter further down, which use
        /// shorter wording as separate keys.
        /// </summary>
        override public string title_2 => "Delete oscilloscope parameter";

        override public string messageBox_info_41 => "Operation failed, the entered function code is incorrect";
        override public string messageBox_info_42 => "Successfully added new parameters";
        override public string messageBox_info_43 => "Failed to add new parameter";
        override public string messageBox_info_44 => "Parameter deletion successful";
        override public string messageBox_info_45 => "Failed to delete parameter";
        override public string messageBox_info_46 => "Please select a function code parameter first";
        override public string messageBox_info_47 => "The current function code parameter is not present in the oscilloscope parameters";
        /// <summary>
        /// messageBox_info_41 to messageBox_info_50 report add and delete results for oscilloscope
        /// parameters. Each is its own fixed sentence.
        /// </summary>
        override public string messageBox_info_48 => "The current function code parameter is a built-in parameter of the system and cannot be deleted";
        override public string messageBox_info_49 => "Please note that this operation will delete all oscilloscope parameters manually added by users. Please confirm again.";
        override public string messageBox_info_50 => "The current function code parameter is already an oscilloscope parameter";
        override public string add_parameter => "Add parameter";
        override public string delete_parameter => "Delete parameter";
        override public string ini_parameter => "Initialize parameters";
        override public string base_progress_bar_name => "Progress bar";
        override public string messageBox_info_51 => "Insufficient permissions, modification of parameter attributes is not allowed";
        override public string order_number => "Order Number";
        override public string product_number => "Product Number";
        override public string import_parameters => "Import Parameters";
        override public string start_test => "Start testing";
        override public string finish_test => "End test";
        /// <summary>
        /// start_test, finish_test and factory_testing are separate keys with related wording, and
        /// none of them refers to the others.
        /// </summary>
        override public string factory_testing => "Factory testing";
        override public string messageBox_info_52 => "The serial port connection has been disconnected";
        /// <summary>
        /// The text ends with "to" and has no trailing space or value. Any frequency shown after
        /// it, and the space before that frequency, are not part of this string.
        /// </summary>
        override public string setting_frequency => "Set the frequency to";
        /// <summary>
        /// serial_number and di both show "No.". They are separate keys, and changing one does not
        /// change the other.
        /// </summary>
        override public string serial_number => "No.";
        override public string version_number => "Version";
        override public string messageBox_info_53 => "Please select the correct device type";
        override public string messageBox_info_54 => "Please select the correct device version";
        override public string length => "Length";
        override public string forward_rotation_operation => "Forward Rotation Operation";
        override public string reverse_operation => "Reverse Operation";
        /// <summary>
        /// shutdown returns just "Shutdown". free_shutdown and deceleration_shutdown, which name
        /// the way of stopping, are separate keys.
        /// </summary>
        override public string shutdown => "Shutdown";
        override public string messageBox_info_55 => "Only speeds in integer format can be entered";
        override public string turn_on => "Turn On";
        override public string turn_off => "Turn Off";
        override public string conn_port => "UDP Connection Port:";
        /// <summary>
        /// The port range in this message is fixed text. It is not derived from any limit checked
        /// in this class.
        /// </summary>
        override public string messageBox_info_56 => "Please enter a valid port value (0-65536)";
        override public string form_monitor => "Monitoring parameter";

        override public string messageBox_info_57 => "It has been detected that a Bluetooth program has already been opened. Do you want to continue opening it? Please ensure that there is currently only one Bluetooth program running.";
        /// <summary>
        /// messageBox_info_55 and messageBox_info_58 both ask for integer input but are separate
        /// messages.
        /// </summary>
        override public string messageBox_info_58 => "Only stop time in integer format can be input";

        override public string connection_timeout => "Connection timeout (s):";
        override public string display_send_cmd => "Display send command";
        override public string display_receive_cmd => "Display received command";
        override public string display_main_operation => "Display main operations";
        override public string display_other_operation => "Display other operations";
        override public string Console_printing => "Console printing";
        override public string Scroll_to_bottom => "Scroll to bottom";
        /// <summary>
        /// These labels name separate display options. Each is looked up independently, so hiding
        /// or renaming one has no effect on the others.
        /// </summary>
        override public string Form_debug => "Form Debug";

        override public string messageBox_info_59 => "The search content cannot be empty";

        override public string heart_tick => "Heartbeat frame";
        override public string device_version => "Device Version:";
        override public string connect_status => "Community Status:";
        /// <summary>
        /// Connected_show and Disconnected_show form a pair of status words shown after
        /// connect_status. Each is a separate key.
        /// </summary>
        override public string Connected_show => "Connected";
        override public string Disconnected_show => "Not Connected";

        // tooltip
        override public string tiptool_1 => "Control panel: Control device start stop and configure communication parameters";
        /// <summary>
        /// tiptool_2 returns only the panel name, the same as button_setting. The other tooltips
        /// follow the "Name: description" form.
        /// </summary>
        override public string tiptool_2 => "Settings Panel";
        override public string tiptool_3 => "Function code: Click to switch back to the function code interface";
        override public string tiptool_4 => "Monitoring Parameters: Show/Hide Monitoring Parameter Interface";
        override public string tiptool_5 => "Oscilloscope: Switch to oscilloscope";
        override public string tiptool_6 => "Switch Model: Switch the model and version selected for the current project";
        override public string tiptool_7 => "Flash Upgrade: Use upgrade package to upgrade firmware";
        /// <summary>
        /// The prefix "Password Protected" repeats password_protect. The two are separate keys and
        /// do not follow each other.
        /// </summary>
        override public string tiptool_8 => "Password Protected: Conduct password verification and obtain the corresponding permissions after passing";
        override public string tiptool_9 => "Export parameters: Select the specified function code to export as a document";
        /// <summary>
        /// The prefix "Import Parameters" matches both button_import_params and import_parameters.
        /// Each is a separate key.
        /// </summary>
        override public string tiptool_10 => "Import Parameters: Select the specified document data import parameters";
        /// <summary>
        /// Like the other tooltips, the prefix before the colon repeats a button text, here
        /// button_refresh. It has to be kept in step with that button by hand.
        /// </summary>
        override public string tiptool_11 => "Refresh: Refresh this interface";
        override public string tiptool_12 => "Search: Search for specified content based on search type";
        override public string tiptool_13 => "Automatic Assignment of Axis Numbers: Multi transmission devices can automatically allocate internal axis numbers through this function when first powered on";
        override public string tiptool_14 => "Search for connectable axes: Multi transmission devices can use this function to search for available axis numbers";
        /// <summary>
        /// The prefix "Save Parameters" is capitalised differently from save_parameter ("Save
        /// parameter"). The two are separate keys.
        /// </summary>
        override public string tiptool_15 => "Save Parameters: Enable the device to save the current parameters and load them again the next time it is powered on";
        /// <summary>
        /// The prefix "Clear alarms" is the same text as clear_alarm below. Change both together if
        /// the wording changes.
        /// </summary>
        override public string tiptool_16 => "Clear alarms: Eliminate AGV equipment alarms";

        override public string clear_alarm => "Clear alarms";
        /// <summary>
        /// recover_factory_setting is a fixed label like every other key in this class. It returns
        /// the same text on every read.
        /// </summary>
        override public string recover_factory_setting => "Restore factory settings";
    }
}
