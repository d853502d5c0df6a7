/*
 * Holds one company's defaults for device groups, entrance screen layout and password protection,
 * all virtual so a derived company class can override them. RecoverPasswordProtected turns
 * protection off and waits Config_DRAVEVIO.ProtectedTime seconds on a background task. It then
 * turns protection back on, sets the user level to 1 and updates the project tree on the UI
 * thread, logging both changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using workStation2.C_DRAVEVIO;
using workStation2.CommonField;
using workStation2.Properties;

namespace workStation2.Company
{
    public class Pelreto
    {
        public virtual string password_level2 => "PASSWORD_LEVEL2_PLACEHOLDER";
        public virtual string password_level3 => "PASSWORD_LEVEL3_PLACEHOLDER";

        private bool _enable_password_protected = false;
        /// <summary>
        /// Starts false, and RecoverPasswordProtected writes it both on the calling thread and
        /// inside the background task.
        /// </summary>
        public virtual bool enable_password_protected
        {
            get => _enable_password_protected;
            set => _enable_password_protected = value;
        }
        /// <summary>
        /// Each read builds a new array, so changes made to a returned array are not kept.
        /// </summary>
        public virtual string[] array_device_group => new string[] { "inverter", "servo", "hmi", "multi" , "BLDC" , "device_agv" };
        public virtual string[] array_device_group_show => new string[] { };
        public virtual System.Drawing.Point list_box_location => new System.Drawing.Point(27, 22);
        public virtual System.Drawing.Size list_box_size => new System.Drawing.Size(150, 118);
        public virtual System.Drawing.Point group_languiage_location => new System.Drawing.Point(408, 22);
        public virtual bool group_box_visible => true;
        public virtual Image background_image => Resources.ZC_entrance_1;
        /// <summary>
        /// Empty by default and rebuilt on every read, so a derived class must override it to
        /// supply protected function codes.
        /// </summary>
        public virtual Dictionary<string, List<string>> password_protected_func_code => new Dictionary<string, List<string>> { };
        public virtual Dictionary<string, Dictionary<string, List<int>>> password_protected_func_code_value => new Dictionary<string, Dictionary<string, List<int>>> { };
        public virtual Dictionary<string, List<string>> password_protected_func_area => new Dictionary<string, List<string>> { };

        

        public virtual async Task RecoverPasswordProtected()
        {
            // 暂时关闭密码保护，延时后重新启用
            enable_password_protected = false;
            MyProject myProject = cf.MyProject;
            cf.funcBase.AddChildNode(myProject.TreeNode.Nodes[0], "VSMJ");
            cf.funcBase.SetRunningLog("RecoverPasswordProtected 已关闭密码保护",2, true);

            // 密码保护模块 
            Config_DRAVEVIO config_DRAVEVIO = new Config_DRAVEVIO();
            // Awaiting Task.Run means the caller's await completes only after the whole delay and
            // re-enable sequence has run.
            await Task.Run(async () =>
            {
                bool isMainFormDisposed = false;
                // Control.Invoke runs the lambda on the UI thread and blocks until it returns; the
                // disposed flag read there is only printed.
                cf.MainForm.Invoke(new Action(() =>
                {
                    isMainFormDisposed = cf.MainForm.IsDisposed;
                    Console.WriteLine($"999999 {isMainFormDisposed} ");
                }));
                await Task.Delay(TimeSpan.FromSeconds(config_DRAVEVIO.ProtectedTime));
                enable_password_protected = true;
                // Runs after the delay, so the raised access lasts about ProtectedTime seconds
                // before the level drops back to 1.
                cf.funcBase.SetUserLevel(1);
                cf.MainForm.Invoke(new Action(() =>
                {
                    // The tree is touched through Invoke because code after Task.Delay inside
                    // Task.Run runs on a thread-pool thread, not the UI thread.
                    if (myProject.TreeNode?.Nodes?[0] != null)
                    {
                        cf.funcBase.AddChildNode(myProject.TreeNode.Nodes[0], "VSMJ");
                    }
                }));

                cf.funcBase.SetRunningLog("RecoverPasswordProtected 已启用密码保护", 2, true);
            });
        }
    }
}
