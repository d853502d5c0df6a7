/*
 * Shared helpers for timestamped console and file logging, CSV export of a ListView, loading
 * private fonts and showing single-instance windows. The Print overloads build a "timestamp
 * value" line and route it by PrintType. It goes to the console when the type is in APrint, and to
 * a daily log file through SaveLog when it is in ASave. GetFont keeps every PrivateFontCollection
 * it creates, so fonts it returned earlier keep working. ShowPotentialWindow and
 * EnsureInstantiated create objects lazily through a ref parameter, so the caller's own field ends
 * up holding the instance.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using workStation2.CommonControl;
using workStation2.Language;
using workStation2.C_DRAVEVIO;
using static workStation2.CommonField.cf;

namespace workStation2.CommonMethod
{
    public static class CommonUtilities
    {
        /// <summary>
        /// With the default arrays, DEBUG and ALWAYS go to the console, SDEBUG goes only to the log
        /// file, and the other types go nowhere.
        /// </summary>
        public enum PrintType
        {
            DEBUG,
            ALWAYS,
            SDEBUG,
            LOOP,
            INFO,
            WARNING,
            ERROR
        }
        public enum TimeType
        {
            FULL,
            DATE,
            TIME
        }

        //debug专用
        public static PrintType DefaultPrintType = PrintType.DEBUG;
        public static PrintType[] APrint = new PrintType[]
        {
            PrintType.DEBUG,
            PrintType.ALWAYS
        };
        public static PrintType[] ASave = new PrintType[]
        {
            PrintType.SDEBUG
        };

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern int WriteProfileString(string lpszSection, string lpszKeyName, string lpszString);
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);
        [DllImport("gdi32", EntryPoint = "AddFontResource")]
        public static extern int AddFontResource(string lpFileName);

        /// <summary>
        /// Example formats: FULL gives "yyyy-MM-dd HH:mm:ss", and with flag_safe it gives
        /// "yyyy_MM_dd HH_mm_ss" for use in file names, though the space between date and time
        /// remains. A value outside the three cases returns "".
        /// </summary>
        public static string StrNow(TimeType time_type = TimeType.FULL, bool flag_safe = false) // 返回string的时间信息
        {
            string text = "";
            string str_join, str_colon;
            if (flag_safe)
            {
                str_join = "_";
                str_colon = "_";
            }
            else
            {
                str_join = "-";
                str_colon = ":";
            }
            if (time_type == TimeType.FULL)
            {
                text = DateTime.Now.ToString("yyyy" + str_join + "MM" + str_join + "dd HH" + str_colon + "mm" + str_colon + "ss");
            }
            else if (time_type == TimeType.DATE)
            {
                text = DateTime.Now.ToString("yyyy" + str_join + "MM" + str_join + "dd");
            }
            else if (time_type == TimeType.TIME)
            {
                text = DateTime.Now.ToString("HH" + str_colon + "mm" + str_colon + "ss");
            }
            return text;
        }

        public static void Print()
        {
            Console.WriteLine();
        }
        /// <summary>
        /// Puts two spaces between the timestamp and the value. A type in both arrays goes to both
        /// outputs; a type in neither builds the message and drops it.
        /// </summary>
        public static void Print(PrintType printType, object value)
        {
            // 拼接时间戳和消息
            string msg = StrNow() + "  " + $"{value}";

            // 如果包含在允许打印的类型集合中，则打印到控制台
            if (APrint.Contains(printType))
            {
                Console.WriteLine(msg);
            }

            // 如果包含在允许保存日志的类型集合中，则保存到文件
            if (ASave.Contains(printType))
            {
                SaveLog(msg);
            }
        }
        public static void Print(object value)
        {
            PrintType printType = DefaultPrintType;
            // 拼接时间戳和消息
            string msg = StrNow() + "  " + $"{value}";

            // 如果包含在允许打印的类型集合中，则打印到控制台
            if (APrint.Contains(printType))
            {
                Console.WriteLine(msg);
            }

            // 如果包含在允许保存日志的类型集合中，则保存到文件
            if (ASave.Contains(printType))
            {
                SaveLog(msg);
            }
        }
        /// <summary>
        /// After three spaces the arguments are joined with no separator, e.g.
        /// Print(PrintType.ALWAYS, "speed=", 50) prints the timestamp, three spaces, then
        /// "speed=50".
        /// </summary>
        public static void Print(PrintType printType, params object[] args)
        {
            // 拼接时间戳和消息
            string msg = StrNow() + "   ";
            for (int i = 0; i < args.Length; i++)
            {
                msg += $"{args[i]}";
            }

            // 如果包含在允许打印的类型集合中，则打印到控制台
            if (APrint.Contains(printType))
            {
                Console.WriteLine(msg);
            }

            // 如果包含在允许保存日志的类型集合中，则保存到文件
            if (ASave.Contains(printType))
            {
                SaveLog(msg);
            }
        }
        public static void Print(params object[] args)
        {
            PrintType printType = DefaultPrintType;
            // 拼接时间戳和消息
            string msg = StrNow() + "   ";
            for (int i = 0; i < args.Length; i++)
            {
                msg += $"{args[i]}";
            }

            // 如果包含在允许打印的类型集合中，则打印到控制台
            if (APrint.Contains(printType))
            {
                Console.WriteLine(msg);
            }

            // 如果包含在允许保存日志的类型集合中，则保存到文件
            if (ASave.Contains(printType))
            {
                SaveLog(msg);
            }
        }

        public static void WriteLine(PrintType printType, string format, params object[] args)
        {
            // With no arguments the format is printed as is, so braces in it are not parsed;
            // passing a lone "{" to string.Format would throw FormatException.
            ProcessAndWrite(format, args, () => { if (args.Length == 0) Console.WriteLine(format); else Console.WriteLine(format, args); });
        }
        public static void WriteLine(string format, params object[] args)
        {
            ProcessAndWrite(format, args, () => { if (args.Length == 0) Console.WriteLine(format); else Console.WriteLine(format, args); });
        }
        public static void WriteLine(PrintType printType, IFormatProvider provider, string format, params object[] args)
        {
            // 不记录日志
        }

        private static void ProcessAndWrite(Action writeAction)
        {
            LogMessage("");
            writeAction(); // 输出到控制台
        }
        private static void ProcessAndWrite(object value, Action writeAction)
        {
            string formattedValue = value?.ToString() ?? "";
            LogMessage(formattedValue);
            writeAction(); // 输出到控制台
        }
        private static void ProcessAndWrite(string format, object[] args, Action writeAction)
        {
            string formattedMessage = args.Length == 0 ? format : string.Format(format, args);
            LogMessage(formattedMessage);
            writeAction(); // 输出到控制台
        }

        public static void SaveLog(string stra) // 保存日志，分月分日
        {
            // In the verbatim string, "\\" is a custom-format escape for one literal backslash, so
            // year and month become two folder levels: Log\yyyy\MM\dd.log. This is under the
            // current directory, which can differ from the program's base directory.
            var _currentMonth = DateTime.Now.ToString(@"yyyy\\MM");
            var loggingPath = Environment.CurrentDirectory + "\\Log" + "\\" + _currentMonth;

            // 检查并创建月份文件夹
            try
            {
                // A failure to create the folder is only written to the console, and the append
                // below is still tried. Exceptions from both steps are printed and not passed to
                // the caller.
                if (!Directory.Exists(loggingPath))
                {
                    Directory.CreateDirectory(loggingPath);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            try
            {
                var _currentDay = $"{loggingPath}\\{DateTime.Now:dd}.log";
                // AppendText creates the day's file if it is missing, and the file is opened and
                // closed for every message.
                using (StreamWriter sw = File.AppendText(_currentDay))
                {
                    sw.WriteLine(stra);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        private static void LogMessage(string message) // 记录日志
        {
            string logMessage = $"[{DateTime.Now}] {message}";
        }

        /// <summary>
        /// 导出 ListView 中的数据到 CSV 文件
        /// </summary>
        /// <param name="listView">需要导出的 ListView</param>
        /// <param name="filePath">导出的 CSV 文件路径</param>
        public static void ExportListViewToCsv(ListView listView, string filePath)
        {
            // 用 StringBuilder 来构造 CSV 文件内容
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            // 添加列标题
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                // Header texts are appended unchanged, while each data cell goes through CsvField.
                // A row with more or fewer subitems than columns gets that many fields. The whole
                // text is built in memory and written in one go as UTF-8 with a byte order mark,
                // replacing any file already at filePath.
                sb.Append(listView.Columns[i].Text);
                if (i < listView.Columns.Count - 1)
                {
                    sb.Append(","); // 列标题之间添加逗号分隔
                }
            }
            sb.AppendLine(); // 换行

            // 添加每一行的数据
            foreach (ListViewItem item in listView.Items)
            {
                for (int i = 0; i < item.SubItems.Count; i++)
                {
                    sb.Append(CsvField(item.SubItems[i].Text));
                    if (i < item.SubItems.Count - 1)
                    {
                        sb.Append(","); // 数据之间添加逗号分隔
                    }
                }
                sb.AppendLine(); // 换行
            }

            // 将生成的 CSV 内容写入文件
            File.WriteAllText(filePath, sb.ToString(), System.Text.Encoding.UTF8);
        }

        private static string CsvField(string text)
        {
            // Only text containing a comma, quote, CR or LF is quoted, and inner quotes are
            // doubled: He said "hi", becomes "He said ""hi"",". Null or empty text is returned as
            // is.
            if (string.IsNullOrEmpty(text) || text.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
                return text;
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        private static readonly System.Collections.Generic.List<System.Drawing.Text.PrivateFontCollection> _loadedFontCollections =
            new System.Collections.Generic.List<System.Drawing.Text.PrivateFontCollection>();

        public static Font GetFont(string fontfile, float fontSize)
        {
            string _strPath = Application.StartupPath + "\\res\\font\\";
            string strPath = _strPath + fontfile;
            // Fallbacks: a missing file gives the default system font family at fontSize. An
            // exception while loading gives Arial at 22, whatever fontSize is. A file that yields
            // no families falls through to the system font.
            if (File.Exists(strPath))
            {
                try
                {
                    // Kept in the shared AppState field because the returned Font uses a family
                    // from this collection. Each call replaces the field, and every collection is
                    // also kept in a list so fonts returned earlier stay usable.
                    _privateFontCollection = new System.Drawing.Text.PrivateFontCollection();
                    // Added to the list before AddFontFile runs, so the collection is kept even if
                    // loading then fails.
                    _loadedFontCollections.Add(_privateFontCollection);
                    _privateFontCollection.AddFontFile(strPath);
                    if (_privateFontCollection.Families.Length > 0)
                    {
                        Console.WriteLine("加载字体成功");
                        return new Font(_privateFontCollection.Families[0], fontSize);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("加载字体失败{0}", ex.ToString());
                    return new Font("Arial", 22);
                }
            }
            return new Font(SystemFonts.DefaultFont.FontFamily, fontSize);
        }

        /// <summary>
        /// 显示潜在的窗口（单例）。
        /// 如果窗口未实例化，则创建并显示；如果已存在，则前置现有窗口。
        /// </summary>
        /// <typeparam name="T">窗口类型</typeparam>
        /// <param name="windowInstance">窗口实例</param>
        public static void ShowPotentialWindow<T>(ref T windowInstance, bool flag_dialog = false)
            where T : Form, new()
        {
            // 动态校验类型继承（非硬编码）
            Type targetType = typeof(T); // 直接使用泛型类型
            if (!typeof(Form).IsAssignableFrom(targetType))
                throw new ArgumentException("必须继承自Form类");

            // 动态创建实例（支持无参构造函数）
            // A window closed after Show() is disposed, so it is created again as well.
            if (windowInstance == null || windowInstance.IsDisposed)
            {
                // Uses the parameterless constructor that the new() constraint guarantees.
                // Assigning through ref puts the new form into the caller's field, such as a
                // static form field in AppState.
                windowInstance = (T)Activator.CreateInstance(targetType);
            }

            // 窗口显示逻辑
            Form form = (Form)(object)windowInstance;
            // A visible form is only brought forward, so a second call never opens a duplicate.
            // Otherwise flag_dialog chooses between ShowDialog, which blocks until the form closes
            // and leaves it undisposed for reuse, and modeless Show.
            if (form.Visible)
                form.BringToFront();
            else
            {
                if (flag_dialog)
                {
                    form.ShowDialog();
                }
                else
                {
                    form.Show();
                }
            }
        }

        /// <summary>
        /// 确保对象已实例化（使用无参构造函数）
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="obj">对象引用（null或已有值）</param>
        public static void EnsureInstantiated<T>(ref T obj) where T : class, new()
        {
            if (obj == null)
            {
                obj = new T();
            }
        }

        /// <summary>
        /// 确保对象已实例化（带参数构造函数）
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="obj">对象引用（null或已有值）</param>
        /// <param name="args">构造函数参数</param>
        public static void EnsureInstantiated<T>(ref T obj, params object[] args) where T : class
        {
            if (obj == null)
            {
                Type type = typeof(T);
                // The args must match a public constructor of T; otherwise
                // Activator.CreateInstance throws MissingMethodException and obj stays null.
                obj = (T)Activator.CreateInstance(type, args);
            }
        }

    }
}
