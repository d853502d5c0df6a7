/*
 * Provides WinForms helpers that apply a change to a control on its UI thread, plus several
 * unrelated static helpers. The helpers cover device function-code lists, safe two-level
 * dictionary lookups, path joining and CSV writing and reading, setup of the shared CommonField.cf
 * forms and dictionaries, and hex, decimal and bit conversions. It also includes a CAN monitor
 * label updater, the winmm timer-resolution calls and a one-shot receive-timeout watchdog. Most
 * setters route through InvokeIfNotNull, so callers on timer or communication threads can touch
 * controls. IniDictionary replaces every shared dictionary with an empty one, so
 * GetAllFuncCodeAndName and other readers see only entries added after it runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using Sunny.UI;
using workStation2.Language;

namespace workStation2.CommonMethod
{

    /**
     * 控件类助手
     *
     */
    public static class FuncControls
    {
        /**
         * 线程助手
         *
         * @params control 控件实例化句柄
         * @params action 委托实例
         *
         * @return 触发异步线程
         */
        public static async Task InvokeAsync(this Control control, Action action)
        {
            // A null control or action returns an already completed task without running anything;
            // unlike InvokeIfNotNull, disposed controls are not checked here.
            if (control == null || action == null) return;

            if (control.InvokeRequired)
            {
                // 使用 TaskCompletionSource 包装 Invoke
                var tcs = new TaskCompletionSource<bool>();

                // Control.Invoke blocks the calling thread until the delegate has run on the UI
                // thread, so the task is already finished when it is awaited below.
                control.Invoke(new Action(() =>
                {
                    try
                    {
                        // Any exception from the action is stored in the task instead of escaping
                        // Invoke, so it is rethrown to the caller at the await.
                        action();
                        tcs.SetResult(true);
                    }
                    catch (Exception ex)
                    {
                        tcs.SetException(ex);
                    }
                }));

                await tcs.Task; // 等待 Invoke 完成
            }
            else
            {
                // On the UI thread the action runs inline and any exception propagates directly
                // out of this call.
                action(); // 直接调用
            }
        }

        /// <summary>
        /// 安全调用控件的方法，防止空引用异常
        /// </summary>
        public static void InvokeIfNotNull(this Control control, Action action)
        {
            // Null, disposed or disposing controls are skipped silently, so all the setters below
            // become no-ops once a form is closing.
            if (control != null && !control.IsDisposed && !control.Disposing)
            {
                // Invoke waits for the UI thread to finish the action, so the setter returns only
                // after the property has changed.
                if (control.InvokeRequired)
                    control.Invoke(action);
                else
                    action();
            }
        }

        /// <summary>
        /// 安全地设置控件的文本
        /// </summary>
        /// <param name="control">控件实例化句柄</param>
        /// <param name="text">需要修改的文本</param>
        public static void SetControlText(this Control control, string text)
        {
            InvokeIfNotNull(control, () =>
            {
                control.Text = text;
            });
        }

        /// <summary>
        /// 安全地设置控件的可见性
        /// </summary>
        /// <param name="control">控件实例化句柄</param>
        /// <param name="visible">设置当前控件是否被外部可见</param>
        public static void SetControlVisible(this Control control, bool visible)
        {
            InvokeIfNotNull(control, () =>
            {
                control.Visible = visible;
            });
        }

        /// <summary>
        /// 安全获取按钮的点击事件
        /// </summary>
        /// <param name="button">Button 实例化对象</param>
        public static void ButtonPerformClick(this System.Windows.Forms.Button button)
        {
            InvokeIfNotNull(button, () =>
            {
                button.PerformClick();
            });
        }

        /// <summary>
        /// 安全获取按钮的点击事件
        /// </summary>
        /// <param name="button">按钮</param>
        public static void ButtonPerformClick(this Sunny.UI.UIButton button)
        {
            InvokeIfNotNull(button, () =>
            {
                button.PerformClick();
            });
        }

        /// <summary>
        /// 设置是否启用当前控件
        /// </summary>
        /// <param name="control">控件实例化句柄</param>
        /// <param name="enable">是否启动标识</param>
        public static void SetControlEnable(this Control control, bool enable)
        {
            InvokeIfNotNull(control, () =>
            {
                control.Enabled = enable;
            });
        }

        /// <summary>
        /// 设置当前控件的显示字体颜色
        /// </summary>
        /// <param name="control">控件实例对象</param>
        /// <param name="color">字体颜色</param>
        public static void SetControlForceColor(this Control control, Color color)
        {
            InvokeIfNotNull(control, () =>
            {
                control.ForeColor = color;
            });
        }

        /// <summary>
        /// 设置当前TabControl的显示界面
        /// </summary>
        /// <param name="tc">TabControl实例化对象</param>
        /// <param name="index">序号</param>
        public static void SetTabIndex(this TabControl tc, int index)
        {
            InvokeIfNotNull(tc, () =>
            {
                tc.SelectedIndex = index;
            });
        }

        /// <summary>
        /// In-range indexes are selected as given; otherwise it falls back to the first item, or to
        /// -1 when the list is empty. For example, with 3 items index 2 selects 2, while index 3
        /// selects 0.
        /// </summary>
        public static void SetIndex(this UIComboBox comboBox, int index)
        {
            InvokeIfNotNull(comboBox, () =>
            {
                if (comboBox.Items.Count > index)
                {
                    comboBox.SelectedIndex = index;
                }
                else
                {
                    if (comboBox.Items.Count > 0)
                    {
                        comboBox.SelectedIndex = 0; // 设定定时为第一个
                    }
                    else
                    {
                        comboBox.SelectedIndex = -1;
                    }
                }
            });
        }

        /// <summary>
        /// Each call creates a new FormWaitingBar and awaits its Waiting; by default it waits 5
        /// with no text.
        /// </summary>
        public static async Task AddCountDownBox(int wait_time = 5, string text = "")
        {
            FormWaitingBar fwb = new FormWaitingBar();
            await fwb.Waiting(wait_time, text);
        }




    }
}

/**
 * 设备类助手方法
 *
 */

namespace workStation2.CommonMethod
{
    public static class FuncDevice
    {
        /// <summary>
        /// 获取当前基础值
        /// </summary>
        /// <param name="deviceType">设备类型ID</param>
        /// <param name="need_32">是否需要32位变量</param>
        /// <returns></returns>
        public static string[] GetAllFuncCodeAndName(string deviceType, bool need_32 = true)
        {
            List<string> filteredItems = new List<string>();
            // "0000" is always the first entry and comes before every real code, so index 0 in the
            // returned array never maps to a dictionary entry.
            filteredItems.Add("0000");

            // The indexer throws KeyNotFoundException when deviceType has no entry; items keep the
            // dictionary's enumeration order.
            foreach (var item in CommonField.cf.dict_func_node_object[deviceType])
            {
                // With need_32 false, entries whose write_property equals 32 are dropped, and
                // entries with any other value are kept.
                if (!need_32 && item.Value.write_property == 32)
                {
                    // 去掉32位变量
                    continue;
                }

                // Each item reads as "key name", e.g. key "1001" and name "Speed" give "1001
                // Speed".
                string filter_code_name = item.Key + " " + item.Value.name;
                filteredItems.Add(filter_code_name);
            }
            return filteredItems.ToArray();
        }
    }
}

namespace workStation2.CommonMethod
{
    public static class FuncDictionary
    {
        /// <summary>
        /// 查询字典并返回对应的值（安全访问两级字典）
        /// </summary>
        /// <param name="dict1">字典1</param>
        /// <param name="key1">字典1的键</param>
        /// <param name="key2">字典2的键</param>
        /// <returns>查询到的值</returns>
        public static string GetValue(
        Dictionary<string,Dictionary<string, string>> dict1,
        string key1,
        string key2)
        {
            // A null outer dictionary, a missing key1 or a missing key2 all give null, so callers
            // cannot tell which level failed.
            if (dict1 == null)
                return null;

            if (dict1.ContainsKey(key1))
            {
                if (dict1[key1].ContainsKey(key2))
                    return dict1[key1][key2];
                else
                    return null;
            }
            else
                return null;
        }


    }
}

namespace workStation2.CommonMethod
{
    public static class FuncFile
    {
        /// <summary>
        /// 将两个路径组合
        /// </summary>
        /// <param name="path1">根路径</param>
        /// <param name="path2">子路径</param>
        /// <param name="path3">孙路径</param>
        /// <returns>组合完成的路径允许，当子路径为空时只允许两层路径</returns>
        public static string CombinePath(string path1, string path2,  string path3 = "")
        {
            if (string.IsNullOrEmpty(path3))
            {
                // With path3 null or empty only two parts are joined; Path.Combine drops earlier
                // parts whenever a later part is rooted.
                return Path.Combine(path1, path2);
            }
            else
            {
                return Path.Combine(path1, path2, path3);
            }
        }

        /// <summary>
        /// 写入 CSV 文件
        /// </summary>
        /// <param name="filePath">保存文件内容</param>
        /// <param name="rows_data">需要写入的内容数组</param>
        public static void WriteCsvFile(string filePath, List<string[]> rows_data)
        {
            BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            StringBuilder csvBuilder = new StringBuilder();

            // A value containing a comma or a quote is written in double quotes, with inner quotes
            // doubled. A value containing a line break will not come back as the same columns
            // through ReadCsvFile.
            foreach (string[] row in rows_data)
            {
                // index tracks the column so that commas go only between values and never after
                // the last one.
                int index = 0;
                foreach (var one_row in row)
                {
                    // A null value skips quoting and appends nothing, leaving an empty field; for
                    // example, a,b is written as "a,b".
                    if (one_row != null && (one_row.Contains(",") || one_row.Contains("\"")))
                    {
                        csvBuilder.Append("\"" + one_row.Replace("\"", "\"\"") + "\"");
                    }
                    else
                    {
                        csvBuilder.Append(one_row);
                    }
                    if (index < row.Length - 1)
                    {
                        csvBuilder.Append(",");
                    }
                    index++;
                }
                // Each row ends with Environment.NewLine, which File.ReadAllLines splits on when
                // reading back.
                csvBuilder.AppendLine();
            }

            // This overwrites any existing file, and Encoding.UTF8 makes WriteAllText put a
            // byte-order mark at the start.
            File.WriteAllText(filePath, csvBuilder.ToString(), System.Text.Encoding.UTF8);
        }

        public static List<string[]> ReadCsvFile(string filePath)
        {
            List<string[]> data_list = new List<string[]>();
            // 读取成字符串数组，每个字符串代表一行
            string[] lines = FileRead(filePath);
            // 处理每一行数据
            foreach (string line in lines)
            {
                // Commas split outside double quotes, doubled quotes inside a quoted value read as
                // one quote, and an empty line becomes a one-element array holding "".
                string[] values = SplitCsvLine(line);
                // 可以根据需要创建对象或进行其他处理
                data_list.Add(values);
            }
            // Each input line, including blank ones, yields one array, so row lengths may differ.
            return data_list;
        }

        /// <summary>
        /// Splits one line with a small state machine. Tracing a,"b,""c""", gives three fields: a,
        /// then b,"c", then an empty last field.
        /// </summary>
        private static string[] SplitCsvLine(string line)
        {
            List<string> values = new List<string>();
            StringBuilder current = new StringBuilder();
            bool inQuotes = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (inQuotes)
                {
                    if (c == '"')
                    {
                        // Inside quotes, a pair of quotes yields one literal quote, and i is
                        // advanced past the second one.
                        if (i + 1 < line.Length && line[i + 1] == '"')
                        {
                            current.Append('"');
                            i++;
                        }
                        else
                        {
                            // A closing quote only ends quoted mode; any characters after it up to
                            // the next comma are appended to the same field as plain text.
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        current.Append(c);
                    }
                }
                else if (c == '"' && current.Length == 0)
                {
                    // A quote opens quoted mode only at the start of a field; a quote in the
                    // middle of a field stays as a literal character.
                    inQuotes = true;
                }
                else if (c == ',')
                {
                    values.Add(current.ToString());
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            // The last field is added after the loop, which is why a trailing comma gives a final
            // empty field and an empty line gives [""].
            values.Add(current.ToString());
            return values.ToArray();
        }

        public static string[] FileRead(string filePath)
        {
            // 添加读取判断
            try
            {
                // 默认优先UTF-8编码
                string[] lines = File.ReadAllLines(filePath, System.Text.Encoding.UTF8);
                // Encoding.UTF8 replaces invalid byte sequences instead of throwing, so the catch
                // is reached mainly through I/O errors such as a missing file.
                return lines;
            }
            catch
            {
                // The fallback reads the same path again with ASCII, where bytes above 0x7F become
                // '?'. If this read also fails, its exception reaches the caller.
                string[] lines = File.ReadAllLines(filePath, System.Text.Encoding.ASCII);
                return lines;
            }
        }
    }
}

/**
 * Ini配置文件
 */
namespace workStation2.CommonMethod
{
    public static class FuncIni
    {
        /// <summary>
        /// Forms are built first, then the dictionaries are reset, then IniFunction, whose body is
        /// empty, is called.
        /// </summary>
        public static void FirstIniParams()
        {
            IniForm();
            IniDictionary();
            IniFunction();

        }


        /// <summary>
        /// 重要：初始化分包子界面和通信工具
        /// </summary>
        public static void IniForm()
        {
            // Each call builds new form instances and replaces the ones held on CommonField.cf, so
            // earlier references now point to forms that are no longer shared.
            CommonField.cf.form_func_area = new Form_funcArea();
            CommonField.cf.form_com = new Communication.FormCommunicateNew();
            CommonField.cf.formComNew = new Communication.Modbus485.FormComNew();
            CommonField.cf.form_communication = new Form_communication();
        }

        public static void IniFunction()
        {
        }

        /// <summary>
        /// 重要：初始化字典关键数据，是监控数据的基础字典
        /// </summary>
        public static void IniDictionary()
        {
            // Every monitoring and function-code dictionary is replaced with an empty one, which
            // discards any data already loaded into them.
            CommonField.cf.dict_func_monitor = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();

            CommonField.cf.dict_func_node_object = new Dictionary<string, Dictionary<string, CommonMember.MFC.FunCode>>();
            CommonField.cf.dict_base_func_node_object = new Dictionary<string, Dictionary<string, CommonMember.MFC.FunCode>>();
            CommonField.cf.dict_func_name = new Dictionary<string, Dictionary<string, string>>();
            CommonField.cf.dict_func_address = new Dictionary<string, Dictionary<string, string>>();
            CommonField.cf.dict_func_area = new Dictionary<string, Dictionary<string, string>>();
            // 添加生厂设置数据时监测参数字典
            CommonField.cf.dict_progress_base_value = new Dictionary<string, Dictionary<string, object>>();
            CommonField.cf.dict_self_learning = new Dictionary<string, CommonMember.SelfLearningObject>();

            // 添加基础参数加载配置
            CommonField.cf.dict_list_os_params = new Dictionary<string, List<CommonMember.MFC.OsParameter>>();
        }
    }
}

/**
 * 数据计算
 *
 * 此类用于处理常规的进制数据转换，数据计算等功能
 */
namespace workStation2.CommonMethod
{
    public static class FuncMath
    {
        /// <summary>
        /// 十进制转换成16进制
        /// </summary>
        /// <param name="dec">十进制原始字符串</param>
        /// <param name="length">原始长度</param>
        /// <returns>输出格式化整字符串</returns>
        public static string DecConvertHex(string dec, int length = 4)
        {
            // 添加异常捕获
            try
            {
                long return_dec;
                // A leading minus is stripped before the value is formatted, so "-10" gives
                // "000A", the same as "10". An empty string fails at dec[0] and lands in the
                // catch.
                if (dec[0] == '-')
                {
                    //负数
                    dec = dec.Substring(1);        //去掉“-”号
                    return_dec = Int64.Parse(dec);  //将字符转化为整数
                    // length sets the minimum number of digits, not the maximum: 70000 with length
                    // 4 gives "11170".
                    return return_dec.ToString(string.Format("X{0}", length));   //格式化成4位的十六进制
                }
                else
                {
                    // Text that fails to parse, such as "abc", becomes 0 and gives "0000" with the
                    // default length.
                    return_dec = Int64.TryParse(dec, out long return_result) ? return_result : 0;
                    return return_dec.ToString(string.Format("X{0}", length));   //格式化成4位的十六进制

                }

            }
            catch
            {
                // Any failure, including a null or empty input or a bad digit after the minus,
                // gives length zeros, e.g. "0000".
                return "".PadLeft(length, '0');
            }
        }

        /// <summary>
        /// 十六进制转十进制
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public static string HexConvertDec(string hex)
        {
            try
            {
                // HexNumber accepts bare hex digits only, so "1F" gives "31" while "0x1F" fails
                // and gives "0".
                long integerValue = long.Parse(hex, NumberStyles.HexNumber);
                return integerValue.ToString();
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// 将欧洲/国际数字字符串自动转换成“, 千位 . 小数 ”的国际标准格式字符串
        /// </summary>
        /// <param name="inputStr">包含小数点和千位分隔符的输入字符串</param>
        /// <returns>格式化后的字符串，失败则返回空字符串</returns>
        public static string GetStandardNumberString(string inputStr)
        {
            // 1. 检查输入是否为空
            if (string.IsNullOrWhiteSpace(inputStr))
            {
                // Blank input and unparsable input both return an empty string, so callers cannot
                // tell them apart.
                return string.Empty;
            }

            // 去除输入字符串前后的空格
            string trimmedStr = inputStr.Trim();

            // 2. 定义两种格式的CultureInfo
            // 美式/国际格式（我们的目标格式）：逗号分隔千位，点分隔小数
            CultureInfo usCulture = CultureInfo.GetCultureInfo("en-US");
            // 欧式格式：点分隔千位，逗号分隔小数
            CultureInfo deCulture = CultureInfo.GetCultureInfo("de-DE");

            // 3. 判断字符串格式
            // 检查是否同时包含逗号和点号
            bool hasComma = trimmedStr.Contains(',');
            bool hasDot = trimmedStr.Contains('.');
            decimal number; // 用于接收解析后的数字

            // With both separators present, whichever appears last is treated as the decimal mark.
            // For example, "1.234,56" is read as German and gives "1234.56".
            if (hasComma && hasDot)
            {
                // 包含两种符号，需要判断哪种是小数点
                int lastCommaIndex = trimmedStr.LastIndexOf(',');
                int lastDotIndex = trimmedStr.LastIndexOf('.');

                // 如果最后出现的是逗号，则认为逗号是小数点（欧式格式），点是千位分隔符
                if (lastCommaIndex > lastDotIndex)
                {
                    // 尝试用欧式格式解析
                    if (decimal.TryParse(trimmedStr, NumberStyles.Any, deCulture, out number))
                    {
                        // 解析成功，使用美式格式输出
                        return number.ToString(usCulture);
                    }
                }
                else // 最后出现的是点，则认为点是小数点（美式格式），逗号是千位分隔符
                {
                    // 尝试用美式格式解析
                    if (decimal.TryParse(trimmedStr, NumberStyles.Any, usCulture, out number))
                    {
                        // 解析成功，直接返回
                        return number.ToString(usCulture);
                    }
                }
            }
            else if (hasComma)
            {
                // 字符串中只含有逗号，那么这个逗号可能是小数点（欧式）或千位分隔符（美式）
                // 先尝试按照欧式格式解析（逗号作为小数点）
                if (decimal.TryParse(trimmedStr, NumberStyles.Any, deCulture, out number))
                {
                    // A lone comma is read as a decimal first, so "1,5" gives "1.5" and "1,234"
                    // gives "1.234". The US reading is reached only when German parsing fails,
                    // e.g. "1,2,3" gives "123".
                    return number.ToString(usCulture);
                }
                // 如果上面失败，那么说明是美式格式（逗号作为千位分隔符）
                else if (decimal.TryParse(trimmedStr, NumberStyles.Any, usCulture, out number))
                {
                    return number.ToString(usCulture); // 已经是标准格式，但为了确保可以重新格式化
                }
            }
            else if (hasDot)
            {
                // 字符串中只含有点，那么这个点可能是小数点（美式）或千位分隔符（欧式）
                // 先尝试按照美式格式解析（点作为小数点）
                if (decimal.TryParse(trimmedStr, NumberStyles.Any, usCulture, out number))
                {
                    // A lone dot is read as a US decimal first, so "1.234" stays "1.234". "1.2.3"
                    // fails here and the German reading turns it into "123".
                    return number.ToString(usCulture);
                }
                // 如果上面失败，那么说明是欧式格式（点作为千位分隔符）
                else if (decimal.TryParse(trimmedStr, NumberStyles.Any, deCulture, out number))
                {
                    return number.ToString(usCulture);
                }
            }
            else
            {
                // 字符串中不含逗号和点，可能是纯整数，直接尝试解析
                if (decimal.TryParse(trimmedStr, NumberStyles.Any, usCulture, out number))
                {
                    // NumberStyles.Any also accepts exponents and signs, so "1e3" gives "1000".
                    // Decimal keeps trailing zeros, so "1,50" elsewhere gives "1.50". The output
                    // never has grouping separators.
                    return number.ToString(usCulture);
                }
            }

            // 4. 如果所有解析尝试都失败，返回空字符串
            return string.Empty;
        }

        /// <summary>
        /// 判断无符号二进制串第几位数为1
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="bitIndex">第几位数，需要0~15</param>
        /// <returns></returns>
        public static bool IsBitSet(int value , int bitIndex)
        {
            // Only bitIndex is limited to 0 to 15; value may carry higher bits, which are simply
            // ignored. For example, value 5 (binary 101) gives true for bit 2 and false for bit 1.
            if (bitIndex < 0 || bitIndex > 15)
                throw new ArgumentOutOfRangeException(nameof(bitIndex), "16位只能是0~15");

            return (value & (1 << bitIndex)) != 0;
        }
    }
}

namespace workStation2.CommonMethod
{
    public static class FuncMonitor
    {
        public static void Update_CAN_Monitor(string address, string str_value)
        {
            // double.Parse uses the current culture and throws on non-numeric text, and that
            // exception reaches the caller.
            var dou_value = double.Parse(str_value);
            if (address == "6040")
            {
                // Address 6040 shows the enabled state when the value is at least 15, or exactly 7
                // while func_can_new.flag_change_receipt is set. Every other value shows the
                // not-enabled state in red.
                if (dou_value >= 15 || (CommonField.cf.func_can_new.flag_change_receipt && dou_value == 7))
                {
                    // Reading the current text first avoids rewriting text and color when the
                    // state has not changed.
                    if (CommonField.cf.MainForm.uiLabel_monitor_value_1.Text != "使能")
                    {
                        CommonField.cf.MainForm.uiLabel_monitor_value_1.SetControlText("使能");
                        CommonField.cf.MainForm.uiLabel_monitor_value_1.SetControlForceColor(Color.FromArgb(0, 192, 0));
                    }
                }
                else
                {
                    if (CommonField.cf.MainForm.uiLabel_monitor_value_1.Text != "未使能")
                    {
                        CommonField.cf.MainForm.uiLabel_monitor_value_1.SetControlText("未使能");
                        CommonField.cf.MainForm.uiLabel_monitor_value_1.SetControlForceColor(Color.Red);
                    }
                }
            }
            else if (address == "300A")
            {
                // For 300A, a zero value is written through funcBase.DecConvertHex but compared
                // with "0", so the write is skipped only when that call produced "0".
                if (dou_value == 0)
                {
                    if (CommonField.cf.MainForm.uiLabel_monitor_value_2.Text != "0")
                    {
                        CommonField.cf.MainForm.uiLabel_monitor_value_2.SetControlText(CommonField.cf.funcBase.DecConvertHex(str_value));
                        CommonField.cf.MainForm.uiLabel_monitor_value_2.SetControlForceColor(Color.Black);
                    }

                }
                else
                {
                    // A nonzero value is shown as the raw input string in red, e.g. "12".
                    if (CommonField.cf.MainForm.uiLabel_monitor_value_2.Text != str_value)
                    {
                        CommonField.cf.MainForm.uiLabel_monitor_value_2.SetControlText(str_value);
                        CommonField.cf.MainForm.uiLabel_monitor_value_2.SetControlForceColor(Color.Red);
                    }
                }
            }
        }
    }
}

/**
 * NET 计时器类
 */
namespace workStation2.CommonMethod
{
    public class FuncTimer
    {
        public FuncTimer()
        {
        }


        public static class TimerHelper
        {
            /// <summary>
            /// timeBeginPeriod and timeEndPeriod change the system-wide minimum timer resolution in
            /// milliseconds, and each begin call must be matched by an end call with the same
            /// value. The return codes are ignored.
            /// </summary>
            [DllImport("winmm.dll")]
            private static extern uint timeBeginPeriod(uint uPeriod);

            [DllImport("winmm.dll")]
            private static extern uint timeEndPeriod(uint uPeriod);

            /// <summary>
            /// 开启高精度计时器（1? 精度）
            /// </summary>
            public static void StartHighResolution() => timeBeginPeriod(1);

            /// <summary>
            /// 恢复默认计时精度（避免影响其他程序）
            /// </summary>
            public static void StopHighResolution() => timeEndPeriod(1);
        }

    }
}

namespace workStation2.CommonMethod
{
    /// <summary>
    /// A one-shot watchdog: each received packet restarts the countdown, and if the countdown runs
    /// out the connection is treated as lost.
    /// </summary>
    public class DataTimeoutMonitor
    {
        private readonly System.Timers.Timer _dataReceiveTimer;
        /// <summary>
        /// CommunicationTimeout is in seconds and is read once, when the instance is built; for
        /// example, 3 gives 3000 ms. Later setting changes do not affect an existing monitor, and
        /// an interval of zero or less makes the Timer constructor throw.
        /// </summary>
        int TimeoutMilliseconds = CommonField.bc.CommunicationTimeout * 1000;
        bool is_running = false;
        /// <summary>
        /// 引入参数初始化
        /// </summary>
        public DataTimeoutMonitor()
        {
            _dataReceiveTimer = new System.Timers.Timer(TimeoutMilliseconds);
            _dataReceiveTimer.Elapsed += OnTimeoutAlarm;
            // With AutoReset off, each Start arms exactly one Elapsed event.
            _dataReceiveTimer.AutoReset = false;
        }

        /// <summary>
        /// 引入计时器
        /// </summary>
        public void StartDataReceiveMonitor()
        {
            Console.WriteLine("函数启动，计时器已启动，等待数据...");
            is_running = true;
            // Arms the countdown for the first time; ResetTimer must then be called on every data
            // arrival to keep the alarm from firing.
            ResetTimer();
        }

        public void ResetTimer()
        {
            // Stop followed by Start restarts the countdown from the full interval instead of
            // continuing from where it was.
            _dataReceiveTimer?.Stop();
            _dataReceiveTimer?.Start();
        }

        /// <summary>
        /// 计时器委托，当时间参数范围时会触发通信掉线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnTimeoutAlarm(object sender, ElapsedEventArgs e)
        {
            // Elapsed runs on a thread-pool thread, which is why the control calls below go
            // through FuncControls to reach the UI thread.
            BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            is_running = false;
            MyProject mp = CommonField.cf.MyProject;
            // 根据当前登录界面模式执行自动断连操作
            if(mp.ConnType == "COM")
            {
                // In COM mode the steps run in order, spaced 50 ms apart: click the control panel
                // button, switch the communication tab to index 1, then click the connect button
                // on formComNew.
                FuncControls.ButtonPerformClick(CommonField.cf.MainForm.uiSymbolButton_control_panel);
                await Task.Delay(50);
                FuncControls.SetTabIndex(CommonField.cf.form_communication.tabControl, 1);
                await Task.Delay(50);
                FuncControls.ButtonPerformClick(CommonField.cf.formComNew.uiSymbolButton_connect);
            }
            // The timeout message is shown whatever the connection type, using the texts from the
            // language object.
            CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("connect_timeout_1"), bsl.GetProperty("connect_timeout_2"));
            // The timer is released only after the disconnect steps and the message call have
            // returned.
            _dataReceiveTimer.Dispose();
        }

        /// <summary>
        /// 停止监测器
        /// </summary>
        public void StopMonitor()
        {
            // Stop halts a pending countdown without releasing the timer; StartDataReceiveMonitor
            // or ResetTimer starts it again.
            _dataReceiveTimer.Stop();
            Console.WriteLine("🛑 计时器已停止");
        }
    }
}
