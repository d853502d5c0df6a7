/*
 * Configures a brand with one device group, no shown groups, a hidden group box, its own
 * background image and two constant level passwords. Only these members of the base type are
 * overridden, and every other member keeps the base behaviour.
 */
namespace workStation2.Company
{
    public class SEW : Pelreto
    {
        public override string password_level2 { get => "222222"; }
        public override string password_level3 { get => "333333"; }
        public override string[] array_device_group
        {
            get
            {
                return new string[] { "inverter" };
            }
        }

        public override string[] array_device_group_show
        {
            get
            {
                return new string[] { };
            }
        }

        public override bool group_box_visible { get => false; }

        public override System.Drawing.Image background_image
        {
            get
            {
                return Properties.Resources.SEW_entrance_1;
            }
        }
    }
}
