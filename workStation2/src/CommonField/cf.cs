using System.Collections.Generic;
using System.Drawing.Text;
using System.Windows.Forms;
using workStation2.C_DRAVEVIO;
using workStation2.CAN;
using workStation2.CommonMember;
using workStation2.CommonMethod;
using workStation2.Communication.CAN;
using workStation2.Language;
using ZALDEREL;

namespace workStation2.CommonField
{
    /// <summary>
    /// 基本字段类（base_field）
    /// </summary>
    public static class cf
    {
        /// <summary>
        /// 系统配置集合
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> Dict_system_config;
        /// <summary>
        /// 当前设备分组
        /// </summary>
        public static string DeviceGroup;

        /// <summary>
        /// 显示各功能界面或各功能模块
        /// </summary>
        #region Global_Flag
        public static bool
            flag_show_monitor = true,
            flag_show_oscilloscope = false;
        // 获取或设置存储变换对象绑定监控、变量更改和状态值绑定监控的状态
        public static bool flag_oscilloscope_active = true;
        /// <summary>
        /// Open state of the AGV and pump CAN links; both start false and are changed elsewhere.
        /// </summary>
        public static bool flag_agv_can_is_open = false;
        public static bool flag_pump_can_is_open = false;
        public static bool Flag_servo_offset = false;
        #endregion
        /// <summary>
        /// Starts at zero; nothing in this class resets it.
        /// </summary>
        public static int disconnect_number = 0;
        /// <summary>
        /// Null until assigned elsewhere; PrivateFontCollection implements IDisposable.
        /// </summary>
        public static PrivateFontCollection _privateFontCollection;
        /// <summary>
        /// 继续执行进度条
        /// </summary>
        public static bool FlagProgressBarIsShown = false;
        /// <summary>
        /// 当前要读写的功能码区域
        /// </summary>
        public static string func_area;
        /// <summary>
        /// 当前主题背景色
        /// </summary>
        public static Theme CurrentTheme = Theme.None;
        /// <summary>
        /// 当前设备的设置对象（MyProject类对象）
        /// </summary>
        public static MyProject MyProject;
        /// <summary>
        /// 基础方法功能管理
        /// </summary>
        public static FuncBase funcBase;
        /// <summary>
        /// COM通信方法功能管理
        /// </summary>
        public static FuncCom funcCom;
        /// <summary>
        /// 蓝牙通信方法功能管理
        /// </summary>
        public static FuncBlueTooth funcBluetooth;
        /// <summary>
        /// C# names are case-sensitive, so funcBluetooth above and funcBlueTooth here are two
        /// separate fields of the same type. Assigning one leaves the other unchanged, so the same
        /// spelling must be used wherever a link is stored and read.
        /// </summary>
        public static FuncBlueTooth funcBlueTooth;
        /// <summary>
        /// 数据库管理
        /// </summary>
        public static SqlManager sql_manager;
        /// <summary>
        /// Unlike the form and function fields, which stay null until assigned, this manager is
        /// created by cf's static initialiser on the first access to any cf member.
        /// </summary>
        public static Communication.CommunicationManager CommManager = new Communication.CommunicationManager();
        /// <summary>
        /// 功能码窗口功能块
        /// </summary>
        public static Form_funcArea form_func_area;
        /// <summary>
        /// 示波器窗口功能块
        /// </summary>
        public static Form_oscilloscope form_shi_bo_qi;
        /// <summary>
        /// 设备选择窗口功能块
        /// </summary>
        public static Form_selectDev form_select_dev;
        /// <summary>
        /// 通信窗口功能块
        /// </summary>
        public static Form_communication form_communication;
        /// <summary>
        /// 串行通信窗口功能块
        /// </summary>
        public static Communication.FormCommunicateNew form_com;
        /// <summary>
        /// 设置窗口功能块
        /// </summary>
        public static FormSetting form_setting;
        /// <summary>
        /// 通信列表窗口功能块
        /// </summary>
        public static FormComShow form_com_show;
        /// <summary>
        /// 调试窗口功能块
        /// </summary>
        public static FormDebug form_debug;
        /// <summary>
        /// 自学习窗口功能块
        /// </summary>
        public static FormSelfLearning form_self_learn;
        /// <summary>
        /// ABB测试窗口
        /// </summary>
        public static Form_DRAVEVIO_test form_dravevio_test;
        /// <summary>
        /// CAN通信分功能窗口
        /// </summary>
        public static FormCAN form_can;
        /// <summary>
        /// CAN通信总功能窗口
        /// </summary>
        public static FormMainCAN form_main_can;
        /// <summary>
        /// CAN通信功能管理
        /// </summary>
        public static FuncCAN funcCan;
        /// <summary>
        /// Modbus-TCP通信分功能窗口
        /// </summary>
        public static FormModbusTcp form_modbus_tcp;
        /// <summary>
        /// 远程升级窗口（Y-Modem）
        /// </summary>
        public static FormUpdate form_update;
        /// <summary>
        /// CAN通信窗口（NEW）
        /// </summary>
        public static Communication.CAN.FuncCANNew func_can_new;
        /// <summary>
        /// 通用型串行通信窗口（Modbus实现）
        /// </summary>
        public static Communication.Modbus485.FormComNew formComNew;
        /// <summary>
        /// 统一管理通信方式窗口
        /// </summary>
        public static Communication.FormCommunicateNew form_communicate_new;
        /// <summary>
        /// 测试窗口
        /// </summary>
        public static FormTset form_test;
        /// <summary>
        /// WIFI窗口
        /// </summary>
        public static FormWifi form_wifi;
        /// <summary>
        /// 温度监控窗口
        /// </summary>
        public static FormMeasurement form_measurement;
        /// <summary>
        /// 宏参数窗口
        /// </summary>
        public static FormMacroParameters FormMacroParameters;
        /// <summary>
        /// CAN抽水机窗口
        /// </summary>
        public static Form_pumps form_Pumps;
        /// <summary>
        /// CAN抽水机通信管理
        /// </summary>
        public static Func_pumps func_pumps;
        /// <summary>
        /// 通用CAN通讯
        /// </summary>
        public static Communication.CAN.FuncBaseCAN FuncBaseCAN;
        /// <summary>
        /// BLDC 的 CAN通讯
        /// </summary>
        public static Communication.CANPump.FuncCANPump FuncCANPump;
        /// <summary>
        /// 保存功能码值到EEPROM的指令
        /// </summary>
        public static byte[] save_cmd;
        /// <summary>
        /// 标准设备类型列表
        /// 变频器、伺服、人机界面、多驱动器
        /// </summary>
        public static List<string> list_device_type;
        /// <summary>
        /// Null until assigned, like the other collections in this class; read it only after
        /// loading has filled it.
        /// </summary>
        public static List<string> list_export_func_area;
        /// <summary>
        /// 功能码对象集合，KEY为功能区类型，KEY2为功能码，功能类型如：base、monitor、fun、param
        /// </summary>
        public static Dictionary<string, Dictionary<string, MFC.FunCode>> dict_func_node_object;
        /// <summary>
        /// 基础功能码参数集合，KEY为功能区类型，KEY2为功能码，功能类型如：base、monitor、fun、other
        /// 仅包含base、monitor功能码，不包括fun功能码
        /// </summary>
        public static Dictionary<string, Dictionary<string, MFC.FunCode>> dict_base_func_node_object;
        /// <summary>
        /// 功能码名称, KEY为语言，KEY2为功能码，VALUE为功能码名称
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> dict_func_name;
        /// <summary>
        /// 功能码值，KEY为功能码，VALUE为功能码值
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> dict_func_address;
        /// <summary>
        /// 设备示波器参数集合，KEY为设备类型，VALUE为参数列表
        /// </summary>
        public static Dictionary<string, List<MFC.OsParameter>> dict_list_os_params;
        /// <summary>
        /// 设备版本列表
        /// </summary>
        public static Dictionary<string, List<string>> dict_list_device_version;
        /// <summary>
        /// 设备写保护区
        /// </summary>
        public static Dictionary<string, List<string>> dict_protect_func_area;
        /// <summary>
        /// 设备写保护参数
        /// </summary>
        public static Dictionary<string, List<string>> dict_protect_func_code;
        /// KEY为当前设备类型，KEY2为参数值，VALUE为设定值范围
        public static Dictionary<string, Dictionary<string, List<int>>> dict_protect_func_code_value;
        /// KEY为当前设备版本，KEY2为监控项名称，V为移动地址
        public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> dict_func_monitor;
        /// 功能区集合，KEY为区域值，KEY2为区域属性，VALUE为属性值列表，如 dict[F0000][T] = { 设备类型, base }
        public static Dictionary<string, Dictionary<string, string>> dict_func_area;
        /// <summary>
        /// 当前设备key与【版本】【区域】【功能码集合】绑定关系
        /// </summary>
        public static Dictionary<string, MyProject> dict_my_project;
        /// <summary>
        /// 当前版本与【设备类型】绑定关系
        /// </summary>
        public static Dictionary<string, List<string>> dict_device_group;
        /// <summary>
        /// 进度条基础值信息集合,KEY为设备类型，KEY2为配置名称，V为配置值
        /// config：base_value（基准值）、unit（单位）、mask（掩码）
        /// </summary>
        public static Dictionary<string, Dictionary<string, object>> dict_progress_base_value;
        /// KEY为设备类型，VALUE为该类型设备所支持的语言列表
        public static Dictionary<string, List<string>> dict_device_language;
        /// <summary>
        /// 自学习参数集合
        /// </summary>
        public static Dictionary<string, SelfLearningObject> dict_self_learning;
        /// <summary>
        /// 各单位对应设备类型及对应的名称信息
        /// KEY为能生产的设备类型（inverter/servo/multi/hmi\\及自定义类型）
        /// KEY2为设备型号
        /// KEY3为基础命名信息（Name）、语言（language）、对应功能码信息设备（original）、是否从命名获取的参数（if_name_to_func）
        /// </summary>
        public static Dictionary<string, Dictionary<string, Dictionary<string, string>>> dict_company_device;
        /// <summary>
        /// 各单位对应设备类型及对应的名称信息
        /// KEY为能生产的设备类型（inverter/servo/multi/hmi\\及自定义类型）
        /// KEY2为设备型号
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> dict_company_device_other;
        /// <summary>
        /// 黑名单集合
        /// </summary>
        public static Dictionary<string, List<string>> dict_address_black_list;
        /// <summary>
        /// 字典语言集合（语言对象）
        /// </summary>
        public static Dictionary<string, BaseLanguage> dict_language;
        /// <summary>
        /// 语言
        /// </summary>
        public static List<string> list_language;
        /// <summary>
        /// 树形菜单
        /// </summary>
        public static TreeView TreeView;
        /// <summary>
        /// 当前选中的树节点
        /// </summary>
        public static TreeNode SelectTreeNode;
        /// <summary>
        /// 当前使用的节点
        /// </summary>
        public static string[] ini_tree_node;
        /// <summary>
        /// 当前主窗口所在窗口类
        /// </summary>
        public static MainForm MainForm;
        /// <summary>
        /// 用户对象
        /// </summary>
        public static User User;
        /// <summary>
        /// 进度条名称
        /// </summary>
        public static string ProgressBarName;
        /// <summary>
        /// 当前选中的窗口名称
        /// </summary>
        public static string SelectForm;
        /// <summary>
        /// 手动输入指令缓存
        /// </summary>
        public static byte[] ManualCmd;
        /// <summary>
        /// 系统是否为离线模式
        /// </summary>
        public static bool OfflineMode = false;
        /// <summary>
        /// 伺服驱动器中记录坐标轴原点的参数(用于平移轨迹)
        /// </summary>
        public static string Value_PP02 = "0";
    }
}
