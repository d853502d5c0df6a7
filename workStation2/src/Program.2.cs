/*
 * Runs the WinForms application as a single instance by way of a named mutex, and reports
 * unhandled exceptions in message boxes. It then shows a login dialog and starts the main window
 * only if that dialog returns OK.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DeviceAccess.Scripts;

namespace workStation2
{
    static class Program
    {

        /// <summary>
        /// Kept in a static field so the named mutex stays referenced for the whole run.
        /// </summary>
        static Mutex appMutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createNew;
            // Passing true asks for initial ownership; createNew comes back false when a mutex
            // with this name already exists, such as one held by another instance.
            appMutex = new Mutex(true, "DriverLink Center", out createNew);
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler((object sender, ThreadExceptionEventArgs e) =>
            {
                MessageBox.Show(e.Exception.Message);
            });
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((object sender, UnhandledExceptionEventArgs e) =>
            {
                MessageBox.Show(e.ExceptionObject.ToString());
                Console.WriteLine("88888888888888888888888888" + e.ExceptionObject.ToString());
            });

            // A second instance warns and exits before any form is created.
            if (createNew == false)
            {
                System.Windows.Forms.MessageBox.Show("The program is already running!", "Warn", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                using (BaseForm loginForm = new MainEntrance())
                {
                    // Any result other than OK, such as closing the dialog, ends the program. The
                    // login form is disposed only after MainForm's message loop ends.
                    if (loginForm.ShowDialog() == DialogResult.OK)
                    {
                        Application.Run(new MainForm());
                    }
                    else
                    {
                        return;
                    }
                }
            }
        }
    }
}
