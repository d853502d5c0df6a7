/*
 * Holds an id, name, current value and default value as strings.
 */
namespace workStation2.CommonMember
{
    public class Compare
    {
        public string id;
        public string name;
        public string value;
        public string default_value;
    }
}
