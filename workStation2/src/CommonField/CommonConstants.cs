/*
 * Names fixed strings for connection kinds, update methods, company names and device categories.
 * It also holds paths, serial-port settings and user levels that are set when the class is first
 * used. Static initializers run in the order they are written, so FileRootPath is set before
 * dbPath, userPath and languagePath are built from it. The first use of the class also creates the
 * Config folder under the run directory.
 */
using System;
using System.Collections.Generic;

namespace workStation2.CommonField
{
    public static class CommonConstants
    {
        public const string Address_SelfLearning = "F125";
        public const string ConnBase = "Base";
        public const string ConnCom = "COM";
        public const string ConnBlueTooth = "BlueTooth";
        public const string ConnCan = "CAN";
        public const string ConnModbusTcp = "Modbus_TCP";
        public const string Chinese = "Chinese";
        public const string English = "English";
        public const string update_ymodem = "Y-Modem";
        public const string update_ymodem_new = "Y-Modem-New";
        /// <summary>
        /// Has the same value, "CAN", as ConnCan, so comparing a string against either constant
        /// gives the same result.
        /// </summary>
        public const string update_can = "CAN";
        public const string dravevio = "DRAVEVIO";
        public const string wellavik = "WELLAVIK";
        public const string pelreto = "PELRETO";
        public const string sew = "SEW";
        public const string inverter = "inverter";
        public const string servo = "servo";
        public const string hmi = "hmi";
        public const string multi = "multi";
        public const string BLDC = "BLDC";
        public const string agv = "device_agv";
        public const string vsmj = "vsmj";
        /// <summary>
        /// Works only because FileRootPath's initializer appears before dbPath's. If it moved
        /// below, Path.Combine would receive null and throw ArgumentNullException during type
        /// initialization. As a side effect it creates the Config folder when it is missing.
        /// </summary>
        private static string GetConfigDbPath()
        {
            var assemblyDir = FileRootPath;
            string conFolder = System.IO.Path.Combine(assemblyDir, "Config");
            string dddd = System.IO.Path.Combine(assemblyDir, "Config", "InverterD.jpg");
            // 自动创建配置目录
            if (!System.IO.Directory.Exists(conFolder))
            {
                System.IO.Directory.CreateDirectory(conFolder);
            }
            return dddd;
        } // Jpg 标签
        /// <summary>
        /// A null or empty third part falls back to a two-part combine, e.g. (root, "Config") gives
        /// root\Config.
        /// </summary>
        private static string CombinePath(string path1, string path2, string path3 = "")
        {
            if (string.IsNullOrEmpty(path3))
                return System.IO.Path.Combine(path1, path2);
            else
                return System.IO.Path.Combine(path1, path2, path3);
        } // Path路径整合
        public static string FileRootPath = AppDomain.CurrentDomain.BaseDirectory; // 获得文件运行目录
        public static string NowVersion = "1.0.10.59";
        /// <summary>
        /// Wraps the path returned by GetConfigDbPath in a "Data Source=...;Version=3;" connection
        /// string.
        /// </summary>
        public static string dbPath = String.Concat(@"Data Source=", GetConfigDbPath(), ";Version=3;");
        public static string userPath = CombinePath(FileRootPath, "Config", "user.ini");
        public static string languagePath = CombinePath(FileRootPath, "Config", "Language.csv");
        public static int ConnPort = 23334;
        public static int SerialPortLimitAddress = 10; // 波特率超过多少则将起址变为10
        public static int SerialPortReadPeriod = 100; // 读取周期
        public static int SerialPortReadOutTime = 5; // 读取超时次数
        public static List<string> list_cannot_write_property = new List<string> { "只读", "Read-Only" };
        public static List<string> list_servo_need_calc_address = new List<string> { "US880", "US880E" };
        public static List<string> list_no_check_run_status_device = new List<string> { "Agv_CAN" };
        public static string CanHeartBeatAddress = "9999";
        /// <summary>
        /// Holds the same strings as dravevio, wellavik, pelreto and sew above, but written as
        /// literals, so changing one means changing the other to match.
        /// </summary>
        public static List<string> list_company = new List<string>() { "DRAVEVIO", "WELLAVIK", "PELRETO", "SEW" };

        public static string device_agv = "AGV";
        public static string device_servo = "SERVO";
        public static string device_multi = "MULTI";

        /// <summary>
        /// The values 1, 2 and 3 match the cases in the User.level setter; any other level is shown
        /// there as an unverified user.
        /// </summary>
        public static int level_user = 1;
        public static int level_admin = 2;
        public static int level_super_admin = 3;
    }
}
