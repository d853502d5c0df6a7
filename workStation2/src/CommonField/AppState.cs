/*
 * Holds application-wide state as public static fields: open forms, communication function
 * objects, the current user, the main tree view and many lookup dictionaries. Only a few fields
 * have initializers; the rest stay null until other code assigns them, so anything that reads them
 * must run after that. For example, the User.level setter reads User, dict_language and MainForm
 * from here.
 */
using System.Collections.Generic;
using workStation2.C_DRAVEVIO;
using workStation2.CAN;
using workStation2.Communication;
using workStation2.CommonControl;
using workStation2.CommonMember;
using workStation2.CommonMethod;
using workStation2.Communication.CAN;
using workStation2.Communication.Modbus485;
using workStation2.CustomerControls;
using workStation2.Language;
using System.Drawing.Text;
using System.Windows.Forms;

namespace workStation2.CommonField
{
    public static class AppState
    {
        public static string DeviceGroup;
        public static PrivateFontCollection _privateFontCollection;
        public static string func_area;
        public static MyProject MyProject;
        public static FuncBase funcBase;
        public static FuncCom funcCom;
        /// <summary>
        /// funcBluetooth and funcBlueTooth are two separate fields that differ only in letter case;
        /// assigning one leaves the other unchanged.
        /// </summary>
        public static FuncBlueTooth funcBluetooth;
        public static FuncBlueTooth funcBlueTooth;
        public static SqlManager sql_manager;
        public static Form_funcArea form_func_area;
        public static Form_oscilloscope form_shi_bo_qi;
        public static Form_selectDev form_select_dev;
        public static Form_communication form_communication;
        public static Form_com form_com;
        public static FormSetting form_setting;
        public static FormComShow form_com_show;
        public static FormDebug form_debug;
        public static FormSelfLearning form_self_learn;
        public static Form_DRAVEVIO_test form_dravevio_test;
        public static FormCAN form_can;
        public static FormMainCAN form_main_can;
        public static FuncCAN funcCan;
        public static FormModbusTcp form_modbus_tcp;
        public static FormUpdate form_update;

        public static FuncCANNew func_can_new;
        public static FormComNew formComNew;
        public static FormCommunicateNew form_communicate_new;

        public static byte[] save_cmd; // 保存参数用的变量
        public static List<string> list_device_type;
        public static List<string> list_export_func_area; // 导出mfc选择
        /// <summary>
        /// Each inner dictionary maps a string key to the FunCode that describes one parameter.
        /// </summary>
        public static Dictionary<string, Dictionary<string, FunctionCodeSet.FunCode>> dict_func_node_object; // 功能字节点装配参数  key:deviceType
        public static Dictionary<string, Dictionary<string, FunctionCodeSet.FunCode>> dict_base_func_node_object; // 基础通讯参数 key = mfc基础通讯参数 / value = 对象
        public static Dictionary<string, Dictionary<string, string>> dict_func_name; // 功能字名字
        public static Dictionary<string, Dictionary<string, string>> dict_func_address; // 功能字地址
        public static Dictionary<string, List<FunctionCodeSet.OsParameter>> dict_list_os_params; // 用于显示参数
        public static Dictionary<string, List<string>> dict_list_device_version;
        /// <summary>
        /// Nested three levels deep, so a lookup needs three keys, and indexing any level with a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> dict_func_monitor; // 监控功能字地址
        public static Dictionary<string, Dictionary<string, string>> dict_func_area;
        public static Dictionary<string, MyProject> dict_my_project;
        public static Dictionary<string, List<string>> dict_device_group;
        public static Dictionary<string, Dictionary<string, object>> dict_progress_base_value;
        public static Dictionary<string, List<string>> dict_device_language;
        public static Dictionary<string, SelfLearningObject> dict_self_learning;
        public static Dictionary<string, Dictionary<string, string>> dict_company_device;
        public static Dictionary<string, Dictionary<string, string>> dict_company_device_other;
        public static Dictionary<string, List<string>> dict_address_black_list;
        /// <summary>
        /// Keyed by the name stored in User.language_name. The User.level setter indexes this
        /// dictionary directly, so that name must already be a key here.
        /// </summary>
        public static Dictionary<string, BaseLanguage> dict_language;
        public static List<string> list_language;
        public static TreeView TreeView;
        public static TreeNode SelectTreeNode;
        public static string[] ini_tree_node;
        /// <summary>
        /// Must be set before User.level is assigned, because that setter writes to
        /// label_user_level on this form.
        /// </summary>
        public static MainForm MainForm;
        public static User User;
        public static string ProgressBarName;

        /// <summary>
        /// Only these three, CurrentTheme and CommManager have initial values; every other field
        /// here starts as null.
        /// </summary>
        public static bool flag_show_monitor = true;
        public static int disconnect_number = 0; // 断开连接次数
        public static bool FlagProgressBarIsShown = false;

        public static Theme CurrentTheme = Theme.None;

        /// <summary>
        /// Created while AppState is statically initialized, so it exists from the first access to
        /// any AppState member.
        /// </summary>
        public static CommunicationManager CommManager = new CommunicationManager();
    }
}
