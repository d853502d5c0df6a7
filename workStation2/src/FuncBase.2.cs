/*
 * Provides the shared helper routines that the rest of the program reaches through
 * CommonField.AppState.funcBase. Nearly every method reads or changes global state in
 * CommonField.AppState: the current MyProject, the function-code dictionaries keyed by device
 * type, the user's language and company settings, and the main forms. Device values live in
 * per-project caches, which GetDeviceAddressValue and SetDeviceAddressValue address by device
 * family. The number converters (CalculateDot, DecConvertHex, CalculateNegative and their
 * inverses) turn cached register text into display text and turn user input back into register
 * values. Projects are loaded from folders under IProject, and their codes and focus lists feed
 * the tree, the monitor table and the list views. CSV export and import move parameter values
 * between files and the device command queue, and a bulk write is followed by a progress bar whose
 * end clears the queued commands and refreshes the function-area grid from the cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using BrightIdeasSoftware;
using IniParser;
using IniParser.Model;
using Sunny.UI;
using workStation2.Base;
using workStation2.CommonMember;
using workStation2.Company;
using workStation2.Language;
using workStation2.Properties;

namespace workStation2
{
    public class FuncBase
    {
        /// <summary>
        /// Threading timer that TimerCallback disposes once the bar it watches has finished, so the
        /// field must hold the timer whose state object that callback receives.
        /// </summary>
        private System.Threading.Timer timer;
        private System.Threading.Timer timer_close_self;
        /// <summary>
        /// Remembers each function code's address from before ServoAddressOffset rewrites it. The
        /// key is the device type, a '|' and the code, so the same code in two device types keeps
        /// two separate bases. It lives as long as this FuncBase instance.
        /// </summary>
        private Dictionary<string, string> servo_base_address = new Dictionary<string, string>();

        // ------------------------------ 全局方法 ------------------------------
        // ---------功能码相关

        /// <summary>
        /// 根据选择分区返回对应的功能码列表
        /// </summary>
        /// <param name="func_area"></param>
        /// <returns></returns>
        public List<string> GetFuncAddress(string func_area, MyProject mp)
        {
            // Walks every code in the current device type's dictionary and keeps the register
            // address of each code that passes three tests: the area part (text before the first
            // '.') contains func_area, the name is not the reserved marker, and the code is not
            // password protected. Matching uses Contains, so 'P1' also matches a code in area
            // 'P10'. The result follows the dictionary's enumeration order and is empty when
            // nothing matches.
            var result = new List<string>();
            var address = "";
            foreach (var node in CommonField.AppState.dict_func_node_object[mp.DeviceType].Keys)
            {
                var fc = CommonField.AppState.dict_func_node_object[mp.DeviceType][node];
                if (node.Split('.')[0].Contains(func_area) &&
                    fc.name!="保留" &&
                    !FuncCodeIsProtected(mp,node))
                {
                    address = fc.address;
                    result.Add(address);
                }
            }
            return result;
        }

        /// <summary>
        /// 当前分区是否被保护
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_area"></param>
        /// <returns></returns>
        public bool FuncAreaIsProtected(MyProject mp, string func_area)
        {
            // True only when the user's company has protection switched on and its list for this
            // device type contains func_area exactly. The list is indexed by device type without a
            // ContainsKey check, so while protection is on the device type needs an entry or a
            // KeyNotFoundException is thrown. With protection off, the && stops before that
            // lookup.
            var device_company = CommonField.AppState.User.company_object;
            if (device_company.enable_password_protected &&
                device_company.password_protected_func_area[mp.DeviceType].Contains(func_area))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 当前功能码是否被保护
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_code"></param>
        /// <returns></returns>
        public bool FuncCodeIsProtected(MyProject mp, string func_code)
        {
            // Same rule as FuncAreaIsProtected, but checked against the company's per-device list
            // of single codes such as 'P1.05'. The list must use the same spelling as the
            // dictionary keys, because GetFuncAddress and ImportCSV pass those keys in.
            var device_company = CommonField.AppState.User.company_object;
            if (device_company.enable_password_protected &&
                device_company.password_protected_func_code[mp.DeviceType]
                    .Contains(func_code))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 删除换行,回车,制表符,如果flag_remove_space为true,则删除空格
        /// </summary>
        /// <param name="str"></param>
        /// <param name="flag_remove_space"></param>
        /// <returns></returns>
        public string PurifyString(string str,bool flag_remove_space=false)
        {
            // Each pass removes every occurrence of one character, in the order newline, carriage
            // return, tab, so the loop ends after at most four passes. Spaces are removed only in
            // the last pass and only when flag_remove_space is set. Example: 'a\r\n b' becomes 'a
            // b', or 'ab' with the flag. A null string throws on the first Contains.
            var result = str;
            while (true)
            {
                if (result.Contains("\n"))
                {
                    result = result.Replace("\n", "");
                }
                else if (result.Contains("\r"))
                {
                    result = result.Replace("\r", "");
                }
                else if (result.Contains("\t"))
                {
                    result = result.Replace("\t", "");
                }
                else
                {
                    if (flag_remove_space && result.Contains(" "))
                        result = result.Replace(" ", "");
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// 当前功能码的取值是否被保护
        /// 若要实现取值的密码保护,则要求value是int型
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_code"></param>
        /// <returns></returns>
        public bool FuncCodeValueIsProtected(MyProject mp, string func_code,string value)
        {
            // Value protection works per device type and per code: for each protected code the
            // company keeps a collection of integer values that may not be written.
            var device_company = CommonField.AppState.User.company_object;
            var enable_password_protected = device_company.enable_password_protected;
            // With protection off nothing is protected, and a code that is absent from the
            // per-device value table is never protected.
            if(enable_password_protected==false) return false;
            var code_in_dict = device_company.password_protected_func_code_value[mp.DeviceType]
                .ContainsKey(func_code);
            if(code_in_dict==false) return false;
            // 将value转为int
            var temp_int = -1;
            // A value that is not a whole number, for example '1.5' or text, leaves temp_int at -1
            // and is reported as protected, so only integers can pass this check for a listed
            // code. The text '-1' takes the same path.
            temp_int = int.TryParse(value, out temp_int) ? temp_int : -1;
            if(temp_int==-1) return true;
            // At this point the value is known to parse, so int.Parse cannot throw. The result is
            // true only when that integer is in the code's protected collection: with {0, 3}, '3'
            // is blocked and '2' passes.
            var code_value_in_dict=enable_password_protected &&code_in_dict &&
               device_company.password_protected_func_code_value[mp.DeviceType][func_code].Contains(int.Parse(value));
            if(device_company.enable_password_protected && code_value_in_dict ) return true;
            return false;
        }

        /// <summary>
        /// 获取地址的具体值
        /// 2025年6月24日18点20分 新增设备类型为BLDC时，使用站号
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        public string GetDeviceAddressValue(MyProject mp, string address, string func_name = "", bool result_is_hex = false)
        {
            try
            {
                // The cache is chosen by device family. T800 projects store values per axis
                // number, BLDC projects per station and AGV projects per CAN data id, each in
                // SpecialDictAddressValue; all other devices use the flat DictAddressValue.
                // SetDeviceAddressValue picks the slot by the same rule, so the two must stay in
                // step. Cached values are decimal text, and a miss returns '0' instead of
                // throwing.
                if (mp.IsT800)
                {
                    if (mp.SpecialDictAddressValue.ContainsKey(mp.T800Axis) &&
                        mp.SpecialDictAddressValue[mp.T800Axis].ContainsKey(address))
                    {
                        var result = mp.SpecialDictAddressValue[mp.T800Axis][address];
                        CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 读取地址 {address} 获取10进制值 {result}",3);
                        // With result_is_hex the decimal text is converted by DecConvertHex at its
                        // default width of four digits, e.g. '255' becomes '00FF'.
                        if (result_is_hex) result = DecConvertHex(result);
                        return result;
                    }
                    else
                    {
                        CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 读取地址 {address} 出错了,返回0",3);
                        return "0";
                    }
                }
                else if (mp.IsBLDC)
                {
                    // The station text is parsed as a decimal int and falls back to 1 when it does
                    // not parse, so such a project reads from station slot 1.
                    var temp = int.TryParse(mp.Station, out var station) ? station : 1;
                    if (mp.SpecialDictAddressValue.ContainsKey(temp) &&
                        mp.SpecialDictAddressValue[temp].ContainsKey(address))
                    {
                        var result = mp.SpecialDictAddressValue[temp][address];
                        CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 读取地址 {address} 获取10进制值 {result}",3);
                        if (result_is_hex) result = DecConvertHex(result);
                        return result;
                    }
                    else
                    {
                        CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 读取地址 {address} 出错了,返回0",3);
                        return "0";
                    }
                }else if (mp.IsAgv)
                {
                    // For AGV devices the project's CAN data id is the slot key.
                    var temp = (int)mp.object_CAN?.data_id;
                    if (mp.SpecialDictAddressValue.ContainsKey(temp) &&
                        mp.SpecialDictAddressValue[temp].ContainsKey(address))
                    {
                        var result = mp.SpecialDictAddressValue[temp][address];
                        CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 读取地址 {address} 获取10进制值 {result}",3);
                        if (result_is_hex) result = DecConvertHex(result);
                        return result;
                    }
                    else
                    {
                        CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 读取地址 {address} 出错了,返回0",3);
                        return "0";
                    }
                }
                else
                {
                    // Other device families keep one flat address-to-value dictionary per project.
                    if (mp.DictAddressValue.ContainsKey(address))
                    {
                        var result = mp.DictAddressValue[address];
                        CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 读取地址 {address} 获取10进制值 {result}",3);
                        if (result_is_hex) result = DecConvertHex(result);
                        return result;
                    }
                    else
                    {
                        CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 读取地址 {address} 出错了,返回0",3);
                        return "0";
                    }
                }
            }
            catch
            {
                // Any exception in the lookups is logged and turned into '0', so callers always
                // receive text they can parse.
                CommonField.AppState.funcBase.SetRunningLog($"GetDeviceAddressValue 出错了,返回0",3);
                return "0";
            }

        }

        /// <summary>
        /// 设置节点地址值(主要为了备份界面的特殊性)
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="address"></param>
        /// <param name="value"></param>
        public void SetDeviceAddressValue(MyProject mp, string address, string value)
        {
            try
            {
                // Writes into the same slot that GetDeviceAddressValue reads from. The per-axis,
                // per-station or per-CAN-id inner dictionary is created the first time its slot is
                // used, and an existing value at the address is overwritten.
                if (mp.IsT800)
                {
                    if (!mp.SpecialDictAddressValue.ContainsKey(mp.T800Axis))
                        mp.SpecialDictAddressValue[mp.T800Axis] = new Dictionary<string, string>();
                    mp.SpecialDictAddressValue[mp.T800Axis][address] = value;
                    CommonField.AppState.funcBase.SetRunningLog($"SetDeviceAddressValue 往{mp.DeviceType} {address} 写入 {value}",3);
                }else if (mp.IsBLDC)
                {
                    // A station that does not parse is stored in slot 1, which matches the read
                    // side.
                    var temp = int.TryParse(mp.Station, out var station) ? station : 1;
                    if (!mp.SpecialDictAddressValue.ContainsKey(temp))
                        mp.SpecialDictAddressValue[temp] = new Dictionary<string, string>();
                    mp.SpecialDictAddressValue[temp][address] = value;
                    CommonField.AppState.funcBase.SetRunningLog($"SetDeviceAddressValue 往{mp.DeviceType} {address} 写入 {value}",3);
                }else if (mp.IsAgv)
                {
                    var temp = (int)mp.object_CAN.data_id;
                    if (!mp.SpecialDictAddressValue.ContainsKey(temp))
                        mp.SpecialDictAddressValue[temp] = new Dictionary<string, string>();
                    mp.SpecialDictAddressValue[temp][address] = value;
                    CommonField.AppState.funcBase.SetRunningLog($"SetDeviceAddressValue 往{mp.DeviceType} {address} 写入 {value}",3);
                }
                else
                {
                    mp.DictAddressValue[address] = value;
                    CommonField.AppState.funcBase.SetRunningLog($"SetDeviceAddressValue 往{mp.DeviceType} {address} 写入 {value}",3);
                }
            }
            catch
            {
                // A failure is only logged; the caller is not told that the value was not stored.
                CommonField.AppState.funcBase.SetRunningLog($"SetDeviceAddressValue 往{mp.DeviceType} {address} 写入 {value} 失败",3);
            }

        }
        /// <summary>
        /// 以树节点或级联菜单的方式添加设备
        /// </summary>
        /// <param name="node"></param>
        public void SelectDevice(TreeNode node)
        {
            // The selection form marks the current entry before it opens. The child nodes are
            // rebuilt only on OK, using the device type read from the current MyProject after the
            // dialog closes.
            CommonField.AppState.form_select_dev.SelectCurrent();
            if (CommonField.AppState.form_select_dev.ShowDialog() == DialogResult.OK)
            {
                var dev_type = CommonField.AppState.MyProject.DeviceType;
                AddChildNode(node, dev_type);
            }
        }

        /// <summary>
        /// 返回零级的MyProject
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public MyProject GetLevel0Project(TreeNode node)
        {
            // Climbs Parent links until it reaches the root (Level 0) and uses the root's text as
            // the project key. A root whose text is not a loaded project name makes the dictionary
            // indexer throw.
            while (node.Level != 0)
            {
                node = node.Parent;
            }

            return CommonField.AppState.dict_my_project[node.Text];
        }

        /// <summary>
        /// 获取零级设备的name
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public string GetLevel0ProjectName(TreeNode node)
        {
            // Same climb as GetLevel0Project but returns only the root's text, so it also works
            // for a project that is not in dict_my_project.
            while (node.Level != 0)
            {
                node = node.Parent;
            }

            return node.Text;
        }

        /// <summary>
        /// 设置写入物理条件
        /// </summary>
        /// <param name="property"></param>
        public string[] SetWriteProperty(int property)
        {
            // Returns two labels in the current language: an access mode and, for some values, a
            // parameter category. 0, 2, 4 and 8 give the read-write label; 1, 3, 5 and 9 give the
            // stop-write label. 2 and 3 add the factory calibration label, 4 and 5 the study
            // label, 8 and 9 the power-determined label. 16 gives write-only and 32 read-only. Any
            // other value, such as 6, returns two empty strings.
            var property_text = "";
            var property_text2 = "";
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];

            // 2024年6月24日16点02分 根据具体的值,获取对应的属性
            switch (property)
            {
                case 0:
                    property_text = lang.GetProperty("radio_button_read_write1");
                    break;
                case 1:
                    property_text = lang.GetProperty("radio_button_stop_write");
                    break;
                case 2:
                    property_text = lang.GetProperty("radio_button_read_write1");
                    property_text2 = lang.GetProperty("factory_calibration_param");
                    break;
                case 3:
                    property_text = lang.GetProperty("radio_button_stop_write");
                    property_text2 = lang.GetProperty("factory_calibration_param");
                    break;
                case 4:
                    property_text = lang.GetProperty("radio_button_read_write1");
                    property_text2 = lang.GetProperty("study_param");
                    break;
                case 5:
                    property_text = lang.GetProperty("radio_button_stop_write");
                    property_text2 = lang.GetProperty("study_param");
                    break;
                case 8:
                    property_text = lang.GetProperty("radio_button_read_write1");
                    property_text2 = lang.GetProperty("power_determined_param");
                    break;
                case 9:
                    property_text = lang.GetProperty("radio_button_stop_write");
                    property_text2 = lang.GetProperty("power_determined_param");
                    break;
                case 16:
                    property_text = lang.GetProperty("radio_button_write_only");
                    break;
                case 32:
                    property_text = lang.GetProperty("radio_button_read_only");
                    break;
            }

            return new string[] { property_text, property_text2 };
        }

        /// <summary>
        /// 是否为T800桥机
        /// </summary>
        /// <returns></returns>
        public bool IsT800()
        {
            // These family checks compare the global DeviceGroup text exactly, so they describe
            // the whole session rather than a single project.
            var result = CommonField.AppState.DeviceGroup == "MULTI" ? true : false;
            return result;
        }

        /// <summary>
        /// 是否为整流器
        /// </summary>
        /// <param name="device_type"></param>
        /// <returns></returns>
        public bool IsRectifier(string device_type)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // Matches by substring against the localized word for rectification, so the answer
            // depends on the device type text being in the same language as the current user
            // setting.
            var result = device_type.Contains(lang.GetProperty("rectification")) ? true : false;
            return result;
        }

        /// <summary>
        /// 是否为BLDC
        /// </summary>
        /// <returns></returns>
        public bool IsBLDC()
        {
            var result = CommonField.AppState.DeviceGroup == "BLDC" ? true : false;
            return result;

        }
        /// <summary>
        /// 是否为AGV
        /// </summary>
        /// <returns></returns>
        public bool IsAgv()
        {
            var result = CommonField.AppState.DeviceGroup == "AGV" ? true : false;
            return result;
        }
        /// <summary>
        /// 是否为VSMJ
        /// </summary>
        /// <param name="device_type"></param>
        /// <returns></returns>
        public bool IsVsmj(string device_type)
        {
            // Exact, case-sensitive comparison with the device type text.
            var result = device_type=="VSMJ" ? true : false;
            return result;
        }

        /// <summary>
        /// 添加运行时日志
        /// </summary>
        /// <param name="log"></param>
        public void SetRunningLog(string log,int mode=0,bool print_console=true)
        {
            // Nothing is logged while the debug form is null, not even to the console. Modes 0 to
            // 3 are filtered by the send, receive, main-operation and other check boxes in that
            // order; any other mode always passes the filter.
            if (CommonField.AppState.form_debug != null)
            {
                if (!CommonField.AppState.form_debug.checkBox_show_send.Checked && mode == 0)
                    return;
                if (!CommonField.AppState.form_debug.checkBox_show_receive.Checked && mode == 1)
                    return;
                if (!CommonField.AppState.form_debug.checkBox_show_main_operation.Checked && mode == 2)
                    return;
                if (!CommonField.AppState.form_debug.checkBox_show_other.Checked && mode == 3)
                    return;
                CommonField.AppState.form_debug.Add_info(log);
            }

            // Console output needs both the print_console argument and the console check box, and
            // messages already filtered out above never reach this line.
            if (print_console && CommonField.AppState.form_debug != null && CommonField.AppState.form_debug.checkBox_show_console.Checked) Console.WriteLine(log);
        }

        /// <summary>
        /// 打印类成员
        /// </summary>
        /// <param name="obj"></param>
        public void DumpProperties(object obj)
        {
            // Prints each public instance property through reflection. A getter that throws, or
            // one that needs index arguments, is reported on its own line instead of stopping the
            // dump.
            if (obj == null)
                throw new ArgumentNullException(nameof(obj));

            Type type = obj.GetType();
            // 获取所有公共属性
            var properties = type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

            Console.WriteLine($"Properties of {type.Name}:");
            foreach (var property in properties)
            {
                try
                {
                    // 获取属性的值
                    var value = property.GetValue(obj);
                    Console.WriteLine($"{property.Name}: {value}");
                }
                catch (Exception ex)
                {
                    // 处理获取属性值时可能出现的异常（例如属性没有 get 访问器）
                    Console.WriteLine($"{property.Name}: Error accessing value - {ex.Message}");
                }
            }
        }

        /// <summary>
        /// 串口连接错误
        /// </summary>
        public void ComConnectError()
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // Shows a localized notice that the serial connection dropped; it only informs the
            // user and does not close or reopen any port.
            Console.WriteLine("ComConnectError 串口断开");
            ShowMessageBox(lang.GetProperty("message_title_info"), lang.GetProperty("messageBox_info_18"));
        }

        /// <summary>
        /// Rs485 串口连接错误
        /// </summary>
        public void ComConnectError2()
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // Same notice with the RS485 message text. It reads the current project's SerialPort
            // first, so that object must not be null here.
            MyProject mp = CommonField.AppState.MyProject;
            var com_name = mp.SerialPort.PortName;
            Console.WriteLine("ComConnectError2 串口断开");
            ShowMessageBox(lang.GetProperty("message_title_info"), lang.GetProperty("messageBox_info_52"));
        }

        /// <summary>
        /// 比较新旧功能码,将不同的属性同步到旧功能码
        /// </summary>
        /// <param name="new_fc"></param>
        /// <param name="old_fc"></param>
        /// <param name="flag_write">写入功能码</param>
        public void CheckFuncCodeEqual(FunctionCodeSet.FunCode new_fc, FunctionCodeSet.FunCode old_fc, bool flag_write = false)
        {
            var mp = CommonField.AppState.MyProject;
            // The history key is looked up from old_fc's address before any field is copied. Even
            // when the address changes below, the history is therefore filed under the code that
            // belonged to the old address. An unknown old address throws KeyNotFoundException
            // before anything is changed.
            var key = CommonField.AppState.dict_func_address[mp.DeviceType][old_fc.address];
            // Each entry is [field name, new value, old value], the argument order that
            // ModifyMyProjectModifyHistory expects after the key.
            var list_inequality = new List<List<string>>();
            // Sixteen fields are compared one by one, and each differing field is copied into
            // old_fc. After the call old_fc equals new_fc on all of them, whether or not
            // flag_write is set.
            if (new_fc.default_value != old_fc.default_value)
            {
                Console.WriteLine("CheckFuncCodeEqual 111");
                list_inequality.Add(new List<string>()
                    { "default_value", new_fc.default_value, old_fc.default_value });
                old_fc.default_value = new_fc.default_value;
            }

            if (new_fc.max_value != old_fc.max_value)
            {
                list_inequality.Add(new List<string>() { "max_value", new_fc.max_value, old_fc.max_value });
                old_fc.max_value = new_fc.max_value;
            }

            if (new_fc.min_value != old_fc.min_value)
            {
                list_inequality.Add(new List<string>() { "min_value", new_fc.min_value, old_fc.min_value });
                old_fc.min_value = new_fc.min_value;
            }

            if (new_fc.address != old_fc.address)
            {
                list_inequality.Add(new List<string>() { "address", new_fc.address, old_fc.address });
                old_fc.address = new_fc.address;
            }

            if (new_fc.name != old_fc.name)
            {
                list_inequality.Add(new List<string>() { "name", new_fc.name, old_fc.name });
                old_fc.name = new_fc.name;
            }

            if (new_fc.version != old_fc.version)
            {
                list_inequality.Add(new List<string>() { "version", new_fc.version, old_fc.version });
                old_fc.version = new_fc.version;
            }

            if (new_fc.detail_desc != old_fc.detail_desc)
            {
                list_inequality.Add(new List<string>() { "detail_desc", new_fc.detail_desc, old_fc.detail_desc });
                old_fc.detail_desc = new_fc.detail_desc;
            }

            if (new_fc.unit != old_fc.unit)
            {
                list_inequality.Add(new List<string>() { "unit", new_fc.unit, old_fc.unit });
                old_fc.unit = new_fc.unit;
            }

            if (new_fc.language != old_fc.language)
            {
                list_inequality.Add(new List<string>() { "language", new_fc.language, old_fc.language });
                old_fc.language = new_fc.language;
            }

            if (new_fc.device_type != old_fc.device_type)
            {
                list_inequality.Add(new List<string>() { "device_type", new_fc.device_type, old_fc.device_type });
                old_fc.device_type = new_fc.device_type;
            }

            if (new_fc.type != old_fc.type)
            {
                list_inequality.Add(new List<string>() { "type", new_fc.type, old_fc.type });
                old_fc.type = new_fc.type;
            }

            if (new_fc.write_property_desc != old_fc.write_property_desc)
            {
                list_inequality.Add(new List<string>()
                    { "write_property_desc", new_fc.write_property_desc, old_fc.write_property_desc });
                old_fc.write_property_desc = new_fc.write_property_desc;
            }

            // Non-string fields are turned into text so the history stores them like the others; a
            // dot_position change from 1 to 2 records '2' and '1'.
            if (new_fc.negative != old_fc.negative)
            {
                list_inequality.Add(new List<string>()
                    { "negative", new_fc.negative.ToString(), old_fc.negative.ToString() });
                old_fc.negative = new_fc.negative;
            }

            if (new_fc.length != old_fc.length)
            {
                list_inequality.Add(new List<string>()
                    { "length", new_fc.length.ToString(), old_fc.length.ToString() });
                old_fc.length = new_fc.length;
            }

            if (new_fc.dot_position != old_fc.dot_position)
            {
                list_inequality.Add(new List<string>()
                    { "dot_position", new_fc.dot_position.ToString(), old_fc.dot_position.ToString() });
                old_fc.dot_position = new_fc.dot_position;
            }

            if (new_fc.write_property != old_fc.write_property)
            {
                list_inequality.Add(new List<string>()
                    { "write_property", new_fc.write_property.ToString(), old_fc.write_property.ToString() });
                old_fc.write_property = new_fc.write_property;
            }

            // Only with flag_write is each difference written to the project's history and
            // database, one record per field. Two changed fields give two records under the same
            // key, and both count toward the code's change count.
            if (flag_write)
            {
                foreach (var item in list_inequality)
                {
                    CommonField.AppState.funcBase.ModifyMyProjectModifyHistory(mp, key, item[0], item[1], item[2]);
                }
            }
        }


        // ---------示波器相关
        /// <summary>
        /// 添加示波器参数
        /// </summary>
        /// <param name="dev_type"></param>
        /// <param name="func_code"></param>
        /// <param name="name"></param>
        public void AddOscilloscope(string dev_type, string func_code, string name)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // A positive row count from the SQL manager means the parameter was stored. The
            // parameter list is then reloaded, with the same fixed second argument that
            // DeleteOscilloscope uses, and the settings form is refreshed before the confirmation
            // appears.
            var mp = CommonField.AppState.MyProject;
            var result = CommonField.AppState.sql_manager.AddOscilloscopeParameter(dev_type, func_code, name);
            if (result > 0)
            {
                CommonField.AppState.sql_manager.GetOscilloscopeParameter(dev_type, "Z2000");
                mp.Form_os_Setting.IniItem();
                ShowMessageBox(lang.GetProperty("message_title_info"), lang.GetProperty("messageBox_info_42"));
            }
            else
            {
                ShowMessageBox(lang.GetProperty("message_title_error"), lang.GetProperty("messageBox_info_43"));
            }
        }

        /// <summary>
        /// 删除示波器参数
        /// </summary>
        /// <param name="dev_type"></param>
        /// <param name="func_code"></param>
        public void DeleteOscilloscope(string dev_type, string func_code,bool show_messagebox=true)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // Mirrors AddOscilloscope. show_messagebox suppresses only the success message; the
            // failure message is always shown.
            var mp = CommonField.AppState.MyProject;
            var result = CommonField.AppState.sql_manager.DeleteOscilloscopeParameter(dev_type, func_code);
            if (result > 0)
            {
                CommonField.AppState.sql_manager.GetOscilloscopeParameter(dev_type, "Z2000");
                mp.Form_os_Setting.IniItem();
                if(show_messagebox) ShowMessageBox(lang.GetProperty("message_title_info"), lang.GetProperty("messageBox_info_44"));
            }
            else
            {
                ShowMessageBox(lang.GetProperty("message_title_error"), lang.GetProperty("messageBox_info_45"));
            }
        }


        // ---------设备信息ob
        // 2024年3月29日00点46分 从CommonField移到FuncBase中,以便重新加载设备字典参数,解决上位机打开后部分设备参数无法显示的bug
        /// <summary>
        /// 根据当前用户公司,返回该公司所具备的设备名列表
        /// </summary>
        /// <returns></returns>
        public string[] GetDisplayDevice(string current_device)
        {
            // For one fixed company value, only the given device is returned. Otherwise the
            // company's map is searched in reverse and every key whose value equals current_device
            // is returned: a map {X→A, Y→A, Z→B} with 'A' gives [X, Y]. An unknown company or an
            // unmapped device gives an empty array.
            var company = CommonField.AppState.User.company;
            var result = new List<string>();
            if (company =="PELRETO")
                return new string[] { current_device };
            if (CommonField.AppState.dict_company_device.ContainsKey(company) &&
                CommonField.AppState.dict_company_device[company].Values.Contains(current_device))
            {
                foreach (var key in CommonField.AppState.dict_company_device[company].Keys)
                {
                    if (CommonField.AppState.dict_company_device[company][key] == current_device)
                    {
                        result.Add(key);
                    }
                }

                return result.ToArray();
            }

            return new string[] { };
        }

        /// <summary>
        /// 获取指定设备的自学习参数
        /// </summary>
        /// <returns></returns>
        public string[] GetDeviceSelfLearningParameters(string device_type)
        {
            // Collects the values of the device type's self-learning map in enumeration order; an
            // unknown device type gives an empty array.
            var result = new List<string>();
            if (CommonField.SLC.dict_self_learn.ContainsKey(device_type))
            {
                foreach (var item in CommonField.SLC.dict_self_learn[device_type])
                {
                    result.Add(item.Value);
                }
            }

            return result.ToArray();
        }
        /// <summary>
        /// 判断字符串中是否包含特殊字符(允许豁免特殊字符或汉字)
        /// </summary>
        /// <param name="originalStr">原始字符串</param>
        /// <param name="exemptSpecialChars">豁免特殊字符（可选参数）</param>
        /// <returns>true为有效，false为含非法特殊字符</returns>
        public bool CheckSpecialCharacters(string originalStr, string exemptSpecialChars = "")
        {
            // Returns true for valid text. It returns false at the first character that is in the
            // set below and not in exemptSpecialChars. Letters, digits, CJK characters and the
            // plain space are never in the set. Example: 'ab_1' gives false, and the same text
            // with exemption '_' gives true. Null or empty text gives true.
            if (string.IsNullOrEmpty(originalStr))
                return true;
            // A null exemption list is treated as empty.
            string specialChars = exemptSpecialChars ?? "";
            // 特殊符号集（可维护）
            var specialCharacters = new HashSet<char>
            {
                '!', '\"', '#', '$', '%', '&', '\'', '(', ')', '*', '+', ',', '-', '.',
                '/', ':', ';', '<', '=', '>', '?', '@', '[', '\\', ']', '^', '_', '`',
                '{', '|', '}', '~', '，', '。', '！', '？', '；', '：', '“', '”', '‘', '’',
                '（', '）', '【', '】', '￥', '…', '—', '、', '·', '《', '》', '〈', '〉',
                '「', '」', '§', '¶', '©', '®', '™', '¥', '€', '£', '¢', '¤', '¦', '¬', '¯', '˘',
                '˙', '˚', '¸', '˛', 'ˇ', 'ˆ', '˜', '˝', '¡', '¿', '‡', '†', '•', '‰', '‱',
                '\t', '\n', '\r', '\b',  '\f' // 换页符
            };
            // 检查字符串中的每个字符
            foreach (char c in originalStr)
            {
                // 如果是特殊字符
                if (specialCharacters.Contains(c))
                {
                    // 并且这个字符不在豁免数组中
                    if (!specialChars.Contains(c))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 十进制转化为十六进制
        /// </summary>
        /// <param name="dec"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public string DecConvertHex(string dec, int length = 4)
        {
            // Formats a decimal string as uppercase hex padded to at least length digits: '255'
            // gives '00FF', and '70000' gives '11170', which is longer than four digits.
            try
            {
                // A leading minus is removed and only the magnitude is formatted, so '-10' gives
                // '000A'; CalculateRealInputValue applies the two's-complement step before calling
                // this. An empty or null input throws on dec[0] and ends in the catch.
                if (dec[0] == '-')
                {
                    dec = dec.Substring(1);
                    var temp22 = long.Parse(dec);
                    return temp22.ToString($"X{length}");
                }

                // Text that is not a whole number becomes 0, so 'abc' or '1.5' gives '0000'.
                var temp = long.TryParse(dec, out var parsed) ? parsed : 0;
                return temp.ToString($"X{length}");
            }
            catch
            {
                // Any exception yields length zeros, e.g. '0000' for the default width.
                return "".PadLeft(length, '0');
            }
        }

        /// <summary>
        /// 十六进制转十进制
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public string HexConvertDec(string hex)
        {
            try
            {
                // Reads hex digits without a '0x' prefix: '00FF' gives '255', and 'FFFFFFFF' gives
                // '4294967295' because the result is a long. Invalid input gives '0'.
                var result1 = long.Parse(hex, System.Globalization.NumberStyles.HexNumber);
                return result1.ToString();
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// 十进制转二进制,不够补全0
        /// </summary>
        /// <param name="value"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        static string DecToBin(long value, int length)
        {
            // Convert.ToString(value, 2) gives the shortest binary form, which for a negative
            // number is its 64-bit two's complement. The result is then cut to its last length
            // bits or left-padded with zeros. With length 8: 5 gives '00000101', 300 gives
            // '00101100' and -1 gives '11111111'.
            string binary = Convert.ToString(value, 2); // 转为二进制
            if (binary.Length > length)
            {
                binary = binary.Substring(binary.Length - length); // 只截取指定长度的部分
            }
            else
            {
                binary = binary.PadLeft(length, '0'); // 不足部分补0
            }

            return binary;
        }

        /// <summary>
        /// 根据小数点位数和一组值计算实际值
        /// </summary>
        /// <param name="iV"></param>
        /// <param name="iDot"></param>
        /// <returns></returns>
        public string CalculateDot(long? iV, int iDot)
        {
            // Turns a raw register value into display text, and iDot picks the format. 0 to 5 are
            // decimal places, 6 multiplies by ten, 7 to 18 give binary of that width, 19 to 79
            // give a signed 16-bit value with iDot-20 places, 80 to 88 give hex, and 89 upward
            // give iDot-90 places. A null value returns the fixed text '17999'.
            if (iV==null)
                return "17999";
            if (iDot > 5)
            {
                // 6555 0000 代表一个 16位2进制数的编码
                // 6666 0000 代表一个 16位16进制数的编码
                // 6777 代表一个 32位2进制数的编码
                // 6888 代表一个 32位16进制数的编码
                if (iDot < 80)
                {
                    // iDot 6 turns 123 into '1230'. From 7 to 18, DecToBin uses iDot as the bit
                    // width, so 5 with iDot 8 gives '00000101'.
                    if (iDot == 6)
                    {
                        return (iV * 10).ToString();
                    }
                    else if (iDot < 19)
                    {
                        // 6555 0000
                        return (DecToBin((long)iV, iDot));
                    }
                    else
                    {
                        // 6666 0000
                        var temp = iV > 32768 ? iV.Value - 65536 : iV.Value;
                        // Values above 32768 are read as negative 16-bit numbers before scaling.
                        // iV 65526 with iDot 21 becomes -10, is divided by 10 and is printed with
                        // one place as '-1.0'. iV 1234 with iDot 22 gives '12.34'.
                        var result = temp / Math.Pow(10, iDot - 20);
                        return result.ToString($"F{iDot - 20}");
                    }
                }
                else
                {
                    // 6777 0000
                    if (iDot < 89)
                    {
                        // The raw value is printed as uppercase hex without padding, e.g. 255
                        // gives 'FF'.
                        var temp = (long)iV;
                        return temp.ToString("X");
                    }
                    else
                    {
                        // 6888 0000
                        return (iV.Value / Math.Pow(10, iDot - 90)).ToString($"F{iDot - 90}");
                    }
                }
            }

            // Default range: 1234 with iDot 2 gives '12.34', and with iDot 0 gives '1234'.
            return (iV.Value / Math.Pow(10, iDot)).ToString($"F{iDot}");
        }

        /// <summary>
        /// 将浮点数乘以10的幂值后,一定概率丢失精度,该方法用于计算发送值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="dot"></param>
        /// <returns></returns>
        public int CalculateFloatToInt(float value, int dot)
        {
            // Rounds to dot decimal places, then scales by 10^dot and truncates to int. 12.5 with
            // dot 2 gives 1250, and -1.5 with dot 1 gives -15.
            var result = (int)(Math.Round(value, dot) * Math.Pow(10, dot));
            return result;
        }

        /// <summary>
        /// 计算十六进制位数
        /// </summary>
        /// <param name="dec"></param>
        /// <returns></returns>
        public int CalculateHexLength(string dec)
        {
            // Counts the significant hex digits of a decimal string. '255' → '00FF' → 'FF' gives
            // 2, '4096' → '1000' gives 4, and '0' keeps a single '0' and gives 1.
            var hex = DecConvertHex(dec);
            var removeFrontZero = hex.TrimStart('0');
            removeFrontZero = string.IsNullOrEmpty(removeFrontZero) ? "0" : removeFrontZero;
            return removeFrontZero.Length;
        }

        /// <summary>
        /// 计算两个十六进制字符串的和
        /// </summary>
        /// <param name="hex1"></param>
        /// <param name="hex2"></param>
        /// <returns></returns>
        public string AddHexStrings(string hex1, string hex2)
        {
            // Both inputs pass through HexConvertDec, so an invalid one counts as 0. A sum up to
            // FFFF is returned as four digits and a larger one as eight: 'F100' plus '1' gives
            // 'F101', and 'FFFF' plus '1' gives '00010000'. DataGridViewValueUpdate uses this to
            // find the second register of a two-register code.
            var num1 = int.Parse(HexConvertDec(hex1));
            var num2 = int.Parse(HexConvertDec(hex2));
            var sum = num1 + num2;
            if (sum > 0XFFFF)
            {
                return DecConvertHex(sum.ToString(), 8);
            }
            else
            {
                return DecConvertHex(sum.ToString());
            }
        }
        /// <summary>
        /// 检查value是否在最小值与最大值之间
        /// </summary>
        /// <param name="func_code"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool CheckValueIsLegal(string func_code, string value)
        {
            // Compares the raw text value with the code's min and max as doubles, both ends
            // inclusive. A max that does not parse counts as 1e8 and a min as 0; with min '0' and
            // max 'abc', '5000' is legal and '-1' is not. The value itself uses double.Parse and
            // throws on non-numeric text, and an unknown code throws KeyNotFoundException.
            var mp = CommonField.AppState.MyProject;
            var fc = CommonField.AppState.dict_func_node_object[mp.DeviceType][func_code];
            var address = fc.address;

            var max_value =double.TryParse(fc.max_value, out var temp1) ? temp1 : 1e8;
            var min_value =double.TryParse(fc.min_value, out var temp2) ? temp2 : 0;
            var temp_value = double.Parse(value);
            CommonField.AppState.funcBase.SetRunningLog($"CheckValueIsLegal {func_code} {min_value} {value} {max_value}",2);
            if(min_value<= temp_value && temp_value <=max_value)
                return true;
            return false;
        }

        /// <summary>
        /// 根据地址取负数的数值
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string CalculateNegative(string value)
        {
            // Reads an unsigned value as signed, according to register width. 32768–65535 lose
            // 65536, so 65535 gives -1. 8388608–16777215 lose 16777216, and 2147483648–4294967295
            // lose 4294967296. Anything else, including text that is already negative, is returned
            // unchanged. Non-numeric text throws from long.Parse.
            var temp = long.Parse(value);
            if (32768 <= temp && temp <= 65535)
                return (temp - 65536).ToString();
            else if (8388608 <= temp && temp <= 16777215)
                return (temp - 16777216).ToString();
            else if (2147483648 <= temp && temp <= 4294967295)
                return (temp - 4294967296).ToString();
            return value;
        }

        /// <summary>
        /// 获取输入值的真实值
        /// </summary>
        /// <param name="input_value"></param>
        /// <returns></returns>
        public string CalculateRealInputValue(string input_value, int length = 4,bool is_hex=false)
        {
            // Reverse of CalculateNegative for input: a negative value has 16^length added, so -1
            // with length 4 becomes 65535, or 'FFFF' with is_hex. Non-negative values pass
            // through, so 100 gives '100', or '0064' with is_hex. Non-numeric text throws.
            var temp = long.Parse(input_value);
            if (temp < 0)
            {
                temp = temp + (long)Math.Pow(16, length);
            }

            if (is_hex)
                return DecConvertHex(temp.ToString(), length);
            return temp.ToString();
        }

        /// <summary>
        /// 判断该值是否可以为负数
        /// </summary>
        /// <param name="func_code"></param>
        /// <returns></returns>
        public bool CheckNegative(string func_code)
        {
            // Reads the negative flag of the code in the current device type's dictionary; an
            // unknown code gives false.
            var mp = CommonField.AppState.MyProject;
            if (CommonField.AppState.dict_func_node_object[mp.DeviceType].ContainsKey(func_code))
            {
                var result = CommonField.AppState.dict_func_node_object[mp.DeviceType][func_code].negative;
                return result;
            }

            return false;
        }


        /// <summary>
        /// 将地址转换成功能码
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public string AddressConvertFunctionCode(string address)
        {
            // Splits a hex address of at least four characters into its first two and next two
            // characters, and prints the low part in decimal with two digits. The high part
            // decides the code prefix for each device family. A shorter address makes Substring
            // throw.
            var mp = CommonField.AppState.MyProject;
            var DeviceType=mp.DeviceType;
            var func_code = "";

            var temp_address_high = address.Substring(0, 2);
            var temp_address_low = address.Substring(2, 2);

            // Device types containing 'US' keep the high text as it is: 'F10A' gives 'F1.10'.
            if (mp.DeviceType.Contains("US"))
            {
                var temp_address_low16 = HexConvertDec(temp_address_low).PadLeft(2,'0');
                func_code = temp_address_high + '.' + temp_address_low16;
            }else if (IsBLDC())
            {
                // BLDC: '010A' gives '01.10', and a leading '0' is replaced by 'P', which gives
                // 'P1.10'.
                var temp_address_low16 = HexConvertDec(temp_address_low).PadLeft(2,'0');
                func_code = temp_address_high + '.' + temp_address_low16;
                if (func_code[0] == '0')
                    func_code = "P" + func_code.Substring(1,func_code.Length-1);
            }
            else
            {
                var temp_address_low16 = HexConvertDec(temp_address_low).PadLeft(2,'0');
                // Other devices: a high part of '70' maps to D0, so '7003' gives 'D0.03'.
                // Otherwise a high part containing 'F' (tested first) or 'A' drops its first
                // character and gets the prefix 'P' or 'C': 'F10A' gives 'P1.10' and 'A20F' gives
                // 'C2.15'. Anything else is kept, so '0105' gives '01.05'.
                if (temp_address_high == "70")
                    func_code = "D0." + temp_address_low16;
                else if (temp_address_high.Contains("F"))
                {
                    func_code = "P" + temp_address_high.Substring(1) + '.' + temp_address_low16;
                }else if (temp_address_high.Contains("A"))
                {
                    func_code = "C" + temp_address_high.Substring(1) + '.' + temp_address_low16;
                }else
                {
                    func_code = temp_address_high + '.' + temp_address_low16;
                }
            }

            return func_code;
        }
        /// <summary>
        /// 判断是否为负数
        /// </summary>
        /// <param name="func_code"></param>
        /// <returns></returns>
        public bool GetNegative(string func_code)
        {
            // Parses the text as an int and reports whether it is below zero. Text that does not
            // parse, including a decimal such as '-1.5', counts as 0 and gives false.
            var func = int.TryParse(func_code, out var temp) ? temp : 0;
            var result= func < 0;
            return result;
        }

        /// <summary>
        /// 根据地址和数量计算最终的地址
        /// </summary>
        /// <param name="address"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public string CalculateAddress(string address, int number)
        {
            // Adds number to a hex address and returns at least four hex digits: 'F000' plus 3
            // gives 'F003', and '00FF' plus 1 gives '0100'. An invalid address counts as 0.
            var address_temp = int.Parse(HexConvertDec(address));
            address_temp += number;
            var result = DecConvertHex(address_temp.ToString());
            return result;
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string[] FileRead(string filePath)
        {
            try
            {
                // Reads the file as UTF-8 first. The ASCII read runs only when the first read
                // throws, and if the file is missing or locked the second read throws too and the
                // error reaches the caller.
                var result = File.ReadAllLines(filePath,System.Text.Encoding.UTF8);
                return result;
            }
            catch
            {
                var result = File.ReadAllLines(filePath,System.Text.Encoding.ASCII);
                return result;
            }
        }


        /// <summary>
        /// 导出CSV文件
        /// 2024年3月15日16点45分 修改导出,导出当前ini对应的全部参数
        /// 2025年2月14日21点22分 修改 将导出的值设置为string
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="filePath"></param>
        public void ExportCSV(DataGridView dataGridView, string filePath, List<string> list_func_area)
        {
            // Builds the whole CSV in memory and writes it in one step, so no file is written if
            // the loop throws. The header row uses localized labels for seven columns: code, name,
            // current value, decimal places, default, max and min.
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];

            var mp = CommonField.AppState.MyProject;

            try
            {
                var result = new StringBuilder();
                var csvColumnHeaders = new string[]
                {
                    lang.GetProperty("function_code"), lang.GetProperty("name"), lang.GetProperty("now_value"),
                    lang.GetProperty("dot_point"), lang.GetProperty("default_value"), lang.GetProperty("max_value"),
                    lang.GetProperty("min_value")
                };
                for (int i = 0; i < csvColumnHeaders.Length; i++)
                {
                    result.Append(csvColumnHeaders[i]);
                    if (i < csvColumnHeaders.Length - 1)
                        result.Append(",");
                }

                result.AppendLine();
                var device_company = CommonField.AppState.User.company_object;
                // Rows follow the dictionary's enumeration order and include only codes whose area
                // (text before the first '.') is exactly one of list_func_area.
                foreach (var key in CommonField.AppState.dict_func_node_object[mp.DeviceType].Keys)
                {
                    var key_func_area = key.Split('.')[0];
                    if (list_func_area.Contains(key_func_area))
                    {
                        var fc = CommonField.AppState.dict_func_node_object[mp.DeviceType][key];
                        var address = fc.address;
                        var func_code = CommonField.AppState.dict_func_address[mp.DeviceType][address];
                        var dot = fc.dot_position;
                        var name = fc.name;
                        var write_property = fc.write_property_desc;
                        // Codes with a write property in the non-writable list, codes with an
                        // empty or reserved name, and password-protected codes are left out of the
                        // file.
                        if (CommonField.CommonConstants.list_cannot_write_property.Contains(write_property))
                        {
                            continue;
                        }
                        if(name =="" || name==lang.GetProperty("func_retain"))
                        {
                            continue;
                        }

                        // This protection test gets the code through the address-to-code map and
                        // checks ContainsKey on the device type before indexing.
                        if (device_company.enable_password_protected &&
                            device_company.password_protected_func_code.ContainsKey(mp.DeviceType) &&
                            device_company.password_protected_func_code[mp.DeviceType].Contains(func_code))
                        {
                            continue;
                        }
                        // The current value comes from the read cache, not from the device, so the
                        // file shows whatever was last read, and an uncached address exports as 0.
                        // It is then scaled with CalculateDot: cached '1234' with two decimal
                        // places becomes '12.34'. A value that does not fit an int becomes 0
                        // before scaling.
                        var current_value = CommonField.AppState.funcBase.GetDeviceAddressValue(mp, address,name);
                        var value =CommonField.AppState.funcBase.CalculateDot(int.TryParse(current_value, out var temp1) ? temp1 : 0, dot); //地址当前值
                        var dot_string = dot.ToString();
                        var default_value = fc.default_value; //地址默认值
                        var max_value = fc.max_value; //地址最大值
                        var min_value = fc.min_value; //地址最小值
                        Console.WriteLine($"ExportCSV {key} {name} {value} {dot_string} {default_value} {max_value} {min_value}   9999");
                        // Fields are joined with plain commas and no quoting, in header order.
                        // ImportCSV reads column 0 as the code and column 2 as the value.
                        result.Append(key); //  功能码
                        result.Append(",");
                        result.Append(name);
                        result.Append(",");
                        result.Append(value);
                        result.Append(",");
                        result.Append(dot_string);
                        result.Append(",");
                        result.Append(default_value);
                        result.Append(",");
                        result.Append(max_value);
                        result.Append(",");
                        result.Append(min_value);
                        CommonField.AppState.funcBase.SetRunningLog($"ExportCSV  {key}  {value} {write_property}",2);
                        result.AppendLine();
                    }
                }

                // The file is always written as UTF-8, and the success message appears only after
                // the write.
                File.WriteAllText(filePath, result.ToString(),System.Text.Encoding.UTF8);
                ShowMessageBox(
                    lang.GetProperty("message_title_info"),
                    lang.GetProperty("messageBox_info_9"));
            }
            catch (Exception e)
            {
                // Any error, including a failed file write, ends in the generic failure message
                // and is not rethrown.
                ShowMessageBox(
                    lang.GetProperty("message_title_info"),
                    lang.GetProperty("messageBox_info_10"));
            }
        }


        /// <summary>
        /// 导入提取的功能码参数文件
        /// </summary>
        /// <param name="filePath"></param>
        public void ImportCSV(DataGridView dataGridView, string filePath)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            var mp = CommonField.AppState.MyProject;
            var file_name = Path.GetFileName(filePath);

            // The file name must contain the current device type text, or the import is refused
            // before the file is read.
            if (!file_name.Contains(mp.DeviceType))
            {
                ShowMessageBox(
                    lang.GetProperty("message_title_error"),
                    lang.GetProperty("messageBox_info_12"));
                return;
            }

            try
            {
                CommonField.AppState.funcBase.SetRunningLog("ImportCSV 导入文件路径:" + filePath,2);
                var lines = CommonField.AppState.funcBase.FileRead(filePath);
                // An empty file stops with a message. A file that holds only the header row gets
                // past this check and ends with the 'nothing to write' message below.
                if (lines.Length == 0)
                {
                    ShowMessageBox(
                        lang.GetProperty("message_title_error"),
                        lang.GetProperty("messageBox_info_11"));
                    return;
                }

                var list_cmd = new List<byte[]>();
                for (int i = 1; i < lines.Length; i++)
                {
                    var temp_line = lines[i];
                    var temp_words = temp_line.Split(',');
                    var temp_code = temp_words[0];
                    // A three-character code gets a trailing '0', so '1.1' becomes '1.10'. Its
                    // first two characters then give the area for the area protection check.
                    if(temp_code.Length==3) temp_code=temp_code.PadRight(4,'0');
                    
                    var temp_value = temp_words[2];
                    var temp_code_area = temp_code.Substring(0, 2);

                    var flag_func_area_is_protected=CommonField.AppState.funcBase.FuncAreaIsProtected(mp,temp_code_area);
                    var flag_func_is_protected=CommonField.AppState.funcBase.FuncCodeIsProtected(mp, temp_code);
                    var flag_func_value_is_protected=CommonField.AppState.funcBase.FuncCodeValueIsProtected(mp, temp_code, temp_value);
                    // A protected area, code or value shows a message for that line only, and the
                    // loop continues with the next line.
                    if (flag_func_area_is_protected || flag_func_is_protected || flag_func_value_is_protected)
                    {
                        CommonField.AppState.funcBase.ShowMessageBox(
                            lang.GetProperty("message_title_error"),
                            temp_code +" "+ lang.GetProperty("messageBox_info_36"));
                    }else
                    {
                        // A code that is not in the current device dictionary throws here and ends
                        // the import through the catch.
                        var func = CommonField.AppState.dict_func_node_object[mp.DeviceType][temp_code];
                        var address = func.address;
                        var dot_position = func.dot_position;
                        var temp_code_name = func.name;
                        // The text is parsed as a float (0 when it fails), scaled by the code's
                        // decimal places and turned into four hex digits, with negatives in two's
                        // complement. '-0.5' with one place gives -5, then 65531, then 'FFFB'.
                        var value = CommonField.AppState.funcBase
                            .CalculateFloatToInt(float.TryParse(temp_value, out var temp1) ? temp1 : 0, dot_position)
                            .ToString();
                        var hex_string = CommonField.AppState.funcBase.CalculateRealInputValue(value, 4, true);

                        byte[] cmd;
                        // Serial projects build a write command with the numeric argument 6
                        // through funcCom. CAN projects build one from the project's send data id
                        // through func_can_new.
                        if(mp.ConnType!="CAN")
                            cmd = CommonField.AppState.funcCom.create_com_cmd(mp, 6, address, hex_string);
                        else
                        {
                            cmd = CommonField.AppState.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string,address,"00",hex_string,false,false);
                        }

                        // The open check runs for each line after its command is built. A closed
                        // connection stops the import, and the commands collected so far are
                        // dropped.
                        if (!mp.IsOpen)
                        {
                            CommonField.AppState.funcBase.ShowMessageBox(
                                lang.GetProperty("message_title_info"),
                                lang.GetProperty("messageBox_info_16"));
                            return;
                        }

                        // The range check uses the unscaled text from the file, so min and max
                        // must be in the same units as the exported value. An out-of-range line
                        // shows a warning and is not queued.
                        if (CommonField.AppState.funcBase.CheckValueIsLegal(temp_code, temp_value))
                        {
                            list_cmd.Add(cmd);
                            CommonField.AppState.funcBase.PrintByteArray(cmd,true);
                        }
                        else
                        {
                            ShowMessageBox(
                                lang.GetProperty("message_title_warn"),
                                temp_code + ' ' + lang.GetProperty("now_value") + ": " + temp_value + ' ' +
                                lang.GetProperty("message_funcArea_warn4"));
                        }
                    }
                }

                // The confirmation dialog appears even when no command was collected. Commands are
                // sent only if the user confirms and at least one exists; an empty list shows the
                // 'nothing to write' message whatever the answer.
                if (ShowMessageBox(
                        lang.GetProperty("message_title_info"),
                        lang.GetProperty("messageBox_info_22")) == DialogResult.OK  && list_cmd.Count>0)
                {
                    // Each command is queued through AddFastCmd and also kept in
                    // list_func_code_cmd, which the progress-bar code clears when it finishes.
                    var temp = new List<byte[]>();
                    foreach (var item in list_cmd)
                    {
                        temp.Add(item);
                        CommonField.AppState.funcCom.AddFastCmd(mp, item);
                    }
                    mp.list_func_code_cmd = temp;
                    // Only serial projects show a progress bar, sized to the number of commands.
                    // ProgressBar_show is not awaited, so the completion message appears while the
                    // bar is still running.
                    if(mp.ConnType!="CAN")
                    {
                        CommonField.AppState.ProgressBarName = "ImportFunctionCode";
                        CommonField.AppState.funcBase.ProgressBar_show(list_cmd.Count, CommonField.AppState.ProgressBarName);
                    }
                    


                    ShowMessageBox(
                        lang.GetProperty("message_title_info"),
                        lang.GetProperty("messageBox_info_20"));
                    
                }else if (list_cmd.Count == 0)
                {
                    CommonField.AppState.funcBase.ShowMessageBox(
                        lang.GetProperty("message_title_info"),
                        lang.GetProperty("messageBox_info_26"));
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception while reading lines or building commands prints the stack trace
                // and shows the generic import failure message.
                Console.WriteLine(ex.StackTrace);
                ShowMessageBox(
                    lang.GetProperty("message_title_info"),
                    lang.GetProperty("messageBox_info_21"));
            }
        }

        /// <summary>
        /// CSV文件保存
        /// </summary>
        /// <param name="title"></param>
        /// <param name="defaultExtension"></param>
        /// <param name="filter"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string ShowSaveFileDialog(string title, string defaultExtension, string filter, string fileName,List<string> list_func_area)
        {
            // On OK the export runs with the function-area form's grid and the chosen path; cancel
            // does nothing. Both paths return null, so the return value carries no information.
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = title,
                Filter = filter,
                DefaultExt = defaultExtension,
                FileName = fileName,
                AddExtension = true,
                CheckFileExists = false,
                CheckPathExists = true,
                OverwritePrompt = true // 如果文件已存在，提示是否覆盖
            };


            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ExportCSV(CommonField.AppState.form_func_area.dataGridView1, saveFileDialog.FileName,list_func_area);
                return null;
            }

            return null; // 用户取消了文件选择
        }

        /// <summary>
        /// CSV文件读取
        /// </summary>
        /// <param name="title"></param>
        /// <param name="defaultExtension"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public string ShowOpenFileDialog(string title, string defaultExtension, string filter)
        {
            // Same pattern for import: one existing file is chosen, ImportCSV runs on it, and null
            // is returned either way.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Title = title,
                Filter = filter,
                DefaultExt = defaultExtension,
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = false // 只允许选择单个文件
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                ImportCSV(CommonField.AppState.form_func_area.dataGridView1, openFileDialog.FileName);
                return null;
            }

            return null; // 用户取消了文件选择
        }

        /// <summary>
        /// 修改INI文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void WriteIniFile(string filePath, string section, string key, string value)
        {
            // Reads the whole file, or starts empty when the file does not exist, sets one key and
            // writes the whole file back, so each call rewrites the file. A missing section is
            // created first, and a null value is stored as an empty string.
            if (string.IsNullOrWhiteSpace(filePath)) throw new ArgumentNullException("filePath");
            if (string.IsNullOrWhiteSpace(section)) throw new ArgumentNullException("section");
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException("key");
            try
            {
                var parser = new FileIniDataParser();
                var data = File.Exists(filePath) ? parser.ReadFile(filePath) : new IniData();
                if (!data.Sections.ContainsSection(section))
                {
                    data.Sections.AddSection(section);
                }

                data[section][key] = value ?? string.Empty;
                parser.WriteFile(filePath, data, null);
            }
            catch (Exception ex)
            {
                // The error is printed and rethrown, so callers must handle it.
                Console.WriteLine($"WriteIniFile 写入INI文件失败: {ex.Message}");
                throw;
            }
        }


        // ------------------------------ 设备相关方法 ------------------------------

        /// <summary>
        /// 从本地文件夹加载DEV字典
        /// </summary>
        public void LoadUserProject()
        {
            // Loads one project from every sub-folder of IProject next to the executable, skipping
            // any folder whose full path contains 'AProject'. Each folder is expected to hold
            // config.ini and project.db. A missing IProject folder makes Directory.GetDirectories
            // throw.
            if (CommonField.AppState.dict_my_project == null)
                CommonField.AppState.dict_my_project = new Dictionary<string, MyProject>();
            var exe_path = Path.GetDirectoryName(Application.ExecutablePath);
            var project_path = $"{exe_path}\\IProject";
            var projects = Directory.GetDirectories(project_path);
            foreach (var item in projects)
            {
                if (item.Contains("AProject"))
                    continue;
                var config_path = $"{item}\\config.ini";
                var db_path = $"{item}\\project.db";
                CommonField.AppState.funcBase.LoadIniFile(config_path, db_path);
            }
        }

        /// <summary>
        /// 加载ini文件
        /// </summary>
        /// <param name="filePath"></param>
        public void LoadIniFile(string filePath, string dbPath)
        {
            var parser = new FileIniDataParser();
            // The file is parsed before any check, so a missing or malformed config.ini throws to
            // the caller.
            var iniData = parser.ReadFile(filePath);

            // The project name is the folder that holds config.ini, found by splitting on
            // backslashes: '...\IProject\Line1\config.ini' gives 'Line1'. A path with two or fewer
            // parts is ignored.
            var project_name_list = filePath.Split('\\');
            if (project_name_list.Length > 2)
            {
                string project_name = project_name_list[project_name_list.Length - 2];
                var mp = new MyProject();
                mp.Name = project_name;

                // A name that is already loaded is skipped. The project is also skipped unless its
                // DeviceSeries equals the current DeviceGroup and its Language equals the user's
                // language, so only projects of the running family and language are loaded.
                if (CommonField.AppState.dict_my_project.ContainsKey(project_name))
                    return;

                // 判断是否符合字典的要求,即语言和设备系列要相同
                if (iniData["base"]["DeviceSeries"] != CommonField.AppState.DeviceGroup)
                    return;
                if (iniData["base"]["Language"] != CommonField.AppState.User.language_name)
                    return;

                mp.IsAutoStart = bool.TryParse(iniData["base"]["IsAutoStart"], out var temp_bool) ? temp_bool : false;
                mp.DeviceType = iniData["base"]["DeviceType"];
                mp.Method = iniData["base"]["Method"];
                // The station number is stored as two-digit hex, so '17' becomes '11', and the
                // communication form shows it converted back to decimal.
                mp.Station = CommonField.AppState.funcBase.DecConvertHex(iniData["SerialPort"]["Station"].ToString(),2);
                mp.T800Axis = int.TryParse(iniData["T800"]["Axle"], out var temp) ? temp : 0;
                mp.NeedDGVRefresh = false;
                mp.Version = iniData["base"]["Version"];
                CommonField.AppState.form_com.textBox_station.Text = CommonField.AppState.funcBase.HexConvertDec(mp.Station);

                // Serial settings are kept as integers, with 0 when a key is missing or not
                // numeric.
                mp.DictSerial = new Dictionary<string, int>()
                {
                    { "COM", int.TryParse(iniData["SerialPort"]["COM"], out var temp1) ? temp1 : 0 },
                    { "BaudRate", int.TryParse(iniData["SerialPort"]["BaudRate"], out var temp2) ? temp2 : 0 },
                    { "CheckBit", int.TryParse(iniData["SerialPort"]["CheckBit"], out var temp3) ? temp3 : 0 },
                    { "DataBit", int.TryParse(iniData["SerialPort"]["DataBit"], out var temp4) ? temp4 : 0 },
                    { "StopBit", int.TryParse(iniData["SerialPort"]["StopBit"], out var temp5) ? temp5 : 0 }
                };

                // The same integers become the selected indices of the communication form's combo
                // boxes, and an out-of-range index falls back to 0. Create_serial_port is called
                // on that form only after all five boxes are set.
                CommonField.AppState.funcBase.ComboBoxSelect(CommonField.AppState.form_com.comboBox_com,
                    int.TryParse(iniData["SerialPort"]["COM"], out var temp6) ? temp6 : 0);
                CommonField.AppState.funcBase.ComboBoxSelect(CommonField.AppState.form_com.comboBox_baud_rate,
                    int.TryParse(iniData["SerialPort"]["BaudRate"], out var temp7) ? temp7 : 0);
                CommonField.AppState.funcBase.ComboBoxSelect(CommonField.AppState.form_com.comboBox_check_bit,
                    int.TryParse(iniData["SerialPort"]["CheckBit"], out var temp8) ? temp8 : 0);
                CommonField.AppState.funcBase.ComboBoxSelect(CommonField.AppState.form_com.comboBox_data_bit,
                    int.TryParse(iniData["SerialPort"]["DataBit"], out var temp9) ? temp9 : 0);
                CommonField.AppState.funcBase.ComboBoxSelect(CommonField.AppState.form_com.comboBox_stop_bit,
                    int.TryParse(iniData["SerialPort"]["StopBit"], out var temp10) ? temp10 : 0);
                mp.SerialPort = CommonField.AppState.form_com.Create_serial_port();
                mp.ConfigPath = filePath;
                mp.DbPath = dbPath;
                // Focus codes and change history are loaded from the database after ConfigPath and
                // DbPath are set on the project.
                mp.ListCare = CommonField.AppState.sql_manager.LoadCareDb(dbPath);
                mp.ListDictChange = CommonField.AppState.sql_manager.LoadChangeDb(mp);
                // Every project loaded here starts with a serial (COM) connection type.
                mp.ConnType = "COM";


                // The rest of the program can see the project only after it is stored here under
                // its folder name.
                CommonField.AppState.dict_my_project[project_name] = mp;
            }
        }

        /// <summary>
        /// 获取启动界面的进度
        /// </summary>
        /// <returns></returns>
        public int GetFileNumber()
        {
            // Counts every sub-folder of IProject, including the ones LoadUserProject skips, so it
            // can be higher than the number of projects actually loaded.
            var exe_path = Path.GetDirectoryName(Application.ExecutablePath);
            var project_path = $"{exe_path}\\IProject";
            var file_counts = Directory.GetDirectories(project_path).Length;
            return file_counts;
        }

        /// <summary>
        /// 判断配置文件是否已经建立
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool CheckFileExist(string fileName)
        {
            // Tests whether any IProject sub-folder path contains fileName as a substring. The
            // match runs against the full path, so any text found anywhere in it gives true, not
            // only an exact folder name.
            var exe_path = Path.GetDirectoryName(Application.ExecutablePath);
            var project_path = $"{exe_path}\\IProject";
            var projects = Directory.GetDirectories(project_path);
            foreach (var project in projects)
            {
                if (project.Contains(fileName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 在项目文件夹下建立项目配置文件
        /// </summary>
        /// <param name="fileName"></param>
        public void ModifyNewProjectConfig(string fileName, string device_type, string device_language, string device_version)
        {
            // Writes four base keys into IProject\fileName\config.ini, and each WriteIniFile call
            // reads and rewrites the file. DeviceSeries is always the current DeviceGroup, which
            // LoadIniFile later compares against.
            var exe_path = Path.GetDirectoryName(Application.ExecutablePath);
            var project_path = $"{exe_path}\\IProject";
            var filePath = project_path + "\\" + fileName + "\\config.ini";
            WriteIniFile(filePath, "base", "DeviceSeries", CommonField.AppState.DeviceGroup);
            WriteIniFile(filePath, "base", "DeviceType", device_type);
            WriteIniFile(filePath, "base", "Version", device_version);
            WriteIniFile(filePath, "base", "Language", device_language);
        }

        public void CreateAProject()
        {
            var exe_path = Path.GetDirectoryName(Application.ExecutablePath);
            var project_path = $"{exe_path}\\IProject";
        }

        // ------------------------------ 用户相关方法 ------------------------------

        /// <summary>
        /// 检查用户等级
        /// </summary>
        /// <param name="target_level"></param>
        /// <returns></returns>
        public bool CheckUserLevel(int target_level)
        {
            // Higher numbers mean higher rights, and an equal level passes: level 2 passes target
            // 2 and fails target 3.
            if (CommonField.AppState.User.level >= target_level)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 弹出密码验证窗体
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public DialogResult CheckUserPassword(int level)
        {
            // Opens the check form modally for the requested level and returns how it was closed;
            // this method does not change the user's level itself.
            var state = new Form_checkUser(level).ShowDialog();
            return state;
        }

        /// <summary>
        /// 设置用户等级
        /// </summary>
        /// <param name="level"></param>
        public void SetUserLevel(int level)
        {
            // Only raises the level; a lower value leaves the current level unchanged.
            if (CommonField.AppState.User.level < level)
                CommonField.AppState.User.level = level;
        }


        // ------------------------------ 功能方法 ------------------------------

        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <param name="mode"> 0 代表 yyMMddHHmmss  1 代表 软件默认的DateTime细节
        /// 2 代表 yyyy/MM/dd HH:mm:ss.fff  3 代表 HH:mm:ss.fff
        /// </param>
        public string getNowTime(int mode = 0)
        {
            // Unknown mode values return an empty string. Mode 0 gives twelve digits, two each for
            // year, month, day, hour, minute and second, and mode 1 uses the culture's full date
            // and time pattern.
            var now = DateTime.Now;
            var nowTime = "";
            if (mode == 0)
            {
                nowTime = now.ToString("yyMMddHHmmss");
            }
            else if (mode == 1)
            {
                nowTime = now.ToString("F");
            }
            else if (mode == 2)
            {
                nowTime = now.ToString("yyyy/MM/dd HH:mm:ss.fff");
            }
            else if (mode == 3)
            {
                nowTime = now.ToString("HH:mm:ss.fff");
            }

            return nowTime;
        }

        /// <summary>
        /// 获取时间戳
        /// </summary>
        /// <param name="style">s为秒级时间戳, ms为毫秒级时间戳</param>
        /// <returns></returns>
        public long GetTimeStamp(string style="s")
        {
            // Counts from the Unix epoch using UTC now. Any style other than 'ms' returns seconds.
            switch (style)
            {
                case "s":return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                case "ms":return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                default: return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            }

        }
        
        /// <summary>
        /// 打印log
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string PrintLog(string[] text,bool ifPrint=true)
        {
            // Joins the items with single spaces, so {'01','A0'} gives '01 A0' and an empty array
            // gives ''. The temp flag only suppresses the space before the first item.
            var log = "";
            var temp = true;

            foreach (var item in text)
            {
                if(!temp)
                    log += ' ';
                log += item;
                temp = false;
            }

            if(ifPrint)
                System.Console.WriteLine(log);
            return log;
        }

        /// <summary>
        /// 打印byte数组
        /// </summary>
        /// <returns></returns>
        public string PrintByteArray(byte[] bytes ,bool isHex=true,bool isPrint=true)
        {
            List<string> levels = new List<string>();
            // Null gives '' and prints nothing. Bytes {1, 160} give '01 A0' in hex mode and '1
            // 160' otherwise.
            if (bytes == null) return "";
            foreach (var item in bytes)
            {
                if(isHex)levels.Add(item.ToString("X2"));
                else levels.Add(item.ToString());
            }

            var result = CommonField.AppState.funcBase.PrintLog(levels.ToArray(), isPrint);
            return result;
        }


        /// <summary>
        /// 打印object数组
        /// </summary>
        /// <returns></returns>
        public string PrintObjectArray(object[] objects ,bool isPrint=true)
        {
            // Uses each item's ToString, so a null element throws NullReferenceException.
            List<string> levels = new List<string>();
            foreach (var item in objects)
            {
                levels.Add(item.ToString());
            }

            var result = CommonField.AppState.funcBase.PrintLog(levels.ToArray(), isPrint);
            return result;
        }

        /// <summary>
        /// 为treenode添加子节点
        /// 2025年1月10日16点09分 增加自定义dev_type，TreeNode.Text 变更为本地系统当前语言，事件影响的属性依赖于本地化配置文件
        /// </summary>
        /// <param name="node"></param>
        /// <param name="dev_type"></param>
        public void AddChildNode(TreeNode node, string dev_type = null)
        {
            // 2024年11月27日19点51分 修改,使得功能码根据4位数字的高2位从小到大排序

            var language_name=CommonField.AppState.User.language_name;
            // Rebuilds the area child nodes of a project node for dev_type. When that type's areas
            // are not loaded, GetDevFunc is called with the current project's type and version, so
            // dev_type is expected to match mp.DeviceType.
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            var mp = CommonField.AppState.MyProject;
            node.Nodes.Clear();
            if (!CommonField.AppState.dict_func_area.ContainsKey(dev_type))
            {
                var temp = "AddChildNode 新建了功能码字典" + mp.DeviceType;
                CommonField.AppState.funcBase.SetRunningLog(temp,2);
                CommonField.AppState.sql_manager.GetDevFunc(mp.DeviceType,mp.Version);
            }
            var temp_dict = CommonField.AppState.dict_func_area[dev_type];
            var temp_res = new List<string>(temp_dict.Keys);

            // Keys are sorted with the default string comparer and added in two passes: areas
            // containing 'P' come first and all others follow, each group in sorted order. Keys
            // 'A0', 'P0', 'P1' give nodes 'P0 …', 'P1 …', 'A0 …'. Node text is the key, a space
            // and the area name.
            temp_res.Sort();
            var temp_res_add = new List<string>();
            foreach (var item in temp_res)
            {
                try
                {
                    //是否为被密码屏蔽的分区
                    if (CommonField.AppState.funcBase.FuncAreaIsProtected(mp, item))
                    {
                        continue;
                    }

                    // An exception for one area, such as a missing device entry in the protection
                    // table, skips only that area.
                    var temp_string = item + ' ' + temp_dict[item];
                    if (item.Contains('P'))
                        node.Nodes.Add(temp_string);
                    else
                        temp_res_add.Add(temp_string);
                }
                catch
                {
                }
            }

            foreach (var item in temp_res_add)
                node.Nodes.Add(item);
            // 2024年11月27日19点51分 修改结束

            JumpToNewFuncCode();
            // 2024年9月16日18点29分 根据当前设备类型切换默认轴
            if (mp.DeviceType.Contains(lang.GetProperty("inversion")))
            {
                // For device types containing the localized 'inversion' word the axis box moves
                // from index 0 to 1, and for 'rectification' it is forced back to 0. Both checks
                // run after JumpToNewFuncCode, so that click handler sees the earlier axis
                // selection.
                if (CommonField.AppState.form_func_area.uiComboBox_now_axis.SelectedIndex == 0)
                    CommonField.AppState.funcBase.ComboBoxSelect(CommonField.AppState.form_func_area.uiComboBox_now_axis, 1);
            }

            if (mp.DeviceType.Contains(lang.GetProperty("rectification")))
            {
                if (CommonField.AppState.form_func_area.uiComboBox_now_axis.SelectedIndex != 0)
                    CommonField.AppState.funcBase.ComboBoxSelect(CommonField.AppState.form_func_area.uiComboBox_now_axis, 0);
            }
        }

        
        /// <summary>
        /// 跳转至新添加的功能码界面
        /// </summary>
        public void JumpToNewFuncCode()
        {
            var mp = CommonField.AppState.MyProject;
            // Simulates a left click on the first child of the project's first child node, which
            // is the first area under the first fixed node that IniTreeNode adds. When the project
            // has no such nodes yet, the index throws and only a console message is written.
            try
            {
                CommonField.AppState.MainForm.TreeViewClick(CommonField.AppState.TreeView,
                    new TreeNodeMouseClickEventArgs(mp.TreeNode.Nodes[0].Nodes[0], MouseButtons.Left, 1, 0, 0));
            }
            catch
            {
                Console.WriteLine("JumpToNewFuncCode 当前设备的treeview为空,分区没设置");
            }
            
        }

        /// <summary>
        /// 为TreeNode添加子节点，一般用于创建虚拟子节点
        /// 2024年11月27日19点11分 增加一些初始化的节点
        /// </summary>
        /// <param name="treeNode"></param>
        public void IniTreeNode(TreeNode treeNode)
        {
            var language_name = CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // The five fixed node labels are built once and cached in AppState, so later calls
            // reuse the labels in the language that was active at the first call. Each call adds
            // all five as new children, so calling it twice on one node duplicates them.
            if (CommonField.AppState.ini_tree_node == null)
                CommonField.AppState.ini_tree_node = new List<string> {
                    lang.GetProperty("function_code"),
                    lang.GetProperty("focus_func_code"),
                    lang.GetProperty("modify_record"),
                    lang.GetProperty("frequently_modify_function_codes"),
                    lang.GetProperty("compare_default"),
                }.ToArray();
            for (int i = 0; i < CommonField.AppState.ini_tree_node.Length; i++)
                treeNode.Nodes.Add(new TreeNode($"{CommonField.AppState.ini_tree_node[i]}"));
        }


        // ------------------------------ 项目(界面)操作相关方法 ------------------------------

        /// <summary>
        /// 添加项目 复制config.ini及project.db文件
        /// </summary>
        /// <param name="taget_path"></param>
        public void AddNewProject(string taget_path, string target_file, string new_path, string new_file_name)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];


            // Copies config.ini and project.db from exe\taget_path\target_file into
            // exe\new_path\new_file_name, creating the target folder and overwriting existing
            // copies. A missing source file shows a warning, and the other file is still copied.
            var exe_path = Path.GetDirectoryName(Application.ExecutablePath);
            var target_path = Path.Combine(exe_path, taget_path, target_file);
            var new_file_path = Path.Combine(exe_path, new_path, new_file_name);

            // 确保新的项目文件夹存在
            if (!Directory.Exists(new_file_path))
            {
                Directory.CreateDirectory(new_file_path);
            }

            // 要移动的文件列表
            string[] configFiles = { "config.ini", "project.db" };

            foreach (var file in configFiles)
            {
                string sourceFile = Path.Combine(target_path, file);
                string targetFile = Path.Combine(new_file_path, file);

                if (File.Exists(sourceFile))
                {
                    File.Copy(sourceFile, targetFile, true); // 如果目标文件存在，允许覆盖
                }
                else
                {
                    CommonField.AppState.funcBase.ShowMessageBox(lang.GetProperty("label_com_warn"),
                        lang.GetProperty("not_fund_source_file"));
                }
            }
        }

        /// <summary>
        /// 移除一个项目
        /// ipath为程序exe的路径
        /// targetFile为对应设备的配置文件夹
        /// </summary>
        /// <param name="projectName"></param>
        public void RemoveProject(string projectName)
        {
            string exe_path = Path.GetDirectoryName(Application.ExecutablePath);

            // 确保配置文件路径存在
            string configPath = Path.Combine(exe_path, "IProject", projectName);
            // The project is first copied into OProject under its name plus '+' and a twelve-digit
            // timestamp, and then the IProject folder is deleted recursively. A folder that does
            // not exist is ignored. The in-memory dict_my_project entry is not changed here.
            if (Directory.Exists(configPath))
            {
                // 转移文件
                AddNewProject("IProject", projectName, "OProject", projectName + "+" + CommonField.AppState.funcBase.getNowTime());
                Directory.Delete(configPath, true);
            }
        }

        /// <summary>
        /// 重置添加DataGridView列
        /// </summary>
        /// <param name="olv"></param>
        /// <param name="olv_mode"></param>
        public void ListViewAddColumn(ObjectListView olv, string olv_mode)
        {
            // Resets the ObjectListView, adds the columns for the chosen view and then fills it
            // through ListViewAddItem. Modes are matched against localized labels, so olv_mode
            // must be text in the current language. The second argument of each OLVColumn names
            // the property read from the row objects (Care, ModifyRecord or Compare) and must
            // match those property names exactly.
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // 清空现有列
            olv.Columns.Clear();
            // 清空现有Item
            olv.ClearObjects();
            // 禁用默认分组
            olv.ShowGroups = false;
            // 禁用分组的折叠功能
            olv.HasCollapsibleGroups = false;
            switch (olv_mode)
            {
                // The focus and frequently-modified views share one column set with check boxes
                // and multi-select; only the focus view checks its rows in ListViewAddItem.
                case var value when value == lang.GetProperty("focus_func_code"):
                case var value1 when value1 == lang.GetProperty("frequently_modify_function_codes"):
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("function_code"), "id") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("name"), "name") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("now_value"), "value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("min_value"), "min_value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("max_value"), "max_value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("default_value"), "default_value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("unit"), "unit") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("number_of_modifications"), "change_count") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("read_write_method"), "method") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("describe"), "desc") { Width = 60 });
                    olv.CheckBoxes = true;
                    olv.MultiSelect = true;
                    olv.FullRowSelect = true;
                    break;
                case var value when value == lang.GetProperty("modify_record"):
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("function_code"), "id") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("name"), "name") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("modify_item"), "modify_item") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("now_value"), "value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("last_value"), "old_value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("modify_time"), "change_time") { Width = 60 });
                    break;
                case var value when value == lang.GetProperty("compare_default"):
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("function_code"), "id") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("name"), "name") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("now_value"), "value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("default_value"), "default_value") { Width = 60 });
                    break;
                case var value when value == lang.GetProperty("equipment_failure"):
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("name"), "name") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("now_value"), "value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("unit"), "unit") { Width = 60 });
                    break;
                case var value when value == lang.GetProperty("equipment_failure_state"):
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("equipment"), "device") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(lang.GetProperty("equipment_state"), "device_status") { Width = 60 });
                    olv.Columns.Add(
                        new OLVColumn(lang.GetProperty("equipment_failure_state"), "device_fault_status")
                        {
                            Width = 60
                        });
                    olv.Columns.Add(
                        new OLVColumn(lang.GetProperty("equipment_failure_reason"), "fault_reason") { Width = 60 });
                    olv.Columns.Add(
                        new OLVColumn(lang.GetProperty("equipment_failure_solution"), "solve_method")
                        {
                            Width = 60
                        });
                    break;
            }

            ListViewAddItem(olv, olv_mode);
        }

        /// <summary>
        /// 为OLV添加列表项目
        /// </summary>
        /// <param name="olv"></param>
        /// <param name="olv_mode"></param>
        public void ListViewAddItem(ObjectListView olv, string olv_mode)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // Rows are built from the current project and its device type's function dictionary.
            // Each view wraps its loop body in try/catch, so a code missing from the dictionary
            // only drops that row.
            var mp = CommonField.AppState.MyProject;
            var dict_func = CommonField.AppState.dict_func_node_object[mp.DeviceType];
            olv.Font = new Font("微软雅黑", 12, FontStyle.Regular);
            // 设置背景颜色
            olv.BackColor = Color.FromArgb(198, 211, 228); // 稍深灰色背景
            // 启用交替行颜色
            olv.UseAlternatingBackColors = true;
            // 设置交替行背景颜色
            olv.AlternateRowBackColor = Color.FromArgb(245, 245, 245);
            // 禁用分组的折叠功能
            olv.HasCollapsibleGroups = false;
            olv.FullRowSelect = true;
            olv.GridLines = true;

            switch (olv_mode)
            {
                case var value when value == lang.GetProperty("focus_func_code"):
                    var care = new List<Care>();
                    // Focus rows carry dictionary data but no current value.
                    foreach (var key in mp.ListCare)
                    {
                        try
                        {
                            var func = dict_func[key];
                            var temp_care = new Care();
                            temp_care.id = key;
                            temp_care.name = func.name;
                            temp_care.min_value = func.min_value;
                            temp_care.max_value = func.max_value;
                            temp_care.default_value = func.default_value;
                            temp_care.unit = func.unit;
                            temp_care.method = func.write_property_desc;
                            temp_care.desc = func.detail_desc;
                            care.Add(temp_care);
                        }
                        catch (Exception e)
                        {
                        }
                    }

                    olv.SetObjects(care);
                    // The ItemChecked handler is removed while all rows are checked, so this
                    // initial checking does not call AddFocus or write to the database. Removing
                    // it before adding it back also keeps a single subscription when this runs
                    // again.
                    olv.ItemChecked -= Olv_checked_changed;
                    foreach (OLVListItem item in olv.Items)
                    {
                        item.Checked = true;
                    }

                    olv.ItemChecked += Olv_checked_changed;
                    break;
                case var value when value == lang.GetProperty("frequently_modify_function_codes"):
                    care = new List<Care>();
                    foreach (var key in mp.DictChangeCount.Keys)
                    {
                        try
                        {
                            var change_count =
                                mp.DictChangeCount.TryGetValue(key, out var temp) ? temp : 0;
                            Console.WriteLine($"ListViewAddItem {key} {change_count}");
                            // Only codes changed at least three times are listed: counts {P0.01:
                            // 2, P0.02: 3} list only P0.02. The shown value comes from the read
                            // cache.
                            if (change_count < 3)
                            {
                                continue;
                            }

                            var func = dict_func[key];
                            var temp_care = new Care();
                            temp_care.id = key;
                            var address = func.address;
                            var func_name = func.name;
                            var device_value = CommonField.AppState.funcBase.GetDeviceAddressValue(mp, address, func_name);
                            temp_care.value = device_value;
                            temp_care.name = func_name;
                            temp_care.min_value = func.min_value;
                            temp_care.max_value = func.max_value;
                            temp_care.default_value = func.default_value;
                            temp_care.unit = func.unit;
                            temp_care.method = func.write_property_desc;
                            temp_care.desc = func.detail_desc;
                            temp_care.change_count = change_count.ToString();
                            care.Add(temp_care);
                        }
                        catch (Exception e)
                        {
                        }
                    }

                    olv.SetObjects(care);
                    olv.Refresh();
                    break;
                case var value when value == lang.GetProperty("modify_record"):
                    var temp_result = new List<ModifyRecord>();
                    foreach (var item in mp.ListDictChange)
                    {
                        try
                        {
                            var result = new ModifyRecord();
                            // Each history record is a dictionary with the keys written by
                            // ModifyMyProjectModifyHistory, and a record whose code is not in the
                            // dictionary is skipped.
                            var func_no = item["func_no"];
                            var func = dict_func[func_no];
                            result.id = func_no;
                            result.name = func.name;
                            result.change_time = item["ChangeTime"];
                            result.modify_item = item["modify_item"];
                            result.old_value = item["old_value"];
                            result.value = item["value"];
                            var new_value = item["value"];
                            var old_value = item["old_value"];
                            if (int.TryParse(new_value, out var _))
                            {
                                var temp = int.TryParse(func.dot_position.ToString(), out var temp1) ? temp1 : 0;
                                try
                                {
                                    result.value = (double.TryParse(new_value, out var temp2) ? temp2 : 0 / Math.Pow(10, temp)).ToString();
                                }
                                catch
                                {
                                    result.value = new_value;
                                }

                                try
                                {
                                    result.old_value = (double.TryParse(old_value, out var temp3) ? temp3 : 0 / Math.Pow(10, temp)).ToString();
                                }
                                catch
                                {
                                    result.old_value = old_value;
                                }
                            }

                            temp_result.Add(result);
                        }
                        catch
                        {
                        }
                    }

                    olv.SetObjects(temp_result);
                    olv.Refresh();
                    break;
                case var value when value == lang.GetProperty("compare_default"):
                    // The compare view rebuilds ListCompare from the cache each time it is shown.
                    CommonField.AppState.funcBase.CompareDefaultValue(mp);
                    olv.SetObjects(mp.ListCompare);
                    olv.Refresh();
                    break;
            }

            // Columns are sized to their content after every view.
            olv.AutoResizeColumns();
            olv.Refresh();
        }

        /// <summary>
        /// 添加修改历史
        /// </summary>
        /// <param name="func_no">功能码</param>
        /// <param name="old_value">旧值</param>
        /// <param name="new_value">新值</param>
        /// <param name="modify_item">修改项目</param>
        public void ModifyMyProjectModifyHistory(MyProject mp, string func_no, string modify_item, string new_value, string old_value)
        {
            // Appends one record with a millisecond timestamp, increments the code's change count
            // and stores the same data in the database. The frequently-modified view filters on
            // this count, so each recorded change counts once, including each field recorded by
            // CheckFuncCodeEqual.
            var now_time = getNowTime(2);
            mp.ListDictChange.Add(new Dictionary<string, string>()
            {
                { "value", new_value },
                { "ChangeTime", now_time },
                { "modify_item", modify_item },
                { "func_no", func_no },
                { "old_value", old_value }
            });

            // A code seen for the first time starts at 0 and is then raised to 1.
            if (!mp.DictChangeCount.ContainsKey(func_no))
                mp.DictChangeCount.Add(func_no, 0);
            mp.DictChangeCount[func_no] = mp.DictChangeCount[func_no] + 1;

            CommonField.AppState.sql_manager.WriteChangeHistory(mp, func_no, mp.DeviceType, modify_item, new_value, old_value, now_time);
        }

        /// <summary>
        /// 检查运行状态(该地址可自行添加)
        /// </summary>
        /// <returns></returns>
        public bool CheckRunState()
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            var mp = CommonField.AppState.MyProject;
            // True as soon as a monitor row with the localized running-state label holds '1' or
            // '2'. With no such row, or any other value, the result is false. The heartbeat row
            // that CreateProjectMonitor adds for some device types never carries that label.
            foreach (var item in mp.ListMonitor)
            {
                var parameter_run_status = new List<string> { "1", "2" };
                if (item.name == lang.GetProperty("equipment_running_state") &&
                    parameter_run_status.Contains(item.value))
                {
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// 创建工程监控表格
        /// </summary>
        public void CreateProjectMonitor(MainForm main_form, string device_type)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];

            // Rebuilds the main monitor list: it clears rows and columns, adds name and value
            // columns, starts a fresh ListMonitor from the project's focus codes and appends one
            // status row at the end.
            CommonField.AppState.MainForm.objectListView1.ClearObjects();
            CommonField.AppState.MainForm.objectListView1.Columns.Clear();
            var mp = CommonField.AppState.MyProject;
            CommonField.AppState.MainForm.objectListView1.Columns.Add(new OLVColumn(lang.GetProperty("parameter_name"),
                "name") { Width = 132 });
            CommonField.AppState.MainForm.objectListView1.Columns.Add(new OLVColumn(lang.GetProperty("parameter_value"),
                "value") { Width = 100 });
            mp.ListMonitor = new List<MonitorParameter>();
            CareToMonitor(mp);
            // Device types in the no-run-status list get a heartbeat row instead of a
            // running-state row. Both rows use the address from GetRunAddress and start with an
            // empty value.
            if (!CommonField.CommonConstants.list_no_check_run_status_device.Contains(device_type))
                mp.ListMonitor.Add(new MonitorParameter
                {
                    name = lang.GetProperty("equipment_running_state"),
                    value = "",
                    address = CommonField.AppState.funcCom.GetRunAddress(mp.DeviceType)
                });
            else
                mp.ListMonitor.Add(new MonitorParameter
                {
                    name = lang.GetProperty("heart_tick"),
                    value = "",
                    address = CommonField.AppState.funcCom.GetRunAddress(mp.DeviceType)
                });

            CommonField.AppState.MainForm.objectListView1.SetObjects(mp.ListMonitor);
        }

        /// <summary>
        /// 将关注的功能码显示至监控表格
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_code"></param>
        void CareAddMonitor(MyProject mp, string func_code)
        {
            // Adds a row for one code with its name, address and decimal places, then calls
            // GetRunningParams for the project. An unknown code throws KeyNotFoundException to the
            // caller.
            var dict_func = CommonField.AppState.dict_func_node_object[mp.DeviceType];
            var temp = new MonitorParameter();
            var fc = dict_func[func_code];
            temp.func_no = func_code;
            temp.name = fc.name;
            temp.address = fc.address;
            temp.dot_position = fc.dot_position;
            mp.ListMonitor.Add(temp);
            CommonField.AppState.funcCom.GetRunningParams(mp);
        }

        /// <summary>
        /// 将取消关注的功能码从监控表格中移除
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func"></param>
        void CareRemoveMonitor(MyProject mp, string func)
        {
            // Removes only the first row with that code. The break is needed because removing from
            // a List inside foreach would make the next iteration throw InvalidOperationException.
            foreach (var item in mp.ListMonitor)
            {
                if (item.func_no == func)
                {
                    mp.ListMonitor.Remove(item);
                    break;
                }
            }

            CommonField.AppState.funcCom.GetRunningParams(mp);
        }

        /// <summary>
        /// 将关注的功能码显示至监控表格
        /// </summary>
        /// <param name="mp"></param>
        public void CareToMonitor(MyProject mp)
        {
            // Appends one monitor row per focus code to the existing ListMonitor, so the caller
            // must reset the list first, as CreateProjectMonitor does. A code missing from the
            // dictionary prints a stack trace and is skipped.
            var dict_func = CommonField.AppState.dict_func_node_object[mp.DeviceType];
            foreach (var item in mp.ListCare)
            {
                try
                {
                    var fc = dict_func[item];
                    var temp = new MonitorParameter();
                    temp.func_no = item;
                    temp.name = fc.name;
                    temp.address = fc.address;
                    temp.dot_position = fc.dot_position;
                    mp.ListMonitor.Add(temp);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception.StackTrace);
                }
            }
        }


        /// <summary>
        /// 修改设备监控界面表格的值
        /// </summary>
        /// <param name="if_care"></param>
        /// <param name="func_no"></param>
        public void AddFocus(MyProject mp, bool if_care, string func_no)
        {
            // Acts only on a real change: adding a code already in ListCare, or removing one that
            // is not there, only refreshes the view. ListCare and ListMonitor are kept in step
            // here; the database is updated by callers such as Olv_checked_changed.
            if (if_care)
            {
                if (!mp.ListCare.Contains(func_no))
                {
                    mp.ListCare.Add(func_no);
                    CareAddMonitor(mp, func_no);
                }
            }
            else
            {
                if (mp.ListCare.Contains(func_no))
                {
                    mp.ListCare.Remove(func_no);
                    CareRemoveMonitor(mp, func_no);
                }
            }

            CommonField.AppState.MainForm.objectListView1.SetObjects(mp.ListMonitor);
            CommonField.AppState.MainForm.objectListView1.Refresh();
        }

        /// <summary>
        /// 将值不为0且不等于默认值的功能码写入ListCompare
        /// </summary>
        public void CompareDefaultValue(MyProject mp)
        {
            // Rebuilds ListCompare from the read cache for every code of the device type. A code
            // is listed when its scaled value is non-zero and differs numerically from the
            // default: cached '150' with one place gives 15.0, which is listed against default
            // '10' but not against '15'.
            mp.ListCompare = new List<Compare>();
            foreach (var func_code in CommonField.AppState.dict_func_node_object[mp.DeviceType].Keys)
            {
                try
                {
                    var fc = CommonField.AppState.dict_func_node_object[mp.DeviceType][func_code];

                    var address = fc.address;
                    var name = fc.name;
                    var temp1 = CommonField.AppState.funcBase.GetDeviceAddressValue(mp, address, name);
                    var temp2 = fc.default_value;
                    var dot_position = fc.dot_position;

                    // A code whose scaled text is not a plain number, such as a binary or hex
                    // format from CalculateDot, or whose default does not parse, throws in
                    // double.Parse and is left out without a message.
                    var value = CommonField.AppState.funcBase.CalculateDot(int.TryParse(temp1, out var temp) ? temp : 0, dot_position);
                    double value_new = double.Parse(value);
                    //如果参数不等于默认值，且不为0
                    if (value_new != 0 && value_new != double.Parse(temp2))
                    {
                        var compare = new Compare();
                        compare.value = value;
                        compare.default_value = temp2;
                        compare.id = func_code;
                        compare.name = name;
                        mp.ListCompare.Add(compare);
                    }
                }
                catch (Exception exception)
                {
                }
            }
        }


        /// <summary>
        /// 根据页面内容返回页面索引
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public int GetTabPageIndex(string content)
        {
            // 根据名称
            var result = 0;
            // Returns the first tab whose text equals content exactly. When no tab matches the
            // result is 0, the same as a match on the first tab.
            for (var i = 0; i < CommonField.AppState.form_func_area.tabControl.TabCount; i++)
            {
                if (CommonField.AppState.form_func_area.tabControl.TabPages[i].Text == content)
                {
                    result = i;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// 新建其他功能界面
        /// </summary>
        /// <param name="node_text"></param>
        public void CreateOtherFunc(string node_text)
        {
            var mp = CommonField.AppState.MyProject;
            // Finds the tree root named after the current project, then its child whose text
            // equals node_text, and simulates a left click on that child. Nothing happens if
            // either node is missing.
            foreach (TreeNode node in CommonField.AppState.TreeView.Nodes)
            {
                if (node.Text == mp.Name)
                {
                    foreach (TreeNode node_child in node.Nodes)
                    {
                        if (node_text == node_child.Text)
                        {
                            CommonField.AppState.MainForm.TreeViewClick(CommonField.AppState.TreeView,
                                new TreeNodeMouseClickEventArgs(node_child, MouseButtons.Left, 1, 0, 0));
                            break;
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// 选择ComboBox和UIComboBox的赋值
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="index"></param>
        public void ComboBoxSelect(Control comboBox, int index)
        {
            // Handles standard ComboBox and UIComboBox, and ignores any other control. An index
            // outside the items falls back to 0, and if even that fails, as with an empty list,
            // the error is swallowed. A KeyNotFoundException raised while the selection changes is
            // logged and ignored.
            if (comboBox is ComboBox combo)
            {
                try
                {
                    combo.SelectedIndex = index;
                }
                catch (ArgumentOutOfRangeException)
                {
                    try
                    {
                        combo.SelectedIndex = 0;
                    }
                    catch
                    {
                    }

                    return;
                }
                catch (KeyNotFoundException)
                {
                    Console.WriteLine("ComboBoxSelect 通信面板,加载字典失败");
                }
            }
            else if (comboBox is UIComboBox uiCombo)
            {
                try
                {
                    uiCombo.SelectedIndex = index;
                }
                catch (ArgumentOutOfRangeException)
                {
                    try
                    {
                        uiCombo.SelectedIndex = 0;
                    }
                    catch
                    {
                    }

                    return;
                }
                catch (KeyNotFoundException)
                {
                    Console.WriteLine("ComboBoxSelect 通信面板,加载字典失败");
                }
            }
        }

        /// <summary>
        /// RichTextBox赋值,线程安全
        /// </summary>
        /// <param name="control"></param>
        /// <param name="text"></param>
        public void RichTextBox_add(RichTextBox control, string text)
        {
            // Appends the text and a newline. From another thread it goes through a blocking
            // Invoke on the UI thread.
            if (control.InvokeRequired)
            {
                control.Invoke(new Action(() =>
                {
                    control.AppendText(text + "\n");
                }));
            }
            else
                control.AppendText(text + "\n");
        }

        /// <summary>
        /// 设置界面中所有按钮的透明度
        /// </summary>
        /// <param name="fm"></param>
        public void SetButtonsTransparency(Form fm)
        {
            // 2024年3月3日09点57分 重写该方法
            foreach (Control control in fm.Controls)
            {
                // Only direct children of the form are styled, so buttons inside panels or group
                // boxes keep their look.
                if (control is Button button)
                {
                    button.FlatStyle = FlatStyle.Flat;
                    button.BackColor = Color.FromArgb(200, 185, 209, 234);
                    button.FlatAppearance.BorderSize = 1;
                    button.FlatAppearance.BorderColor = Color.FromArgb(200, 185, 209, 234);
                    button.FlatAppearance.MouseOverBackColor = Color.FromArgb(200, 180, 210, 255);
                    button.FlatAppearance.MouseDownBackColor = Color.FromArgb(250, 160, 190, 255);
                }
            }
        }

        /// <summary>
        /// 设置界面中所有label的颜色
        /// </summary>
        /// <param name="fm"></param>
        public void SetLabelsTransparency(Form fm, Color color)
        {
            // 2024年3月3日09点57分 重写该方法
            foreach (Control control in fm.Controls)
            {
                // As in SetButtonsTransparency, only labels that are direct children of the form
                // are changed.
                if (control is Label label)
                {
                    label.BackColor = color;
                }
            }
        }

        /// <summary>
        /// Label赋值,线程安全
        /// </summary>
        /// <param name="label"></param>
        /// <param name="text"></param>
        public void SetLabelText(Label label, string text)
        {
            // Same UI-thread marshalling as RichTextBox_add; Invoke waits until the label is
            // updated.
            if (label.InvokeRequired)
            {
                label.Invoke(new Action(() =>
                {
                    label.Text = text;
                }));
            }
            else
                label.Text = text;
        }

        /// <summary>
        /// 封装messagebox方法
        /// 2024年3月9日15点27分 修改为调用BaseMessageBox
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public DialogResult ShowMessageBox(string title, string message)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            BaseMessageBox bm = new BaseMessageBox(title, message);
            // The icon is chosen by comparing the title with the localized info and warning
            // titles, and any other title, including an error title, gets the error icon. The box
            // is modal and its DialogResult is returned, which ImportCSV uses as a confirmation.
            if (title == lang.GetProperty("message_title_info"))
                bm.Icon = Resources.Info1;
            else if (title == lang.GetProperty("message_title_warn"))
                bm.Icon = Resources.Warning2;
            else bm.Icon = Resources.Error2;
            bm.ShowDialog();
            return bm.DialogResult;
        }

        /// <summary>
        /// 用于获取通用ui控件的文本
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public string GetControlText(Control control)
        {
            // A CheckBox state is returned as '1' or '0', and other control types give an empty
            // string.
            if (control is TextBox textBox)
            {
                return textBox.Text;
            }

            if (control is ComboBox comboBox)
            {
                return comboBox.Text;
            }

            if (control is System.Windows.Forms.Label label)
            {
                return label.Text;
            }

            if (control is CheckBox checkBox)
            {
                return checkBox.Checked ? "1" : "0";
            }

            return string.Empty;
        }

        /// <summary>
        /// ComboBox控件和UIComboBox控件等需要更改SelectedIndex的控件,返回对应项Index
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="itemText"></param>
        /// <returns></returns>
        public int ComboboxIndexItem(Control comboBox, string itemText)
        {
            // Compares each item's ToString with itemText exactly, and returns -1 when no item
            // matches or the control is neither kind of combo box.
            if (comboBox is ComboBox combo)
            {
                for (var i = 0; i < combo.Items.Count; i++)
                {
                    if (combo.Items[i].ToString() == itemText)
                    {
                        return i;
                    }
                }
            }
            else if (comboBox is UIComboBox uiCombo)
            {
                for (var i = 0; i < uiCombo.Items.Count; i++)
                {
                    if (uiCombo.Items[i].ToString() == itemText)
                    {
                        return i;
                    }
                }
            }


            return -1; // 未找到对应项
        }

        /// <summary>
        /// 设置UI文本 (线程安全) (所有加载语言的控件)
        /// </summary>
        /// <param name="control"></param>
        /// <param name="text"></param>
        public void SetControlTextInvoke(Control control, string text)
        {
            // Always goes through Invoke, even on the UI thread. Invoke needs the control's window
            // handle to exist, so calling this on a control that has none yet throws.
            control.Invoke(new System.Action(() => { control.Text = text; }));
        }

        /// <summary>
        /// 加载导航栏中的表单
        /// </summary>
        /// <param name="main_panel"></param>
        /// <param name="son_panel"></param>
        /// <param name="dock_is_fill"></param>
        public void Panel_show(Control main_panel, Form son_panel, bool dock_is_fill = true)
        {
            // Turns the form into a child control, which must be non-top-level before a panel can
            // host it. All existing controls of the panel are removed first, so only one form is
            // hosted at a time; the removed forms are not closed or disposed here.
            son_panel.TopLevel = false;
            son_panel.FormBorderStyle = FormBorderStyle.None;
            son_panel.AutoSize = true;
            son_panel.BringToFront();
            if (dock_is_fill) son_panel.Dock = DockStyle.Fill;
            main_panel.Controls.Clear();
            main_panel.Controls.Add(son_panel);
            son_panel.Show();
        }

        /// <summary>
        /// Form界面的居中方法	
        /// </summary>
        public void CenteredForm(Panel fm, Form sm)
        {
            // Sets the panel's left and top margins to half the size difference: an 800×600 panel
            // with a 400×300 form gets margins 200 and 150. The margin moves the panel inside its
            // parent; the form itself is not moved.
            int x = fm.Width / 2 - sm.Width / 2;
            int y = fm.Height / 2 - sm.Height / 2;
            fm.Margin = new Padding(x, y, fm.Margin.Right, fm.Margin.Bottom);
        }

        /// <summary>
        /// 获取表格的交替颜色
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public Color GetDataGridViewColor(int index)
        {
            // Even indices get the darker color and odd ones the lighter, with a separate pair for
            // the SEW theme.
            if (index % 2 == 0)
            {
                // 偶数行背景色
                if (CommonField.AppState.CurrentTheme == CommonField.Theme.SEW)
                    return Color.FromArgb(229, 229, 229);
                else
                    return Color.FromArgb(198, 211, 228);
            }
            else
            {
                // 奇数行背景色
                if (CommonField.AppState.CurrentTheme == CommonField.Theme.SEW)
                    return Color.FromArgb(240, 240, 240);
                else
                    return Color.FromArgb(245, 245, 245);
            }
        }

        /// <summary>
        /// 设置按钮图标的布局方式
        /// </summary>
        /// <param name="button"></param>
        /// <param name="originalImage"></param>
        /// <param name="image_size"></param>
        public void SetButtonImageFit(Button button, Image originalImage, Size image_size)
        {
            // A null button or image leaves the button unchanged. Otherwise the resized bitmap
            // becomes the button image, aligned to the left, and a failure shows a modal error
            // box.
            if (button == null || originalImage == null)
                return;

            try
            {
                button.ImageAlign = ContentAlignment.MiddleLeft;
                button.BackgroundImageLayout = ImageLayout.Zoom;
                // 调整图像大小适应
                Image resizedImage = ResizeImage(originalImage, image_size);

                // 设置调整后的图像为按钮图标
                button.Image = resizedImage;
            }
            catch (Exception ex)
            {
                MessageBox.Show("图片适配失败：" + ex.Message, "错误", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 缩放图像方法
        /// </summary>
        /// <param name="originalImage"></param>
        /// <param name="targetSize"></param>
        /// <returns></returns>
        private Image ResizeImage(Image originalImage, Size targetSize)
        {
            // Scales by the smaller of the two ratios to keep the aspect ratio, then centers the
            // result on a canvas of exactly targetSize and leaves the rest transparent. A 200×100
            // image into 50×50 uses ratio 0.25 and is drawn 50×25 at y 12.
            float widthRatio = (float)targetSize.Width / originalImage.Width;
            float heightRatio = (float)targetSize.Height / originalImage.Height;
            float scaleRatio = Math.Min(widthRatio, heightRatio);

            int newWidth = (int)(originalImage.Width * scaleRatio);
            int newHeight = (int)(originalImage.Height * scaleRatio);

            Bitmap newBitmap = new Bitmap(targetSize.Width, targetSize.Height);
            using (Graphics graphics = Graphics.FromImage(newBitmap))
            {
                // 高质量缩放设置
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                // 水平和垂直居中
                int x = (targetSize.Width - newWidth) / 2;
                int y = (targetSize.Height - newHeight) / 2;

                graphics.DrawImage(originalImage, x, y, newWidth, newHeight);
            }

            return newBitmap;
        }

        /// <summary>
        /// 关注复选框变化时,更新关注的功能码
        /// </summary>
        private void Olv_checked_changed(object sender, ItemCheckedEventArgs e)
        {
            // Reacts only to rows that hold a Care object. The check state goes to ListCare and
            // the monitor list through AddFocus and is then saved in the project database.
            if (e.Item is OLVListItem item && item.RowObject is Care care)
            {
                var is_check = item.Checked;
                var mp = CommonField.AppState.MyProject;
                CommonField.AppState.funcBase.AddFocus(mp, is_check, care.id);
                CommonField.AppState.sql_manager.AddFocus(mp.DbPath, care.id, is_check);

            }
        }

        private List<Control> GetAllControls(Control.ControlCollection controls)
        {
            // Depth-first list of every nested control, each parent before its children.
            var allControls = new List<Control>();

            foreach (Control control in controls)
            {
                allControls.Add(control);

                if (control.Controls != null && control.Controls.Count > 0)
                {
                    allControls.AddRange(GetAllControls(control.Controls));
                }
            }

            return allControls;
        }

        /// <summary>
        /// 遍历顶级窗体的所有子控件
        /// </summary>
        /// <param name="controls"></param>
        public void SetButtonStyle(Control.ControlCollection controls)
        {
            var language_name = CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // Walks every nested control and realigns button text that is too long. The limit is 5
            // characters, or 10 in English, and becomes 10 or 18 when the button is wider than 100
            // pixels. A 120-pixel English button with a 20-character title passes 18 and is
            // realigned. UISymbolButton is tested first, so such a control never reaches the
            // UIButton branch.
            var allControls = GetAllControls(controls);
            foreach (var control in allControls)
            {
                // 判断控件是否是按钮
                if (control is UISymbolButton btn)
                {
                    var num1 = 5;
                    var num2 = 10;
                    if (btn.Size.Width > 100)
                    {
                        num1 = 10;
                        num2 = 18;
                    }
                    var num = language_name == "English" ? num2 : num1;
                    if (btn.Text.Length > num) btn.TextAlign = ContentAlignment.BottomLeft;
                }
                else if (control is UIButton btn1)
                {
                
                    var num1 = 5;
                    var num2 = 10;
                    if (btn1.Size.Width > 100)
                    {
                        num1 = 10;
                        num2 = 18;
                    }
                    var num = language_name == "English" ? num2 : num1;
                    if (btn1.Text.Length > num) btn1.TextAlign = ContentAlignment.MiddleLeft;
                }
            }
        }

        /// <summary>
        /// 显示进度条
        /// </summary>
        /// <param name="max_value"></param>
        /// <param name="pb_name"></param>
        public async Task ProgressBar_show(int max_value, string pb_name,bool isExport=false)
        {
            var bp = new BaseProgressBar();
            var mp = CommonField.AppState.MyProject;
            // Nothing is shown in oscilloscope mode. Any bar still registered is closed and
            // removed first, so at most one bar is tracked at a time. The new bar is registered
            // under pb_name with value 0, and ProgressBar_control only reads that entry, so the
            // bar moves only when that value is raised elsewhere.
            if (mp.oscilloscope_mode)
                return;
            Console.WriteLine($"ProgressBar_show1 进度条字典个数 {CommonField.AppState.dict_progress_base_value.Keys.Count}");
            if (CommonField.AppState.dict_progress_base_value.Keys.Count>0)
            {
                foreach (var key in CommonField.AppState.dict_progress_base_value.Keys.ToList())
                {
                    var dict1 = CommonField.AppState.dict_progress_base_value[key];
                    var bp_old = dict1["bp"] as BaseProgressBar;
                    bp_old.Close();
                    CommonField.AppState.dict_progress_base_value.Remove(key);
                    Console.WriteLine("ProgressBar_show2 已移除旧进度条 "+key);
                }

            }

            ProgressBar_set_value(bp, max_value);
            if (!CommonField.AppState.dict_progress_base_value.ContainsKey(pb_name))
            {
                CommonField.AppState.dict_progress_base_value.Add(pb_name, new Dictionary<string, object>()
                {
                    { "bp", bp },
                    { "value", 0 }
                });
            }

            bp.Show();

            
            // The close deadline depends on max_value. Above 10 and up to 20 gives 8 s, otherwise
            // up to 30 gives 16 s, and above 30 gives 24 s; so 5 gives 16 s, 15 gives 8 s and 40
            // gives 24 s. The starting 3 s is always overwritten.
            var close_time = 3000;
            if (max_value > 10 && max_value <= 20)
                close_time = 8000;
            else if (max_value <= 30)
                close_time = 16000;
            else
                close_time = 24000;
            // The task completes only when ProgressBar_control returns, at the deadline or when
            // the count is reached.
            await ProgressBar_control(bp, pb_name,max_value,isExport, close_time);
        }

        private async Task ProgressBar_control(BaseProgressBar bp, string pb_name, int max_value,bool is_export=false,int close_time=5000)
        {
            // Polls every 50 ms and finishes at the deadline, when the registered value reaches
            // max_value, or when the bar is no longer visible. Both exits run the same cleanup:
            // show the last value, close the bar on its UI thread, drop the registry entry, clear
            // the queued command list, refresh the function-area grid from the cache and clear
            // FlagProgressBarIsShown.
            var stopTime = DateTime.Now.AddMilliseconds(close_time);
            while (true)
            {
                var language_name=CommonField.AppState.User.language_name;
                BaseLanguage bsl = CommonField.AppState.dict_language[language_name];
                MyProject mp = CommonField.AppState.MyProject;
                var temp_dict = CommonField.AppState.dict_progress_base_value[pb_name];
                var value = (int)temp_dict["value"];
                
                if (DateTime.Now >= stopTime)
                {
                    ProgressBar_set_value(bp, value, "value");
                    bp.progressBar1.Invoke(new Action(() => { bp.Close(); }));
                    CommonField.AppState.dict_progress_base_value.Remove(pb_name);
                    mp.list_func_code_cmd=new List<byte[]>();
                    // 更新datagridview上的值
                    DataGridViewValueUpdate(mp,CommonField.AppState.form_func_area);
                    CommonField.AppState.FlagProgressBarIsShown = false;
                    // With is_export the save dialog then opens on the main form's thread. The
                    // file is named after the device type and a twelve-digit timestamp and exports
                    // the areas in list_export_func_area.
                    if (is_export)
                    {
                        if (mp != null)
                        {
                            var file_name = mp.DeviceType + " " + CommonField.AppState.funcBase.getNowTime(0);
                            // 在UI线程上调用 ShowFileDialog
                            CommonField.AppState.MainForm.Invoke(new Action(() =>
                            {
                                CommonField.AppState.funcBase.ShowSaveFileDialog(bsl.GetProperty("file_dialog_title_1"), "csv",
                                    bsl.GetProperty("file_dialog_info_1"), file_name,CommonField.AppState.list_export_func_area);
                            }));
                        }
                    }

                    return;
                }

                // While work is pending the shared flag stays true, so other code can tell that a
                // bar is open.
                if (value < max_value && bp.Visible)
                {
                    CommonField.AppState.FlagProgressBarIsShown = true;
                    ProgressBar_set_value(bp, value, "value");
                    await Task.Delay(50);
                }
                else
                {
                    ProgressBar_set_value(bp, value, "value");
                    bp.progressBar1.Invoke(new Action(() => { bp.Close(); }));
                    CommonField.AppState.dict_progress_base_value.Remove(pb_name);
                    mp.list_func_code_cmd = new List<byte[]>();
                    // 更新datagridview上的值
                    DataGridViewValueUpdate(mp, CommonField.AppState.form_func_area);
                    CommonField.AppState.FlagProgressBarIsShown = false;
                    if (is_export)
                    {
                        if (mp != null)
                        {
                            var file_name = mp.DeviceType + " " + CommonField.AppState.funcBase.getNowTime(0);
                            // 在UI线程上调用 ShowFileDialog
                            CommonField.AppState.MainForm.Invoke(new Action(() =>
                            {
                                CommonField.AppState.funcBase.ShowSaveFileDialog(bsl.GetProperty("file_dialog_title_1"), "csv",
                                    bsl.GetProperty("file_dialog_info_1"), file_name, CommonField.AppState.list_export_func_area);
                            }));
                        }
                    }

                    break;
                }
            }
        }

        // 定时器回调函数
        private void TimerCallback(object state)
        {
            // Timer-driven form of the same check. The state object must expose pb_name,
            // max_value, is_export and bp, which are read through dynamic. Each tick updates the
            // bar, and once the value reaches max_value or the bar is hidden it runs the same
            // cleanup as ProgressBar_control and disposes the timer field. Exceptions, for example
            // when the entry is already gone, are only printed.
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage bsl = CommonField.AppState.dict_language[language_name];

            MyProject mp = CommonField.AppState.MyProject;
            dynamic dynamic_state = state;
            string pb_name = dynamic_state.pb_name; // 捕获当前状态信息
            int max_value = dynamic_state.max_value; // 捕获当前状态信息
            bool is_export = dynamic_state.is_export; // 捕获当前状态信息
            BaseProgressBar bp = dynamic_state.bp;
            try
            {
                var temp_dict = CommonField.AppState.dict_progress_base_value[pb_name];
                var value = (int)temp_dict["value"];

                if (value < max_value && bp.Visible)
                {
                    CommonField.AppState.FlagProgressBarIsShown = true;
                    ProgressBar_set_value(bp, value, "value");
                }
                else
                {
                    ProgressBar_set_value(bp, value, "value");

                    bp.progressBar1.Invoke(new Action(() => { bp.Close(); }));
                    CommonField.AppState.dict_progress_base_value.Remove(pb_name);
                    mp.list_func_code_cmd = new List<byte[]>();
                    // 更新datagridview上的值
                    DataGridViewValueUpdate(mp, CommonField.AppState.form_func_area);
                    CommonField.AppState.FlagProgressBarIsShown = false;
                    if (is_export)
                    {
                        if (mp != null)
                        {
                            var file_name = mp.DeviceType + " " + CommonField.AppState.funcBase.getNowTime(0);
                            // 在UI线程上调用 ShowFileDialog
                            CommonField.AppState.MainForm.Invoke(new Action(() =>
                            {
                                CommonField.AppState.funcBase.ShowSaveFileDialog(bsl.GetProperty("file_dialog_title_1"),
                                    "csv", bsl.GetProperty("file_dialog_info_1"), file_name, CommonField.AppState.list_export_func_area);
                            }));
                        }
                    }

                    timer.Dispose();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("ProgressBar_show "+e.StackTrace);
            }
        }


        //关闭指定进度条
        // 定时器回调函数
        private void TimerCloseSelf(object state)
        {
            // Closes the given bar without checking progress. The registry entry, command list and
            // shown flag are reset only if the entry still exists, while the grid refresh runs
            // either way. A null bar does nothing.
            MyProject mp = CommonField.AppState.MyProject;
            dynamic dynamic_state = state;
            string pb_name = dynamic_state.pb_name; // 捕获当前状态信息
            int max_value = dynamic_state.max_value; // 捕获当前状态信息
            bool is_export = dynamic_state.is_export; // 捕获当前状态信息
            BaseProgressBar bp = dynamic_state.bp;

            if (bp != null)
            {
                bp.progressBar1.Invoke(new Action(() => { bp.Close(); }));
                if(CommonField.AppState.dict_progress_base_value?.ContainsKey(pb_name)??false)
                {
                    CommonField.AppState.dict_progress_base_value.Remove(pb_name);
                    mp.list_func_code_cmd = new List<byte[]>();
                    CommonField.AppState.FlagProgressBarIsShown = false;
                }
                DataGridViewValueUpdate(mp, CommonField.AppState.form_func_area);
            }
        }

        /// <summary>
        /// 设置进度条最大值或当前值
        /// </summary>
        /// <param name="value"></param>
        public void ProgressBar_set_value(BaseProgressBar bp, int value, string method = "max")
        {
            // 'max' sets Maximum and its label directly, so it must run on the UI thread. Any
            // other method sets the current value through Invoke, which lets the polling loop call
            // it. The value must stay within the bar's range, since ProgressBar.Value rejects
            // values outside it.
            if (method == "max")
            {
                bp.progressBar1.Maximum = value;
                bp.label_max_value.Text = value.ToString();
            }
            else
            {
                bp.Invoke(new Action(() =>
                {
                    bp.progressBar1.Value = value;
                    bp.label_now_value.Text = value.ToString();
                }));
            }
        }


        /// <summary>
        /// 关闭界面上的所有进度条
        /// </summary>
        public void CloseAllProgressBar()
        {
            // Closes every registered bar on its own thread, then clears the current project's
            // queued commands and the registry.
            foreach (var item in CommonField.AppState.dict_progress_base_value)
            {
                var bp = item.Value["bp"] as BaseProgressBar;
                bp.progressBar1.Invoke(new Action(() => { bp.Close(); }));
            }
            Console.WriteLine("CloseAllProgressBar 已移除所有进度条");
            CommonField.AppState.MyProject.list_func_code_cmd.Clear();
            CommonField.AppState.dict_progress_base_value.Clear();
        }

        /// <summary>
        /// 更新datagridview中的数据
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="fa"></param>
        public void DataGridViewValueUpdate(MyProject mp, Form_funcArea fa)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // Refreshes the current-value column of the function-area grid from the read cache;
            // the device itself is not read. Column 1 must hold the function code, and rows with
            // codes outside the device dictionary are left as they are.
            foreach (DataGridViewRow row in fa.dataGridView1.Rows)
            {
                // 获取当前行的功能码id
                var func_no = row.Cells[1].Value.ToString();
                // 检查功能码是否存在default_dict_fc字典中
                if (!CommonField.AppState.dict_func_node_object[mp.DeviceType].ContainsKey(func_no))
                {
                    continue;
                }

                var fc = CommonField.AppState.dict_func_node_object[mp.DeviceType][func_no];
                // 如果该参数为4位地址
                if (fc.length == 2)
                {
                    // Codes of length 2 span two registers, the address and address+1, and both
                    // are read as four hex digits. The word at address+1 goes in front: '0001' at
                    // the address and '0002' at address+1 give '00020001', which is 131073.
                    var re_address = CommonField.AppState.funcBase.AddHexStrings(fc.address, "1");
                    //2025年5月8日17点21分
                    //文本类型的功能码也是高位在前，低位在后，读取返回的值即为转换后的真实值,故读取代码中前后位置无需变化，仅需显示时修改该代码中的前后位置
                    var temp_high =  CommonField.AppState.funcBase.GetDeviceAddressValue(mp, fc.address, fc.name,true);//高位
                    var temp_low =  CommonField.AppState.funcBase.GetDeviceAddressValue(mp, re_address, fc.name, true);//低位
         
                    //SAT-1L320.  将FF7F FFFF 修改为FFFF FF7F
                    var value = CommonField.AppState.funcBase.HexConvertDec(temp_low + temp_high);
                    //只有32位的带正负符号的数才会小于0
                    long temp1 =  long.Parse(value);
                    

                    // A 32-bit result from 2147483648 upward is made negative, so 'FFFFFFFF' gives
                    // 4294967295 and then -1.
                    if ( temp1 >=2147483648)
                    {
                        temp1 -= 4294967296;
                        value = temp1.ToString();
                    }
                    // 读取当前单元格的值
                    var now_value = CommonField.AppState.funcBase.CalculateDot(
                        int.TryParse(value, out var result) ? result : 0, fc.dot_position);
                    // The column is found by its localized name, so the grid must have been built
                    // in the same language. Values outside the int range become 0 before
                    // CalculateDot.
                    row.Cells[lang.GetProperty("now_value")].Value = now_value;
                }
                else
                {
                    // Single-register codes are scaled directly, and an uncached address reads as
                    // '0'.
                    var address = fc.address;
                    var dot = fc.dot_position;
                    var value1=GetDeviceAddressValue(mp, address);
                    var temp =  CommonField.AppState.funcBase.CalculateDot(
                        int.TryParse(value1, out var result1) ? result1 : 0, dot);
                    row.Cells[lang.GetProperty("now_value")].Value = temp;
                }
            }
        }

        /// <summary>
        /// 初始化DataGridView列
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="headers_text"></param>
        /// <param name="headers_name"></param>
        public void DataGridViewIniColumn(DataGridView dgv, string[] headers_text, string[] headers_name)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            if (headers_name.Length != headers_name.Length) return;

            var temp = "";
            // Adds one column per entry of headers_text. 'checkBox' gives a check-box column named
            // and titled with the localized 'select' label, and any other entry gives a text
            // column whose name and title are that entry. DataGridViewAddItem later finds cells by
            // these names.
            for (var i = 0; i < headers_text.Length; i++)
            {
                temp = headers_text[i];
                
                if (temp == "checkBox")
                {
                    var checkBoxColumn = new DataGridViewCheckBoxColumn();
                    checkBoxColumn.Name = lang.GetProperty("select");
                    checkBoxColumn.HeaderText = lang.GetProperty("select");
                    dgv.Columns.Add(checkBoxColumn);
                }
                else
                {
                    var textboxcolumn = new DataGridViewTextBoxColumn();
                    textboxcolumn.Name = temp;
                    textboxcolumn.HeaderText = temp;
                    dgv.Columns.Add(textboxcolumn);
                }
            }
        }


        /// <summary>
        /// 添加datagirdview 行
        /// </summary>
        /// <param name="headers_name"></param>
        /// <param name="dgv"></param>
        public void DataGridViewAddItem(DataGridView dgv, string[] headers_name, string[] item)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            // Adds one row and fills it by pairing headers_name[i] with item[i], so item needs at
            // least as many entries as headers_name. A 'checkBox' header sets the localized
            // 'select' cell to true only for the exact text 'true'. Every other header must be an
            // existing column name.
            var rowIndex = dgv.Rows.Add();
            DataGridViewRow row = dgv.Rows[rowIndex];
            for (var i = 0; i < headers_name.Length; i++)
            {
                var header = headers_name[i];
                if (header == "checkBox")
                {
                    if (item[i] == "true")
                        row.Cells[lang.GetProperty("select")].Value = true;
                    else
                        row.Cells[lang.GetProperty("select")].Value = false;
                }
                else
                    row.Cells[header].Value = item[i];
            }
        }

        /// <summary>
        /// 向dataGridView中添加不同行数的列
        /// </summary>
        /// <param name="item"></param>
        /// <param name="dgv_mode"></param>
        public void Datagridview_add_item(DataGridView dgv, string[] item, string dgv_mode)
        {
            var language_name=CommonField.AppState.User.language_name;
            BaseLanguage lang = CommonField.AppState.dict_language[language_name];
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Clears rows and columns, then adds the column set for dgv_mode. A mode matches
            // either a fixed Chinese label or the localized label, and both spellings give the
            // same columns. An unknown mode leaves the grid without columns.
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            dgv.BackgroundColor = Color.LightCyan;
            var mp = CommonField.AppState.MyProject;
            switch (dgv_mode)
            {
                case "关注功能码":
                case var temp when temp == lang.GetProperty("focus_func_code"):
                    dgv.Columns.AddRange(new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("focus"), HeaderText = lang.GetProperty("focus")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("read_write_method"), HeaderText = lang.GetProperty("read_write_method")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("name"), HeaderText = lang.GetProperty("name")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("now_value"), HeaderText = lang.GetProperty("now_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("min_value"), HeaderText = lang.GetProperty("min_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("max_value"), HeaderText = lang.GetProperty("max_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("default_value"), HeaderText = lang.GetProperty("default_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("unit"), HeaderText = lang.GetProperty("unit")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("number_of_modifications"), HeaderText = lang.GetProperty("number_of_modifications")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("annotation"), HeaderText = lang.GetProperty("annotation")
                        });
                    break;
                case "比较默认值":
                case var temp when temp == lang.GetProperty("compare_default"):
                    dgv.Columns.AddRange(new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("index1"), HeaderText = lang.GetProperty("index1")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("name"), HeaderText = lang.GetProperty("name")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("now_value"), HeaderText = lang.GetProperty("now_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("default_value"), HeaderText = lang.GetProperty("default_value")
                        });
                    break;
                case "设备故障":
                case var temp when temp == lang.GetProperty("equipment_failure"):
                    dgv.Columns.AddRange(new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("name"), HeaderText = lang.GetProperty("name")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("number"), HeaderText = lang.GetProperty("number")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("unit"), HeaderText = lang.GetProperty("unit")
                        });
                    break;
                case "设备故障状态":
                case var temp when temp == lang.GetProperty("equipment_failure_state"):
                    dgv.Columns.AddRange(new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("equipment"), HeaderText = lang.GetProperty("equipment")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("equipment_state"), HeaderText = lang.GetProperty("equipment_state")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("equipment_failure_state"), HeaderText = lang.GetProperty("equipment_failure_state")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("equipment_failure_reason"), HeaderText = lang.GetProperty("equipment_failure_reason")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("equipment_failure_solution"), HeaderText = lang.GetProperty("equipment_failure_solution")
                        });
                    break;
                case var temp when temp == lang.GetProperty("frequently_modify_function_codes"):
                    dgv.Columns.AddRange(new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("index1"), HeaderText = lang.GetProperty("index1")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("read_write_method"), HeaderText = lang.GetProperty("read_write_method")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("name"), HeaderText = lang.GetProperty("name")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("now_value"), HeaderText = lang.GetProperty("now_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("min_value"), HeaderText = lang.GetProperty("min_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("max_value"), HeaderText = lang.GetProperty("max_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("default_value"), HeaderText = lang.GetProperty("default_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("unit"), HeaderText = lang.GetProperty("unit")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("number_of_modifications"), HeaderText = lang.GetProperty("number_of_modifications")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("annotation"), HeaderText = lang.GetProperty("annotation")
                        });
                    break;
                case var temp when temp == lang.GetProperty("modify_record"):
                    dgv.Columns.AddRange(new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("date_time"), HeaderText = lang.GetProperty("date_time")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("index1"), HeaderText = lang.GetProperty("index1")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("name"), HeaderText = lang.GetProperty("name")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("new_value"), HeaderText = lang.GetProperty("new_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("last_value"), HeaderText = lang.GetProperty("last_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("default_value"), HeaderText = lang.GetProperty("default_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("min_value"), HeaderText = lang.GetProperty("min_value")
                        },
                        new DataGridViewTextBoxColumn
                        {
                            Name = lang.GetProperty("max_value"), HeaderText = lang.GetProperty("max_value")
                        });
                    break;
            }
        }

        /// <summary>
        /// 更改字典的值,key存在则更改,key不存在则添加一个key-value
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetDictValue(Dictionary<object, object> dict, object key, object value)
        {
            // Works as an upsert: an existing key is overwritten and a new key is added, so a
            // duplicate key never throws.
            if (dict.ContainsKey(key))
                dict[key] = value;
            else
                dict.Add(key, value);
        }

        /// <summary>
        /// 解析max_value和min_value的方法,包括GetDeviceAddressValue方法
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public string GetFuncMaxOrMinValue(string value)
        {
            var mp = CommonField.AppState.MyProject;

            // Text without 'P' or 'F' is returned unchanged, so plain numbers such as '100' pass
            // straight through. The hex branch is reached only when the text also contains 'P' or
            // 'F': '0xFF' gives '255', while '0x1A' is returned as it is.
            if (!value.Contains('P') && !value.Contains('F') )
            {
                return value;
            }

            if (value.Contains("0x"))
            {
                try
                {
                    // The first two characters are dropped and the rest is read as hex.
                    var temp = value.Substring(2);
                    return HexConvertDec(temp);
                }
                catch
                {
                    return value;
                }
            }
            else
            {
                try
                {
                    Console.WriteLine("GetFuncMaxOrMinValue " + value);
                    // A reference such as "P1.05" gives area "1" and offset 5. Outside BLDC the
                    // area is prefixed with 'F' and the offset appended as two hex digits, giving
                    // "F105". For BLDC the area is padded to two digits, giving "0105". The cached
                    // value at that address is returned, and any failure gives back the original
                    // text.
                    var temp = value.Substring(1);
                    var temp_list = temp.Split('.');
                    var address=temp_list[0];
                    var var=int.Parse(temp_list[1]);
                    if(!mp.IsBLDC)
                        address="F"+address;
                    // DecConvertHex with width 2 turns offset 26 into '1A', so outside BLDC
                    // 'P1.26' reads address 'F11A'.
                    var temp2=address.PadLeft(2,'0')+DecConvertHex(var.ToString(),2);
                    var result = CommonField.AppState.funcBase.GetDeviceAddressValue(mp, temp2);
                    return result;
                }
                catch
                {
                    return value;
                }
            }
        }
        
        /// <summary>
        /// 获取驱动器的地址偏差，以兼容BM/BMV/CFA等驱动器
        /// </summary>
        public void GetServoAddressOffset()
        {
            // Sends a read request for address '0004' and starts ServoAddressOffset without
            // waiting for it. The offset is applied about three seconds later from whatever the
            // cache then holds for that address. IsOpen is set to true before sending, whether or
            // not the port was open.
            var mp = CommonField.AppState.MyProject;
            //针对BM/BMV/CFA驱动器的特殊地址,驱动器端改为字节高位，低位，生产环境读取时改为高位低位,所以功能码地址都*2
            //读取地址偏差后，针对驱动器的功能码地址均因为该地址的偏差而增加相应的数值,所以，设备重新连接也需要重新读取该地址偏差
            var cmd = CommonField.AppState.funcCom.create_com_cmd(mp, 3, "0004", "01");

            if (!mp.IsOpen)
                mp.IsOpen = true;
            CommonField.AppState.funcCom.SerialPortSend(mp, cmd);

            ServoAddressOffset();
        }

        /// <summary>
        /// 通过3000毫秒延迟后，将字典中的所有地址增加相应的地址偏差
        /// </summary>
        public async void ServoAddressOffset()
        { 
            //等待获取服务器的地址偏差之后，才能开始读取该偏差
            await Task.Delay(3000);
            // Reads the cached '0004' value after the delay. If no reply was stored by then, the
            // read gives '0', the offset is 0 and every address becomes twice its base. As an
            // async void method it cannot be awaited, and its exceptions do not return to
            // GetServoAddressOffset.
            MyProject mp = CommonField.AppState.MyProject;
            var address_offset =CommonField.AppState.funcBase.GetDeviceAddressValue(mp, "0004");
            mp.ServoAddressOffset = int.TryParse(address_offset, out var temp) ? temp : 0;
            foreach (var item in CommonField.AppState.dict_func_node_object[mp.DeviceType])
            {
                // Every address in the shared dictionary for this device type is replaced with
                // offset + base × 2, written as a decimal string: offset 100 and "16" give "132".
                // Addresses are parsed as decimal, so a hex address such as "F00A" counts as 0 and
                // becomes just the offset. The change is made in place on the shared FunCode
                // objects; the first address seen for each code is kept, so later runs start
                // from that base again.
                var key = mp.DeviceType + "|" + item.Key;
                if (!servo_base_address.ContainsKey(key)) servo_base_address[key] = item.Value.address;
                var base_address = int.TryParse(servo_base_address[key], out var temp1) ? temp1 : 0;
                var fc = item.Value;
                fc.address=(mp.ServoAddressOffset+base_address*2).ToString();
                Console.WriteLine($"ServoAddressOffset {item.Key} {base_address} {fc.address}");
            }
        }
    }
}
