/*
 * Holds the application's shared string constants, file paths, connection-mode lists and
 * user-level numbers, plus properties that read and write the system configuration through
 * FuncConfig. Static fields initialize in declaration order on first use of bc. That order sets
 * FileRootPath before dbPath, ConfigPath and the paths built from ConfigPath, and building dbPath
 * creates the Config folder as a side effect. The configuration properties cache nothing: every
 * get and set goes to FuncConfig, and the integer ones parse the stored text on each read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using workStation2.CommonMethod;
using workStation2.Language;
using static workStation2.CommonField.cf;

namespace workStation2.CommonField
{
    /// <summary>
    /// 基本常量类（base_const）
    /// </summary>
    public static class bc
    {
        /// <summary>
        /// 系统当前使用的语言对象
        /// </summary>
        public static BaseLanguage SystemLanguageObject;
        public const string Address_SelfLearning = "F125";
        #region 提示框标题
        public const string message_info = "message_title_info";
        public const string message_warn = "message_title_warn";
        public const string message_error = "message_title_error";
        #endregion
        #region 通信
        /// <summary>
        /// These mode names are reused by the list_comm_* and list_show_comm lists below, so
        /// changing a value here also changes what those lists contain.
        /// </summary>
        public const string ConnBase = "Base";
        public const string ConnCom = "COM";
        public const string ConnBlueTooth = "BlueTooth";
        public const string ConnCan = "CAN";
        public const string ConnModbusTcp = "Modbus_TCP";
        public const string ConnWiFi = "WiFi+UDP";
        public const string ConnPump = "PUMP";
        #endregion
        #region Language
        public const string Chinese = "Chinese";
        public const string English = "English";
        #endregion
        
        #region 远程升级
        /// <summary>
        /// update_can has the same text as ConnCan, so a bare string comparison cannot tell an
        /// update mode from a connection mode.
        /// </summary>
        public const string update_ymodem = "Y-Modem";
        public const string update_ymodem_new = "Y-Modem-New";
        public const string update_can = "CAN";
        #endregion

        #region Company
        public const string company_dravevio = "DRAVEVIO";
        public const string company_wellavik = "WELLAVIK";
        public const string company_pelreto = "PELRETO";
        public const string company_sew = "SEW";
        public const string company_atlas = "ATLAS";
        public const string company_default = "DEFAULT";
        public const string company_quamevo = "QUAMEVO";
        public const string company_obderex = "SELVARA";
        public const string company_sydetro = "SYDETRO";
        public const string company_jalvonor = "JALVONOR";
        public const string company_renvarel = "RENVAREL";
        #endregion
        #region SupportDeviceType
        /// <summary>
        /// The agv value here differs from the device_agv field further down, which holds a
        /// separate code, so the two are not interchangeable.
        /// </summary>
        public const string inverter = "inverter";
        public const string servo = "servo";
        public const string hmi = "hmi";
        public const string multi = "multi";
        public const string BLDC = "BLDC";
        public const string agv = "device_agv";
        public const string vsmj = "vsmj";
        #endregion
        #region Db
        /// <summary>
        /// The first two table names are const, while table_changeDb and table_offlineDb are static
        /// fields, so only the latter two can be reassigned at run time.
        /// </summary>
        public const string table_baseDb = "baseDb";
        public const string table_careDb = "careDb";
        public static string table_changeDb = "changeDb";
        public static string table_offlineDb = "offlineDb";
        #endregion
        /// <summary>
        /// 宏参数基地址
        /// </summary>
        public const string macro_parameters_base_address = "AA0A";
        /// <summary>
        /// Read once at type initialization, when ConfigPath, SavePath, dbPath and the files under
        /// Config are derived from it, so reassigning it later does not move them.
        /// </summary>
        public static string FileRootPath = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Each get and set goes straight to the Company key of the base section, and nothing is
        /// cached here.
        /// </summary>
        public static string SystemCompanyName
        {
            get
            { return FuncConfig.GetSystemConfigValue("base", "Company"); }
            set
            { FuncConfig.SetSystemConfigValue("base", "Company", value); }
        }
        /// <summary>
        /// Same direct pass-through as SystemCompanyName, but on the language key.
        /// </summary>
        public static string SystemLanguage
        {
            get
            { return FuncConfig.GetSystemConfigValue("base", "language"); }
            set
            { FuncConfig.SetSystemConfigValue("base", "language", value); }
        }
        /// <summary>
        /// int.Parse runs on every read, so a missing or non-numeric stored value throws instead of
        /// falling back to a default; the same holds for the three integer properties below.
        /// </summary>
        public static int CommunicationBlueToothPort
        {
            get
            { return int.Parse(FuncConfig.GetSystemConfigValue("Communication", "CommunicationBlueToothPort")); }
            set
            { FuncConfig.SetSystemConfigValue("Communication", "CommunicationBlueToothPort", value); }
        }
        public static int CommunicationAddressLimit
        {
            get
            { return int.Parse(FuncConfig.GetSystemConfigValue("Communication", "CommunicationAddressLimit")); }
            set
            { FuncConfig.SetSystemConfigValue("Communication", "CommunicationAddressLimit", value); }
        }
        public static int CommunicationPeriod
        {
            get
            { return int.Parse(FuncConfig.GetSystemConfigValue("Communication", "CommunicationPeriod")); }
            set
            { FuncConfig.SetSystemConfigValue("Communication", "CommunicationPeriod", value); }
        }
        public static int CommunicationTimeout
        {
            get
            { return int.Parse(FuncConfig.GetSystemConfigValue("Communication", "CommunicationTimeout")); }
            set
            { FuncConfig.SetSystemConfigValue("Communication", "CommunicationTimeout", value); }
        }
        /// <summary>
        /// Built once when bc initializes, so the first touch of any bc member runs GetConfigDbPath
        /// and may create the Config folder on disk.
        /// </summary>
        public static string dbPath = "Data Source=" + GetConfigDbPath() + ";Version=3;";
        private static string GetConfigDbPath()
        {
            string fileRootPath = FileRootPath;
            string dir_path = Path.Combine(fileRootPath, "Config");
            string file_path = Path.Combine(fileRootPath, "Config", "InverterD.jpg");
            // Creates the folder only when it is absent, so the returned file path always has an
            // existing parent directory; the file itself is not created here.
            if (!Directory.Exists(dir_path))
            {
                Directory.CreateDirectory(dir_path);
            }

            return file_path;
        }
        /// <summary>
        /// Depends on FileRootPath being declared above, and systemUserPath and languagePath in
        /// turn depend on this line. Moving any of them above its source passes a null to
        /// Path.Combine, which throws.
        /// </summary>
        public static string ConfigPath = CombinePath(FileRootPath, "Config");
        public static string systemUserPath = CombinePath(ConfigPath, "user.ini");
        public static string languagePath = CombinePath(ConfigPath, "Language.csv");
        public static string SavePath = CombinePath(FileRootPath, "File");
        public static int SerialPortLimitAddress = 10; // 波特率超过多少则将起址变为10
        public static int SerialPortReadPeriod = 100; // 读取周期
        public static int SerialPortReadOutTime = 5; // 读取超时次数
        /// <summary>
        /// 只读属性
        /// </summary>
        public static List<string> list_cannot_write_property = new List<string>
        {
            "只读", "Read-Only"
        };
        public static List<string> list_servo_need_calc_address = new List<string> { "US880", "US880E", };
        public static List<string> list_no_check_run_status_device = new List<string>
        {
            "Agv_CAN"
        };
        public static string CanHeartBeatAddress = "9999";
        /// <summary>
        /// 组装
        /// </summary>
        private static string CombinePath(string path1, string path2, string path3 = "")
        {
            // A null or empty third part is dropped: CombinePath(root, "Config") joins just root
            // and Config, while a non-empty path3 adds a third segment.
            if (string.IsNullOrEmpty(path3)) return Path.Combine(path1, path2);
            else return Path.Combine(path1, path2, path3);
        }
        /// <summary>
        /// 系统当前版本号
        /// </summary>
        public static string NowVersion = "1.0.10.172";
        /// <summary>
        /// 公司列表
        /// </summary>
        public static List<string> list_company =
            new List<string>() { "DRAVEVIO", "WELLAVIK", "PELRETO", "SEW", "ATLAS", "DEFAULT", "QUAMEVO", "SELVARA", "SYDETRO", "JALVONOR", "RENVAREL"}
            .OrderBy(x => x).ToList();
        /// <summary>
        /// AGV设备公用的代号
        /// </summary>
        public static string device_agv = "AGV";
        /// <summary>
        /// 伺服设备代号
        /// </summary>
        public static string device_servo = "SERVO";
        /// <summary>
        /// 多支路控制器设备代号
        /// </summary>
        public static string device_multi = "MULTI";
        /// <summary>
        /// 显示通信方式 - COM
        /// </summary>
        public static List<string> list_comm_com = new List<string>() { bc.ConnCom, bc.ConnBlueTooth, bc.ConnWiFi };
        /// <summary>
        /// 显示通信方式 - TCP
        /// </summary>
        public static List<string> list_comm_tcp = new List<string>() { bc.ConnModbusTcp };
        /// <summary>
        /// 显示通信方式 - CAN
        /// </summary>
        public static List<string> list_comm_can = new List<string>() { bc.ConnCan };
        /// <summary>
        /// 显示通信方式 - CAN抽水机
        /// </summary>
        public static List<string> list_comm_pump = new List<string>() { bc.ConnPump };
        /// <summary>
        /// 支持的通信方式列表
        /// </summary>
        public static List<string> list_show_comm = new List<string>
        {
            "", // 占位
            bc.ConnCom, bc.ConnBlueTooth, bc.ConnModbusTcp, bc.ConnWiFi, bc.ConnPump
        };
        /// <summary>
        /// 普通用户权限等级
        /// </summary>
        public static int level_user = 1;
        /// <summary>
        /// 管理员权限等级
        /// </summary>
        public static int level_admin = 2;
        /// <summary>
        /// 超级管理员权限等级
        /// </summary>
        public static int level_super_admin = 3;

        // 值展示模式
        public static string style_hex = "Hex";
        /// <summary>
        /// These display-mode names, like the form names below, are mutable static strings rather
        /// than constants, so any code can reassign them at run time.
        /// </summary>
        public static string style_dec = "Dec";
        public static string style_bin = "Bin";
        public static string form_func_code = "form_func_code";
        public static string form_communication = "form_communication";
        public static string form_oscilloscope = "form_oscilloscope";
        /// <summary>
        /// Shared mutable list of exact model names; additions made at run time are seen by all
        /// code that reads it.
        /// </summary>
        public static List<string> list_send_twice = new List<string>
        {
            "Z2000-FBS",
            "MOVIFIT LTD",
            "VFC-NBTG"
        };
    }
}
