namespace workStation2.CommonMember
{
    /// <summary>
    /// Container for the data types that describe function codes and oscilloscope parameters; it
    /// holds no state itself.
    /// </summary>
    public class MFC
    {
        /// <summary>
        /// One function code. Every field has a default, so a fresh instance is read-only
        /// (write_property 0x20), ranges from 0 to 100000 and has default value "0" until loaded.
        /// Range and default values are strings and must be parsed by callers. write_property and
        /// write_property_desc are set separately and are not kept in step here.
        /// </summary>
        public class FunCode
        {
            /// <summary>
            /// 功能码隶属区域
            /// </summary>
            public string func_area { get; set; } = "";
            /// <summary>
            /// 功能码序号（如F000=>000，A000=>A000, P000=>000, d000=>d000）
            /// </summary>
            public string func_no { get; set; } = "";
            /// <summary>
            /// 默认值
            /// </summary>
            public string default_value { get; set; } = "0";
            /// <summary>
            /// 取值范围最小值
            /// </summary>
            public string min_value { get; set; } = "0";
            /// <summary>
            /// 取值范围最大值
            /// </summary>
            public string max_value { get; set; } = "100000";
            /// <summary>
            /// 通信地址
            /// </summary>
            public string address { get; set; } = "";
            /// <summary>
            /// 功能名称
            /// </summary>
            public string name { get; set; } = "";
            /// <summary>
            /// 功能码版本
            /// </summary>
            public string version { get; set; } = "1.0.0";
            public string detail_desc { get; set; } = "";
            /// <summary>
            /// 单位
            /// </summary>
            public string unit { get; set; } = "";
            /// <summary>
            /// 当前使用的语言代号，主要用于读取功能码信息时使用
            /// </summary>
            public string language { get; set; } = "cn";
            /// <summary>
            /// 功能码应用的设备类型（Inverter/Servo/Multi）
            /// </summary>
            public string device_type { get; set; } = "";
            /// <summary>
            /// 参数类型（只读/读写）
            /// </summary>
            public string type { get; set; } = "";
            /// <summary>
            /// 写属性描述（只读/读写/C写）
            /// </summary>
            public string write_property_desc { get; set; } = "";
            /// <summary>
            /// 是否为负数
            /// </summary>
            public bool isNegative { get; set; } = false;
            /// <summary>
            /// 值字节长度（不含负号）
            /// </summary>
            public int length { get; set; } = 1;
            /// <summary>
            /// 小数点位数
            /// </summary>
            public int dot_position { get; set; } = 0;
            /// <summary>
            /// 写属性（只读0x20/读写0x00/C写0xA0）
            /// </summary>
            public int write_property { get; set; } = 0x20;
            /// <summary>
            /// 使能值
            /// AA: 当前值
            /// AB: 变化量
            /// AC: 当前值的绝对值
            /// </summary>
            public string special_address { get; set; } = "0";
        }
        /// <summary>
        /// One oscilloscope parameter entry; cf.dict_list_os_params keeps lists of these keyed by
        /// device type.
        /// </summary>
        public class OsParameter
        {
            public string func_code;
            public bool if_original;
        }
    }
}
