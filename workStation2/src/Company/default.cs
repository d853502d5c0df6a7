/*
 * Defines per-company variants of Pelreto; each one overrides the level-2 and level-3 password
 * strings, the device groups offered, and the entrance screen's list box and language group layout
 * and background image. Some variants take settings from another variant by inheriting it: Sydetro
 * from SEW, RENVAREL and JALVONOR from WELLAVIK, and QuameVo and SelvaRa from CompanyDefault. Only
 * DRAVEVIO adds behaviour. Its RecoverPasswordProtected lifts password protection and adds a child
 * node under the project tree's first node. After a configured number of seconds it restores
 * protection, drops the user to level 1 and adds a "VSMJ" node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using workStation2.CommonField;
using System.Drawing;
using workStation2.C_DRAVEVIO;
using System.Threading.Tasks;
using workStation2.Properties;

namespace workStation2.Company
{
    public class DRAVEVIO:  Pelreto
    {

        public override string password_level2 => "222222";
        public override string password_level3 => "333333";

        /// <summary>
        /// Read and written through the _enable_password_protected field, so
        /// RecoverPasswordProtected can switch protection off and back on at run time.
        /// </summary>
        public override bool   enable_password_protected
        {
            get
            {
                return this._enable_password_protected;

            }
            set { this._enable_password_protected = value; }
        }
        public override string[] array_device_group
        {
            get
            {
                // Each read builds a new array, so callers can't change the group list seen by
                // later reads.
                return new string[] { "vsmj" };
            }

        }
        public override string[] array_device_group_show
        {
            get
            {
                return new string[] { };
            }

        }

        public override Point   list_box_location=>    new Point(27, 166);
        public override Size    list_box_size=>         new Size(150, 42);
        public override          bool group_box_visible=>  true;
        public override Point   group_languiage_location=> new Point(27, 215);
        public override Image   background_image=>        Resources.DRAVEVIO_entrance_1;
        /// <summary>
        /// Each of these three properties returns a new empty dictionary on every read, so this
        /// company lists no protected function areas, codes or code values.
        /// </summary>
        public override Dictionary< string, List<string> > password_protected_func_area =>
        new Dictionary<string, List<string>>();
        public override Dictionary<string, List<string>> password_protected_func_code =>
        new Dictionary<string, List<string>>();
        public override Dictionary< string, Dictionary<string, List<int>>> password_protected_func_code_value=>
        new Dictionary<string, Dictionary<string, List<int>>> ();




      /// <summary>
      /// Control returns to the caller at the await, while the timed re-enable runs on a
      /// thread-pool task. The project is captured in mp first, so the restore step works on that
      /// same project object.
      /// </summary>
      public async override Task RecoverPasswordProtected()
        {
            var mp = cf.MyProject;
            // Protection is cleared before the child node is added, which keeps the order: unlock
            // first, then change the tree.
            this.enable_password_protected = false;

            cf.funcBase.AddChildNode(mp.TreeNode.Nodes[0], mp.DeviceType);
            cf.funcBase.SetRunningLog("RecoverPasswordProtected 已关闭密码保护", 2, true);
            var config_DRAVEVIO = new Config_DRAVEVIO();
            // The wait runs off the UI thread, so the form stays responsive. Each touch of the
            // main form is marshalled back through Invoke.
            await Task.Run(async () =>
            {
                bool isMainFormDisposed = false;
                // Reads the main form's disposed state on the UI thread and writes it to the
                // console. Nothing else in this method reads the value.
                cf.MainForm.Invoke(new Action(() =>
                {
                    isMainFormDisposed = cf.MainForm.IsDisposed;
                    Console.WriteLine(string.Format("999999 {0} ", isMainFormDisposed));
                }));

                // ProtectedTime is taken as seconds and turned into milliseconds; for example, a
                // ProtectedTime of 30 gives a 30000 ms delay.
                await Task.Delay(config_DRAVEVIO.ProtectedTime * 1000);


                // Protection is re-enabled before the user level drops to 1, so the lower level
                // takes effect with protection already active.
                this.enable_password_protected = true;
                cf.funcBase.SetUserLevel(1);

                cf.MainForm.Invoke(new Action(() =>
                {
                    // The null-conditional chain skips the node add if the tree or its first node
                    // is gone after the wait.
                    if (mp.TreeNode?.Nodes?[0] != null)
                        cf.funcBase.AddChildNode(mp.TreeNode.Nodes[0], "VSMJ");
                }));
                cf.funcBase.SetRunningLog("RecoverPasswordProtected 已启用密码保护", 2, true);

            });
        }

        /// <summary>
        /// Starts as true, so protection is on until RecoverPasswordProtected clears it.
        /// </summary>
        bool _enable_password_protected = true;


    }
    /// <summary>
    /// Layout and background are not overridden and come from Pelreto.
    /// </summary>
    public class ATLAS : Pelreto
    {

        public override string password_level2 => "222222";
        public override string password_level3 => "333333";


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
                return new string[] {   };
            }

        }

        /// <summary>
        /// Hides the group box while the list box and language group keep Pelreto's layout.
        /// </summary>
        public override bool group_box_visible => false;


    }
    /// <summary>
    /// 默认（通用）实现 ICompany
    /// </summary>
    public class CompanyDefault : Pelreto
    {

        public override string password_level2 => "222222";
        public override string password_level3 => "333333";


        public override string[] array_device_group
        {
            get
            {
                return new string[] { "inverter", "servo", "hmi", "multi", "BLDC", "device_agv" };
            }

        }
        public override string[] array_device_group_show
        {
            get
            {
                return new string[] { };
            }

        }

        public override Point list_box_location=> new Point(27, 22);
        public override Size  list_box_size=> new Size(150, 118);
        public override Point group_languiage_location=> new Point(408, 22);
        public override bool  group_box_visible=> true;
        public override Image background_image=>Resources.Entrance_default;
    }
    /// <summary>
    /// Narrows CompanyDefault's group list to inverters and hides the group box. Passwords, layout
    /// and background stay those of CompanyDefault.
    /// </summary>
    public class QuameVo : CompanyDefault
    {

        public override string[] array_device_group
        {
            get { return new string[] { "inverter" }; }

        }
         public override bool group_box_visible => false;
    }
    /// <summary>
    /// Takes SEW's passwords and inverter-only group list. It replaces the background and layout,
    /// and shows the group box that SEW hides.
    /// </summary>
    public class Sydetro : SEW
    {

 


       public override Image background_image => Resources.Sydetro_entrance1;
        public override Point list_box_location => new Point(5, 25);
        public override Size list_box_size => new Size(150, 42);
        public override Point group_languiage_location => new Point(415, 22);
        public override bool group_box_visible => true;



    }
    /// <summary>
    /// Same overrides as QuameVo: inverter only, group box hidden, everything else from
    /// CompanyDefault.
    /// </summary>
    public class SelvaRa : CompanyDefault
    {

        public override string[] array_device_group
        {
            get {  return new string[] { "inverter" }; }

        }
        public override bool group_box_visible => false;

    }
    /// <summary>
    /// Passwords and the hidden group box come from WELLAVIK.
    /// </summary>
    public class RENVAREL : WELLAVIK
    {

     
         public override Image background_image => Resources.Entrance_default;

        public override string[] array_device_group
        {
            get
            {
 
                return new string[] { "inverter" };
            }

        }


    }
    /// <summary>
    /// Keeps WELLAVIK's passwords and hidden group box, offering only the "multi" group with its
    /// own background.
    /// </summary>
    public class JALVONOR : WELLAVIK
    {
        public override Image background_image => Resources.JALVONOR_entrance;

        public override string[] array_device_group
        {
            get
            {
 
                return new string[] { "multi" };
            }

        }


    }
    /// <summary>
    /// Base for RENVAREL and JALVONOR. Each overrides this group list and background, but neither
    /// overrides the passwords or the hidden group box.
    /// </summary>
    public class WELLAVIK : Pelreto
    {

        public override string password_level2 => "222222";
        public override string password_level3 => "333333";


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
                return new string[] { };
            }

        }

        public override bool group_box_visible => false;

        public override Image background_image => Resources.WELLAVIK_entrance_1;

 


    }
    /// <summary>
    /// Base for Sydetro, which reuses these passwords and this inverter-only group list.
    /// </summary>
    public class SEW : Pelreto
    {

        public override string password_level2 => "222222";
        public override string password_level3 => "333333";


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

        public override bool group_box_visible => false;


        public override Image background_image => Resources.SEW_entrance_1;


    }

}
