/*
 * Loads device parameter definitions from SQLite into the shared dictionaries on CommonField.cf,
 * keyed by display name, and reads and writes the per-project tables for focus, change history,
 * overrides and offline values. GetDevFunc is the entry point. It maps a display type to the model
 * stored in the database, creates the empty per-display tables the loaders index into, and then
 * runs the loaders in a fixed order. The order matters because GetFuncMonitor reuses names filled
 * by GetFuncName, and GetNewFuncNode overlays project rows on the nodes GetFuncNode loaded. Every
 * method opens and disposes its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using workStation2.CommonMember;
using workStation2.Language;

namespace workStation2
{
    /// <summary>
    /// Holds no state of its own. Every result goes into CommonField.cf, into a MyProject, or back
    /// to the caller, so any instance behaves the same as any other.
    /// </summary>
    public class SqlManager
    {
        /// <summary>
        /// The display type keys every in-memory table, while the possibly remapped device type is
        /// what the database queries use. If dev_type is "Z2000" and the user's company maps
        /// "Z2000" to "Z2000A" under "EN", areas, names and monitor rows are read for "Z2000A" but
        /// stored under "Z2000".
        /// </summary>
        public void GetDevFunc(string dev_type, string dev_version)
        {
            var company = CommonField.cf.User.company;
            var deviceType = dev_type;
            var displayType = dev_type;
            // Only "English" switches to "EN". Any other system language, including an unset one,
            // uses "CN", and that code is the inner key looked up in dict_company_device.
            var language = "CN";
            if (CommonField.bc.SystemLanguage == "English") language = "EN";
            // The mapping applies only when both the company and the display type are present. The
            // innermost lookup by language is then unguarded, so a mapping row with no entry for
            // the chosen language throws before the try block below is reached.
            if (CommonField.cf.dict_company_device.ContainsKey(company) && CommonField.cf.dict_company_device[company].ContainsKey(deviceType))
            {
                deviceType = CommonField.cf.dict_company_device[company][deviceType][language];
            }
            // These guards must run before the loaders because the loaders index
            // dict_func_area[display_name] and the other tables directly. Existing tables are
            // kept, so a repeated call adds to or overwrites entries rather than starting afresh.
            if (!CommonField.cf.dict_func_area.ContainsKey(displayType))
            {
                CommonField.cf.dict_func_area[displayType] = new Dictionary<string, string>();
            }
            if (!CommonField.cf.dict_func_node_object.ContainsKey(displayType))
            {
                CommonField.cf.dict_func_node_object[displayType] = new Dictionary<string, MFC.FunCode>();
            }
            if (!CommonField.cf.dict_base_func_node_object.ContainsKey(displayType))
            {
                CommonField.cf.dict_base_func_node_object[displayType] = new Dictionary<string, MFC.FunCode>();
            }
            if (!CommonField.cf.dict_func_monitor.ContainsKey(displayType))
            {
                CommonField.cf.dict_func_monitor[displayType] = new Dictionary<string, Dictionary<string, string>>();
            }
            if (!CommonField.cf.dict_func_name.ContainsKey(displayType))
            {
                CommonField.cf.dict_func_name[displayType] = new Dictionary<string, string>();
            }
            if (!CommonField.cf.dict_func_address.ContainsKey(displayType))
            {
                CommonField.cf.dict_func_address[displayType] = new Dictionary<string, string>();
            }
            if (!CommonField.cf.dict_list_os_params.ContainsKey(displayType))
            {
                CommonField.cf.dict_list_os_params[displayType] = new List<MFC.OsParameter>();
            }
            // A single try wraps all loaders. An exception in one loader skips every loader after
            // it, leaves the tables partly filled, and only prints the stack trace.
            try
            {
                GetFuncArea(displayType, deviceType, dev_version);
                // Runs after GetFuncArea but does not depend on it. It fills both node tables that
                // GetFuncMonitor and GetNewFuncNode later extend or overwrite.
                GetFuncNode(displayType, deviceType, dev_version);
                GetFuncName(displayType, deviceType);
                // Must follow GetFuncName, because a monitor row whose name is already in
                // dict_func_name reuses that code instead of creating a synthetic node.
                GetFuncMonitor(displayType, deviceType);
                // Runs after the database definitions are loaded so that project overrides from
                // baseDb replace them in the working table and keep the earlier sign flag.
                GetNewFuncNode(displayType, deviceType, dev_version);
                GetSelfLearningParameter(displayType, deviceType);
                GetOscilloscopeParameter(displayType, deviceType);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
        }
        /// <summary>
        /// Fills dict_func_area[display_name] with function area number to group name, for the rows
        /// of InvGroup that are visible and whose AvailableVersion contains dev_version. Rows
        /// marked as protected areas are recorded in dict_protect_func_area whatever their version.
        /// </summary>
        public void GetFuncArea(string display_name = "Z2000", string dev_type = "Z2000", string dev_version = "1.0.0")
        {
            var company = CommonField.cf.User.company;
            var deviceType = dev_type;
            using (var connection = new SQLiteConnection(CommonField.bc.dbPath))
            {
                connection.Open();
                string query = "SELECT * FROM InvGroup WHERE DevType = @dev_type ORDER BY FunctNo";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    cmd.Parameters.AddWithValue("@dev_type", deviceType);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var funcNo = reader["FunctNo"].ToString();
                            var funcGroup = reader["FunctGroup"].ToString();
                            var availableVersion = reader["AvailableVersion"].ToString();
                            // Visible must be integer text. A non-numeric value throws out of the
                            // loop, which stops this loader and, through GetDevFunc, the loaders
                            // after it.
                            var visible = Convert.ToInt32(reader["Visible"].ToString());
                            switch (visible)
                            {
                                // Visible 0 skips the row entirely, so it is neither recorded as
                                // protected nor added to the area table.
                                case 0: //隐藏该功能区内容
                                    continue;
                                case 1:
                                    break;
                                case 2: //代表保护参数
                                    // The protected-area list is created lazily and kept across
                                    // calls. The Contains check keeps each area number once per
                                    // display even when this loader runs several times.
                                    if (CommonField.cf.dict_protect_func_area == null)
                                        CommonField.cf.dict_protect_func_area = new Dictionary<string, List<string>>();
                                    if (!CommonField.cf.dict_protect_func_area.ContainsKey(display_name))
                                        CommonField.cf.dict_protect_func_area[display_name] = new List<string>();
                                    if (
                                        !CommonField.cf.dict_protect_func_area[display_name].Contains(funcNo))
                                        CommonField.cf.dict_protect_func_area[display_name].Add(funcNo);
                                    break;
                                default:
                                    break;
                            }
                            // A plain substring test: with dev_version "1.0.1", an
                            // AvailableVersion of "1.0.0;1.0.1" passes and one of "1.0.0" is
                            // skipped. Visible 2 rows reach this check after being recorded as
                            // protected, so they may still be listed as areas.
                            if (!availableVersion.Contains(dev_version)) continue;
                            // A later row with the same FunctNo replaces the group name, and the
                            // rows are read in FunctNo order.
                            CommonField.cf.dict_func_area[display_name][funcNo] = funcGroup;

                        }
                    }
                }
            }
        }
        /// <summary>
        /// recover starts the code tables of display_name afresh, so a version switch
        /// (MyProject.Version, which may run before GetDevFunc has made them) lists only the codes
        /// of the new version.
        /// </summary>
        public void GetFuncNode(string display_name = "Z2000", string dev_type = "Z2000", string device_version = "1.0.0", bool recover = false)
        {
            if (recover)
            {
                // The null guards exist only on the recover path, because GetDevFunc has already
                // created these tables when it calls without recover.
                if (CommonField.cf.dict_func_node_object == null) CommonField.cf.dict_func_node_object = new Dictionary<string, Dictionary<string, MFC.FunCode>>();
                if (CommonField.cf.dict_base_func_node_object == null) CommonField.cf.dict_base_func_node_object = new Dictionary<string, Dictionary<string, MFC.FunCode>>();
                CommonField.cf.dict_func_node_object[display_name] = new Dictionary<string, MFC.FunCode>();
                CommonField.cf.dict_base_func_node_object[display_name] = new Dictionary<string, MFC.FunCode>();
            }
            var company = CommonField.cf.User.company;
            var deviceType = dev_type;
            Console.WriteLine("GetFuncNode:" + dev_type + " " + device_version + " 显示型号:" + display_name);
            using (var connection = new SQLiteConnection(CommonField.bc.dbPath))
            {
                connection.Open();
                // Unlike GetFuncName, this query also filters on Version, so only definitions for
                // the exact version string are loaded.
                string query = "SELECT * FROM inf_Parameters WHERE DevType = @dev_type AND Version = @version ORDER BY FunctNo";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    cmd.Parameters.AddWithValue("@dev_type", deviceType);
                    cmd.Parameters.AddWithValue("@version", device_version);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The try is per row, so a row with bad numeric text is skipped and
                            // logged while the remaining rows still load.
                            try
                            {
                                var funcNo = reader["FunctNo"].ToString();
                                // The cleaned value, not the raw FunctNo column, becomes the
                                // dictionary key and func_no. GetFuncName stores the raw column,
                                // so both forms may appear as values in the name and address
                                // tables.
                                funcNo = CommonField.cf.funcBase.CheckSpecialCharacters_replace(funcNo, ".");
                                var desc = reader["ID"].ToString();
                                var name = CommonField.cf.funcBase.PurifyString(reader["Name"].ToString());
                                var max = reader["MaxValue"].ToString();
                                var min = reader["MinValue"].ToString();
                                // DotPosition, WriteProperty, ID and Protected go through
                                // int.Parse, so empty or non-numeric text in any of them drops the
                                // whole row through the catch below.
                                var dp = int.Parse(reader["DotPosition"].ToString());
                                var version = reader["Version"].ToString();
                                var detail = reader["DetailDesc"].ToString();
                                var unit = reader["Unit"].ToString();
                                var write_property = int.Parse(reader["WriteProperty"].ToString());
                                // A row is treated as signed when its Show column contains a minus
                                // sign anywhere. GetNewFuncNode later carries this flag over to
                                // its replacement nodes.
                                var isNegative = reader["Show"].ToString().Contains('-');
                                // The decimal register ID becomes uppercase hex padded to at least
                                // four digits: 4096 gives "1000", 10 gives "000A", and 70000 gives
                                // "11170" because X4 only sets a minimum width.
                                desc = int.Parse(desc).ToString("X4");
                                // SetWriteProperty returns an array whose element 0 is stored as
                                // the description and element 1 as the type string on the node.
                                var write_property_guid = CommonField.cf.funcBase.SetWriteProperty(write_property);
                                var write_property_desc = write_property_guid[0];
                                var writeStype = write_property_guid[1];
                                var defaultValue = reader["Default1"].ToString();
                                var devType = reader["DevType"].ToString();
                                var lang = reader["lang"].ToString();
                                // Length is the only numeric column with a fallback: empty or
                                // non-numeric text gives 0 instead of dropping the row.
                                var length = int.TryParse(reader["Length"].ToString(), out int length_value) ? length_value : 0;
                                var specialAddress = reader["SpecialID"].ToString();
                                var ifProtect = int.Parse(reader["Protected"].ToString());
                                // Protected values other than 0, 1 and 2 match no case and are
                                // treated like 0, so the code is stored with no protection entry.
                                switch (ifProtect)
                                {
                                    case 0: //代表是普通变量，参数报表可见可改
                                        break;
                                    // Protected codes are still stored in both node tables below.
                                    // This list only records which codes are protected, and each
                                    // code appears once per display.
                                    case 1: //代表读写保护参数，用户界面不可见。
                                        if (CommonField.cf.dict_protect_func_code == null)
                                            CommonField.cf.dict_protect_func_code = new Dictionary<string, List<string>>();
                                        if (!CommonField.cf.dict_protect_func_code.ContainsKey(display_name))
                                            CommonField.cf.dict_protect_func_code[display_name] = new List<string>();
                                        if (!CommonField.cf.dict_protect_func_code[display_name].Contains(funcNo))
                                            CommonField.cf.dict_protect_func_code[display_name].Add(funcNo);
                                        break;
                                    case 2: //代表可见性参数范围由ProtectValue填写
                                        // ProtectValue holds integers separated by semicolons:
                                        // "0;2;5" adds 0, 2 and 5, and a repeated value is added
                                        // once. An empty ProtectValue splits to one empty string,
                                        // int.Parse throws, and the row is skipped after its empty
                                        // list has already been created.
                                        var protectValue = reader["ProtectValue"].ToString();
                                        var protectValueList = protectValue.Split(';');
                                        if (CommonField.cf.dict_protect_func_code_value == null)
                                            CommonField.cf.dict_protect_func_code_value = new Dictionary<string, Dictionary<string, List<int>>>();
                                        if (!CommonField.cf.dict_protect_func_code_value.ContainsKey(display_name))
                                            CommonField.cf.dict_protect_func_code_value[display_name] = new Dictionary<string, List<int>>();
                                        if (!CommonField.cf.dict_protect_func_code_value[display_name].ContainsKey(funcNo))
                                            CommonField.cf.dict_protect_func_code_value[display_name][funcNo] = new List<int>();
                                        foreach (var pro_value in protectValueList)
                                        {
                                            int value = int.Parse(pro_value);
                                            if (!CommonField.cf.dict_protect_func_code_value[display_name][funcNo].Contains(value)) CommonField.cf.dict_protect_func_code_value[display_name][funcNo].Add(value);
                                        }
                                        break;
                                }
                                // func_area is the first two characters of the code, so "P0.01"
                                // gives "P0". A code shorter than two characters throws and the
                                // row is skipped.
                                CommonField.cf.dict_func_node_object[display_name][funcNo] = new MFC.FunCode
                                {
                                    func_area = funcNo.Substring(0, 2),
                                    func_no = funcNo,
                                    default_value = defaultValue,
                                    max_value = max,
                                    min_value = min,
                                    address = desc,
                                    special_address = specialAddress,
                                    name = name,
                                    version = version,
                                    detail_desc = detail,
                                    unit = unit,
                                    language = lang,
                                    device_type = display_name,
                                    type = writeStype,
                                    write_property_desc = write_property_desc,
                                    isNegative = isNegative,
                                    length = length,
                                    dot_position = dp,
                                    write_property = write_property
                                };
                                // A second, separate instance with the same values. GetNewFuncNode
                                // replaces only the working table, so this table keeps the
                                // database definition for comparison or restore.
                                CommonField.cf.dict_base_func_node_object[display_name][funcNo] = new MFC.FunCode
                                {
                                    func_area = funcNo.Substring(0, 2),
                                    func_no = funcNo,
                                    default_value = defaultValue,
                                    max_value = max,
                                    min_value = min,
                                    address = desc,
                                    special_address = specialAddress,
                                    name = name,
                                    version = version,
                                    detail_desc = detail,
                                    unit = unit,
                                    language = lang,
                                    device_type = display_name,
                                    type = writeStype,
                                    write_property_desc = write_property_desc,
                                    isNegative = isNegative,
                                    length = length,
                                    dot_position = dp,
                                    write_property = write_property
                                };
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.StackTrace);
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Builds two reverse lookups to FunctNo for the display: cleaned name, and the ID
        /// converted by DecConvertHex. Version is not filtered, so when several versions share a
        /// name or ID, the last row read wins.
        /// </summary>
        public void GetFuncName(string display_name = "Z2000", string dev_type = "Z2000")
        {
            var company = CommonField.cf.User.company;
            var deviceType = dev_type;
            using (var connection = new SQLiteConnection(CommonField.bc.dbPath))
            {
                connection.Open();
                string query = "SELECT * FROM inf_Parameters WHERE DevType = @dev_type ORDER BY FunctNo";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    cmd.Parameters.AddWithValue("@dev_type", deviceType);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var funcNo = reader["FunctNo"].ToString();
                            var name = CommonField.cf.funcBase.PurifyString(reader["Name"].ToString());
                            var desc = CommonField.cf.funcBase.DecConvertHex(reader["ID"].ToString());
                            // There is no per-row try. A row that fails conversion stops the loop
                            // and, through GetDevFunc, the loaders after this one. Both tables
                            // must already exist for the display or the indexer throws.
                            CommonField.cf.dict_func_name[display_name][name] = funcNo;
                            CommonField.cf.dict_func_address[display_name][desc] = funcNo;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the monitor grid for the device type. It resolves each entry to a function code,
        /// adds that code to the project's ListCare, and records name and decimal places under the
        /// hex address in dict_func_monitor.
        /// </summary>
        public void GetFuncMonitor(string display_name = "Z2000", string dev_type = "Z2000")
        {
            var company = CommonField.cf.User.company;
            var deviceType = dev_type;
            using (var connection = new SQLiteConnection(CommonField.bc.dbPath))
            {
                var funcNoList = new List<string>();
                connection.Open();
                string query = "SELECT * FROM inf_Grid WHERE sType = @dev_type ORDER BY Ind";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    cmd.Parameters.AddWithValue("@dev_type", deviceType);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var name = CommonField.cf.funcBase.PurifyString(reader["Name"].ToString());
                            var address = CommonField.cf.funcBase.DecConvertHex(reader["Ind"].ToString());
                            var decimal_place = reader["dot"].ToString();
                            string funcNo;
                            // A name already loaded by GetFuncName reuses its code, and the
                            // existing node is left as it is.
                            if (CommonField.cf.dict_func_name.ContainsKey(display_name) && CommonField.cf.dict_func_name[display_name].ContainsKey(name))
                            {
                                funcNo = CommonField.cf.dict_func_name[display_name][name];
                            }
                            else
                            {
                                // An unknown name gets a code derived from its address. The code
                                // is registered in both reverse lookups so that later name or
                                // address lookups resolve to it.
                                funcNo = CommonField.cf.funcBase.AddressConvertFunctionCode(address);
                                CommonField.cf.dict_func_address[display_name][address] = funcNo;
                                CommonField.cf.dict_func_name[display_name][name] = funcNo;
                                var f = new MFC.FunCode
                                {
                                    name = name,
                                    dot_position = int.Parse(decimal_place),
                                    address = address,
                                    unit = "",
                                    func_no = funcNo,
                                    func_area = funcNo.Split('.')[0]
                                };
                                CommonField.cf.dict_func_node_object[display_name][funcNo] = f;
                                // The same instance goes into both tables, so a later change to
                                // one field of this node shows in both. A replacement of the whole
                                // entry in one table does not.
                                CommonField.cf.dict_base_func_node_object[display_name][funcNo] = f;
                            }
                            MyProject mp = CommonField.cf.MyProject;
                            mp.ListCare.Add(funcNo);
                            // Keyed by hex address. A later grid row with the same address
                            // replaces the name and dot stored for it.
                            CommonField.cf.dict_func_monitor[display_name][address] = new Dictionary<string, string>
                            {
                                {"name",name},
                                {"dot",decimal_place}
                            };
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Overlays the project's baseDb rows on the working node table. The query matches DevType
        /// against display_name, not the mapped model, and Version against select_version exactly.
        /// Rows come from the project database at mp.DbPath, not from the shared definition
        /// database.
        /// </summary>
        public void GetNewFuncNode(string display_name = "Z2000", string dev_type = "Z2000", string select_version = "1.0.0")
        {
            MyProject mp = CommonField.cf.MyProject;
            var company = CommonField.cf.User.company;
            var deviceType = dev_type;
            // Here the path is wrapped in a connection string. CommonField.bc.dbPath, used by the
            // other loaders, is passed to SQLiteConnection as a full connection string.
            string connectionString = $"Data Source={mp.DbPath};Version=3;";
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                string query = $"SELECT * FROM baseDb WHERE DevType = @dev_type AND Version = @version";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    cmd.Parameters.AddWithValue("@dev_type", display_name);
                    cmd.Parameters.AddWithValue("@version", select_version);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var funcNo = reader["FunctNo"].ToString();
                            var desc = reader["ID"].ToString();
                            var name = CommonField.cf.funcBase.PurifyString(reader["Name"].ToString());
                            // Default1 is an unscaled integer here. It is turned into display text
                            // by CalculateDot with the row's DotPosition before being stored as
                            // default_value.
                            var defaultValue = int.Parse(reader["Default1"].ToString());
                            var max = reader["MaxValue"].ToString();
                            var min = reader["MinValue"].ToString();
                            var dp = int.Parse(reader["DotPosition"].ToString());
                            var version = reader["Version"].ToString();
                            var detail_desc = reader["DetailDesc"].ToString();
                            var unit = reader["Unit"].ToString();
                            var write_property_int = int.Parse(reader["WriteProperty"].ToString());
                            // The same decimal-to-hex conversion as GetFuncNode, so the address
                            // keys of overridden and loaded nodes have the same form: 4096 becomes
                            // "1000".
                            desc = int.Parse(desc).ToString("X4");
                            var write_property_guid = CommonField.cf.funcBase.SetWriteProperty(write_property_int);
                            var write_property_desc = write_property_guid[0];
                            var writeStype = write_property_guid[1];
                            var _defaultValue = defaultValue.ToString();
                            _defaultValue = CommonField.cf.funcBase.CalculateDot(defaultValue, dp);
                            var devType = reader["DevType"].ToString();
                            var lang = reader["lang"].ToString();
                            // There is no per-row try in this loader. A bad Default1, DotPosition,
                            // WriteProperty, ID or Length stops the loop and skips the loaders
                            // that GetDevFunc runs after it.
                            var length = int.Parse(reader["Length"].ToString());
                            // The replacement keeps isNegative from the definition loaded earlier.
                            // Fields not listed here, such as special_address, are left at their
                            // defaults in the new node.
                            if (CommonField.cf.dict_func_node_object[display_name].ContainsKey(funcNo))
                            {
                                var old_node = CommonField.cf.dict_func_node_object[display_name][funcNo];
                                var new_node = new MFC.FunCode
                                {
                                    func_area = funcNo.Substring(0, 2),
                                    func_no = funcNo,
                                    default_value = _defaultValue,
                                    max_value = max,
                                    min_value = min,
                                    address = desc,
                                    name = name,
                                    version = version,
                                    detail_desc = detail_desc,
                                    unit = unit,
                                    language = lang,
                                    device_type = display_name,
                                    type = writeStype,
                                    write_property_desc = write_property_desc,
                                    isNegative = old_node.isNegative,
                                    length = length,
                                    dot_position = dp,
                                    write_property = write_property_int
                                };
                                CommonField.cf.funcBase.CheckFuncCodeEqual(new_node, old_node, false);
                                // Only the working table is replaced, so
                                // dict_base_func_node_object still holds the original definition
                                // of this code.
                                CommonField.cf.dict_func_node_object[display_name][funcNo] = new_node;
                                // The new address and name are added as reverse lookups. Entries
                                // for a previous address or name of the same code stay in place
                                // and still resolve to it.
                                CommonField.cf.dict_func_address[display_name][desc] = funcNo;
                                CommonField.cf.dict_func_name[display_name][name] = funcNo;
                            }
                            else
                            {
                                // For codes that are not in the definitions, the sign comes from
                                // MinValue. "-100" and "-1.5" give true and "0" gives false.
                                var isNegative = float.TryParse(min, out float new_min) ? new_min < 0 : false;
                                var new_node = new MFC.FunCode
                                {
                                    func_area = funcNo.Substring(0, 2),
                                    func_no = funcNo,
                                    default_value = _defaultValue,
                                    max_value = max,
                                    min_value = min,
                                    address = desc,
                                    name = name,
                                    version = version,
                                    detail_desc = detail_desc,
                                    unit = unit,
                                    language = lang,
                                    device_type = display_name,
                                    type = writeStype,
                                    write_property_desc = write_property_desc,
                                    isNegative = isNegative,
                                    length = length,
                                    dot_position = dp,
                                    write_property = write_property_int
                                };
                                // A code new to this display goes only into the working table. It
                                // has no base entry, and its special_address is left at the
                                // default.
                                CommonField.cf.dict_func_node_object[display_name][funcNo] = new_node;
                                CommonField.cf.dict_func_address[display_name][desc] = funcNo;
                                CommonField.cf.dict_func_name[display_name][name] = funcNo;

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the SpcGroup rows with Property 0 and assigns each row's converted address to one
        /// field of the display's SelfLearningObject, chosen by a keyword in the row's name.
        /// </summary>
        public void GetSelfLearningParameter(string display_name = "Z2000", string dev_type = "Z2000")
        {
            var company = CommonField.cf.User.company;
            var deviceType = dev_type;
            // The object is created once per display and reused, so fields set by an earlier call
            // persist unless a row in this call overwrites them.
            if (!CommonField.cf.dict_self_learning.ContainsKey(display_name)) CommonField.cf.dict_self_learning[display_name] = new CommonMember.SelfLearningObject();
            using (var connection = new SQLiteConnection(CommonField.bc.dbPath))
            {
                connection.Open();
                string query = "SELECT * FROM SpcGroup WHERE Property = 0 AND DevType = @dev_type";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    cmd.Parameters.AddWithValue("@dev_type", deviceType);
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var address = reader["Address"].ToString();
                            var new_address = CommonField.cf.funcBase.DecConvertHex(address);
                            var name = CommonField.cf.funcBase.PurifyString(reader["Name"].ToString());
                            var SelfLearningObject = CommonField.cf.dict_self_learning[display_name];
                            // Tests run in the order power, voltage, current, frequency, speed,
                            // type, and the first match wins: a name containing both "power" and
                            // "type" sets only address_power. Contains is case-sensitive, so
                            // "Power" matches no English keyword, and names matching nothing are
                            // ignored.
                            if (name.Contains("功率") || name.Contains("power"))
                            {
                                SelfLearningObject.address_power = new_address;
                            }
                            else if (name.Contains("电压") || name.Contains("voltage"))
                            {
                                SelfLearningObject.address_voltage = new_address;
                            }
                            else if (name.Contains("电流") || name.Contains("current"))
                            {
                                SelfLearningObject.address_current = new_address;
                            }
                            else if (name.Contains("频率") || name.Contains("frequency"))
                            {
                                SelfLearningObject.address_frequency = new_address;
                            }
                            else if (name.Contains("转速") || name.Contains("speed"))
                            {
                                SelfLearningObject.address_speed = new_address;
                            }
                            else if (name.Contains("类型") || name.Contains("type"))
                            {
                                SelfLearningObject.address_motor_type = new_address;
                            }
                        }
                    }
                }
                // Logs the addresses of every display loaded so far, not only the one this call
                // filled.
                foreach (var item in CommonField.cf.dict_self_learning.Keys)
                {
                    var _ = CommonField.cf.dict_self_learning[item];
                    Console.WriteLine("LoadSelfLearningParameter " + item + " " + _.address_motor_type + " " + _.address_power + " " + _.address_voltage + " " + _.address_current + " " + _.address_frequency + " " + _.address_speed);
                }
            }
        }
        /// <summary>
        /// Replaces the oscilloscope parameter list of the display with the rows of os_Parameters.
        /// The query uses display_name, the same key AddOscilloscopeParameter and
        /// DeleteOscilloscopeParameter receive as dev_type; the dev_type argument here plays no
        /// part.
        /// </summary>
        public void GetOscilloscopeParameter(string display_name = "Z2000", string dev_type = "Z2000")
        {
            var company = CommonField.cf.User.company;
            var deviceType = display_name;
            using (var connection = new SQLiteConnection(CommonField.bc.dbPath))
            {
                connection.Open();
                string query = "SELECT * FROM os_Parameters WHERE DevType = @dev_type ORDER BY FunctNo";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    cmd.Parameters.AddWithValue("@dev_type", deviceType);
                    using (var reader = cmd.ExecuteReader())
                    {
                        // The list is cleared before reading, so reloading after an add or delete
                        // gives the current rows without duplicates.
                        CommonField.cf.dict_list_os_params[display_name]?.Clear();
                        while (reader.Read())
                        {
                            MFC.OsParameter o = new MFC.OsParameter();
                            var funcNo = reader["FunctNo"].ToString();
                            var ifOriginal = int.Parse(reader["OriginalPara"].ToString());
                            o.func_code = funcNo;
                            // OriginalPara 1 marks an original parameter. 0 and every other
                            // integer give false, and non-numeric text throws out of the loop.
                            switch (ifOriginal)
                            {
                                case 0:
                                    o.if_original = false;
                                    break;
                                case 1:
                                    o.if_original = true;
                                    break;
                                default:
                                    o.if_original = false;
                                    break;
                            }
                            CommonField.cf.dict_list_os_params[display_name].Add(o);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Inserts a user-added entry with OriginalPara 0 and returns the affected row count,
        /// normally 1. The in-memory list changes only when GetOscilloscopeParameter runs again.
        /// </summary>
        public int AddOscilloscopeParameter(string dev_type, string func_code, string name)
        {
            string connectionString = CommonField.bc.dbPath;
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                string sql = "INSERT INTO os_Parameters (FunctNo,Name,OriginalPara,DevType) VALUES (@p1,@p2,@p3,@p4)";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@p1", func_code);
                    cmd.Parameters.AddWithValue("@p2", name);
                    cmd.Parameters.AddWithValue("@p3", 0);
                    cmd.Parameters.AddWithValue("@p4", dev_type);
                    int rowsAffected = cmd.ExecuteNonQuery();
                    return rowsAffected;
                }
            }
        }
        /// <summary>
        /// Deletes every row matching both code and type, including original ones, and returns how
        /// many were removed: 0 when nothing matched.
        /// </summary>
        public int DeleteOscilloscopeParameter(string dev_type, string func_code)
        {
            string connectionString = CommonField.bc.dbPath;
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                string sql = "DELETE FROM os_Parameters WHERE FunctNo = @p1 AND DevType = @p2";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@p1", func_code);
                    cmd.Parameters.AddWithValue("@p2", dev_type);
                    int rowsAffected = cmd.ExecuteNonQuery();
                    return rowsAffected;
                }
            }
        }
        /// <summary>
        /// With is_focus true it inserts the code into careDb. With false it deletes every row
        /// carrying that code. The affected row count is not returned.
        /// </summary>
        public void AddFocus(string dbPath, string func_nb, bool is_focus)
        {
            string connectionString = $"Data Source={dbPath};Version=3;";
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                string sql;
                if (is_focus == true) sql = @"INSERT INTO careDb (FunctNo) VALUES (@FunctNo)";
                else sql = @"DELETE FROM careDb WHERE FunctNo = @FunctNo";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@FunctNo", func_nb);
                    int rowsAffected = cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Returns the FunctNo of each careDb row in the order SQLite returns them, or an empty
        /// list when the table has no rows.
        /// </summary>
        public List<string> LoadCareDb(string dbPath)
        {
            List<string> py_funcodes = new List<string>();
            string connectionString = $"Data Source={dbPath};Version=3;";
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                string query = "SELECT * FROM careDb";
                using (SQLiteCommand cmd = new SQLiteCommand(query, conn))
                {
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            py_funcodes.Add(reader["FunctNo"].ToString());
                        }
                    }
                }
            }
            return py_funcodes;
        }
        /// <summary>
        /// Returns each changeDb row as a dictionary and recounts mp.DictChangeCount from scratch.
        /// Rows "P0.01", "P0.01", "P1.02" give P0.01 → 2 and P1.02 → 1.
        /// </summary>
        public List<Dictionary<string, string>> LoadChangeDb(MyProject mp)
        {
            var funcs = new List<Dictionary<string, string>>();
            string connectionString = $"Data Source={mp.DbPath};Version=3;";
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                string query = "SELECT * FROM changeDb";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        // Replaced with a new dictionary on every call, so counts from an earlier
                        // load never accumulate.
                        mp.DictChangeCount = new Dictionary<string, int>();
                        while (reader.Read())
                        {
                            var funcNo = reader["FunctNo"].ToString();
                            if (mp.DictChangeCount.ContainsKey(funcNo))
                            {
                                mp.DictChangeCount[funcNo] = (mp.DictChangeCount[funcNo] + 1);
                            }
                            else
                            {
                                mp.DictChangeCount.Add(funcNo, 1);
                            }
                            Console.WriteLine($"LoadChangeDb {funcNo} {mp.DictChangeCount[funcNo]}");
                            var value = reader["value"].ToString();
                            var old_value = reader["OldValue"].ToString();
                            var time = reader["ChangeTime"].ToString();
                            // The "key" column, which WriteChangeHistory fills from its key
                            // argument, is returned as modify_item.
                            var mode = reader["key"].ToString();
                            var f = new Dictionary<string, string>
                            {
                                  {"value", value },
                                  {"ChangeTime", time },
                                  {"modify_item",mode },
                                  {"func_no",funcNo },
                                  {"old_value", old_value }
                            };
                            funcs.Add(f);
                        }
                    }
                }
            }
            return funcs;
        }
        /// <summary>
        /// Inserts one override row that GetNewFuncNode reads back. That loader finds it only when
        /// dev_type equals the display name and version equals the selected version. id is the
        /// decimal register number and default1 the unscaled integer; both are converted when
        /// loaded.
        /// </summary>
        public void WriteBaseDb(MyProject mp, string func_no, int id, string name, int default1, string max_value, string min_value, int dot_position, string version, string detail_desc, string unit, int write_property, string dev_type, string lang, int length)
        {
            string connectionString = $"Data Source={mp.DbPath};Version=3;";
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                string sql = @"INSERT INTO baseDb (FunctNo,ID,Name,Default1,MaxValue,MinValue,DotPosition,Version,DetailDesc,Unit,WriteProperty,DevType,lang,Length) VALUES(@f1,@f2,@f3,@f4,@f5,@f6,@f7,@f8,@f9,@f10,@f11,@f12,@f13,@f14)";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@f1", func_no);
                    cmd.Parameters.AddWithValue("@f2", id);
                    cmd.Parameters.AddWithValue("@f3", name);
                    cmd.Parameters.AddWithValue("@f4", default1);
                    cmd.Parameters.AddWithValue("@f5", max_value);
                    cmd.Parameters.AddWithValue("@f6", min_value);
                    cmd.Parameters.AddWithValue("@f7", dot_position);
                    cmd.Parameters.AddWithValue("@f8", version);
                    cmd.Parameters.AddWithValue("@f9", detail_desc);
                    cmd.Parameters.AddWithValue("@f10", unit);
                    cmd.Parameters.AddWithValue("@f11", write_property);
                    cmd.Parameters.AddWithValue("@f12", dev_type);
                    cmd.Parameters.AddWithValue("@f13", lang);
                    cmd.Parameters.AddWithValue("@f14", length);
                    int rowsAffected = cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Appends one history row that LoadChangeDb counts and returns. The key argument goes to
        /// the Key column, which is read back as modify_item, and the Mode column receives
        /// mp.DeviceType.
        /// </summary>
        public void WriteChangeHistory(MyProject mp, string func_no, string mode, string key, string value, string old_value, string time)
        {
            string connectionString = $"Data Source={mp.DbPath};Version=3;";
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                string sql = @"INSERT INTO changeDb (FunctNo,Key,Value,OldValue,ChangeTime,Mode) VALUES (@f1,@f2,@f3,@f4,@f5,@f6)";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@f1", func_no);
                    cmd.Parameters.AddWithValue("@f2", key);
                    cmd.Parameters.AddWithValue("@f3", value);
                    cmd.Parameters.AddWithValue("@f4", old_value);
                    cmd.Parameters.AddWithValue("@f5", time);
                    cmd.Parameters.AddWithValue("@f6", mp.DeviceType);
                    int rowsAffected = cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Removes every baseDb override for the code, across all device types and versions. The
        /// working node table keeps the override until the definitions are loaded again.
        /// </summary>
        public void DeleteModifyParameter(MyProject mp, string func_no)
        {
            string connectionString = $"Data Source={mp.DbPath};Version=3;";
            using (SQLiteConnection conn = new SQLiteConnection(connectionString))
            {
                conn.Open();
                string sql = @"DELETE FROM baseDb WHERE FunctNo = @FuncNo";
                using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@FuncNo", func_no);
                    int rowsAffected = cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Builds company → display model → language → actual model from inf_Mapping. GetDevFunc
        /// reads this map, so it must be filled first. A later row with the same three keys
        /// replaces the model, and the language keys are case-sensitive, matching "CN" or "EN"
        /// exactly.
        /// </summary>
        public void GetCompanyDevice()
        {
            using (var connection = new SQLiteConnection(CommonField.bc.dbPath))
            {
                connection.Open();
                string query = "SELECT * FROM inf_Mapping";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string dName = reader["DisplayModel"].ToString();
                            string mName = reader["ActualModel"].ToString();
                            string company = reader["CorpName"].ToString();
                            string language = reader["Language"].ToString();
                            if (CommonField.cf.dict_company_device == null)
                            {
                                CommonField.cf.dict_company_device = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
                            }

                            if (!CommonField.cf.dict_company_device.ContainsKey(company))
                            {
                                CommonField.cf.dict_company_device[company] = new Dictionary<string, Dictionary<string, string>>();
                            }

                            if (!CommonField.cf.dict_company_device[company].ContainsKey(dName))
                            {
                                CommonField.cf.dict_company_device[company][dName] = new Dictionary<string, string>();
                            }

                            CommonField.cf.dict_company_device[company][dName][language] = mName;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Groups display devices by the ClassP column and records the versions of each device,
        /// using only the PdGroup rows whose language matches the system language.
        /// </summary>
        public void LoadDeviceGroup()
        {
            if (CommonField.cf.dict_device_group == null) CommonField.cf.dict_device_group = new Dictionary<string, List<string>>();
            using (var connection = new SQLiteConnection(CommonField.bc.dbPath))
            {
                connection.Open();
                string query = "SELECT * FROM PdGroup";
                using (var cmd = new SQLiteCommand(query, connection))
                {
                    using (var reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var name = reader["DevType"].ToString();
                            var type = reader["ClassP"].ToString();
                            var language = reader["Language"].ToString();
                            var version = reader["VersionL"].ToString();
                            // The group list is created before the language filter, so a class
                            // whose rows are all in the other language still appears, with an
                            // empty list.
                            if (!CommonField.cf.dict_device_group.ContainsKey(type)) CommonField.cf.dict_device_group[type] = new List<string>();
                            // && binds tighter than ||, so this reads as (Chinese and "cn") or
                            // (English and "en"). Any other system language accepts no rows.
                            if (CommonField.bc.SystemLanguage == "Chinese" && language == "cn" || CommonField.bc.SystemLanguage == "English" && language == "en")
                            {
                                if (name == "STV630")
                                {
                                    Console.WriteLine(1);
                                }
                                // One DevType row can expand into several display devices. Each
                                // one joins the class list once and gets the row's version added
                                // to its own version list.
                                string[] availableDevices = CommonField.cf.funcBase.GetDisplayDevice(name);
                                if (availableDevices.Length > 0)
                                {
                                    foreach (string dev in availableDevices)
                                    {
                                        var isOk = CommonField.cf.dict_device_group[type].Contains(dev);
                                        if (!string.IsNullOrEmpty(dev) && !isOk)
                                        {
                                            CommonField.cf.dict_device_group[type].Add(dev);
                                        }
                                        if (!CommonField.cf.dict_list_device_version.ContainsKey(dev)) CommonField.cf.dict_list_device_version[dev] = new List<string>();
                                        var isOk2 = CommonField.cf.dict_list_device_version[dev]?.Contains(version) ?? false;
                                        if (!string.IsNullOrEmpty(version) && !isOk2) CommonField.cf.dict_list_device_version[dev].Add(version);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Creates the offline snapshot table if it is absent. FuncCode is the primary key, which
        /// the upsert in Save_offline_database needs. The name is quoted by doubling inner quotes,
        /// so a"b becomes "a""b", and null becomes an empty quoted name.
        /// </summary>
        void Create_offline_database(string database_path, string table_name)
        {
            string connectionString = $"Data Source={database_path};Version=3;";
            string quotedTableName = "\"" + (table_name ?? "").Replace("\"", "\"\"") + "\"";
            string createTableQuery = $@"CREATE TABLE IF NOT EXISTS {quotedTableName} (
                    FuncCode VARCHAR PRIMARY KEY,
                    Value VARCHAR,
                    DeviceType VARCHAR
                 );";
            using (var connection = new SQLiteConnection(connectionString))
            using (var command = new SQLiteCommand(createTableQuery, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// Applies each saved FuncCode/Value pair to the device through the node address of the
        /// project's current device type. A code missing from dict_func_node_object throws
        /// KeyNotFoundException, which ends the load with earlier rows already applied.
        /// </summary>
        public void Load_offline_database(string database_path, MyProject mp)
        {
            Create_offline_database(database_path, CommonField.bc.table_offlineDb);
            Console.WriteLine(mp.DeviceType);
            string connectionString = $"Data Source={database_path};Version=3;";
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                string query = "SELECT * FROM offlineDb";
                using (SQLiteCommand command = new SQLiteCommand(query, connection))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var func_code = reader["FuncCode"].ToString();
                            var value = reader["Value"].ToString();
                            var device_type = reader["DeviceType"].ToString();
                            var funcNode = CommonField.cf.dict_func_node_object[mp.DeviceType][func_code];
                            CommonField.cf.funcBase.SetDeviceAddressValue(mp, funcNode.address, value);
                            Console.WriteLine(func_code + " " + value);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs only in offline mode and only after the user confirms with OK. It then writes the
        /// current value of every working node of mp.DeviceType into the snapshot.
        /// </summary>
        public void Save_offline_database(string database_path, MyProject mp)
        {
            if (CommonField.cf.OfflineMode)
            {
                BaseLanguage _BaseLanguage = CommonField.bc.SystemLanguageObject;
                if (CommonField.cf.funcBase.ShowMessageBox(_BaseLanguage.GetProperty("message_title_info"), _BaseLanguage.GetProperty("messageBox_info_69")) == System.Windows.Forms.DialogResult.OK)
                {
                    Create_offline_database(database_path, CommonField.bc.table_offlineDb);
                    string connectionString = $"Data Source={database_path};Version=3;";
                    using (var connection = new SQLiteConnection(connectionString))
                    {
                        connection.Open();
                        foreach (var item in CommonField.cf.dict_func_node_object[mp.DeviceType])
                        {
                            // Upsert on the FuncCode primary key: an existing "P0.01" row has its
                            // Value and DeviceType replaced, and a new code is inserted. Rows for
                            // codes no longer in the node table are never removed. No transaction
                            // is opened, so each statement commits on its own.
                            var deviceAddress = item.Value.address; var value = CommonField.cf.funcBase.GetDeviceAddressValue(mp, deviceAddress); string query = "INSERT INTO offlineDb (FuncCode,Value,DeviceType) VALUES (@f1,@f2,@f3) ON CONFLICT(FuncCode) DO UPDATE SET    Value = excluded.Value,    DeviceType = excluded.DeviceType;";
                            using (var cmd = new SQLiteCommand(query, connection))
                            {
                                cmd.Parameters.AddWithValue("@f1", item.Key);
                                cmd.Parameters.AddWithValue("@f2", value);
                                cmd.Parameters.AddWithValue("@f3", mp.DeviceType);
                                int rowsAffected = cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
        }
    }
}
