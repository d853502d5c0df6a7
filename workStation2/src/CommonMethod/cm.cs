/*
 * Timestamped logging helpers. Each Print overload that takes a value prefixes it with StrNow's
 * local time. It writes the line to the console when its PrintType is in APrint, and appends it to
 * a daily file through SaveLog when it is in ASave. Overloads without a PrintType use
 * DefaultPrintType. With the shown defaults, DEBUG and ALWAYS reach only the console, SDEBUG
 * reaches only the file, and the other types are dropped.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace workStation2.CommonMethod
{
    public static class cm
    {
        public enum PrintType : int
        {
            DEBUG   = 0,    // 调试信息，默认打印
            ALWAYS  = 1,    // 显示主程序信息
            SDEBUG  = 2,    // 调试信息，默认保存
            LOOP  = 3,    // 循环输出的信息
            INFO    = 4,    // 信息
            WARNING = 5,    // 警告
            ERROR   = 6,    // 错误
        }

        /// <summary>
        /// Every untyped Print call uses this value; since DEBUG is in APrint but not in ASave,
        /// such calls print but never save.
        /// </summary>
        public static PrintType DefaultPrintType = PrintType.DEBUG;

        /// <summary>
        /// A type listed in both arrays goes to the console and the file alike; editing these
        /// arrays reroutes all Print overloads at once.
        /// </summary>
        public static PrintType[] APrint = { PrintType.DEBUG, PrintType.ALWAYS, };

        public static PrintType[] ASave = { PrintType.SDEBUG,};

        public enum TimeType : int
        {
            FULL = 0,
            DATE = 1,
            TIME = 2,
        }

        [DllImport("kernel32.dll", EntryPoint = "WriteProfileString", SetLastError = true)]
        private static extern int WriteProfileString(string lpszSection, string lpszKeyName, string lpszString);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(int hWnd,uint Msg,int wParam,int lParam);

        //加载字体
        [DllImport("gdi32", EntryPoint = "AddFontResource")]
        public static extern int AddFontResource(string lpFileName);

        /// <summary>
        /// FULL gives yyyy-MM-dd HH:mm:ss, and DATE and TIME give its two halves. flag_safe turns
        /// every separator into an underscore for use in file names, though the space in FULL
        /// stays. In .NET custom formats ':' is the culture's time separator, so output can vary by
        /// culture. A TimeType outside the three members returns the empty string.
        /// </summary>
        public static String StrNow(TimeType time_type= TimeType.FULL, bool flag_safe=false)
        {
            String str_now_safe = "";

            String symbol1;
            String symbol2;
            if (flag_safe)
            {
                symbol1 = "_";
                symbol2 = "_";
            }
            else
            {
                symbol1 = "-";
                symbol2 = ":";
            }

            if (time_type == TimeType.FULL)
                str_now_safe = DateTime.Now.ToString("yyyy"+symbol1+"MM"+symbol1+"dd HH"+ symbol2 + "mm"+ symbol2 + "ss");
            else if (time_type == TimeType.DATE)
                str_now_safe = DateTime.Now.ToString("yyyy" + symbol1 + "MM" + symbol1 + "dd");
            else if (time_type == TimeType.TIME)
                str_now_safe = DateTime.Now.ToString("HH" + symbol2 + "mm" + symbol2 + "ss");

            return str_now_safe;
        }

        public static void Print()
        {
            Console.WriteLine();
        }

        public static void Print(PrintType printType, Object value)
        {
            // string.Format turns a null value into an empty string; single-value overloads put
            // two spaces after the timestamp, the params overloads three.
            String prin_str = StrNow() + "  " + string.Format("{0}", value);

            if (APrint.Contains(printType))
            {
                Console.WriteLine(prin_str);
            }
            if (ASave.Contains(printType))
            {
                SaveLog(prin_str);
            }
        }

        public static void Print(Object value)
        {
            PrintType defaultPrintType = DefaultPrintType;
            String prin_str = StrNow() + "  " + string.Format("{0}", value);

            if (APrint.Contains(defaultPrintType))
            {
                Console.WriteLine(prin_str);
            }
            if (ASave.Contains(defaultPrintType))
            {
                SaveLog(prin_str);
            }
        }

        public static void Print(PrintType printType,params Object[] args)
        {
            String sPrint = StrNow() + "   ";
            // Arguments are joined with no separator, so args "rpm=", 1500 yield the timestamp,
            // three spaces and "rpm=1500".
            for (int i = 0; i < args.Length; i++)
            {
               sPrint += string.Format("{0}", args[i]);
            }

            if (APrint.Contains(printType))
            {
                Console.WriteLine(sPrint);
            }

            if (ASave.Contains(printType))
            {
                SaveLog(sPrint);
            }
        }


        public static void Print(params Object[] args)
        {
            PrintType defaultPrintType = DefaultPrintType;

            String sPrint = StrNow() + "   ";
            for (int i = 0; i < args.Length; i++)
            {
                sPrint += string.Format("{0}", args[i]);
            }

            if (APrint.Contains(defaultPrintType))
            {
                Console.WriteLine(sPrint);
            }

            if (ASave.Contains(defaultPrintType))
            {
                SaveLog(sPrint);
            }
        }

        /// <summary>
        /// Appends the line to a day file inside a per-month folder under Log. Both the folder step
        /// and the write catch every exception and print it to the console, so logging failures
        /// never reach the caller.
        /// </summary>
        public static void SaveLog(String stra)
        {
            //创建文件夹
            String folder_month = DateTime.Now.ToString("yyyy\\MM");
            // Environment.CurrentDirectory is the process's working directory, which may differ
            // from the executable's folder.
            String path_folder = Environment.CurrentDirectory + "\\Log\\" + folder_month;

            try
            {
                if (!System.IO.Directory.Exists(path_folder))
                {
                    //如果路径不存在从创建
                    System.IO.Directory.CreateDirectory(path_folder);

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }

            //写入log
            try
            {
                // {1:dd} is the two-digit day of the month, so on the 7th the line goes to 07.log
                // in the month's folder.
                string path = string.Format("{0}\\{1:dd}.log", path_folder, DateTime.Now);
                // AppendText creates the file if needed, and disposing the writer closes it after
                // each line, so every call reopens the file.
                using (System.IO.StreamWriter sw = System.IO.File.AppendText(path))
                {
                    sw.WriteLine(stra);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }
    }
}
