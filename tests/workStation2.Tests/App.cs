using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using workStation2.CommonField;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace workStation2.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, in this test process: the program keeps its state
    /// in static fields, so every test begins by writing user.ini and opening the entry dialog.
    /// </summary>
    static partial class App
    {
        public static string Root => AppDomain.CurrentDomain.BaseDirectory;

        public static void WriteUserIni(string language = "Chinese", string company = "DEFAULT", int group_index = 0)
        {
            File.WriteAllText(Path.Combine(Root, "Config", "user.ini"),
                "[base]\nlanguage=" + language + "\nCompany=" + company + "\nDeviceGroupIndex=" + group_index + "\n\n" +
                "[Communication]\nCommunicationBlueToothPort=23334\nCommunicationAddressLimit=10\nCommunicationPeriod=100\nCommunicationTimeout=3\n");
        }

        /// <summary>
        /// Clears what a previous start left: the projects on disk and the program's static
        /// state that a fresh process would not have.
        /// </summary>
        public static void Reset(bool keep_projects = false)
        {
            foreach (string dir in keep_projects ? new string[0] : new[] { "IProject", "OProject" })
            {
                string path = Path.Combine(Root, dir);
                if (!Directory.Exists(path)) continue;
                foreach (string project in Directory.GetDirectories(path))
                    if (Path.GetFileName(project) != "Aproject") Directory.Delete(project, true);
            }
            // A start's windows are hidden, not disposed: MainForm's Dispose closes every open
            // form, and its finalizer would do so on the finalizer thread.
            // A window another thread opened (the no-data alarm's message box) is left alone.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
            {
                form.Hide();
                GC.SuppressFinalize(form);
            }
            // A running oscilloscope redraws every 100 ms even hidden: stop it as its stop button does.
            if (cf.flag_show_oscilloscope && cf.MyProject != null)
                Ui.Click(Ui.Field<Control>(cf.MyProject.Form_ShiBoQi, "button_stop"));
            bool had_link = cf.MyProject?.CommunicationChannel != null;
            cf.CommManager.Stop();
            // The link's loop ends by updating the window on this thread: let it.
            if (had_link) Ui.WaitFor(() => false, 1000);
            cf.User = null;
            cf.MyProject = null;
            cf.dict_my_project = null;
            cf.dict_device_group = null;
            cf.dict_company_device = null;
            cf.dict_protect_func_area = null;
            cf.dict_protect_func_code = null;
            cf.dict_protect_func_code_value = null;
            cf.ini_tree_node = null;
            cf.form_shi_bo_qi = null;
            cf.form_update = null;
            cf.form_main_can = null;
            cf.form_modbus_tcp = null;
            cf.form_com_show = null;
            cf.form_self_learn = null;
            cf.form_dravevio_test = null;
            cf.flag_show_monitor = true;
            cf.flag_show_oscilloscope = false;
            cf.OfflineMode = false;
            cf.Flag_servo_offset = false;
        }

        /// <summary>
        /// The program from its start to the main window: the entry dialog's OK with the group at
        /// group_index, FuncIni.FirstIniParams, and MainForm, whose first start asks for a model
        /// (the first one offered unless model is given).
        /// </summary>
        public static MainForm StartMain(int group_index = 0, string language = "Chinese", string company = "DEFAULT", string model = null, bool keep_projects = false)
        {
            Reset(keep_projects);
            MainEntrance entrance = Entrance(language, company, group_index);
            Ui.Click(Ui.Field<Sunny.UI.UIButton>(entrance, "uiButton_ok"));
            Assert.Equal(DialogResult.OK, entrance.DialogResult);
            entrance.Dispose();
            CommonMethod.FuncIni.FirstIniParams();
            MainForm main = null;
            Ui.Answer<Form_selectDev>(dialog => ChooseModel(dialog, model), () =>
            {
                main = new MainForm();
                main.Show();
                Ui.WaitFor(() => cf.TreeView.Nodes.Count > 0);
            });
            return main;
        }

        /// <summary>Picks model (or keeps the offered one) in the model dialog and presses OK.</summary>
        public static void ChooseModel(Form_selectDev dialog, string model)
        {
            ComboBox types = Ui.Field<ComboBox>(dialog, "comboBox_device_type");
            if (model != null) types.SelectedItem = model;
            Ui.Click(dialog.uiButton_ok);
        }

        /// <summary>The entry dialog, shown (not modal), as the program's start opens it.</summary>
        public static MainEntrance Entrance(string language = "Chinese", string company = "DEFAULT", int group_index = 0)
        {
            // The program's handlers await on its UI thread and go on there, as under WinForms'
            // own context; the test runner's context would move them to other threads.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Xvfb's pointer starts mid-screen, over the program's windows, where it would feed
            // them mouse moves of its own: it is parked in the corner.
            Cursor.Position = System.Drawing.Point.Empty;
            WriteUserIni(language, company, group_index);
            var entrance = new MainEntrance();
            entrance.Show();
            Application.DoEvents();
            return entrance;
        }
    }
}
