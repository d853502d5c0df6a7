using System;
using System.Windows.Forms;
using ZALDEREL;

namespace FormWifiExample
{
    /// <summary>
    /// Shows the WiFi settings dialog as its caller would, and prints the command it built:
    /// {"C":"SETWIFI","D":{"SSID":...,"PWD":...}} after OK with both fields filled, nothing otherwise.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            using (FormWifi form = new FormWifi())
            {
                DialogResult result = form.ShowDialog();
                Console.WriteLine(result);
                Console.WriteLine(form.wifi_cmd == null ? "(no command)" : form.wifi_cmd.ToString(Newtonsoft.Json.Formatting.None));
            }
        }
    }
}
