/*
 * Holds string addresses for power, voltage, current, frequency, speed and motor type, each beside
 * an underscore-prefixed twin field; only the motor-type twin is public.
 */
namespace workStation2.CommonMember
{
    public class SelfLearningObject
    {
        public string address_power;
        private string _address_power;
        public string address_voltage;
        private string _address_voltage;
        public string address_current;
        private string _address_current;
        public string address_frequency;
        private string _address_frequency;
        public string address_speed;
        private string _address_speed;
        public string address_motor_type;
        public string _address_motor_type;

    }
}
