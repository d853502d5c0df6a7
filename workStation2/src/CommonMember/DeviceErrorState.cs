/*
 * Holds one device's status, fault status, fault reason and suggested solution, all as strings.
 */
namespace workStation2.CommonMember
{
    public class DeviceErrorState
    {
        public  string  device;
        public  string  device_status;
        public  string  device_fault_status;
        public  string  fault_reason;
        public  string  solve_method;

    }
}
