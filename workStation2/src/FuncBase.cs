/*
 * Shared helper behind CommonField.cf.funcBase. It caches device register values for each project
 * in dictionaries chosen by device kind, which SetDeviceAddressValue fills and
 * GetDeviceAddressValue reads. It converts between raw register numbers and the text shown in
 * grids using the dot-position rules in CalculateDot and RestoreOriginalValue and the hex helpers.
 * CSV import and export, the value grid, the compare view and the monitor list are built on those
 * conversions. ImportCSV queues write commands and opens a progress bar; when the bar closes it
 * clears the queue and redraws the grid from the cache. It also loads projects from INI folders,
 * builds tree and list views, and applies the once-only servo address shift.
 */
using BrightIdeasSoftware;
using IniParser;
using IniParser.Model;
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using workStation2.Base;
using workStation2.CommonMember;
using static workStation2.CommonMember.MFC;
using workStation2.CommonMethod;

namespace workStation2
{
    /// <summary>
    /// Declares no fields; every member works on the CommonField globals or on the MyProject passed
    /// in.
    /// </summary>
    public class FuncBase
    {

        /// <summary>
        /// 获取指定功能区的地址
        /// </summary>
        /// <param name="func_area"></param>
        /// <returns></returns>
        public (List<string>, List<string>) GetFuncAddress(string func_area, MyProject mp)
        {
            // The two lists are filled in step, so index i of the address list and index i of the
            // special-address list describe the same function code.
            List<string> list_func_address = new List<string> { };
            List<string> list_special_address = new List<string> { };
            string func_address = "";
            string special_address = "";
            foreach (string key in CommonField.cf.dict_func_node_object[mp.DeviceType].Keys)
            {
                FunCode fc = CommonField.cf.dict_func_node_object[mp.DeviceType][key];
                // The area test is a substring match on the part before the dot, so key "P0.01"
                // passes for area "P0". Codes named reserved are skipped before the protection
                // lookup.
                if (!key.Split('.')[0].Contains(func_area) || fc.name == "保留") continue;
                // Protected codes are left out, so callers never read or write them through these
                // lists.
                if (FuncCodeIsProtected(mp,key))continue;
                func_address = fc.address;
                special_address = fc.special_address;
                list_func_address.Add(func_address);
                list_special_address.Add(special_address);
            }
            return (list_func_address, list_special_address);
        }

        /// <summary>
        /// 某个功能区是否被保护了
        /// </summary>
        /// <param name="func_area"></param>
        /// <returns></returns>
        public bool FuncAreaIsProtected (MyProject mp,string func_area)
        {
            // Both protection tests need the company's password-protection switch on and a list
            // under the project's device type. With the switch off, nothing counts as protected,
            // whatever the lists hold.
            Company.Pelreto pelreto = CommonField.cf.User.company_object;
            if(pelreto.enable_password_protected && CommonField.cf.dict_protect_func_area!=null &&
                CommonField.cf.dict_protect_func_area.ContainsKey(mp.DeviceType) &&
                CommonField.cf.dict_protect_func_area[mp.DeviceType].Contains(func_area))
                return true; 
            else 
                return false;
        }

        /// <summary>
        /// 某个功能码是否被保护了
        /// </summary>
        /// <param name="func_area"></param>
        /// <returns></returns>
        public bool FuncCodeIsProtected (MyProject mp, string func_code)
        {
            // Same gate as FuncAreaIsProtected, but the lookup is by full function code, such as
            // "P0.01", instead of by area.
            Company.Pelreto pelreto = CommonField.cf.User.company_object;
            if (pelreto.enable_password_protected && CommonField.cf.dict_protect_func_code != null && 
                CommonField.cf.dict_protect_func_code.ContainsKey(mp.DeviceType) && 
                CommonField.cf.dict_protect_func_code[mp.DeviceType].Contains(func_code))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 剔除空格回车制表位
        /// </summary>
        /// <param name="str"></param>flag_remove_space 为true可以移除空格
        /// <returns></returns>
        public string PurifyString(string str,bool flag_remove_space = false)
        {
            // Each Replace removes every occurrence of its character, so the loop runs once per
            // kind present and then stops. "a\r\nb c" becomes "ab c", or "abc" when
            // flag_remove_space is true.
            string s = str;
            while (true)
            {
                if (s.Contains("\n"))
                {
                    s = s.Replace("\n", "");
                }
                else if (s.Contains("\r"))
                {
                    s = s.Replace("\r", "");
                }
                else if (s.Contains("\t"))
                {
                    s = s.Replace("\t", "");
                }
                else
                {
                    // Spaces go only in the final pass, after line breaks and tabs are gone, and
                    // only when asked.
                    if (flag_remove_space && s.Contains(" "))
                        s = s.Replace(" ","");
                    break;
                }
            }
            return s;
        }

        /// <summary>
        /// 检查某个具体功能码的具体值是否被保护了
        /// </summary>
        /// <param name="func_code"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool FuncCodeValueIsProtected(MyProject mp, string func_code, string value)
        {
            // Returns false at once when protection is off, so value parsing is never reached in
            // that case.
            Company.Pelreto pelreto = CommonField.cf.User.company_object;
            bool enable_password_protected = pelreto.enable_password_protected;
            if (!enable_password_protected)
                return false;
            // The value is parsed only after the device type and code are found in the value list.
            // At that point it must be integer text, or int.Parse throws to the caller.
            if (CommonField.cf.dict_protect_func_code_value != null && 
                CommonField.cf.dict_protect_func_code_value.ContainsKey(mp.DeviceType) && 
                CommonField.cf.dict_protect_func_code_value[mp.DeviceType].ContainsKey(func_code) && 
                CommonField.cf.dict_protect_func_code_value[mp.DeviceType][func_code].Contains(int.Parse(value)))
                return true;
            else
                return false;
        }

        #region 从字典值获取

        /// <summary>
        /// 从dictAddresValue中获取地址，这里的地址都是10进制的
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public string GetDeviceAddressValue(MyProject mp, string address, string func_name = "", bool result_is_hex = false,string special_address = "0")
        {
            // Reads a cached register value as decimal text, or as four hex digits when
            // result_is_hex is set. A missing entry or any exception gives "0", so callers cannot
            // tell an unread address from a real zero.
            try
            {
                // Addresses are stored upper-cased by SetDeviceAddressValue, so the lookup must
                // use the same case.
                address = address.ToUpper();
                // The branches are tried in a fixed order: IsT800, IsBLDC, IsAgv, then ConnType
                // "PUMP", then the flat dictionary. A project flagged for more than one uses the
                // first match.
                if(mp.IsT800)
                {
                    //说明这个地址有值
                    if (mp.SpecialDictAddressValue.ContainsKey(mp.T800Axis) && mp.SpecialDictAddressValue[mp.T800Axis].ContainsKey(address))
                    {
                        string str = mp.SpecialDictAddressValue[mp.T800Axis][address];
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 获取10进制值 " + str, 3, true);
                        if (result_is_hex)
                            str = DecConvertHex(str, 4);
                        return str;
                    }
                    else
                    {
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 出错了,返回0", 3, true);
                        return "0";
                    }
                }

                else if (mp.IsBLDC)
                {
                    // A station that does not parse as an integer falls back to 1, matching the
                    // key SetDeviceAddressValue uses for the same project.
                    int station = int.TryParse(mp.Station, out int result) ? result : 1;
                    //说明这个地址有值
                    if (mp.SpecialDictAddressValue.ContainsKey(station) && mp.SpecialDictAddressValue[station].ContainsKey(address))
                    {
                        string str = mp.SpecialDictAddressValue[station][address];
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 获取10进制值 " + str, 3, true);
                        if (result_is_hex)
                            str = DecConvertHex(str, 4);
                        return str;
                    }
                    else
                    {
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 出错了,返回0", 3, true);
                        return "0";
                    }
                }
                else if (mp.IsAgv)
                {
                    // The AGV cache has three levels: CAN data id, then special address, then
                    // register address, so the same register can hold different values per group.
                    int dataId = (int)mp.object_CAN?.data_id;

                    //说明这个地址有值
                    if (mp.CANDictAddressValue.ContainsKey(dataId) && mp.CANDictAddressValue[dataId].ContainsKey(special_address) && mp.CANDictAddressValue[dataId][special_address].ContainsKey(address))
                    {
                        string str = mp.CANDictAddressValue[dataId][special_address][address];
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 获取10进制值 " + str, 3, true);
                        if (result_is_hex)
                            str = DecConvertHex(str, 4);
                        return str;
                    }
                    else
                    {
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 出错了,返回0", 3, true);
                        return "0";
                    }
                }
                else if(mp.ConnType == "PUMP")
                {
                    // For PUMP projects the special address is the station number. With the
                    // default "0", values land under station 0.
                    int station = int.Parse(special_address);
                    //说明这个地址有值
                    if (mp.SpecialDictAddressValue.ContainsKey(station) && mp.SpecialDictAddressValue[station].ContainsKey(address))
                    {
                        string str = mp.SpecialDictAddressValue[station][address];
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 获取10进制值 " + str, 3, true);
                        if (result_is_hex)
                            str = DecConvertHex(str, 4);
                        return str;
                    }
                    else
                    {
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 出错了,返回0", 3, true);
                        return "0";
                    }
                }
                else
                {
                    //说明这个地址有值
                    if (mp.DictAddressValue.ContainsKey(address))
                    {
                        // Any project that matches none of the special kinds uses one flat
                        // address-to-value dictionary.
                        string str = mp.DictAddressValue[address];
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 获取10进制值 " + str, 3, true);
                        if (result_is_hex)
                            str = DecConvertHex(str,4);
                        return str;
                    }
                    else
                    {
                        CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 读取地址 " + address + " 出错了,返回0", 3, true);
                        return "0";
                    }
                }
            }
            catch
            {
                // Any exception, such as a null dictionary or an unparsable PUMP station, ends up
                // here and also yields "0".
                CommonField.cf.funcBase.SetRunningLog("GetDeviceAddressValue 出错了,返回0", 3, true);
                return "0";
            }
        }

        /// <summary>
        /// 向dictAddresValue中设置地址
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        public void SetDeviceAddressValue(MyProject mp, string address, string value, string special_address = "0")
        {
            try
            {
                // Upper-casing here keeps writes and reads on the same key, so "f013" and "F013"
                // are one entry.
                address = address.ToUpper();
                if (mp.IsT800)
                {
                    // Inner dictionaries are created on first write, so a new axis, station or
                    // group needs no setup call.
                    if (!mp.SpecialDictAddressValue.ContainsKey(mp.T800Axis))
                        mp.SpecialDictAddressValue[mp.T800Axis] = new Dictionary<string, string>();
                    mp.SpecialDictAddressValue[mp.T800Axis][address] = value;					
                    CommonField.cf.funcBase.SetRunningLog("SetDeviceAddressValue 往" +mp.DeviceType +" "+ address + " 写入 " + value, 3, true);
                }
                else if(mp.IsBLDC)
                {
                    // Uses the same fallback to station 1 as the read path, so a value written
                    // here can be read back.
                    int station = int.TryParse(mp.Station, out int result) ? result : 1;
                    if (!mp.SpecialDictAddressValue.ContainsKey(station))
                        mp.SpecialDictAddressValue[station] = new Dictionary<string, string>();		
                    mp.SpecialDictAddressValue[station][address] = value;
                    CommonField.cf.funcBase.SetRunningLog("SetDeviceAddressValue 往" +mp.DeviceType +" "+ address + " 写入 " + value, 3, true);
                }
                else if(mp.IsAgv)
                {
                    // The data id and the special address both index the cache. The same pair must
                    // be passed to GetDeviceAddressValue to read the value back.
                    int dataId = (int)mp.object_CAN.data_id;
                    if (!mp.CANDictAddressValue.ContainsKey(dataId))
                        mp.CANDictAddressValue[dataId] = new Dictionary<string, Dictionary<string, string>>();
                    if(!mp.CANDictAddressValue[dataId].ContainsKey(special_address))
                        mp.CANDictAddressValue[dataId][special_address] = new Dictionary<string, string>();

                    mp.CANDictAddressValue[dataId][special_address][address] = value;
                    CommonField.cf.funcBase.SetRunningLog("SetDeviceAddressValue 往" +mp.DeviceType +" "+special_address+ " "+ address + " 写入 " + value, 3, true);
                }
                else if (mp.ConnType == "PUMP")
                {
                    // A special address that is not integer text makes int.Parse throw. The write
                    // is then skipped and logged as failed.
                    int station = int.Parse(special_address);
                    if (!mp.SpecialDictAddressValue.ContainsKey(station))
                        mp.SpecialDictAddressValue[station] = new Dictionary<string, string>();
                    mp.SpecialDictAddressValue[station][address] = value;
                    CommonField.cf.funcBase.SetRunningLog("SetDeviceAddressValue 往" + mp.DeviceType + " " + address + " 写入 " + value, 3, true);
                }
                else
                {
                    // Default store: a later write to the same address replaces the earlier value.
                    mp.DictAddressValue[address] = value;
                    CommonField.cf.funcBase.SetRunningLog("SetDeviceAddressValue 往" + mp.DeviceType +" "+ address + " 写入 " + value, 3, true);
                }

                //直接处理加减速
                if(address == "F013")
                {
                    // Runs after the value is stored, whichever cache branch took it. The test
                    // compares the upper-cased address, so any casing of the address triggers the
                    // acceleration and deceleration setup.
                    Communication.FuncIniInverter.IniAccelerationAndDecelerationTime(value);
                }
            }
            catch
            {
                // Write failures are only logged; the caller is not told.
                CommonField.cf.funcBase.SetRunningLog("SetDeviceAddressValue 往" +mp.DeviceType +" "+ address + " 写入 " + value+" 失败", 3, true);
            }
        }


        #endregion

        #region 设备库相关

        /// <summary>
        /// 调用设备库列表的弹窗来选择设备类型
        /// </summary>
        /// <param name="node"></param>
        public void SelectDevice(TreeNode node)
        {
            // The list dialog is preset to the current device first. Only on OK is the choice
            // put on the current project and its child nodes rebuilt for it.
            CommonField.cf.form_select_dev.SelectCurrent();
            if (CommonField.cf.form_select_dev.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The choice is written onto the current project, so the tree node passed in
                // should belong to it.
                MyProject mp = CommonField.cf.MyProject;
                mp.Version = CommonField.cf.form_select_dev.choose_device_version;
                mp.DeviceType = CommonField.cf.form_select_dev.choose_device_type;
                AddChildNode(node, mp.DeviceType);
            }
        }

        /// <summary>
        /// 获得这个节点的父节点
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public MyProject GetLevel0Project(TreeNode node)
        {
            // Climbs parents until the root, whose text is the project name used as the dictionary
            // key. A root with no matching project makes the indexer throw.
            while (node.Level != 0)
                node = node.Parent;

            return CommonField.cf.dict_my_project[node.Text];
        }

        /// <summary>
        /// 根据厂家显示设置内容
        /// </summary>
        /// <param name="property"></param>
        /// <returns></returns>
        public string[] SetWriteProperty(int property)
        {
            // Returns a pair: the localized read/write label and an optional localized
            // parameter-kind label. Either may be empty.
            string str_write_property = "";
            string str_experience_parameter = "";
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            // Even codes 0, 2, 4 and 8 mean read-write and odd codes 1, 3, 5 and 9 mean
            // stop-write. The pairs add factory-calibration, study or power-determined labels. 16
            // is write-only and 32 is read-only. Example: 5 gives the stop-write label and the
            // study label.
            switch (property)
            {
                case 0:
                    str_write_property = bsl.GetProperty("radio_button_read_write1");
                    break;
                case 1:
                    str_write_property = bsl.GetProperty("radio_button_stop_write");
                    break;
                case 2:
                    str_write_property = bsl.GetProperty("radio_button_read_write1");
                    str_experience_parameter = bsl.GetProperty("factory_calibration_param");
                    break;
                case 3:
                    str_write_property = bsl.GetProperty("radio_button_stop_write");
                    str_experience_parameter = bsl.GetProperty("factory_calibration_param");
                    break;
                case 4:
                    str_write_property = bsl.GetProperty("radio_button_read_write1");
                    str_experience_parameter = bsl.GetProperty("study_param");
                    break;
                case 5:
                    str_write_property = bsl.GetProperty("radio_button_stop_write");
                    str_experience_parameter = bsl.GetProperty("study_param");
                    break;
                case 8:
                    str_write_property = bsl.GetProperty("radio_button_read_write1");
                    str_experience_parameter = bsl.GetProperty("power_determined_param");
                    break;
                case 9:
                    str_write_property = bsl.GetProperty("radio_button_stop_write");
                    str_experience_parameter = bsl.GetProperty("power_determined_param");
                    break;
                case 16:
                    str_write_property = bsl.GetProperty("radio_button_write_only");
                    break;
                case 32:
                    str_write_property = bsl.GetProperty("radio_button_read_only");
                    break;
                // These codes, and any value not listed, leave both strings empty.
                case 6:
                    break;
                case 7:
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
            }
            return new string[] { str_write_property, str_experience_parameter };
        }
        /// <summary>
        /// Despite the name, this tests the global device group, not a project flag. It is true
        /// only for group "MULTI".
        /// </summary>
        public bool IsT800()
        {
            bool flag = CommonField.cf.DeviceGroup == "MULTI";
            return flag;
        }
        /// <summary>
        /// Matches when the device type contains the localized word for rectification, so the
        /// result depends on the current UI language.
        /// </summary>
        public bool IsRectifier(string device_type)
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            bool flag = device_type.Contains( bsl.GetProperty("rectification"));
            return flag;
        }

        /// <summary>
        /// True only for the global group "BLDC"; AddressConvertFunctionCode uses it to choose its
        /// naming rule.
        /// </summary>
        public bool IsBLDC()
        {
            bool flag = CommonField.cf.DeviceGroup == "BLDC";
            return flag;
        }

        /// <summary>
        /// True only for the global group "AGV". Import, export and grid refresh use it to pick the
        /// split handling of address 1016.
        /// </summary>
        public bool IsAgv()
        {
            bool flag = CommonField.cf.DeviceGroup == "AGV";
            return flag;
        }

        /// <summary>
        /// Exact, case-sensitive match on the device type text.
        /// </summary>
        public bool IsVsmj(string device_type)
        {
            bool flag = device_type == "VSMJ";
            return flag;
        }
        #endregion

        #region 串口和子窗跳转
        /// <summary>
        /// 显示运行日志
        /// </summary>
        /// <param name="log"> 字符串</param>
        /// <param name="mode"> string send = 0,  receive = 1 , main_operation = 2,other = 3 </param>
        /// <param name="print_console">是否显示在控制台里</param>
        public void SetRunningLog(string log, int mode = 0, bool print_console = true)
        {
            // Nothing is logged, not even to the console, while the debug form is null.
            if (CommonField.cf.form_debug != null)
            {
                if (CommonField.cf.form_debug.checkBox_show_send.Checked == false && mode == 0) return;
                if (CommonField.cf.form_debug.checkBox_show_receive.Checked == false && mode == 1) return;
                if (CommonField.cf.form_debug.checkBox_show_main_operation.Checked == false && mode == 2) return;
                // Each mode 0 to 3 is dropped when its checkbox is off. Any other mode passes
                // every filter.
                if (CommonField.cf.form_debug.checkBox_show_other.Checked == false && mode == 3) return;
                CommonField.cf.form_debug.Add_info(log);
            }

            // The console copy also needs the console checkbox, and it is skipped whenever the
            // mode filter returned early.
            if (print_console && CommonField.cf.form_debug != null && CommonField.cf.form_debug.checkBox_show_console.Checked)
                Console.WriteLine(log);
        }

        /// <summary>
        /// com连接断开时候
        /// </summary>
        public void ComConnectError2()
        {
            // Tells the user the serial link dropped. Nothing is closed or reset here.
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            MyProject mp = CommonField.cf.MyProject;
            string port_name = mp.SerialPort.PortName;
            Console.WriteLine("ComConnectError2 串口断开");            
            ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_52"));
        }

        /// <summary>
        /// 比较新旧功能码的属性,不同的属性更新到旧功能码上,并可写入修改历史
        /// </summary>
        /// <param name="new_fc"></param>
        /// <param name="old_fc"></param>
        /// <param name="flag_write"></param>
        public void CheckFuncCodeEqual(FunCode new_fc, FunCode old_fc, bool flag_write = false)
        {
            MyProject mp = CommonField.cf.MyProject;
            // The function number is looked up by the old address before any field is copied, so a
            // change of address is still recorded under the code it had.
            string func_no = CommonField.cf.dict_func_address[mp.DeviceType][old_fc.address];
            List<List<string>> modify_item = new List<List<string>> { };
            // Each differing field adds an entry of field name, new value and old value, and the
            // new value is copied onto old_fc right away, so old_fc is updated even when nothing
            // is written.
            if (new_fc.default_value != old_fc.default_value)
            {
                Console.WriteLine("CheckFuncCodeEqual 111");
                modify_item.Add(new List<string> { "default_value", new_fc.default_value, old_fc.default_value });
                old_fc.default_value = new_fc.default_value;
            }
            if (new_fc.max_value != old_fc.max_value)
            {
                modify_item.Add(new List<string> { "max_value", new_fc.max_value, old_fc.max_value });
                old_fc.max_value = new_fc.max_value;

            }
            if (new_fc.min_value != old_fc.min_value)
            {
                modify_item.Add(new List<string> { "min_value", new_fc.min_value, old_fc.min_value });
                old_fc.min_value = new_fc.min_value;
            }

            if (new_fc.address != old_fc.address)
            {
                modify_item.Add(new List<string> { "address", new_fc.address, old_fc.address });
                old_fc.address = new_fc.address;
            }
            if (new_fc.name != old_fc.name)
            {
                modify_item.Add(new List<string> { "name", new_fc.name, old_fc.name });
                old_fc.name = new_fc.name;

            }
            if (new_fc.version != old_fc.version)
            {
                modify_item.Add(new List<string> { "version", new_fc.version, old_fc.version });
                old_fc.version = new_fc.version;

            }
            if (new_fc.detail_desc != old_fc.detail_desc)
            {
                modify_item.Add(new List<string> { "detail_desc", new_fc.detail_desc, old_fc.detail_desc });
                old_fc.detail_desc = new_fc.detail_desc;

            }
            if (new_fc.unit != old_fc.unit)
            {
                modify_item.Add(new List<string> { "unit", new_fc.unit, old_fc.unit });
                old_fc.unit = new_fc.unit;

            }
            if (new_fc.language != old_fc.language)
            {
                modify_item.Add(new List<string> { "language", new_fc.language, old_fc.language });
                old_fc.language = new_fc.language;

            }
            if (new_fc.device_type != old_fc.device_type)
            {
                modify_item.Add(new List<string> { "device_type", new_fc.device_type, old_fc.device_type });
                old_fc.device_type = new_fc.device_type;

            }
            if (new_fc.type != old_fc.type)
            {
                modify_item.Add(new List<string> { "type", new_fc.type, old_fc.type });
                old_fc.type = new_fc.type;
            }
            if (new_fc.write_property_desc != old_fc.write_property_desc)
            {
                modify_item.Add(new List<string> { "write_property_desc", new_fc.write_property_desc, old_fc.write_property_desc });
                old_fc.write_property_desc = new_fc.write_property_desc;
            }
            // Non-string fields are stored as their ToString text so every history entry has the
            // same three-string shape.
            if (new_fc.isNegative != old_fc.isNegative)
            {
                modify_item.Add(new List<string> { "isNegative", new_fc.isNegative.ToString(), old_fc.isNegative.ToString() });
                old_fc.isNegative = new_fc.isNegative;
            }
            if (new_fc.length != old_fc.length)
            {
                modify_item.Add(new List<string> { "length", new_fc.length.ToString(), old_fc.length.ToString() });
                old_fc.length = new_fc.length;
            }
            if (new_fc.dot_position != old_fc.dot_position)
            {
                modify_item.Add(new List<string> { "dot_position", new_fc.dot_position.ToString(), old_fc.dot_position.ToString() });
                old_fc.dot_position = new_fc.dot_position;
            }
            if (new_fc.write_property != old_fc.write_property)
            {
                modify_item.Add(new List<string> { "write_property", new_fc.write_property.ToString(), old_fc.write_property.ToString() });
                old_fc.write_property = new_fc.write_property;
            }
            // History is written only when asked. Each entry also raises the code's change count
            // through ModifyMyProjectModifyHistory.
            if (flag_write)
                foreach (List<string> list in modify_item)
                {
                    CommonField.cf.funcBase.ModifyMyProjectModifyHistory(mp, func_no, list[0], list[1], list[2]);
                }

        }


        #endregion

        #region 示波器参数操作

        /// <summary>
        /// 添加一个参数到示波器
        /// </summary>
        /// <param name="dev_type"></param>
        /// <param name="func_code"></param>
        /// <param name="name"></param>
        public void AddOscilloscope(string dev_type, string func_code, string name)
        {
            // Adds a function code to the oscilloscope list in the database, then reloads the list
            // and rebuilds the settings form.
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            MyProject mp = CommonField.cf.MyProject;
            // Duplicates are checked against the cached list for the current project's device
            // type, not against the dev_type argument.
            foreach (OsParameter op in CommonField.cf.dict_list_os_params[mp.DeviceType])
            {
                if (op.func_code == func_code)
                {
                    CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_50"));
                    return;
                }
            }

            // The database call returns a count of affected rows; zero or less is treated as
            // failure and the cached list is left as it was.
            int check = CommonField.cf.sql_manager.AddOscilloscopeParameter(dev_type, func_code, name);
            if (check > 0)
            {
                // The reload uses a fixed second argument, so the list is refreshed for that
                // filter whatever device was changed.
                CommonField.cf.sql_manager.GetOscilloscopeParameter(dev_type, "Z2000");
                mp.Form_os_Setting.IniItem();
                ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_42"));
            }
            else
            {
                ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("messageBox_info_43"));
            }
        }

        /// <summary>
        /// 从示波器参数列表里删除指定的参数
        /// </summary>
        /// <param name="dev_type"></param>
        /// <param name="func_code"></param>
        public void DeleteOscilloscope(string dev_type, string func_code, bool show_messagebox = true)
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            MyProject mp = CommonField.cf.MyProject;
            // On success the list is reloaded and the settings form rebuilt, the same way as after
            // an add.
            int check = CommonField.cf.sql_manager.DeleteOscilloscopeParameter(dev_type, func_code);
            if (check > 0)
            {
                CommonField.cf.sql_manager.GetOscilloscopeParameter(dev_type, "Z2000");
                mp.Form_os_Setting.IniItem();
                // Only the success message can be silenced; a failed delete always shows an error.
                if (show_messagebox) ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_44"));
            }
            else
            {
                ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("messageBox_info_45"));
            }
        }

        #endregion

        #region 从浙兴表的角度获取设备类型

        public string[] GetDisplayDevice(string current_device)
        {
            // Maps the current device type to the names this company shows for it.
            string company = CommonField.cf.User.company;
            List<string> list_display_dev = new List<string>();

            // The two company values tested first return just the current device, without
            // consulting the company table.
            if (company == "PELRETO" || company == "DEFAULT")
                return new string[] { current_device };

            if (!CommonField.cf.dict_company_device.ContainsKey(company))
                return new string[0];

            // Collects every outer key whose inner map has a value equal to current_device. An
            // outer key is added again for each matching inner entry, so it can appear more than
            // once.
            foreach (string key in CommonField.cf.dict_company_device[company].Keys)
                foreach (string _key in CommonField.cf.dict_company_device[company][key].Keys)
                {
                    if (CommonField.cf.dict_company_device[company][key][_key] == current_device)
                    {
                        list_display_dev.Add(key);
                    }
                }

            return list_display_dev.ToArray();
        }

        #endregion

        #region 自学习相关变量

        /// <summary>
        /// 得到该设备类型的自学习参数
        /// </summary>
        /// <param name="device_type"></param>
        /// <returns></returns>
        public string[] GetDeviceSelfLearningParameters(string device_type)
        {
            // Returns the dictionary's values in its enumeration order. An unknown device type
            // gives an empty array.
            List<string> list_learning_parameters = new List<string>();
            //获取该设备的自学习参数，如果不存在就不弹出界面
            if (CommonField.SLC.dict_self_learn.ContainsKey(device_type))
            {
                foreach (KeyValuePair<string, string> keyValuePair in CommonField.SLC.dict_self_learn[device_type])
                {
                    list_learning_parameters.Add(keyValuePair.Value);
                }
            }

            return list_learning_parameters.ToArray();
        }

        #endregion

        #region 数据转换

        /// <summary>
        /// 检查原始字符串是否有特殊符号,
        /// 除非exemptSpecialChars里面添加了有
        /// </summary>
        /// <param name="originalStr"></param>
        /// <param name="exemptSpecialChars"></param>
        /// <returns></returns>
        public bool CheckSpecialCharacters(string originalStr, string exemptSpecialChars = "")
        {
            // Returns true when the text has no listed special character, and for null or empty
            // text. Letters, digits, spaces and unlisted symbols always pass. "a-b" with exempt
            // "-" gives true; "a_b" gives false.
            if (string.IsNullOrEmpty(originalStr))
                return true;
            string exemptSpecialChars2 = exemptSpecialChars ?? "";
            // ASCII punctuation, full-width and typographic marks, and the control characters tab,
            // newline, carriage return, backspace and form feed.
            HashSet<char> specialChars = new HashSet<char>
            {
                '!', '"', '#', '$', '%', '&', '\'', '(', ')', '*', '+', ',', '-', '.', '/', ':', ';', '<', '=', '>', '?', '@', '[', '\\', ']', '^', '_', '`', '{', '|', '}', '~', '，', '。', '！', '？', '；', '：', '“', '”', '‘', '’', '（', '）', '【', '】', '￥', '…', '—', '、', '·', '《', '》', '〈', '〉', '「', '」', '§', '¶', '©', '®', '™', '¥', '€', '£', '¢', '¤', '¦', '¬', '¯', '˘', '˙', '˚', '¸', '˛', 'ˇ', 'ˆ', '˜', '˝', '¡', '¿', '‡', '†', '•', '‰', '‱', '\t', '\n', '\r', '\b', '\f'
            };
            foreach (char c in originalStr)
            {
                // Exemption is per character: any character listed in exemptSpecialChars is
                // allowed wherever it appears.
                if (specialChars.Contains(c) && !exemptSpecialChars2.Contains(c))
                {
                    return false; // 旧str有特殊符号，返回false
                }
            }
            return true; // 旧str没有特殊符号，返回true
        }

        /// <summary>
        /// 检查原始字符串是否有特殊符号,
        /// 除非exemptSpecialChars里面添加了有
        /// </summary>
        /// <param name="originalStr"></param>
        /// <param name="exemptSpecialChars"></param>
        /// <returns></returns>
        public string CheckSpecialCharacters_replace(string originalStr, string exemptSpecialChars = "")
        {
            // Removes each listed special character that is not exempt. Null and empty text come
            // back unchanged.
            if (string.IsNullOrEmpty(originalStr))
                return originalStr;

            string exemptSpecialChars2 = exemptSpecialChars ?? "";
            HashSet<char> specialChars = new HashSet<char>
            {
                '!', '"', '#', '$', '%', '&', '\'', '(', ')', '*', '+', ',', '-', '.', '/', ':', ';', '<', '=', '>', '?', '@', '[', '\\', ']', '^', '_', '`', '{', '|', '}', '~', '，', '。', '！', '？', '；', '：', '“', '”', '‘', '’', '（', '）', '【', '】', '￥', '…', '—', '、', '·', '《', '》', '〈', '〉', '「', '」', '§', '¶', '©', '®', '™', '¥', '€', '£', '¢', '¤', '¦', '¬', '¯', '˘', '˙', '˚', '¸', '˛', 'ˇ', 'ˆ', '˜', '˝', '¡', '¿', '‡', '†', '•', '‰', '‱', '\t', '\n', '\r', '\b', '\f'
            };

            // The scan runs over the original text while removing from the copy, so a repeated
            // character just triggers a Replace that finds nothing.
            string StrNew = originalStr;

            foreach (char c in originalStr)
            {
                if (specialChars.Contains(c) && !exemptSpecialChars2.Contains(c))
                {
                    // Replace removes every occurrence at once. "A-B.C" with exempt "." gives
                    // "AB.C".
                    StrNew = StrNew.Replace(c.ToString(), ""); // 移除特殊符号
                }
            }

            return StrNew; // 返回移除特殊符号后的字符串
        }

        /// <summary>
        /// 10进制转16进制,并按照规定的长度输出位数
        /// </summary>
        /// <param name="dec"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public string DecConvertHex(string dec, int length = 4)
        {
            try
            {
                // Negative input becomes its two's complement in the given width. "-1" with length
                // 4 gives 65536 - 1 = 65535, which is "FFFF".
                if (dec[0] == '-')
                {
                    dec = dec.Substring(1);
                    long num2 = (long)Math.Pow(16, length) - long.Parse(dec);
                    string s2 = num2.ToString(string.Format("X{0}", length));
                    return s2;
                }

                // Text that does not parse as a long leaves num at 0, giving "0000" for length 4.
                long num;
                long.TryParse(dec, out num);
                string s;
                // Length is a minimum, not a cap: 300 gives "012C", but 70000 gives "11170", five
                // digits.
                s = num.ToString(string.Format("X{0}", length));

                return s;
            }
            catch
            {
                // Reached for empty input, where dec[0] throws. Returns length zeros.
                return "".PadLeft(length, '0');
            }
        }

        /// <summary>
        /// 16进制转10进制
        /// </summary>
        /// <param name="hex"></param>
        /// <returns></returns>
        public string HexConvertDec(string hex)
        {
            // Hex text such as "FFFF" gives "65535". Text that is not hex, or is too big for a
            // long, gives "0".
            try
            {
                // 将16进制字符串转换为长整数
                long longValue = long.Parse(hex, System.Globalization.NumberStyles.HexNumber);
                return longValue.ToString();

            }
            catch
            {
                return "0";
            }

        }


        /// <summary>
        /// 将10进制转换为有符号的二进制字符串。
        /// </summary>
        /// <param name="value">要转换的10进制数值</param>
        /// <param name="length">需要的二进制长度</param>
        /// <returns>有符号的二进制字符串</returns>
        public string DecToBin(long value, int length)
        {
            // Negative values come back as their 64-bit two's complement, so trimming to the right
            // keeps the low bits. -1 with length 8 gives "11111111"; 5 with length 4 gives "0101".
            string binary = Convert.ToString(value, 2);

            if (binary.Length > length)
            {
                binary = binary.Substring(binary.Length - length);
            }
            else
            {
                binary = binary.PadLeft(length, '0');
            }

            return binary;
        }

        /// <summary>
        /// 将字符串的二进制值转成10进制
        /// </summary>
        /// <param name="binary"></param>
        /// <returns></returns>
        public long BinToDec(string binary)
        {
            // Throws on any character other than 0 or 1; callers needing a safe parse catch it
            // themselves.
            long decimalValue = Convert.ToInt64(binary, 2);

            return decimalValue;
        }

        /// <summary>
        /// 对输入值iV按照规定的转义iDot转化为字符串并输出
        /// </summary>
        /// <param name="iV">输入的原始值（long类型）</param>
        /// <param name="iDot">转义规则</param>
        /// <returns></returns>
        public string CalculateDot(long? iV, int iDot)
        {
            // A null value shows as "17999"; RestoreOriginalValue maps that exact text back to
            // null, so the two stay paired.
            if (!iV.HasValue) return "17999";
            // iDot picks a format. 0 to 5 is a decimal point shift, 6 multiplies by ten, 7 to 18
            // is binary of that width, 19 to 79 is a signed 16-bit decimal, 80 to 88 is hex, and
            // 89 upward is an unsigned decimal.
            if (iDot > 5)
            {
                if (iDot < 80)//字符串,2进制
                {
                    if (iDot == 6)
                    {
                        // Shows the raw value times ten: raw 5 becomes "50".
                        return (iV * 10).ToString();
                    }
                    else if (iDot < 19)
                    {
                        // iDot is the bit width: raw 5 with iDot 8 gives "00000101".
                        return DecToBin(iV.Value, iDot);
                    }
                    else
                    {
                        // Raw values above 32768 are read as signed 16-bit and the decimal places
                        // are iDot minus 20. Raw 65526 with iDot 21 becomes -10, shown as "-1.0".
                        long iV1 = (iV.Value > 32768) ? iV.Value - 65536 : iV.Value;
                        double result = (double)iV1 / Math.Pow(10, iDot - 20); //根据要求标记小数点
                        return result.ToString($"F{iDot - 20}");
                    }
                }

                //16进制
                if (iDot < 89)
                {
                    // Upper-case hex with no padding: 255 gives "FF".
                    return iV.Value.ToString("X");
                }

                // 小数点问题
                return ((double)iV.Value / Math.Pow(10, iDot - 90))        // 将整数转换成小数
                        .ToString($"F{iDot - 90}");
            }
            else
            {
                // Plain shift by iDot places with that many decimals: raw 1234 with iDot 2 gives
                // "12.34", and iDot 0 gives "1234".
                double? val_dob = (double?)iV;
                double dob = Math.Pow(10, iDot);
                double? val_res = val_dob / dob;
                return val_res.Value.ToString("F" + iDot);
            }
        }

        /// <summary>
        /// 将截取的字符串转换成long类型,根据规定的转义计算方式
        /// </summary>
        /// <param name="formattedStr">原字符串</param>
        /// <param name="iDot">转义类型</param>
        /// <returns></returns>
        public long? RestoreOriginalValue(string formattedStr, int iDot)
        {
            // Reverses CalculateDot for the same iDot so a displayed or imported value can be
            // written back as a raw number.
            if (formattedStr == "17999") return null;

            // 处理空值和特殊值
            if (string.IsNullOrWhiteSpace(formattedStr))
                return 0;

            // 十进制还原
            if (iDot > 5)
            {
                if (iDot < 80)
                {
                    // Inverse of the times-ten format: "50" gives 5. Integer division drops a last
                    // digit, so "55" also gives 5.
                    if (iDot == 6) // 特殊整形
                    {
                        if (long.TryParse(formattedStr, out long num))
                            return num / 10;
                    }
                    else if (iDot < 19) // 二进制
                    {
                        try
                        {
                            // Binary text: "00000101" gives 5; bad text gives 0.
                            return Convert.ToInt64(formattedStr, 2);
                        }
                        catch
                        {
                            return 0; // 解析失败
                        }
                    }
                    else // 有符号小数
                    {
                        // Inverse of the signed format: "-1.0" with iDot 21 gives -10, stored as
                        // 65526 so it fits an unsigned 16-bit register.
                        int shift = iDot - 20;
                        double multiplier = Math.Pow(10, shift);

                        if (double.TryParse(formattedStr, out double result))
                        {
                            long num = (long)Math.Round(result * multiplier);
                            return num < 0 ? num + 65536 : num; // 16位补码转换
                        }
                    }
                }
                else
                {
                    if (iDot < 89) // 十六进制
                    {
                        try
                        {
                            // Hex text: "FF" gives 255; bad text gives 0.
                            return Convert.ToInt64(formattedStr, 16);
                        }
                        catch
                        {
                            return 0; // 解析失败
                        }
                    }
                    else // 无符号小数
                    {
                        int shift = iDot - 90;
                        double multiplier = Math.Pow(10, shift);

                        if (double.TryParse(formattedStr, out double result))
                        {
                            // Unsigned decimal: "12.34" with iDot 92 gives 1234, rounded to the
                            // nearest integer.
                            return (long)Math.Round(result * multiplier);
                        }
                    }
                }
            }
            else // 小数点还原
            {
                // Plain shift: "12.34" with iDot 2 gives 1234. Rounding absorbs floating error, so
                // 12.34 × 100 still lands on 1234.
                double divisor = Math.Pow(10, iDot);
                if (double.TryParse(formattedStr, out double result))
                {
                    return (long)Math.Round(result * divisor);
                }
            }
            // Reached when a TryParse fails in the times-ten, signed or decimal branches.
            return 0; // 所有转换失败时的保底返回
        }


        /// <summary>
        /// 获取转成16进制后占用字符串的长度
        /// </summary>
        /// <param name="dec"></param>
        /// <returns></returns>
        public int CalculateHexLength(string dec)
        {
            // 将输入值转换为十六进制字符串，并确保长度至少为4
            string hex = DecConvertHex(dec,4);

            // 去掉前导零
            string hexWithoutLeadingZeros = hex.TrimStart('0');

            // 如果去掉前导零后字符串为空，说明原值是0
            hexWithoutLeadingZeros = string.IsNullOrEmpty(hexWithoutLeadingZeros) ? "0" : hexWithoutLeadingZeros;

            // 返回去掉前导零后字符串的长度
            return hexWithoutLeadingZeros.Length;
        }

        /// <summary>
        /// 将两个十六进制字符串转换为整数，相加后再将结果转换回十六进制字符串
        /// </summary>
        /// <param name="hex1">十六进制1</param>
        /// <param name="hex2">十六进制2</param>
        /// <returns></returns>
        public string AddHexStrings(string hex1, string hex2)
        {
            // Works through decimal ints. A sum above 65535 gets eight digits: "FFFF" plus "1"
            // gives "00010000", while "1000" plus "1" gives "1001".
            int iHex1 = int.Parse(HexConvertDec(hex1));
            int iHex2 = int.Parse(HexConvertDec(hex2));
            int iHexAdder = iHex1 + iHex2;
            if (iHexAdder > 65535)
            {
                return DecConvertHex(iHexAdder.ToString(), 8);
            }
            return DecConvertHex(iHexAdder.ToString(), 4);
        }

        /// <summary>
        /// 检查原始value是否在合理的范围内 
        /// </summary>
        /// <param name="func_code"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool CheckValueIsLegal(string func_code, string value)
        {
            // Looks up the code for the current project's device type; an unknown code makes the
            // indexer throw.
            MyProject mp = CommonField.cf.MyProject;
            FunCode fc = CommonField.cf.dict_func_node_object[mp.DeviceType][func_code];
            // A limit that does not parse falls back to 100000000 for the maximum and 0 for the
            // minimum.
            double dob_max = float.TryParse(fc.max_value, out float result_max) ? result_max : 100000000.0f;
            double dob_min = float.TryParse(fc.min_value, out float result_min) ? result_min : 0.0f;
            double dob_value = double.Parse(value);
            CommonField.cf.funcBase.SetRunningLog(string.Format("CheckValueIsLegal {0} {1} {2} {3}", func_code, dob_min, value, dob_max), 2);

            // Both limits are inclusive. With limits "0" and "50.00", "12.34" and "50" pass and
            // "50.01" fails. Non-numeric value text makes double.Parse throw.
            if (dob_min <= dob_value && dob_value <= dob_max)
                return true;
            return false;
        }

        /// <summary>
        /// 转换成有符号32位的值
        /// </summary>
        /// <param name="value"></param>
        /// <param name="if_calculate"></param>
        /// <returns></returns>
        public string CalculateNegative(string value, bool if_calculate_negative = true, int length = 1)
        {
            // Reads an unsigned register value as signed. Non-integer text makes long.Parse throw.
            long a = long.Parse(value);
            if (if_calculate_negative)
            {
                // With length 32 only the 32-bit range is folded: 4294967295 gives -1, and 65535
                // is returned unchanged.
                if (length == 32)
                {
                    //最大数值范围为 0xFFFFFFFF 所以最大数值为2147483648 
                    if (2147483648 <= a && a <= 4294967295)
                        return (a - 4294967296).ToString();
                    else
                        return value;
                }
                else
                {
                    //根据长度判断要不要转换
                    if (32768 <= a && a <= 65535) return (a - 65536).ToString();
                    // For any other length the first matching width wins: 65535 gives -1 (16-bit),
                    // 40000 gives -25536, and 16777215 gives -1 (24-bit).
                    if (8388608 <= a && a <= 16777215) return (a - 16777216).ToString();
                    if (2147483648 <= a && a <= 4294967295) return (a - 4294967296).ToString();
                    return value;
                }

            }
            return value;
        }

        /// <summary>
        ///  转换成无符号的值，用于刷新或写入的时候
        /// </summary>
        /// <param name="value"></param>
        /// <param name="iDot"></param>
        /// <returns></returns>
        public string CalculateRealInputValue(string input_value, int length = 4, bool is_hex = false)
        {
            // Inverse of CalculateNegative for writes: a negative value gains 16 to the power of
            // length. -1 with length 4 gives 65535, or "FFFF" when is_hex is set.
            long a = long.Parse(input_value);
            if (a < 0)
            {
                a = a + (long)Math.Pow(16, length);
            }
            if (is_hex) return DecConvertHex(a.ToString(), length);
            return a.ToString();
        }

        /// <summary>
        /// 判断该功能码是否为负数
        /// </summary>
        /// <param name="func_code"></param>
        /// <returns></returns>
        public bool CheckNegative(string func_code)
        {
            // Returns the code's isNegative flag for the current device type; an unknown code
            // counts as not negative.
            MyProject mp = CommonField.cf.MyProject;
            if (CommonField.cf.dict_func_node_object[mp.DeviceType].ContainsKey(func_code))
            {
                bool result = CommonField.cf.dict_func_node_object[mp.DeviceType][func_code].isNegative;
                return result;
            }
            return false;
        }

        /// <summary>
        /// 将地址转成友好效的功能码, 比如 70 03 转成 D0.03
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public string AddressConvertFunctionCode(string address)
        {
            // Splits a four-character address into two-character halves; shorter text makes
            // Substring throw.
            MyProject mp = CommonField.cf.MyProject;
            string str = "";
            string s_left = address.Substring(0, 2);
            string s_right = address.Substring(2, 2);
            // The right half is always read as hex and shown as two decimal digits: "0A" becomes
            // "10".
            if (mp.DeviceType.Contains("US"))
            {
                string right = HexConvertDec(s_right).PadLeft(2, '0');
                str = s_left + "." + right;
            }
            else if (IsBLDC())
            {
                string right = HexConvertDec(s_right).PadLeft(2, '0');
                str = s_left + "." + right;
                // For BLDC a leading '0' is replaced by "P": "0105" becomes "01.05", then "P1.05".
                if (str[0] == '0') str = "P" + str.Substring(1, str.Length - 1);
            }
            else
            {
                // Default naming: "7003" gives "D0.03", "F10A" gives "P1.10" and "A205" gives
                // "C2.05". Any other left half is kept as it is.
                string right = HexConvertDec(s_right).PadLeft(2, '0');
                //70 -> d0
                if (s_left == "70")
                    str = "D0." + right;
                //Fxx - > Pxx.dd  应用功能码Fx显示成P0.xx
                else if (s_left.Contains("F"))
                {
                    str = "P" + s_left.Substring(1) + "." + right;
                }
                //Axx -> Cxx.dd    标定功能码
                else if (s_left.Contains("A"))
                {
                    str = "C" + s_left.Substring(1) + "." + right;
                }
                else
                {
                    str = s_left + "." + right;
                }
            }

            return str;

        }

        /// <summary>
        /// 获取该功能码是不是负数
        /// </summary>
        /// <param name="func_code"></param>
        /// <returns></returns>
        public bool GetNegative(string func_code)
        {
            // True only for integer text below zero: "-5" gives true, and "P0.01" or "12" give
            // false.
            bool if_negative = int.TryParse(func_code, out int result) ? result < 0 : false;
            return if_negative;
        }

        /// <summary>
        /// 在指定的地址上增加number长度(地址是16字节的,是16进制的)
        /// </summary>
        /// <param name="address"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public string CalculateAddress(string address, int number)
        {
            // Adds in decimal and returns at least four hex digits: "1000" plus 2 gives "1002".
            int i = int.Parse(HexConvertDec(address));//转换成10进制整修
            i += number;    //增加
            return DecConvertHex(i.ToString());   //转换成16进制的地址                
        }

        /// <summary>
        ///  获取当前地址开始,向后指定数量的地址,包含当前地址
        /// </summary>
        /// <param name="address"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public string[] CalculateAddresses(string address, int number)
        {
            // "1000" with 3 gives "1000", "1001" and "1002". Zero or a negative count gives an
            // empty array.
            List<string> result = new List<string> { };
            for (int i = 0; i < number; i++)
            {
                result.Add(CalculateAddress(address, i));
            }
            // The list is printed to the console each time, as well as returned.
            CommonField.cf.funcBase.PrintObjectArray(result.ToArray());
            return result.ToArray(); ;
        }

        #endregion

        #region 浏览文件
        /// <summary>
        /// 读取文件,返回每一行文件内容
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string[] FileRead(string filePath)
        {
            try
            {
                // Tries UTF-8 first. If that read throws, the file is read again as ASCII, and an
                // error there reaches the caller.
                string[] lines = File.ReadAllLines(filePath, Encoding.UTF8);
                return lines;
            }
            catch
            {
                string[] lines = File.ReadAllLines(filePath, Encoding.ASCII);
                return lines;
            }

        }

        /// <summary>
        /// 把文件写入csv
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="filePath"></param>
        public void ExportCSV(DataGridView dataGridView, String filePath, List<string> list_func_area)
        {

            // Writes one row per function code of the chosen areas: code, name, scaled current
            // value, dot position, default, maximum, minimum and an empty special-group column.
            // ImportCSV reads the same layout.
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            MyProject mp = CommonField.cf.MyProject;
            //遍历功能码
            try
            {
                // The whole file is built in memory and written once at the end, so a failure
                // leaves no partial file.
                StringBuilder sb = new StringBuilder();

                //title
                string[] titles = {
                    bsl.GetProperty("function_code"),bsl.GetProperty("name"),
                    bsl.GetProperty("now_value"),bsl.GetProperty("dot_point"),
                    bsl.GetProperty("default_value"),bsl.GetProperty("max_value"),
                    bsl.GetProperty("min_value"),bsl.GetProperty("export_special_group")
                };
                for (var i = 0; i < titles.Length; i++)
                {
                    sb.Append(titles[i]);
                    if (i < titles.Length) sb.Append(",");
                }
                sb.AppendLine();
                Company.Pelreto pelreto = CommonField.cf.User.company_object;
                // Rows follow the dictionary's key order; the area is the text before the first
                // dot and must be in list_func_area exactly.
                foreach (string key in CommonField.cf.dict_func_node_object[mp.DeviceType].Keys)
                {
                    string fa_num = key.Split('.')[0];
                    // Rows are left out here when their area is not selected; the next checks also
                    // drop unwritable, unnamed, reserved and protected codes.
                    if (!list_func_area.Contains(fa_num)) continue;

                    FunCode fc = CommonField.cf.dict_func_node_object[mp.DeviceType][key];
                    string address = fc.address;
                    string func_code = CommonField.cf.dict_func_address[mp.DeviceType][address];
                    int dot_point = fc.dot_position;
                    string func_name = fc.name;
                    // Commas in names become dots so the name does not break the comma-separated
                    // columns.
                    while (func_name.Contains(","))
                        func_name = func_name.Replace(",", ".");
                    // Write-property descriptions listed as not writable are skipped, because
                    // ImportCSV could not write them back.
                    string device_write_property = fc.write_property_desc;
                    //不可写的功能码不导出
                    if (CommonField.bc.list_cannot_write_property.Contains(device_write_property))
                    {
                        continue;
                    }
                    //无名称或保留的功能码跳过
                    if (func_name == "" || func_name == bsl.GetProperty("func_retain"))
                    {
                        continue;
                    }
                    //被保护了就在导出的时候选择跳过
                    if (pelreto.enable_password_protected && CommonField.cf.dict_protect_func_code != null &&
                           CommonField.cf.dict_protect_func_code.ContainsKey(mp.DeviceType) &&
                           CommonField.cf.dict_protect_func_code[mp.DeviceType].Contains(func_code))
                        continue;


                    //根据地址获取值  Value
                    string str_value_long = CommonField.cf.funcBase.GetDeviceAddressValue(mp, address, func_name);
                    // A 32-bit code joins its two words as Form_funcArea.InsertData does: the word
                    // at address+1 is the high word.
                    if (fc.length == 2)
                        str_value_long = HexConvertDec(GetDeviceAddressValue(mp, AddHexStrings(address, "1"), func_name, true) + GetDeviceAddressValue(mp, address, func_name, true));
                    // For AGV, address 1016 is read from special group "1" as eight hex digits and
                    // split: the row named as consumer send ID takes the first four, any other row
                    // the last four. Example: 0x00010002 exports as 1 and 2.
                    string str = "";
                    if (CommonField.cf.funcBase.IsAgv() && address == "1016")
                    {
                        string E1016_16 = CommonField.cf.funcBase.DecConvertHex(CommonField.cf.funcBase.GetDeviceAddressValue(mp, "1016", func_name, false, "1"), 8);
                        if (func_name == "消费者发送ID")
                        {
                            str = CommonField.cf.funcBase.HexConvertDec(E1016_16.Substring(0, 4));
                        }
                        else
                        {
                            str = CommonField.cf.funcBase.HexConvertDec(E1016_16.Substring(4, 4));
                        }
                    }
                    else
                    {
                        // Every other code is scaled with CalculateDot, such as raw 1234 with dot
                        // 2 giving "12.34", so the export shows display values that
                        // RestoreOriginalValue can invert.
                        str = CommonField.cf.funcBase.CalculateDot(
                            int.TryParse(str_value_long, out int result) ? result : 0,
                            dot_point);
                    }

                    //dot_position
                    string address_dot_position = dot_point.ToString();

                    //default_value
                    string address_default_value = fc.default_value;
                    //max_value
                    string address_max_value = fc.max_value;
                    //min_value
                    string address_min_value = fc.min_value;
                    Console.WriteLine("ExportCSV " + key + " " + func_name + " " + str + " " + address_dot_position
                        + " " + address_default_value + " " + address_max_value + " " + address_min_value + "   9999");

                    // The column order must match the header array above and the indexes ImportCSV
                    // reads: 0 code, 2 value, 3 dot, 7 special group.
                    sb.Append(key);
                    sb.Append(",");
                    sb.Append(func_name);
                    sb.Append(",");
                    sb.Append(str);
                    sb.Append(",");
                    sb.Append(address_dot_position);
                    sb.Append(",");
                    sb.Append(address_default_value);
                    sb.Append(",");
                    sb.Append(address_max_value);
                    sb.Append(",");
                    sb.Append(address_min_value);
                    sb.Append(",");
                    sb.Append("");
                    // The log uses mode 2, which the debug form shows under its main-operation
                    // checkbox.
                    CommonField.cf.funcBase.SetRunningLog("ExportCSV  " + key + "  " + str + " "+device_write_property, 2, true);
                    sb.AppendLine();
                }

                // 创建CSV文件
                File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);

                // 提示用户导出成功
                ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_9"));

            }
            catch (Exception)
            {
                // Any failure, including a failed file write, shows the failure message; nothing
                // is rethrown.
                ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_10"));
            }

        }

        /// <summary>
        /// 把csv文件中的内容写入dataGridView
        /// </summary>
        /// <param name="dataGridView"></param>
        /// <param name="filePath"></param>
        public void ImportCSV(DataGridView dataGridView, string filePath)
        {
            // Reads a CSV in the ExportCSV layout, turns each allowed row into a write command and
            // queues all of them after one confirmation. The dataGridView argument is not read.
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            MyProject mp = CommonField.cf.MyProject;
            string fileName = Path.GetFileName(filePath);
            try
            {
                CommonField.cf.funcBase.SetRunningLog("ImportCSV 导入文件路径:" + filePath, 2, true);
                //1.读取文件
                string[] lines = CommonField.cf.funcBase.FileRead(filePath);
                // An empty file stops with a message before any command is built.
                if (lines.Length == 0)
                {
                    ShowMessageBox(bsl.GetProperty("message_title_error"), bsl.GetProperty("messageBox_info_11"));
                    return;
                }
                //2.配置List<byte[]>命令
                List<byte[]> list_cmd = new List<byte[]> { };
                string str_factory_value_h = "";//出厂参数
                // Row 0 is the header and is skipped. Each row needs at least eight comma fields,
                // because words[7] is read. A shorter row throws and ends the whole import in the
                // catch below.
                for (int i = 1; i < lines.Length; i++)
                {
                    //使用文件的值赋值给字典
                    //  "功能码", "名称", "当前值", "小数点位置", "默认值", "上限", "下限", "特殊组"
                    string[] words = lines[i].Split(',');
                    // A three-character code is padded on the right with '0' to four characters,
                    // so "ABC" becomes "ABC0".
                    string func_code_n1 = words[0];
                    //纠正功能码位数
                    if (func_code_n1.Length == 3)
                        func_code_n1 = func_code_n1.PadRight(4, '0');

                    string str_now_value = words[2];
                    // A blank special group becomes "00"; the CAN command uses it as two hex
                    // digits.
                    string special_group = string.IsNullOrWhiteSpace(words[7]) ? "00" : words[7];

                    //检查保护码要在进行特殊管理,被保护码提示,不导入该功能码
                    string func_area = func_code_n1.Substring(0, 2);
                    // The area is the first two characters of the code. A row that is protected as
                    // an area, as a code or for this value is reported and skipped, and the other
                    // rows still import.
                    bool flag_bao_hu1 = CommonField.cf.funcBase.FuncAreaIsProtected(mp, func_area);
                    bool flag_bao_hu2 = CommonField.cf.funcBase.FuncCodeIsProtected(mp, func_code_n1);
                    bool flag_bao_hu3 = CommonField.cf.funcBase.FuncCodeValueIsProtected(mp, func_code_n1, str_now_value);
                    if (flag_bao_hu3 || flag_bao_hu2 || flag_bao_hu1)
                    {
                        CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_error"), func_code_n1 + " " + bsl.GetProperty("messageBox_info_36"));
                        continue;

                    }

                    // Known codes take their address, dot position and name from the device
                    // dictionary. Unknown codes go to the branch below, which takes the file text
                    // as an address.
                    if (CommonField.cf.dict_func_node_object[mp.DeviceType]?.ContainsKey(func_code_n1) ?? false)
                    {
                        //获取该设备下该功能码的特征信息
                        FunCode funCode = CommonField.cf.dict_func_node_object[mp.DeviceType][func_code_n1];
                        string address_n1 = funCode.address;
                        int dot_position_n1 = funCode.dot_position;
                        string name = funCode.name;

                        //小数点还原
                        string long_value = CommonField.cf.funcBase.RestoreOriginalValue(str_now_value, dot_position_n1) + "";
                        string str_address_value = "";//当前值
                        //修改某个地址的16进制值,str_address_value
                        if (CommonField.cf.funcBase.IsAgv() && address_n1 == "1016")
                        {
                            //消费者
                            if (name == "消费者发送ID")
                            {
                                // The consumer send ID row is not sent by itself. Its four hex
                                // digits are kept and become the high half of the next 1016 row,
                                // so in the file that row must come before the other 1016 row.
                                str_factory_value_h = CommonField.cf.funcBase.DecConvertHex(long_value);
                                continue;
                            }
                            else
                            {
                                // Joins the saved high half and this row's four digits into one
                                // eight-digit value and forces special group "1", the group
                                // ExportCSV read 1016 from.
                                str_address_value = str_factory_value_h + CommonField.cf.funcBase.DecConvertHex(long_value);
                                special_group = "1";
                            }
                        }
                        else//其他设备
                        {
                            str_address_value = CommonField.cf.funcBase.DecConvertHex(long_value);
                        }


                        //生成写入指令
                        byte[] cmd;
                        // The value goes out as four hex digits, so "12.34" with dot 2 gives 1234,
                        // then "04D2". The serial path uses function 6 with the address, or 0x10
                        // with both words for a 32-bit code, as the value edit writes it. The CAN
                        // path adds the special group as two hex digits.
                        if (mp.ConnType != "CAN" && funCode.length == 2)
                            cmd = CommonField.cf.funcCom.create_com_cmd_32(mp, address_n1, long_value);
                        else if (mp.ConnType != "CAN")
                            cmd = CommonField.cf.funcCom.create_com_cmd(mp, 6, address_n1, str_address_value);
                        else
                        {
                            cmd = CommonField.cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, address_n1,
                                CommonField.cf.funcBase.DecConvertHex(special_group, 2), str_address_value, false, false);
                        }


                        //设备未连接则停止导入
                        if (!mp.IsOpen)
                        {
                            // The connection is checked only after the first command is built. A
                            // closed device stops the import and discards everything queued so
                            // far.
                            CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_16"));
                            return;
                        }
                        //字符串里面有0x直接下发指令
                        if (func_code_n1.ToUpper().Contains("0X") || CommonField.cf.funcBase.CheckValueIsLegal(func_code_n1, str_now_value))
                        {
                            // A row is queued only when its code contains 0X or its file value is
                            // within the code's limits; an out-of-range value is reported and the
                            // rest continue.
                            list_cmd.Add(cmd);
                            CommonField.cf.funcBase.PrintByteArray(cmd);
                        }
                        else
                        {
                            ShowMessageBox(bsl.GetProperty("message_title_warn"), func_code_n1 + " " + bsl.GetProperty("now_value") + ": " + str_now_value + " " + bsl.GetProperty("message_funcArea_warn4"));
                        }
                    }
                    //非功能码0x开头
                    else
                    {
                        // Codes not in the dictionary are taken as raw addresses after the 0X
                        // prefix is removed, with the dot position from column 3 or 0 when blank.
                        string address_n1;
                        int dot_position_n1;
                        string name;
                        try
                        {
                            //降功能码统一设置为大写
                            address_n1 = func_code_n1.ToUpper().Replace("0X", "");
                            // The name is set to the address, so the consumer-ID test below fails
                            // here and a 1016 row on this path is always sent as a low half.
                            dot_position_n1 = int.TryParse(words[3], out int dot_position_n1_value) ? dot_position_n1_value : 0;
                            name = address_n1;
                        }
                        catch
                        {
                            continue;
                        }
                        //小数点还原
                        string long_value = CommonField.cf.funcBase.RestoreOriginalValue(str_now_value, dot_position_n1) + "";
                        string str_address_value = "";//当前值
                        //修改某个地址的16进制值,str_address_value
                        if (CommonField.cf.funcBase.IsAgv() && address_n1 == "1016")
                        {
                            //消费者
                            if (name == "消费者发送ID")
                            {
                                str_factory_value_h = CommonField.cf.funcBase.DecConvertHex(long_value);
                                continue;
                            }
                            else
                            {
                                str_address_value = str_factory_value_h + CommonField.cf.funcBase.DecConvertHex(long_value);
                                special_group = "1";
                            }
                        }
                        else//其他设备
                        {
                            str_address_value = CommonField.cf.funcBase.DecConvertHex(long_value);
                        }

                        //生成写入指令
                        byte[] cmd;
                        // This path always writes one word with function 6; there is no 32-bit
                        // case because the length is unknown.
                        if (mp.ConnType != "CAN")
                            cmd = CommonField.cf.funcCom.create_com_cmd(mp, 6, address_n1, str_address_value);
                        else
                        {
                            cmd = CommonField.cf.func_can_new.CreateCmd(mp.object_CAN.send_data_id_string, address_n1,
                                CommonField.cf.funcBase.DecConvertHex(special_group, 2), str_address_value, false, false);
                        }
                        //设备未连接则停止导入
                        if (!mp.IsOpen)
                        {
                            CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_16"));
                            return;
                        }
                        //字符串里面有0x直接下发指令
                        if (func_code_n1.ToUpper().Contains("0X") || ((CommonField.cf.dict_func_node_object[mp.DeviceType]?.ContainsKey(func_code_n1) ?? false) && CommonField.cf.funcBase.CheckValueIsLegal(func_code_n1, str_now_value)))
                        {
                            // This branch only handles codes missing from the dictionary, so in
                            // practice only codes containing 0X are queued here.
                            list_cmd.Add(cmd);
                            CommonField.cf.funcBase.PrintByteArray(cmd);

                        }
                        else
                        {
                            ShowMessageBox(bsl.GetProperty("message_title_warn"), func_code_n1 + " " + bsl.GetProperty("now_value") + ": " + str_now_value + " " + bsl.GetProperty("message_funcArea_warn4"));
                        }


                    }
                }

                // One confirmation covers all queued rows. If the user declines while commands are
                // queued, nothing is sent and no further message is shown.
                if (ShowMessageBox(bsl.GetProperty("message_title_info"),
                    bsl.GetProperty("messageBox_info_22")) == DialogResult.OK
                    && list_cmd.Count > 0)
                {
                    // Every command goes into the fast queue in file order, and the same list is
                    // kept on the project so the progress bar can clear it when it ends.
                    List<byte[]> list_rs = new List<byte[]> { };
                    foreach (byte[] b in list_cmd)
                    {
                        list_rs.Add(b);
                        CommonField.cf.funcCom.AddFastCmd(mp, b);
                    }
                    mp.list_func_code_cmd = list_rs;

                    //添加进度条
                    if (mp.ConnType != "CAN")
                    {
                        // Only non-CAN imports show a progress bar, sized to the command count;
                        // ProgressBar_show allows one second per command before it closes.
                        CommonField.cf.ProgressBarName = "ImportFunctionCode";
                        CommonField.cf.funcBase.ProgressBar_show(list_rs.Count,
                        CommonField.cf.ProgressBarName, false);
                    }

                    ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_20"));
                }
                else if (list_cmd.Count == 0)
                {

                    // Reached when the file had data rows but none produced a command, whatever
                    // the user answered.
                    CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_26"));
                    return;
                }


            }
            catch (Exception e)
            {
                // A bad row anywhere ends the import here; commands queued before the error are
                // not sent.
                Console.WriteLine(e.StackTrace);
                ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("messageBox_info_21"));
            }

        }

        /// <summary>
        /// 弹出显示选择地址的窗口
        /// </summary>
        /// <param name="title"></param>
        /// <param name="defaultExtension"></param>
        /// <param name="filter"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string ShowSaveFileDialog(string title, string defaultExtension,
            string filter, string fileName, List<string> list_func_area)
        {
            // Asks before overwriting an existing file and adds the default extension when it is
            // left out.
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Title = title,
                Filter = filter,
                DefaultExt = defaultExtension,
                FileName = fileName,
                AddExtension = true,
                CheckFileExists = false,
                CheckPathExists = true,
                OverwritePrompt = true
            };


            // On OK the export runs at once from the function-area grid; on cancel nothing
            // happens.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                ExportCSV(CommonField.cf.form_func_area.dataGridView1, saveFileDialog.FileName, list_func_area);
            }

            // Always returns null; the chosen path is used inside and not handed back.
            return null;
        }

        /// <summary>
        /// 弹出显示选择文件的窗口
        /// </summary>
        /// <param name="title"></param>
        /// <param name="defaultExtension"></param>
        /// <param name="filter"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public string ShowOpenFileDialog(string title, string defaultExtension,
            string filter)
        {
            // Only an existing single file can be picked.
            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Title = title,
                Filter = filter,
                DefaultExt = defaultExtension,
                CheckFileExists = true,
                CheckPathExists = true,
                Multiselect = false

            };


            // On OK the import runs at once; the method still returns null.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                ImportCSV(CommonField.cf.form_func_area.dataGridView1, openFileDialog.FileName);
            }

            return null;
        }

        /// <summary>
        /// 向ini文件里写入一个键值对
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void WriteIniFile(string filePath, string section, string key, string value)
        {
            // Blank path, section or key throws ArgumentNullException before any file access; a
            // null value is allowed and stored as empty.
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentNullException(nameof(filePath));
            if (string.IsNullOrWhiteSpace(section))
                throw new ArgumentNullException(nameof(section));
            if (string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));

            try
            {
                // Reads the whole file if it exists, changes one key and writes the whole file
                // back, so other sections and keys are kept.
                FileIniDataParser parser = new FileIniDataParser();
                IniData iniData = File.Exists(filePath)
                    ? parser.ReadFile(filePath)
                    : new IniData();

                // 添加或更新节与键值
                if (!iniData.Sections.ContainsSection(section))
                {
                    iniData.Sections.AddSection(section);
                }

                // Overwrites an existing key or adds it.
                iniData[section][key] = value ?? string.Empty;
                parser.WriteFile(filePath, iniData);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"WriteIniFile 写入INI文件失败: {ex.Message}");
                // The error is logged to the console and then rethrown so the caller sees the
                // failure.
                throw;
            }
        }


        /// <summary>
        /// 软件启动时候加载用户的所有项目,并且加载到字典中
        /// </summary>
        public void LoadUserProject()
        {
            // Creates the project dictionary on first use so repeated loads add to it.
            if (CommonField.cf.dict_my_project == null)
                CommonField.cf.dict_my_project = new Dictionary<string, MyProject> { };
            string path1 = FuncFile.CombinePath(CommonField.bc.FileRootPath, "IProject", "");
            // Every subfolder of IProject is taken as a project, except those whose path contains
            // "AProject". A missing IProject folder makes GetDirectories throw.
            string[] directories = Directory.GetDirectories(path1);
            foreach (string f in directories)
            {
                // Each project folder is expected to hold config.ini and project.db; LoadIniFile
                // reads both.
                if (!f.Contains("AProject"))
                {
                    string _path = f + @"\" + "config.ini";
                    string _db_path = f + @"\" + "project.db";
                    LoadIniFile(_path, _db_path);
                }
            }
        }

        /// <summary>
        /// 加载ini配置文件,构建成新的项目,并且加载到能字典中
        /// </summary>
        public void LoadIniFile(string filePath, string dbPath)
        {
            // The INI file is parsed before any checks, so a missing or bad file throws even for a
            // project that would be skipped.
            FileIniDataParser parser = new FileIniDataParser();
            IniData data = parser.ReadFile(filePath);
            //拼接出项目名称 IProject\project3\config.ini
            string[] words = filePath.Split('\\', '/');
            // The project name is the parent folder of config.ini: "IProject\project3\config.ini"
            // gives "project3".
            if (words.Length > 2)
            {
                string name = words[words.Length - 2];
                //转换成实体对象
                MyProject _mp = new MyProject();
                // A name already loaded is not reloaded, so the first project loaded under a name
                // keeps its settings.
                _mp.Name = name;
                //项目已加载到字典
                if (CommonField.cf.dict_my_project.ContainsKey(name)) return;
                //设备系列不同的不在加载
                if (data["base"]["DeviceSeries"] != CommonField.cf.DeviceGroup) return;
                //语言种类不同不在加载
                if (data["base"]["Language"] != CommonField.bc.SystemLanguage) return;
                // Projects saved for another device series or language were skipped above. Flags
                // and numbers that fail to parse fall back to false or 0.
                _mp.IsAutoStart = bool.TryParse(data["base"]["IsAutoStart"], out bool result_IsAutoStart) ? result_IsAutoStart : false;
                _mp.DeviceType = data["base"]["DeviceType"];
                _mp.Method = data["base"]["Method"];
                _mp.Station = data["SerialPort"]["Station"].ToString();
                _mp.T800Axis = int.TryParse(data["T800"]["Axle"], out int result_axle) ? result_axle : 0;
                _mp.NeedDGVRefresh = false;
                _mp.Version = data["base"]["Version"];
                // Loading also changes the shared communication form: its station box gets the
                // station padded to two digits, such as "1" to "01".
                CommonField.cf.formComNew.textBox_station.Text = _mp.Station.PadLeft(2, '0');
                _mp.DictSerial = new Dictionary<string, int>
                {
                    {"COM",int.TryParse(data["SerialPort"]["COM"], out int result_COM)?result_COM : 0},
                    {"BaudRate",int.TryParse(data["SerialPort"]["BaudRate"], out int result_BaudRate)?result_BaudRate : 0},
                    {"CheckBit",int.TryParse(data["SerialPort"]["CheckBit"], out int result_CheckBit)?result_CheckBit : 0},
                    {"DataBit",int.TryParse(data["SerialPort"]["DataBit"], out int result_DataBit)?result_DataBit : 0},
                    {"StopBit",int.TryParse(data["SerialPort"]["StopBit"], out int result_StopBit)?result_StopBit : 0}
                };
                // The serial port is built from the communication form rather than from
                // DictSerial, so that form must exist before projects are loaded.
                _mp.SerialPort = CommonField.cf.formComNew.CreateSerialPortFromUI();
                _mp.ConfigPath = filePath;
                _mp.DbPath = dbPath;
                // Focus codes and change history come from the project's database file, and change
                // history needs the partly filled project object.
                _mp.ListCare = CommonField.cf.sql_manager.LoadCareDb(dbPath);
                _mp.ListDictChange = CommonField.cf.sql_manager.LoadChangeDb(_mp);
                //保存项目到字典里
                CommonField.cf.dict_my_project[name] = _mp;
            }

        }

        /// <summary>
        /// 获取文件夹数量
        /// </summary>
        /// <returns></returns>
        public int GetFileNumber()
        {
            //获取当前文件的路径
            string root_path = Path.GetDirectoryName(Application.ExecutablePath);
            //检查文件是否存在
            string path = root_path + @"\IProject";
            // Counts folders under IProject next to the executable, including any excluded by
            // LoadUserProject.
            int directories_count = Directory.GetDirectories(path).Length;
            return directories_count;
        }

        /// <summary>
        /// 检查指定文件夹是否存在
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool CheckFileExist(string fileName)
        {
            //获取当前文件的路径
            string root_path = Path.GetDirectoryName(Application.ExecutablePath);
            //检查文件是否存在
            string path = root_path + @"\IProject";
            // Substring match on the full folder path: "proj" matches a folder named "project3".
            string[] directories = Directory.GetDirectories(path);
            foreach (string f in directories)
            {
                if (f.Contains(fileName))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 修改新建项目的配置文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="device_type"></param>
        /// <param name="device_language"></param>
        /// <param name="device_version"></param>
        public void ModifyNewProjectConfig(string fileName, string device_type, string device_language, string device_version)
        {
            // Each of the four calls rereads and rewrites config.ini. The device series written is
            // the current global group, so LoadIniFile accepts the project while that group is
            // active.
            string root_path = Path.GetDirectoryName(Application.ExecutablePath);
            string path = root_path + @"\IProject";
            string config_path = path + @"\" + fileName + @"\config.ini";
            WriteIniFile(config_path, "base", "DeviceSeries", CommonField.cf.DeviceGroup);
            WriteIniFile(config_path, "base", "DeviceType", device_type);
            WriteIniFile(config_path, "base", "Version", device_version);
            WriteIniFile(config_path, "base", "Language", device_language);
        }

        /// <summary>
        /// 检查用户等级是否达到目标等级
        /// </summary>
        /// <param name="target_level"></param>
        /// <returns></returns>
        public bool CheckUserLevel(int target_level)
        {
            // Levels are compared as numbers; equal counts as enough.
            if (CommonField.cf.User.level >= target_level)
                return true;
            return false;
        }

        /// <summary>
        /// 弹出用户密码校验窗口
        /// </summary>
        /// <param name="level"></param>
        /// <returns></returns>
        public DialogResult CheckUserPassword(int level)
        {
            // The dialog decides the result; raising the level happens elsewhere.
            return new Form_checkUser(level).ShowDialog();
        }

        /// <summary>
        /// 设置用户等级
        /// </summary>
        /// <param name="level"></param>
        public void SetUserLevel(int level)
        {
            // Sets the level given, lower or higher: the protection's end and the start reset it
            // to 1, the password check raises it.
            CommonField.cf.User.level = level;
        }

        /// <summary>
        /// 获取当前时间字符串
        /// </summary>
        /// <param name="mode">0 紧凑格式, 1 完整日期时间, 2 带毫秒的日期时间, 3 带毫秒的时间</param>
        /// <returns></returns>
        public string getNowTime(int mode = 0)
        {
            // Mode 0 gives twelve digits, year to seconds, as used in backup folder names; mode 1
            // is the culture's long date and time; unknown modes give an empty string.
            DateTime now = DateTime.Now;
            string str = "";
            if (mode == 0)
                str = now.ToString("yyMMddHHmmss");
            else if (mode == 1)
                str = now.ToString("F");
            else if (mode == 2)
                str = now.ToString("yyyy/MM/dd HH:mm:ss.fff");
            else if (mode == 3)
                str = now.ToString("HH:mm:ss.fff");
            return str;
        }

        /// <summary>
        /// 获取时间戳, s 为秒, ms 为毫秒
        /// </summary>
        /// <param name="style"></param>
        /// <returns></returns>
        public long GetTimeStamp(string style = "s")
        {
            // Counts whole seconds or milliseconds since 1970 in UTC, cutting off any fraction. An
            // unknown style is treated as "s".
            switch (style)
            {
                case "s":
                    return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
                case "ms":
                    return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                default:
                    return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
            }
        }

        /// <summary>
        /// 用空格拼接字符串数组,可选择是否打印
        /// </summary>
        /// <param name="text"></param>
        /// <param name="ifPrint"></param>
        /// <returns></returns>
        public string PrintLog(string[] text, bool ifPrint = true)
        {
            // Joins with single spaces and no trailing space: {"a","b"} gives "a b".
            string str = "";
            bool is_first = true;
            foreach (string s in text)
            {
                if (!is_first) str += " ";
                str += s;
                is_first = false;
            }
            if (ifPrint) Console.WriteLine(str);
            return str;
        }

        /// <summary>
        /// 打印字节数组
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="isHex"></param>
        /// <param name="isPrint"></param>
        /// <returns></returns>
        public string PrintByteArray(byte[] bytes, bool isHex = true, bool isPrint = true)
        {
            List<string> list = new List<string>();
            // Null gives an empty string and prints nothing. Bytes {0x0A, 0xFF} print as "0A FF",
            // or "10 255" when isHex is false.
            if (bytes == null) return "";
            foreach (byte b in bytes)
            {
                if (isHex)
                    list.Add(b.ToString("X2"));
                else
                    list.Add(b.ToString());
            }
            return PrintLog(list.ToArray(), isPrint);
        }

        /// <summary>
        /// 打印对象数组
        /// </summary>
        /// <param name="objects"></param>
        /// <param name="isPrint"></param>
        /// <returns></returns>
        public string PrintObjectArray(object[] objects, bool isPrint = true)
        {
            // Uses each object's ToString, joined with spaces like PrintLog.
            List<string> list = new List<string>();
            foreach (object o in objects)
            {
                list.Add(o.ToString());
            }
            return PrintLog(list.ToArray(), isPrint);
        }

        /// <summary>
        /// 为设备节点添加功能区子节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="dev_type"></param>
        /// <returns></returns>
        public async Task AddChildNode(TreeNode node, string dev_type = null)
        {
            // Rebuilds the function-area children of a device node and then reinitializes the main
            // form. The caller should leave the current project set to the device being shown.
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            MyProject mp = CommonField.cf.MyProject;
            // Old children are cleared first, so the method can be called again after a device
            // change.
            node.Nodes.Clear();
            // When the device type has no area dictionary, it is loaded from the database using
            // the current project's type and version.
            if (!CommonField.cf.dict_func_area.ContainsKey(dev_type))
            {
                string text_info = "AddChildNode 新建了功能码字典" + mp.DeviceType;
                CommonField.cf.funcBase.SetRunningLog(text_info, 2, true);
                CommonField.cf.sql_manager.GetDevFunc(mp.DeviceType, mp.Version);
            }
            // Area keys are sorted so the tree order is stable whatever the dictionary order.
            Dictionary<string, string> dict = CommonField.cf.dict_func_area[dev_type];
            List<string> keys = new List<string>(dict.Keys);
            keys.Sort();
            List<string> list_func_area = new List<string>();
            foreach (string key in keys)
            {
                try
                {
                    // Protected areas get no node; each key is handled in its own try, so a
                    // failing key is skipped and the others still get nodes.
                    if (CommonField.cf.funcBase.FuncAreaIsProtected(mp, key))
                        continue;
                    string tree_node_text = key + " " + dict[key];
                    foreach (string func_code_key in CommonField.cf.dict_func_node_object[dev_type].Keys)
                    {
                        // An area gets a node only if at least one function code's part before the
                        // dot contains the key; empty areas are left out.
                        if (StringEx.Split(func_code_key, ".", false)[0].Contains(key))
                        {
                            //P和F功能区直接添加,其他功能区放到最后
                            if (key.Contains("P") || key.Contains("F"))
                            {
                                // Keys containing P or F are added in sorted order at once; all
                                // other areas are collected and added after them.
                                node.Nodes.Add(tree_node_text);
                                break;
                            }
                            list_func_area.Add(tree_node_text);
                            break;
                        }
                    }
                }
                catch
                {
                }
            }
            foreach (string func_area in list_func_area)
                node.Nodes.Add(func_area);
            // After the nodes exist, the first area is opened through JumpToNewFuncCode.
            CommonField.cf.funcBase.JumpToNewFuncCode();
            // Device types named with the localized inversion word move the axis box off index 0
            // to index 1, and rectification types return it to 0.
            if (mp.DeviceType.Contains(bsl.GetProperty("inversion")) && CommonField.cf.form_func_area.uiComboBox_now_axis.SelectedIndex == 0)
                CommonField.cf.funcBase.ComboBoxSelect(CommonField.cf.form_func_area.uiComboBox_now_axis, 1);
            if (mp.DeviceType.Contains(bsl.GetProperty("rectification")) && CommonField.cf.form_func_area.uiComboBox_now_axis.SelectedIndex != 0)
                CommonField.cf.funcBase.ComboBoxSelect(CommonField.cf.form_func_area.uiComboBox_now_axis, 0);
            // The first-start flag is cleared before IniUi runs, and IniUi is awaited so the
            // method ends only when the UI is ready.
            CommonField.cf.MainForm.flag_first_start = false;
            await CommonField.cf.MainForm.IniUi();
        }

        /// <summary>
        /// 跳转到当前设备的第一个功能区
        /// </summary>
        public void JumpToNewFuncCode()
        {
            MyProject mp = CommonField.cf.MyProject;
            try
            {
                // Clicks the first child of the project's first tree child, which is the first
                // function area when areas exist. An empty tree throws, which is caught and
                // logged.
                CommonField.cf.MainForm.TreeViewClick(CommonField.cf.TreeView,
                    new TreeNodeMouseClickEventArgs(mp.TreeNode.Nodes[0].Nodes[0], MouseButtons.Left, 1, 0, 0));
            }
            catch
            {
                Console.WriteLine("JumpToNewFuncCode 当前设备的treeview为空,分区没设置");
            }
        }

        /// <summary>
        /// 初始化项目节点下的固定子节点
        /// </summary>
        /// <param name="treeNode"></param>
        public void IniTreeNode(TreeNode treeNode)
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            // The labels are built once, in the language active then, and reused on later calls.
            if (CommonField.cf.ini_tree_node == null)
                CommonField.cf.ini_tree_node = new List<string>
                {
                    bsl.GetProperty("function_code"),
                    bsl.GetProperty("focus_func_code"),
                    bsl.GetProperty("modify_record"),
                    bsl.GetProperty("frequently_modify_function_codes"),
                    bsl.GetProperty("compare_default")
                }.ToArray();
            // Adds five fixed children in this order; JumpToNewFuncCode and AddChildNode rely on
            // the function-code node being first.
            for (int i = 0; i < CommonField.cf.ini_tree_node.Length; i++)
                treeNode.Nodes.Add(new TreeNode(CommonField.cf.ini_tree_node[i]));
        }

        /// <summary>
        /// 从指定路径的资源复制到新的路径
        /// </summary>
        /// <param name="taget_path"></param>
        /// <param name="target_file"></param>
        /// <param name="new_path"></param>
        /// <param name="new_file_name"></param>
        public void AddNewProject(string taget_path, string target_file, string new_path, string new_file_name)
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            string exePath = Path.GetDirectoryName(Application.ExecutablePath);
            // Both paths are relative to the executable folder, so this copies project folders
            // inside the install folder.
            string sourcePath = Path.Combine(exePath, taget_path, target_file);
            string destinationPath = Path.Combine(exePath, new_path, new_file_name);

            // 确保目标目录存在
            if (!Directory.Exists(destinationPath))
            {
                // The target folder is created if needed; existing files in it are overwritten.
                Directory.CreateDirectory(destinationPath);
            }

            // 复制指定文件到目标目录
            string[] filesToCopy = { "config.ini", "project.db" };
            foreach (string fileName in filesToCopy)
            {
                string sourceFilePath = Path.Combine(sourcePath, fileName);
                string destinationFilePath = Path.Combine(destinationPath, fileName);

                // Each file is copied on its own, so a missing config.ini still lets project.db
                // copy, with a warning for the one missing.
                if (File.Exists(sourceFilePath))
                {
                    // 强制覆盖目标文件
                    File.Copy(sourceFilePath, destinationFilePath, true);
                }
                else
                {
                    CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("label_com_warn"), bsl.GetProperty("not_fund_source_file"));
                }

            }
        }

        /// <summary>
        /// 从指定路径删除项目
        /// </summary>
        /// <param name="projectName"></param>
        public void RemoveProject(string projectName)
        {
            string exePath = Path.GetDirectoryName(Application.ExecutablePath);
            string path_i_project = Path.Combine(exePath, "IProject", projectName);
            if (Directory.Exists(path_i_project))
            {
                //移动到OP里
                AddNewProject("IProject", projectName, "OProject", projectName + "+" + CommonField.cf.funcBase.getNowTime(0));
                // The folder is copied into OProject under "name+timestamp" first. If that copy
                // throws, this delete is never reached.
                Directory.Delete(path_i_project, true);
            }

        }
        #endregion

        #region ObjectListView相关

        /// <summary>
        /// 设置olv的列名
        /// </summary>
        /// <param name="olv"></param>
        /// <param name="olv_mode"></param>
        public void ListViewAddColumn(ObjectListView olv, string olv_mode)
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;

            // Columns, rows and grouping are reset each time, so switching views leaves nothing
            // from the last one.
            olv.Columns.Clear();
            olv.ClearObjects();
            olv.ShowGroups = false;
            olv.HasCollapsibleGroups = false;

            // View names are compared with localized labels; a mode matching none gives a list
            // with no columns.
            switch (olv_mode)
            {
                case string s when s == bsl.GetProperty("focus_func_code"):
                case string s_ when s_ == bsl.GetProperty("frequently_modify_function_codes"):
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("function_code"), "id") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("name"), "name") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("now_value"), "value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("min_value"), "min_value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("max_value"), "max_value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("default_value"), "default_value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("unit"), "unit") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("number_of_modifications"), "change_count") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("read_write_method"), "method") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("describe"), "desc") { Width = 60 });
                    olv.CheckBoxes = true;
                    olv.MultiSelect = true;
                    olv.FullRowSelect = true;
                    break;
                case string s when s == bsl.GetProperty("modify_record"):
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("function_code"), "id") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("name"), "name") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("modify_item"), "modify_item") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("now_value"), "value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("last_value"), "old_value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("modify_time"), "change_time") { Width = 60 });
                    break;
                case string s when s == bsl.GetProperty("compare_default"):
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("function_code"), "id") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("name"), "name") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("now_value"), "value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("default_value"), "default_value") { Width = 60 });
                    break;
                case string s when s == bsl.GetProperty("equipment_failure"):
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("name"), "name") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("now_value"), "value") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("unit"), "unit") { Width = 60 });
                    break;
                case string s when s == bsl.GetProperty("equipment_failure_state"):
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("equipment"), "device") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("equipment_state"), "device_status") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("equipment_failure_state"), "device_fault_status") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("equipment_failure_reason"), "fault_reason") { Width = 60 });
                    olv.Columns.Add(new OLVColumn(bsl.GetProperty("equipment_failure_solution"), "solve_method") { Width = 60 });
                    break;
            }
            // Rows are filled right after the columns are set, using the same mode text.
            ListViewAddItem(olv, olv_mode);
        }

        /// <summary>
        /// olv添加项目
        /// </summary>
        /// <param name="olv"></param>
        /// <param name="olv_mode"></param>
        public void ListViewAddItem(ObjectListView olv, string olv_mode)
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            MyProject mp = CommonField.cf.MyProject;
            // The function dictionary of the current device type supplies names, limits and units
            // for every view.
            Dictionary<string, FunCode> dict = CommonField.cf.dict_func_node_object[mp.DeviceType];
            olv.Font = new Font("微软雅黑", 12f, FontStyle.Regular);
            olv.BackColor = Color.FromArgb(198, 211, 228);
            olv.UseAlternatingBackColors = true; //启用交替颜色
            olv.AlternateRowBackColor = Color.FromArgb(245, 245, 245); //交替行的背景色
            olv.HasCollapsibleGroups = false;
            olv.FullRowSelect = true;
            olv.GridLines = true;
            switch (olv_mode)
            {
                case string s when s == bsl.GetProperty("focus_func_code"):
                    // The focus view lists codes from ListCare. Codes no longer in the dictionary
                    // throw on lookup and are skipped.
                    List<Care> df = new List<Care>();
                    foreach (string func_code in mp.ListCare)
                    {
                        try
                        {
                            FunCode fc = dict[func_code];
                            Care care = new Care();
                            care.id = func_code;
                            care.name = fc.name;
                            care.min_value = fc.min_value;
                            care.max_value = fc.max_value;
                            care.default_value = fc.default_value;
                            care.unit = fc.unit;
                            care.method = fc.write_property_desc;
                            care.desc = fc.detail_desc;
                            df.Add(care);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Objects are set before the check boxes are ticked, because the rows must
                    // exist first.
                    olv.SetObjects(df);
                    // 批量修改勾选状态的代码可能不会再触发ItemChecked事件
                    olv.ItemChecked -= new ItemCheckedEventHandler(Olv_checked_changed);
                    // All focus rows start checked, since every listed code is already focused.
                    foreach (OLVListItem item in olv.Items)
                    {
                        item.Checked = true;
                    }
                    // Re-attaching after the loop keeps ticking from calling AddFocus and the
                    // database for every row. The earlier -= makes sure the handler is attached
                    // only once, even on the first call.
                    olv.ItemChecked += new ItemCheckedEventHandler(Olv_checked_changed);
                    break;
                case string s when s == bsl.GetProperty("frequently_modify_function_codes"):
                    // The frequently-changed view uses DictChangeCount and shows codes changed at
                    // least three times.
                    df = new List<Care>();
                    foreach (string func_code in mp.DictChangeCount.Keys)
                    {
                        try
                        {
                            // TryGetValue on a key from the same dictionary always finds it; the
                            // fallback 0 is never reached here.
                            int v = mp.DictChangeCount.TryGetValue(func_code, out v) ? v : 0;
                            Console.WriteLine(string.Format("ListViewAddItem {0} {1}", func_code, v));
                            // Codes with fewer than three changes are skipped: a count of 2 is not
                            // shown, 3 is.
                            if (v < 3) continue;
                            FunCode fc = dict[func_code];
                            Care care = new Care();
                            care.id = func_code;
                            string address = fc.address;
                            string name = fc.name;
                            string str_value_long = GetDeviceAddressValue(mp, address, name);
                            // Shown scaled by the dot position, as the other views show it.
                            care.value = CalculateDot(long.TryParse(str_value_long, out long raw) ? raw : 0, fc.dot_position);
                            care.name = name;
                            care.min_value = fc.min_value;
                            care.max_value = fc.max_value;
                            care.default_value = fc.default_value;
                            care.unit = fc.unit;
                            care.method = fc.write_property_desc;
                            care.desc = fc.detail_desc;
                            care.change_count = v.ToString();
                            df.Add(care);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    olv.SetObjects(df);
                    olv.Refresh();
                    break;
                case string s when s == bsl.GetProperty("modify_record"):
                    // The history view shows every change entry in list order, each joined with
                    // the code's current name.
                    List<ModifyRecord> df1 = new List<ModifyRecord>();
                    foreach (Dictionary<string, string> _dict in mp.ListDictChange)
                    {
                        try
                        {
                            ModifyRecord modify = new ModifyRecord();
                            string func_no = _dict["func_no"];
                            FunCode fc = dict[func_no];
                            modify.id = func_no;
                            modify.name = fc.name;

                            modify.change_time = _dict["ChangeTime"];
                            modify.modify_item = _dict["modify_item"];
                            // Values are shown as stored: the value edit stores display values
                            // ("50", "12.34"). Entries with unknown codes or missing keys are
                            // skipped.
                            modify.old_value = _dict["old_value"];
                            modify.value = _dict["value"];
                            df1.Add(modify);
                        }
                        catch
                        {
                            // Entries whose code is missing from the dictionary, or which lack a
                            // key, are skipped.
                            continue;
                        }
                    }
                    olv.SetObjects(df1);
                    olv.Refresh();
                    break;
                case string s when s == bsl.GetProperty("compare_default"):
                    // The compare list is rebuilt from the cache each time the view opens.
                    CompareDefaultValue(mp);
                    olv.SetObjects(mp.ListCompare);
                    olv.Refresh();
                    break;
            }

            // Column widths are fitted to content after filling, replacing the fixed width of 60.
            olv.AutoResizeColumns();
            olv.Refresh();
        }

        /// <summary>
        /// 向项目中增加修改历史
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_no"></param>
        /// <param name="modify_item"></param>
        /// <param name="new_value"></param>
        /// <param name="old_value"></param>
        public void ModifyMyProjectModifyHistory(MyProject mp, string func_no, string modify_item, string new_value, string old_value)
        {
            // Each change is stamped with a millisecond timestamp, the same text given to the
            // database row.
            string Time = getNowTime(2);
            mp.ListDictChange.Add(new Dictionary<string, string>
            {
                {"value",new_value},
                {"ChangeTime",Time},
                {"modify_item",modify_item},
                {"func_no",func_no},
                {"old_value",old_value}
            });
            // A code's first change starts the count at 1. Three changes make it appear in the
            // frequently-changed view.
            if (!mp.DictChangeCount.ContainsKey(func_no)) mp.DictChangeCount.Add(func_no, 0);
            // The in-memory record and count are updated before the database write, so they are
            // kept even if that write fails.
            mp.DictChangeCount[func_no] = mp.DictChangeCount[func_no] + 1;
            //数据库
            CommonField.cf.sql_manager.WriteChangeHistory(mp, func_no,
                mp.DeviceType, modify_item, new_value, old_value, Time);

        }

        /// <summary>
        /// 检查设备运行状态,是否能写入
        /// true 设备运行中,false设备未运行
        /// </summary>
        /// <returns></returns>
        public bool CheckRunState()
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            MyProject mp = CommonField.cf.MyProject;
            // Returns true as soon as a matching run-state row is found; projects without that row
            // are always reported as not running.
            foreach (MonitorParameter monitor in mp.ListMonitor)
            {
                // UpdateMonitor shows run states 1 and 2 as the language's words (over CAN as the
                // numbers).
                List<string> list_string = new List<string> { "1", "2", bsl.GetProperty("forward_rotation_operation"), bsl.GetProperty("reverse_operation") };
                // The row is found by its localized name from CreateProjectMonitor. Forward or
                // reverse running means running, and anything else, including "", means not running.
                if (monitor.name == bsl.GetProperty("equipment_running_state") && list_string.Contains(monitor.value))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region 监控列表构造

        /// <summary>
        /// 设置监控
        /// </summary>
        /// <param name="main_form"></param>
        /// <param name="device_type"></param>
        public void CreateProjectMonitor(MainForm main_form, string device_type)
        {
            // Rebuilds the monitor list: focus codes first, then either run state and fault rows,
            // or a single heart-tick row for devices that skip run-state checks.
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            //监控使用参数
            CommonField.cf.MainForm.objectListView_monitor.ClearObjects();
            CommonField.cf.MainForm.objectListView_monitor.Columns.Clear();
            // The project's monitor list is replaced, not added to, so calling this twice does not
            // duplicate rows.
            MyProject mp = CommonField.cf.MyProject;
            //添加新的列
            CommonField.cf.MainForm.objectListView_monitor.Columns.Add(
                new OLVColumn(bsl.GetProperty("parameter_name"), "name") { Width = 132 });
            CommonField.cf.MainForm.objectListView_monitor.Columns.Add(
                new OLVColumn(bsl.GetProperty("parameter_value"), "value") { Width = 100 });
            //添加新的行
            mp.ListMonitor = new List<MonitorParameter> { };
            //将监控的添加到列表里
            CareToMonitor(mp);
            //不是所有厂家的设备都有运行状态的
            if (!CommonField.bc.list_no_check_run_status_device.Contains(device_type))
            {
                //添加运行状态
                mp.ListMonitor.Add(new MonitorParameter
                {
                    name = bsl.GetProperty("equipment_running_state"),
                    value = "",
                    address = CommonField.cf.funcCom.GetRunAddress(mp.DeviceType)
                });
                // The fault row polls a fixed address, unlike the run-state row whose address
                // depends on the device type.
                mp.ListMonitor.Add(new MonitorParameter
                {
                    name = bsl.GetProperty("fault_condition"),
                    value = "",
                    address = "8000"
                });
            }
            else//不需要走cmd_check指令去扫描状态的,直接走监控指令
                mp.ListMonitor.Add(new MonitorParameter
                {
                    name = bsl.GetProperty("heart_tick"),
                    value = "",
                    address = CommonField.cf.funcCom.GetRunAddress(mp.DeviceType)
                });

            // The list view is bound to the same list object, so later adds and removes show after
            // a refresh.
            CommonField.cf.MainForm.objectListView_monitor.SetObjects(mp.ListMonitor);
        }

        /// <summary>
        /// 添加关注到监控列表里
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_code"></param>
        private void CareAddMonitor(MyProject mp, string func_code)
        {
            // Adds one focused code as a monitor row and then rebuilds the polling set. An unknown
            // code throws here.
            Dictionary<string, FunCode> dict = CommonField.cf.dict_func_node_object[mp.DeviceType];
            MonitorParameter parameter = new MonitorParameter();
            FunCode fc = dict[func_code];
            parameter.func_no = func_code;
            parameter.name = fc.name;
            parameter.address = fc.address;
            parameter.dot_position = fc.dot_position;
            mp.ListMonitor.Add(parameter);
            // The running-parameter request is rebuilt after every change so the new row is
            // polled.
            CommonField.cf.funcCom.GetRunningParams(mp);
        }

        /// <summary>
        /// 移除监控
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func"></param>
        private void CareRemoveMonitor(MyProject mp, string func)
        {
            // Only the first row with that code is removed. The break is required, because
            // removing from a list while a foreach keeps going throws.
            foreach (MonitorParameter parameter in mp.ListMonitor)
            {
                if (parameter.func_no == func)
                {
                    mp.ListMonitor.Remove(parameter);
                    break;
                }
            }
            CommonField.cf.funcCom.GetRunningParams(mp);
        }

        /// <summary>
        /// 将监控中的值写入监控
        /// </summary>
        /// <param name="mp"></param>
        public void CareToMonitor(MyProject mp)
        {

            // Appends focus rows to the existing ListMonitor; CreateProjectMonitor replaces the
            // list before calling this.
            Dictionary<string, FunCode> dict = CommonField.cf.dict_func_node_object[mp.DeviceType];
            //添加监控
            foreach (string func_code in mp.ListCare)
            {
                try
                {
                    FunCode fc = dict[func_code];
                    MonitorParameter parameter = new MonitorParameter();
                    parameter.func_no = func_code;
                    parameter.name = fc.name;
                    parameter.address = fc.address;
                    parameter.dot_position = fc.dot_position;
                    mp.ListMonitor.Add(parameter);
                }
                catch (Exception ex)
                {
                    // Codes missing from the dictionary are logged and skipped, so one stale focus
                    // entry does not stop the rest.
                    Console.WriteLine(ex.StackTrace);
                }

            }

        }

        /// <summary>
        /// 增加与删除关注,同时更新监控列表
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="if_care"></param>
        /// <param name="func_no"></param>
        public void AddFocus(MyProject mp, bool if_care, string func_no)
        {
            //增加
            if (if_care && !mp.ListCare.Contains(func_no))
            {
                // Only a change of state acts: focusing a code twice or removing one not focused
                // changes nothing.
                mp.ListCare.Add(func_no);
                CareAddMonitor(mp, func_no);
            }
            //去除
            else if (!if_care && mp.ListCare.Contains(func_no))
            {
                mp.ListCare.Remove(func_no);
                CareRemoveMonitor(mp, func_no);
            }
            //更新面板
            CommonField.cf.MainForm.objectListView_monitor.SetObjects(mp.ListMonitor);
            // The panel is redrawn every time, even when nothing changed.
            CommonField.cf.MainForm.objectListView_monitor.Refresh();
        }

        /// <summary>
        /// 对比当前值与默认值,记录不相同的功能码
        /// </summary>
        /// <param name="mp"></param>
        public void CompareDefaultValue(MyProject mp)
        {
            // Rebuilds the list of codes whose scaled current value differs from the default.
            // ListViewAddItem shows it in the compare view.
            mp.ListCompare = new List<Compare>();
            foreach (string func_code in CommonField.cf.dict_func_node_object[mp.DeviceType].Keys)
            {
                try
                {
                    // Each code is handled in its own try, so a bad code is skipped without
                    // stopping the rest.
                    FunCode fc = CommonField.cf.dict_func_node_object[mp.DeviceType][func_code];
                    string address = fc.address;
                    string name = fc.name;
                    string str_value_long = CommonField.cf.funcBase.GetDeviceAddressValue(mp, address, name);
                    string default_value = fc.default_value;

                    // Raw cached values are scaled by dot position before comparing, so raw 500
                    // with dot 1 gives "50.0", which equals default "50".
                    string value = CalculateDot(int.TryParse(str_value_long, out int result_long_value) ? result_long_value : 0, fc.dot_position);
                    double dob = double.Parse(value);

                    // Codes whose value is zero are never listed, including codes never read,
                    // because GetDeviceAddressValue returns "0" for them.
                    if (dob == 0) continue;

                    //值不相同才添加
                    if (dob != double.Parse(default_value))
                    {
                        // A default that is not numeric throws during the comparison above, so
                        // such codes are skipped, not listed.
                        Compare comp = new Compare();
                        comp.value = value;
                        comp.default_value = default_value;
                        comp.id = func_code;
                        comp.name = name;
                        mp.ListCompare.Add(comp);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region 控件操作

        /// <summary>
        /// 获取tab_page页的索引值
        /// </summary>
        /// <param name="content"></param>
        public int GetTabPageIndex(string content)
        {
            // Returns 0 when no page title matches, the same result as a match on the first page.
            int index = 0;
            // 使用循环来遍历每个TabPage控件
            for (int i = 0; i < CommonField.cf.form_func_area.tabControl.TabCount; i++)
            {
                // 获取当前TabPage控件
                TabPage tabPage = CommonField.cf.form_func_area.tabControl.TabPages[i];

                // 检查TabPage的标题是否与content相同
                if (tabPage.Text == content)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// 设置指定的comboBox的index
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="index"></param>
        public void ComboBoxSelect(Control comboBox, int index)
        {
            // Handles standard and UI-library combo boxes alike; any other control is ignored.
            if (comboBox is ComboBox cmb)
            {
                try
                {
                    cmb.SelectedIndex = index;
                }
                catch (ArgumentOutOfRangeException)
                {
                    try
                    {
                        // An index out of range falls back to the first item; when even that
                        // fails, the selection is left as it was.
                        cmb.SelectedIndex = 0;
                    }
                    catch
                    {
                        return;
                    }
                }
                catch (KeyNotFoundException)
                {
                    Console.WriteLine("ComboBoxSelect 通信面板,加载字典失败");
                }
            }
            else if (comboBox is UIComboBox ui_cmb)
            {
                try
                {
                    // Same fallback as for the standard combo box.
                    ui_cmb.SelectedIndex = index;
                }
                catch (ArgumentOutOfRangeException)
                {
                    try
                    {
                        ui_cmb.SelectedIndex = 0;
                    }
                    catch
                    {
                        return;
                    }
                }
                catch (KeyNotFoundException)
                {
                    Console.WriteLine("ComboBoxSelect 通信面板,加载字典失败");
                }
            }
        }

        /// <summary>
        /// 设置按钮透明样式
        /// </summary>
        /// <param name="form"></param>
        public void SetButtonsTransparency(Form fm)
        {
            // Only the form's direct children are styled; buttons inside panels or group boxes are
            // not.
            foreach (Control control in fm.Controls)
            {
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
        /// 设置label的背景色
        /// </summary>
        /// <param name="form"></param>
        /// <param name="color"></param>
        public void SetLabelsTransparency(Form fm, Color color)
        {
            // Same rule as the button styling: only direct child labels are recolored.
            foreach (Control control in fm.Controls)
            {
                if (control is Label label)
                {
                    label.BackColor = color;
                }
            }
        }

        /// <summary>
        /// 向RichTextBox追加一行（可在其他线程调用）
        /// </summary>
        public void RichTextBox_add(RichTextBox control, string text)
        {
            // From another thread the append is marshalled with Invoke and waits until the UI
            // thread has run it.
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
        /// 弹出消息提示框
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public DialogResult ShowMessageBox(string title, string message)
        {
            // The result is the dialog's own result, so ImportCSV can branch on OK.
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            BaseMessageBox baseMessageBox = new BaseMessageBox(title, message);
            // The icon follows the title: the localized info and warning titles get their icons,
            // and any other title gets the error icon.
            if (title == bsl.GetProperty("message_title_info"))
                baseMessageBox.Icon = Properties.Resources.Info1;
            else if (title == bsl.GetProperty("message_title_warn"))
                baseMessageBox.Icon = Properties.Resources.Warning2;
            else
                baseMessageBox.Icon = Properties.Resources.Error2;
            baseMessageBox.ShowDialog();
            return baseMessageBox.DialogResult;
        }

        /// <summary>
        /// itemText的index
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="itemText"></param>
        /// <returns></returns>
        public int ComboboxIndexItem(Control comboBox, string itemText)
        {
            // Compares each item's ToString with the text exactly; -1 means not found or an
            // unsupported control.
            if (comboBox is ComboBox cmb)
            {
                for (int i = 0; i < cmb.Items.Count; i++)
                {
                    if (cmb.Items[i].ToString() == itemText)
                    {
                        return i;
                    }
                }
            }
            else if (comboBox is UIComboBox ui_cmb)
            {
                for (int i = 0; i < ui_cmb.Items.Count; i++)
                {
                    if (ui_cmb.Items[i].ToString() == itemText)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }


        /// <summary>
        /// 为指定控件设置text
        /// </summary>
        /// <param name="control"></param>
        /// <param name="text"></param>
        public void SetControlTextInvoke(Control control, string text)
        {
            // Always uses Invoke, so the control must already have a window handle, even when
            // called on the UI thread.
            control.Invoke(new Action(() =>
            {
                control.Text = text;
            }));
        }

        /// <summary>
        /// 让指定的子窗口置顶
        /// </summary>
        /// <param name="son_panel"></param>
        public void Panel_show(Control main_panel, Form son_panel, bool dock_is_fill = true)
        {
            // Turns the form into a borderless child control so it can sit inside a panel.
            son_panel.TopLevel = false;
            son_panel.FormBorderStyle = FormBorderStyle.None;
            son_panel.AutoSize = true;
            son_panel.BringToFront();
            if (dock_is_fill)
                son_panel.Dock = DockStyle.Fill;
            // The panel's earlier content is removed, so only one child form is shown at a time.
            main_panel.Controls.Clear();
            main_panel.Controls.Add(son_panel);
            son_panel.Show();
        }

        /// <summary>
        /// 根据奇偶性来分配datagridview的颜色
        /// </summary>
        /// <param name="index"></param>
        public Color GetDataGridViewColor(int index)
        {
            // Even rows get the darker shade and odd rows the lighter one, with separate colors
            // for the theme checked here.
            if (index % 2 == 0)
            {
                if (CommonField.cf.CurrentTheme == CommonField.Theme.SEW)
                    return ColorTranslator.FromHtml("#e5e5e5");
                return Color.FromArgb(198, 211, 228);
            }
            else
            {
                if (CommonField.cf.CurrentTheme == CommonField.Theme.SEW)
                    return ColorTranslator.FromHtml("#f0f0f0");
                return Color.FromArgb(245, 245, 245);
            }
        }

        #endregion

        #region olv_checked控件相关

        /// <summary>
        /// dgv的复选框状态改变,决定是否增加或删除关注列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Olv_checked_changed(object sender, ItemCheckedEventArgs e)
        {
            // Only rows backed by Care objects, the focus and frequent views, change focus state.
            if (e.Item is OLVListItem item)
            {
                if (item.RowObject is Care care)
                {
                    // The new check state goes to both the in-memory focus list and monitor, and
                    // to the project database.
                    bool if_care = item.Checked;
                    MyProject mp = CommonField.cf.MyProject;
                    //修改mytype中的监控
                    CommonField.cf.funcBase.AddFocus(mp, if_care, care.id);
                    //写入数据库
                    CommonField.cf.sql_manager.AddFocus(mp.DbPath,
                        care.id, if_care);
                }
            }
        }

        #endregion

        #region 控件相关

        /// <summary>
        /// 减子窗的控件都获取到
        /// </summary>
        /// <param name="controls"></param>
        /// <returns></returns>
        private List<Control> GetAllControls(Control.ControlCollection controls)
        {
            // Depth-first: each control is listed before its children, so nested controls at any
            // depth are included.
            List<Control> list_controls = new List<Control>();
            foreach (Control control in controls)
            {
                list_controls.Add(control);
                // 递归遍历子控件
                if (control.Controls != null && control.Controls.Count > 0)
                {
                    list_controls.AddRange(GetAllControls(control.Controls));
                }
            }

            return list_controls;
        }

        /// <summary>
        /// 根据按钮宽度和文字长度设置文字的对齐方式
        /// </summary>
        /// <param name="controls"></param>
        public void SetButtonStyle(Control.ControlCollection controls)
        {
            // Sets button text alignment by width so long labels stay readable; it walks nested
            // controls too.
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            List<Control> list = GetAllControls(controls);
            foreach (Control control in list)
            {
                if (control is UISymbolButton ui_symbol_bt)
                {
                    // Widths up to 100 allow 5 characters, or 10 in English; 101 to 199 allow 10
                    // or 18; 200 and more allow 15 or 30.
                    int str_length_nor = 5;
                    int str_length_eng = 10;
                    //200宽度限制
                    if (ui_symbol_bt.Size.Width > 100
                        && ui_symbol_bt.Size.Width < 200)
                    {
                        str_length_nor = 10;
                        str_length_eng = 18;
                    }
                    else if (ui_symbol_bt.Size.Width >= 200)
                    {
                        str_length_nor = 15;
                        str_length_eng = 30;
                    }
                    // Only the exact language "English" uses the longer limits.
                    int max_length = CommonField.bc.SystemLanguage == "English" ? str_length_eng : str_length_nor;

                    // Symbol buttons switch at the limit itself: in English at width 150, an
                    // 18-character label goes bottom-left.
                    if (ui_symbol_bt.Text.Length >= max_length)
                        ui_symbol_bt.TextAlign = ContentAlignment.BottomLeft;
                    else
                        ui_symbol_bt.TextAlign = ContentAlignment.BottomCenter;
                }
                else if (control is UIButton ui_bt)
                {
                    int str_length_nor = 5;
                    int str_length_eng = 10;
                    //200宽度限制
                    if (ui_bt.Size.Width > 100
                        && ui_bt.Size.Width < 200)
                    {
                        str_length_nor = 10;
                        str_length_eng = 18;
                    }
                    else if (ui_bt.Size.Width >= 200)
                    {
                        str_length_nor = 15;
                        str_length_eng = 30;
                    }
                    int max_length = CommonField.bc.SystemLanguage == "English" ? str_length_eng : str_length_nor;

                    // Plain buttons switch only above the limit, so that same 18-character label
                    // stays centered.
                    if (ui_bt.Text.Length > max_length)
                        ui_bt.TextAlign = ContentAlignment.MiddleLeft;
                    else
                        ui_bt.TextAlign = ContentAlignment.MiddleCenter;
                }
            }

        }
        #endregion

        #region 进度条

        /// <summary>
        ///  进度条显示,每个数据最多等待1000ms
        /// </summary>
        public async Task ProgressBar_show(int max_value, string pb_name, bool isExport = false)
        {
            //新建一个进度条
            BaseProgressBar bp = new BaseProgressBar();
            MyProject mp = CommonField.cf.MyProject;
            // In oscilloscope mode the bar is created but never shown or registered, and the
            // method returns.
            if (mp.oscilloscope_mode) return;

            //设置进度条属性
            Console.WriteLine(string.Format("ProgressBar_show1 进度条字典个数 {0}", CommonField.cf.dict_progress_base_value.Keys.Count));
            //保持只有一个进度条
            if (CommonField.cf.dict_progress_base_value.Keys.Count > 0)
            {
                //移除其他进度条
                foreach (string key in new List<string>(CommonField.cf.dict_progress_base_value.Keys))
                {
                    // Only one bar is kept: every registered bar is closed and removed before the
                    // new one is added.
                    Dictionary<string, object> dict = CommonField.cf.dict_progress_base_value[key];
                    BaseProgressBar bp_old = (BaseProgressBar)dict["bp"];
                    bp_old.Close();
                    CommonField.cf.dict_progress_base_value.Remove(key);
                    Console.WriteLine("ProgressBar_show2 已移除旧进度条 " + key);
                }
            }

            // The maximum is set before the bar is shown, so later value updates are read against
            // it.
            ProgressBar_set_value(bp, max_value, "max");
            //避免进度条创建后,设备快速结束了,字典中innew会被移除而导致进度条停止工作
            if (!CommonField.cf.dict_progress_base_value.ContainsKey(pb_name))
            {
                // The entry holds the bar and a progress value of 0. Other code raises "value" as
                // commands complete, and ProgressBar_control reads it back.
                CommonField.cf.dict_progress_base_value.Add(pb_name, new Dictionary<string, object>
            {
                { "bp",bp},
                { "value", 0}
            });
            }

            //显示进度条窗口
            bp.Show();

            // Allows one second per item: an import of 20 commands closes the bar after at most 20
            // seconds.
            int close_time = 1000 * max_value;
            await ProgressBar_control(bp, pb_name, max_value, isExport, close_time);
        }

        /// <summary>
        /// 在进度条显示的时候，不断更新进度条的值，每个循环为50ms一次，time为指定时间之后的停止操作,默认五秒,
        /// </summary>
        /// <param name="bp"></param>
        /// <param name="pb_name"></param>
        /// <param name="max_value"></param>
        /// <param name="is_export"></param>
        /// <param name="close_time">多少ms后进度条停止</param>
        /// <returns></returns>
        private async Task ProgressBar_control(BaseProgressBar bp, string pb_name, int max_value, bool is_export = false, int close_time = 5000)
        {
            // The deadline is fixed at start; the loop below checks it every 50 ms.
            DateTime stopTime = DateTime.Now.AddMilliseconds(close_time);

            while (true)
            {
                Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
                MyProject mp = CommonField.cf.MyProject;

                // The entry is looked up on every pass, so it must stay registered under pb_name
                // until this loop removes it.
                Dictionary<string, object> dict = CommonField.cf.dict_progress_base_value[pb_name];
                int value = (int)dict["value"];

                //到时间之后需要停止进度条
                if (DateTime.Now >= stopTime)
                {
                    // On timeout the bar shows its last value and closes. Its entry, the project's
                    // command list and the grid are then reset the same way as on normal
                    // completion.
                    ProgressBar_set_value(bp, value,"value");
                    bp.progressBar1.Invoke(new Action(() => bp.Close()));
                    CommonField.cf.dict_progress_base_value.Remove(pb_name);
                    //关闭的时候清空消息列表
                    mp.list_func_code_cmd = new List<byte[]> { };
                    DataGridViewValueUpdate(mp, CommonField.cf.form_func_area);
                    CommonField.cf.FlagProgressBarIsShown = false;

                    //如果需要弹出提示导出文件的话
                    if (is_export)
                    {
                        if (mp != null)
                        {
                            string file_name = mp.DeviceType + " " + CommonField.cf.funcBase.getNowTime();
                            CommonField.cf.MainForm.Invoke(new Action(() =>
                            {
                                CommonField.cf.funcBase.ShowSaveFileDialog(bsl.GetProperty("file_dialog_title_1"), "csv",
                                bsl.GetProperty("file_dialog_info_1"), file_name, CommonField.cf.list_export_func_area);
                            }));
                        }
                    }
                    // The timeout exit returns directly, after the same clean-up and optional
                    // export prompt as the normal exit.
                    return;//必须走这一个逻辑
                }

                // While progress is below the maximum and the bar is visible, the value is redrawn
                // and the loop waits 50 ms.
                if (value < max_value && bp.Visible)
                {
                    CommonField.cf.FlagProgressBarIsShown = true;
                    ProgressBar_set_value(bp, value, "value");
                    await Task.Delay(50);
                }
                //处理有的进度条可能偷跑掉了的
                else
                {
                    // Reaching the maximum, or a bar closed by other code, ends the loop here with
                    // the same clean-up, so the grid is refreshed once the writes are done.
                    ProgressBar_set_value(bp, value, "value");
                    bp.progressBar1.Invoke(new Action(() => bp.Close()));
                    CommonField.cf.dict_progress_base_value.Remove(pb_name);
                    //关闭的时候清空消息列表
                    mp.list_func_code_cmd = new List<byte[]> { };
                    DataGridViewValueUpdate(mp, CommonField.cf.form_func_area);
                    CommonField.cf.FlagProgressBarIsShown = false;

                    //如果需要弹出提示导出文件的话
                    if (!is_export) break;
                    if (mp != null)
                    {
                        string file_name = mp.DeviceType + " " + CommonField.cf.funcBase.getNowTime();
                        CommonField.cf.MainForm.Invoke(new Action(() =>
                        {
                            CommonField.cf.funcBase.ShowSaveFileDialog(bsl.GetProperty("file_dialog_title_1"), "csv",
                            bsl.GetProperty("file_dialog_info_1"), file_name, CommonField.cf.list_export_func_area);
                        }));
                    }
                    // With export requested, the save dialog is opened on the main form's thread
                    // after clean-up, with a file name of device type and compact time.
                    break;//必须走这一个逻辑

                }
            }
        }

        /// <summary>
        /// 进度条赋值
        /// </summary>
        /// <param name="bp"></param>
        /// <param name="value"></param>
        public void ProgressBar_set_value(BaseProgressBar bp, int value, string method = "max")
        {
            if (method == "max")
            {
                // The maximum is set on the caller's thread, unlike value updates, so this form is
                // meant for use before the bar is shown.
                bp.progressBar1.Maximum = value;
                bp.label_max_value.Text = "100 %";
            }
            else
            {
                // Value updates are marshalled with Invoke, because ProgressBar_control runs after
                // awaits and may not be on the UI thread.
                bp.Invoke(new Action(() =>
                {
                    try
                    {
                        bp.progressBar1.Value = value;
                        // The percentage uses integer division before rounding: 3 of 8 gives 300 /
                        // 8 = 37. A value above the maximum throws and is logged.
                        bp.label_now_value.Text = Convert.ToInt32(
                            Math.Round((double)(value * 100 / bp.progressBar1.Maximum), 2)).ToString();
                    }
                    catch
                    {
                        Console.WriteLine("进度条超出了");
                    }
                }));
            }

        }

        /// <summary>
        /// 强制关闭所有进度条
        /// </summary>
        public void CloseAllProgressBar()
        {
            // Closes every registered bar on its own thread, then clears the command list and the
            // registry.
            foreach (KeyValuePair<string, Dictionary<string, object>> dict in CommonField.cf.dict_progress_base_value)
            {
                BaseProgressBar bp = (BaseProgressBar)dict.Value["bp"];
                bp.progressBar1.Invoke(new Action(() => bp.Close()));
            }
            Console.WriteLine("CloseAllProgressBar 已移除所有进度条");
            // The queued command list is cleared along with the bars.
            CommonField.cf.MyProject.list_func_code_cmd.Clear();
            CommonField.cf.dict_progress_base_value.Clear();
        }
        #endregion

        #region 面板控件更新和生成

        /// <summary>
        /// 更新界面上的值,dict_func_address是地址到功能码的值, dict_address_value 是需要读取的值
        /// </summary>
        public void DataGridViewValueUpdate(MyProject mp, Form_funcArea fa)
        {

            //更新界面的信息
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            // Refreshes the current-value column of every grid row from the cache, using the same
            // scaling as ExportCSV.
            foreach (DataGridViewRow row in fa.dataGridView1.Rows)
            {

                // Column 1 holds the function code; rows whose code is not in the current device
                // dictionary are skipped.
                string func_code = row.Cells[1].Value.ToString(); //功能码
                if (!CommonField.cf.dict_func_node_object[mp.DeviceType].ContainsKey(func_code))
                {
                    continue;
                }
                FunCode current_fc = CommonField.cf.dict_func_node_object[mp.DeviceType][func_code];
                //双地址单独拼接
                if (current_fc.length == 2)
                {
                    // A 32-bit code spans two registers; the one at address+1 is the high word.
                    string address_first = CommonField.cf.funcBase.AddHexStrings(current_fc.address, "1");
                    string str_value_hex1 = CommonField.cf.funcBase.GetDeviceAddressValue(mp, current_fc.address, current_fc.name, true);
                    string str_value_hex2 = CommonField.cf.funcBase.GetDeviceAddressValue(mp, address_first, current_fc.name, true);
                    // The high word's hex goes first: low "FFFE" and high "FFFF" give "FFFFFFFE",
                    // which is 4294967294.
                    string str_hex = CommonField.cf.funcBase.HexConvertDec(str_value_hex2 + str_value_hex1);
                    long long_value = long.Parse(str_hex);
                    // Values of 2^31 and above are made signed: 4294967294 minus 4294967296 gives
                    // -2, shown through CalculateDot.
                    if (!(long_value < 2147483648))
                    {
                        //超出2147483648转成负数
                        long_value -= 4294967296;
                        str_hex = long_value.ToString();
                    }

                    //小数点位置
                    string str = CommonField.cf.funcBase.CalculateDot(
                        int.TryParse(str_hex, out int result_str_hex) ? result_str_hex : 0,
                        current_fc.dot_position);
                    // The value cell is found by the localized column name, so the grid must have
                    // been built with that name.
                    row.Cells[bsl.GetProperty("now_value")].Value = str;
                }
                else
                {
                    //获取该功能码的地址以及长度
                    string address = current_fc.address;
                    // Single-register codes read with their special address, which selects the AGV
                    // group or PUMP station in the cache.
                    int dot_point = current_fc.dot_position;

                    //根据地址获取值  Value
                    string str_value_long = GetDeviceAddressValue(mp, address, "", false, current_fc.special_address);

                    //转成字符串
                    string str = CommonField.cf.funcBase.CalculateDot(
                        int.TryParse(str_value_long, out int result) ? result : 0,
                        dot_point);

                    // AGV address 1016 is shown split as in ExportCSV: the consumer send ID row
                    // shows the first four of eight hex digits, other rows the last four.
                    if (current_fc.address == "1016" && CommonField.cf.funcBase.IsAgv())
                    {
                        // The split starts from the scaled text, so it matches ExportCSV's raw
                        // split only when the dot position is 0.
                        str_value_long = CommonField.cf.funcBase.DecConvertHex(str, 8);
                        if (current_fc.name == "消费者发送ID")
                        {
                            str = CommonField.cf.funcBase.HexConvertDec(str_value_long.Substring(0, 4));
                        }
                        else
                        {
                            str = CommonField.cf.funcBase.HexConvertDec(str_value_long.Substring(4, 4));
                        }

                    }

                    row.Cells[bsl.GetProperty("now_value")].Value = str;
                }



            }
        }

        /// <summary>
        /// 根据传入的header列表,建立DataGridView的标题
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="headers_text"></param>
        /// <param name="headers_name"></param>
        public void DataGridViewIniColumn(DataGridView dgv, string[] headers_text, string[] headers_name)
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            if (headers_name.Length != headers_name.Length)
                return;

            // Column names and header texts are the same strings, and DataGridViewAddItem finds
            // cells by them.
            string header = "";
            //创建Column
            for (var i = 0; i < headers_text.Length; i++)
            {
                header = headers_text[i];
                // A "checkBox" entry becomes a check-box column named with the localized select
                // label, not with "checkBox".
                if (header == "checkBox")
                {
                    DataGridViewCheckBoxColumn column = new DataGridViewCheckBoxColumn();
                    column.Name = bsl.GetProperty("select");
                    column.HeaderText = bsl.GetProperty("select");
                    dgv.Columns.Add(column);
                }
                else
                {
                    DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                    column.Name = header;
                    column.HeaderText = header;
                    dgv.Columns.Add(column);
                }
            }
        }

        /// <summary>
        /// 向DataGridView中添加内容 key是字段名,value是添加的长度
        /// </summary>
        /// <param name="dgv"></param>
        /// <param name="headers_name"></param>
        /// <param name="item"></param>
        public void DataGridViewAddItem(DataGridView dgv, string[] headers_name, string[] item)
        {
            Language.BaseLanguage bsl = CommonField.bc.SystemLanguageObject;
            // Item values are matched to headers_name by position, so item needs at least as many
            // entries as headers_name.
            int rowIndex = dgv.Rows.Add();
            DataGridViewRow row = dgv.Rows[rowIndex];

            //添加要显示的字段
            for (var i = 0; i < headers_name.Length; i++)
            {
                if (headers_name[i] == "checkBox")
                {
                    // Only the exact text "true" checks the box; anything else, including "True",
                    // leaves it unchecked.
                    if (item[i] == "true")
                        row.Cells[bsl.GetProperty("select")].Value = true;
                    else
                        row.Cells[bsl.GetProperty("select")].Value = false;
                }
                else
                    row.Cells[headers_name[i]].Value = item[i];
            }
        }


        #endregion

        #region 伺服抬头对齐
        /// <summary>
        /// 在选择了伺服通信之后需要对地址进行偏移
        /// </summary>
        public async Task GetServoAddressOffset()
        {
            // Runs only once: after ServoAddressOffset sets the flag, later calls return at once,
            // so the shift is never applied twice.
            if (CommonField.cf.Flag_servo_offset)
                return;
            MyProject mp = CommonField.cf.MyProject;
            // Requests one register at address 0004 with read function 3; the reply is expected to
            // end up in the value cache.
            byte[] cmd = CommonField.cf.funcCom.create_com_cmd(mp, 3, "0004", "01");
            // The project is marked open before sending so the send is not refused.
            if (!mp.IsOpen)
                mp.IsOpen = true;
            CommonField.cf.funcCom.SerialPortSend(mp, cmd);
            // Waits a fixed 1.5 seconds for the reply instead of waiting for it; a later reply
            // leaves the cached value at its previous state.
            await Task.Delay(1500);
            // Reads the offset from the cache and applies it.
            ServoAddressOffset();
        }

        /// <summary>
        /// 在选择了伺服通信之后需要对地址进行偏移
        /// </summary>
        public void ServoAddressOffset()
        {
            MyProject mp = CommonField.cf.MyProject;

            // A missing or unparsable value gives offset 0, which leaves every address unchanged
            // but still sets the flag.
            string dic_address = CommonField.cf.funcBase.GetDeviceAddressValue(mp, "0004");
            mp.ServoAddressOffset = int.TryParse(dic_address, out int result) ? result : 0;
            //添加这个偏移量
            foreach (KeyValuePair<string, FunCode> k in CommonField.cf.dict_func_node_object[mp.DeviceType])
            {
                FunCode fc = k.Value;
                string fc_add = fc.address;
                // Each unit of offset moves an address by two registers: offset 3 turns "1000"
                // into "1006". This changes the shared FunCode objects, so every later read and
                // write uses the moved addresses.
                fc.address = CommonField.cf.funcBase.CalculateAddress(fc_add, mp.ServoAddressOffset * 2);
                Console.WriteLine("ServoAddressOffset " + k.Key + " " + fc_add + " " + fc.address);
            }
            // The flag stops both methods from shifting the addresses again.
            CommonField.cf.Flag_servo_offset = true;
        }
        #endregion
    }
}
