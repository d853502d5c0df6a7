/*
 * Holds name, value, func_no and address strings plus an integer dot_position.
 */
namespace workStation2.CommonMember
{
    //监控区block进程参数
    public class MonitorParameter
    {
        public string name;
        public string value;
        public string func_no;
        public string address;
        public int    dot_position;
    }
}
