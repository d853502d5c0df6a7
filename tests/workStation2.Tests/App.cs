using System;
using System.IO;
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
    static class App
    {
        public static string Root => AppDomain.CurrentDomain.BaseDirectory;

        public static void WriteUserIni(string language = "Chinese", string company = "DEFAULT", int group_index = 0)
        {
            File.WriteAllText(Path.Combine(Root, "Config", "user.ini"),
                "[base]\nlanguage=" + language + "\nCompany=" + company + "\nDeviceGroupIndex=" + group_index + "\n\n" +
                "[Communication]\nCommunicationBlueToothPort=23334\nCommunicationAddressLimit=10\nCommunicationPeriod=100\nCommunicationTimeout=3\n");
        }

        /// <summary>The entry dialog, shown (not modal), as the program's start opens it.</summary>
        public static MainEntrance Entrance(string language = "Chinese", string company = "DEFAULT", int group_index = 0)
        {
            WriteUserIni(language, company, group_index);
            var entrance = new MainEntrance();
            entrance.Show();
            Application.DoEvents();
            return entrance;
        }
    }
}
