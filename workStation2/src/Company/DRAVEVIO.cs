/*
 * Supplies one device brand's fixed settings by overriding members of the base type: constant
 * level passwords, a switchable protection flag, a single device group, layout coordinates for a
 * list box and language group, a background image, and three lookup tables keyed by group. The
 * tables go from coarse to fine: protected function areas, then individual function codes, then
 * the integer values guarded for particular codes. Every collection getter builds a new instance
 * on each read, so a caller that edits a returned array, list or dictionary changes only its own
 * copy.
 */
using System.Collections.Generic;

namespace workStation2.Company
{
    public class DRAVEVIO : Pelreto
    {
        /// <summary>
        /// Backs the only read-write override in this class. It starts true, so protection applies
        /// until a caller sets the property to false, and the value is held per instance.
        /// </summary>
        private bool _enable_password_protected = true;

        /// <summary>
        /// Both level passwords are literal constants returned on every read, so changing them
        /// means editing and rebuilding this class.
        /// </summary>
        public override string password_level2 { get => "222222"; }
        public override string password_level3 { get => "333333"; }

        public override bool enable_password_protected { get => _enable_password_protected; set => _enable_password_protected = value; }

        public override string[] array_device_group
        {
            get
            {
                // The tables below use the default case-sensitive comparer and key on the
                // uppercase form, so any lookup must pass that exact text.
                return new string[] { "vsmj" };
            }
        }

        public override string[] array_device_group_show
        {
            get
            {
                // Returns an empty array rather than null, so callers can iterate it without a
                // null check.
                return new string[] { };
            }
        }

        public override System.Drawing.Point list_box_location
        {
            get
            {
                // With the 42-pixel height below, the box spans y 166 to 208, leaving 7 pixels
                // above the language group at y 215 in the same x 27 column.
                return new System.Drawing.Point(27, 166);
            }
        }

        public override System.Drawing.Size list_box_size
        {
            get
            {
                return new System.Drawing.Size(150, 42);
            }
        }

        /// <summary>
        /// Reports the group box as hidden for this configuration.
        /// </summary>
        public override bool group_box_visible { get => false; }

        public override System.Drawing.Point group_languiage_location
        {
            get
            {
                return new System.Drawing.Point(27, 215);
            }
        }

        public override System.Drawing.Image background_image
        {
            get
            {
                return Properties.Resources.DRAVEVIO_entrance_1;
            }
        }

        public override Dictionary<string, List<string>> password_protected_func_area
        {
            get
            {
                // Maps the group key to function-area prefixes that fall under password
                // protection.
                return new Dictionary<string, List<string>>()
                {
                    { "VSMJ",new List<string>(){"P1","P2","P8","PA","PC","L0","L5"} }
                };
            }
        }

        public override Dictionary<string, List<string>> password_protected_func_code
        {
            get
            {
                // Lists individual codes in prefix-dot-index form, in ascending order.
                return new Dictionary<string, List<string>>()
                {
                    { "VSMJ",new List<string>(){"P0.04","P0.05","P0.06","P0.07","P0.13","P0.21","P0.22","P0.23","P0.26","P4.11","P4.12","P4.23","P4.24","P4.25","P4.26","P4.27","P4.28","P4.29","P4.30","P4.31","P4.32","P4.33","P4.34","P4.35","P4.36","P4.37","P4.38","P4.39","P4.40","P5.08","P5.09","P5.10","P5.11","P5.17","P5.18","P5.22","P5.23","P6.15","P7.06"} }
                };
            }
        }

        public override Dictionary<string, Dictionary<string, List<int>>> password_protected_func_code_value
        {
            get
            {
                // Two levels: group key, then function code, then the integer values tied to that
                // code. P4.00 through P4.07 carry identical values, but each entry creates its own
                // List, so editing one leaves the others unchanged. P6.07 holds a single value.
                return new Dictionary<string, Dictionary<string, List<int>>>()
                {
                    {
                        "VSMJ",new Dictionary<string, List<int>>()
                        {
                            {"P4.00",new List<int>(){ 3, 4, 5, 11, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 39, 40, 41, 42, 43, 44, 45, 46, 48, 49, 50, 51, 52, 53, 54, 55}},
                            {"P4.01",new List<int>(){ 3, 4, 5, 11, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 39, 40, 41, 42, 43, 44, 45, 46, 48, 49, 50, 51, 52, 53, 54, 55}},
                            {"P4.02",new List<int>(){ 3, 4, 5, 11, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 39, 40, 41, 42, 43, 44, 45, 46, 48, 49, 50, 51, 52, 53, 54, 55}},
                            {"P4.03",new List<int>(){ 3, 4, 5, 11, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 39, 40, 41, 42, 43, 44, 45, 46, 48, 49, 50, 51, 52, 53, 54, 55}},
                            {"P4.04",new List<int>(){ 3, 4, 5, 11, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 39, 40, 41, 42, 43, 44, 45, 46, 48, 49, 50, 51, 52, 53, 54, 55}},
                            {"P4.05",new List<int>(){ 3, 4, 5, 11, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 39, 40, 41, 42, 43, 44, 45, 46, 48, 49, 50, 51, 52, 53, 54, 55}},
                            {"P4.06",new List<int>(){ 3, 4, 5, 11, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 39, 40, 41, 42, 43, 44, 45, 46, 48, 49, 50, 51, 52, 53, 54, 55}},
                            {"P4.07",new List<int>(){ 3, 4, 5, 11, 18, 19, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 38, 39, 40, 41, 42, 43, 44, 45, 46, 48, 49, 50, 51, 52, 53, 54, 55}},
                            {"P5.01",new List<int>(){ 3, 4, 20, 21, 22, 25, 27, 29, 31, 34, 37, 38, 39, 40, 41}},
                            {"P5.07",new List<int>(){ 13, 14, 15}},
                            {"P6.07",new List<int>(){ 2}}
                        }
                    }
                };
            }
        }
    }
}
