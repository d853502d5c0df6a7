/*
 * Holds one device error as id, name and value strings.
 */
namespace workStation2.CommonMember
{
    public class DeviceError
    {
        public  string  id;
        public  string  name;
        public  string  value;
    }
}
