/*
 * Holds one parameter entry in ten public string fields, including bounds and change count, with
 * no validation.
 */
namespace workStation2.CommonMember
{
    public class Care
    {
        public string id;
        public string name;
        public string value;
        public string min_value;
        public string max_value;
        public string default_value;
        public string unit;
        public string change_count;
        public string method;
        public string desc;
    }
}
