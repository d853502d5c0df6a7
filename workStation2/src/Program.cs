/*
 * Enforces a single running instance, sets the invariant culture as the default for new threads,
 * and installs global exception handlers that show message boxes. It then shows the MainEntrance
 * dialog, and only when that dialog returns OK does it initialise parameters and run MainForm as
 * the application's main window.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace workStation2
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced for the whole process while the
        /// instance lock is held.
        /// </summary>
        static Mutex _appMutex;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            System.Globalization.CultureInfo newCulture = System.Globalization.CultureInfo.InvariantCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = newCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = newCulture;

            bool newInstance;
            // Asks for initial ownership of the named mutex; newInstance comes back false when
            // another process already created it.
            _appMutex = new Mutex(true, "DriverLink Center", out newInstance);
            Application.ThreadException += new ThreadExceptionEventHandler((sender, e) =>
            {
                System.Windows.Forms.MessageBox.Show(e.Exception.Message);
            });

            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((sender, e) =>
            {
                System.Windows.Forms.MessageBox.Show(e.ExceptionObject.ToString());
                Console.WriteLine("88888888888888888888888888"+ e.ExceptionObject.ToString());
            });



            // A second instance warns and exits before any form is created.
            if (!newInstance)
            {
                System.Windows.Forms.MessageBox.Show("The program is already running!", "Warn",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            using (BaseForm frm = new MainEntrance())
            {
                // FirstIniParams runs only after the entrance dialog returns OK, and before
                // MainForm is constructed; any other result ends the program.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    workStation2.CommonMethod.FuncIni.FirstIniParams();
                    Application.Run((Form)new MainForm());
                }
                else
                {
                    return;
                }
            }
        }
    }
}
