/*
 * Defines data holders for function-code parameters: FunCode, whose fields all have defaults, and
 * OsParameter, which pairs a code with a flag. FunctionCodeSet itself has only an empty
 * constructor and serves as the outer type for both.
 */
namespace workStation2.CommonMember
{
    // MFC基本信息
    public class FunctionCodeSet
    {
        public FunctionCodeSet() { }

        public class FunCode
        {
            public string func_area { get; set; } = "";
            public string func_no { get; set; } = "";
            /// <summary>
            /// The default, minimum and maximum are kept as strings ("0", "0", "100000"), so any
            /// numeric comparison needs parsing first.
            /// </summary>
            public string default_value { get; set; } = "0";
            public string min_value { get; set; } = "0";
            public string max_value { get; set; } = "100000";
            public string address { get; set; } = "";
            public string name { get; set; } = "";
            public string version { get; set; } = "1.0.0";
            public string detail_desc { get; set; } = "";
            public string unit { get; set; } = "";
            public string language { get; set; } = "cn";
            public string device_type { get; set; } = "";
            public string type { get; set; } = "";
            public string write_property_desc { get; set; } = "";
            public bool negative { get; set; } = false;
            /// <summary>
            /// length, dot_position and write_property are the only integer fields; new instances
            /// start at 1, 0 and 32.
            /// </summary>
            public int length { get; set; } = 1;
            public int dot_position { get; set; } = 0;
            public int write_property { get; set; } = 32;
        }

        public class OsParameter
        {
            public string func_code;
            public bool if_original;
        }
    }
}
