/*
 * Configures a brand that offers three device groups while its shown-group array stays empty, with
 * a hidden group box, its own background image and two constant level passwords. Each read builds
 * fresh arrays, and members not overridden here keep the base behaviour.
 */
namespace workStation2.Company
{
    public class WELLAVIK : Pelreto
    {
        public override string password_level2 { get => "222222"; }
        public override string password_level3 { get => "333333"; }
        public override string[] array_device_group
        {
            get
            {
                return new string[] { "inverter", "servo", "multi" };
            }
        }

        public override string[] array_device_group_show
        {
            get
            {
                return new string[] {  };
            }
        }

        public override bool group_box_visible { get => false; }

        public override System.Drawing.Image background_image
        {
            get
            {
                return Properties.Resources.WELLAVIK_entrance_1;
            }
        }
    }
}
