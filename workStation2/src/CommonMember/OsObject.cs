/*
 * Holds time and value bounds with their ranges, a count, a channel and a name, defaulting to zero
 * or empty.
 */
namespace workStation2.CommonMember
{
    public class OsObject
    {
        public double start_time = 0;
        public double end_time = 0;
        public double range_time = 0;
        public double max_value = 0;
        public double min_value = 0;
        public double range_value = 0;
        public int count = 0;
        public int channel = 0;
        public string name = "";
    }
}
