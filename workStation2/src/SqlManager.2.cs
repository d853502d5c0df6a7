/*
 * Loads device parameter metadata from SQLite into the shared dictionaries on
 * CommonField.AppState, all keyed by a device's display name. It also reads and writes per-project
 * records: custom function codes, watched codes and change history. Read-only catalogue data comes
 * from the database at CommonConstants.dbPath. Project data lives in a separate SQLite file given
 * by MyProject.DbPath or by a path argument. GetDevFunc is the entry point for one device: it
 * creates the per-device inner dictionaries and then runs the loaders in a fixed order, because
 * later loaders read what earlier ones stored. Each method opens and closes its own connection
 * inside a using block, so no connection is held between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using workStation2.CommonField;
using workStation2.CommonMember;
using workStation2.CommonMember.FunctionCodeSet;

namespace workStation2
{
    /// <summary>
    /// Holds no fields of its own. Every loaded result goes into CommonField.AppState or into a
    /// MyProject instance passed in, so calls on different SqlManager instances share the same
    /// state.
    /// </summary>
    public class SqlManager
    {
        /// <summary>
        /// Returns the distinct DevType values of inf_Parameters in ascending order, dropping
        /// unusable entries. An empty table gives an empty array.
        /// </summary>
        public string[] SelectDevType()
        {
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonConstants.dbPath))
            {
                var devTypes = new List<string>();
                dbConnection.Open();

                // SQL 查询：筛选不同的 DevType 并按字母顺序排序
                string selectDevTypeQuery = "SELECT DISTINCT DevType FROM inf_Parameters ORDER BY DevType";

                using (SQLiteCommand command = new SQLiteCommand(selectDevTypeQuery, dbConnection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // A NULL column reads as DBNull, and DBNull.ToString() gives "", so the
                        // IsNullOrEmpty check below catches NULLs as well as empty text. Any value
                        // containing "0.0s" anywhere is also skipped.
                        string devType = reader["DevType"].ToString();

                        // 跳过含有 '0.0s' 或空值的字符串
                        if (devType.Contains("0.0s") || string.IsNullOrEmpty(devType))
                            continue;

                        devTypes.Add(devType);
                    }
                }

                return devTypes.ToArray();
            }
        }
 
        /// <summary>
        /// Loads every kind of metadata for one device model into AppState under dev_type, which
        /// acts as the display name. Failures stop the remaining loaders but are only logged, so
        /// the caller gets no signal when loading is incomplete.
        /// </summary>
        public void GetDevFunc(string dev_type, string dev_version)
        {
            string company = CommonField.AppState.User.company;
            var display_name = dev_type;
            string TargetDevType = dev_type;
            // Maps the display name to the model actually stored in the database for the current
            // user's company, using the table that GetCompanyDevice fills. When there is no
            // mapping, the display name is queried as-is. For example, a company entry of "A1" →
            // "Z2000" makes the queries below use "Z2000", while results are still stored under
            // "A1".
            if (CommonField.AppState.dict_company_device.ContainsKey(company) &&
                CommonField.AppState.dict_company_device[company].ContainsKey(display_name))
                TargetDevType = CommonField.AppState.dict_company_device[company][display_name];

            // Every loader indexes AppState.dict_xxx[display_name] directly without checking.
            // These inner collections must exist before any loader runs, or the indexer throws
            // KeyNotFoundException. Existing inner collections are kept, so calling this again for
            // the same model merges into or overwrites the earlier data rather than starting
            // empty.
            if (!CommonField.AppState.dict_func_area.ContainsKey(display_name))
                CommonField.AppState.dict_func_area[display_name] = new Dictionary<string, string>();
            if (!CommonField.AppState.dict_func_node_object.ContainsKey(display_name))
                CommonField.AppState.dict_func_node_object[display_name] = new Dictionary<string, FunCode>();
            if (!CommonField.AppState.dict_base_func_node_object.ContainsKey(display_name))
                CommonField.AppState.dict_base_func_node_object[display_name] = new Dictionary<string, FunCode>();
            if (!CommonField.AppState.dict_func_monitor.ContainsKey(display_name))
                CommonField.AppState.dict_func_monitor[display_name] =
                    new Dictionary<string, Dictionary<string, string>>();
            if (!CommonField.AppState.dict_func_name.ContainsKey(display_name))
                CommonField.AppState.dict_func_name[display_name] = new Dictionary<string, string>();
            if (!CommonField.AppState.dict_func_address.ContainsKey(display_name))
                CommonField.AppState.dict_func_address[display_name] = new Dictionary<string, string>();
            if (!CommonField.AppState.dict_list_os_params.ContainsKey(display_name))
                CommonField.AppState.dict_list_os_params[display_name] = new List<OsParameter>();
            // The order of these calls is significant. GetFuncName must fill dict_func_name and
            // GetFuncNode must fill dict_func_node_object before GetFuncMonitor checks both.
            // GetNewFuncNode must run after GetFuncNode because it reads the existing node's
            // negative flag and overrides the catalogue entries with project ones.
            try
            {
                GetFuncArea(display_name, TargetDevType); // 获取功能区
                // recover is false here because the outer dictionaries are assumed to exist
                // already, and the inner ones were just created above.
                GetFuncNode(display_name, TargetDevType, dev_version, false);
                GetFuncName(display_name, TargetDevType);
                GetFuncMonitor(display_name, TargetDevType);
                GetNewFuncNode(display_name, TargetDevType, dev_version);

                // 获取自学习参数
                GetSelfLearningParameter(display_name, TargetDevType);
                // 获取示波器参数
                GetOscilloscopeParameter(display_name, TargetDevType);
            }
            catch (Exception ex)
            {
                // Any exception, such as an int.Parse failure in GetNewFuncNode or GetFuncMonitor,
                // ends the whole sequence at that point. The loaders after the failing one never
                // run, and only the stack trace is written to the console.
                Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// 功能区
        /// </summary>
        public void GetFuncArea(string display_name = "Z2000", string dev_type = "Z2000")
        {
            string company = CommonField.AppState.User.company;
            string TargetDevType = dev_type;

            // 使用using块来自动关闭连接
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                // 打开数据库连接
                dbConnection.Open();

                // SQL 查询字符串
                string selectQuery = "SELECT * FROM InvGroup WHERE DevType = @dev_type ORDER BY FunctNo";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    // 添加参数，避免 SQL 注入
                    command.Parameters.AddWithValue("@dev_type", TargetDevType);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // Stores FunctNo → FunctGroup for the model. If FunctNo values repeat, the
                        // last row read wins. Requires dict_func_area[display_name] to exist
                        // already.
                        while (reader.Read())
                        {
                            string functNo = reader["FunctNo"].ToString();
                            string functGroup = reader["FunctGroup"].ToString();

                            // 更新字典中的值
                            CommonField.AppState.dict_func_area[display_name][functNo] = functGroup;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads every catalogue parameter for one model and version into two maps:
        /// dict_func_node_object, which later loaders may override, and dict_base_func_node_object,
        /// which keeps the catalogue values. Rows are keyed by FunctNo, so a repeated FunctNo keeps
        /// the last row read.
        /// </summary>
        public void GetFuncNode(string display_name = "Z2000", string dev_type = "Z2000", string device_version = "1.0.0",
            bool recover = false)
        {
            // recover only recreates the outer maps when they are null. The inner map for
            // display_name must still exist, or each row's indexing fails inside the per-row catch
            // and nothing is stored.
            if (recover)
            {
                if (CommonField.AppState.dict_func_node_object == null)
                    CommonField.AppState.dict_func_node_object =
                        new Dictionary<string, Dictionary<string, FunCode>>();
                if (CommonField.AppState.dict_base_func_node_object == null)
                    CommonField.AppState.dict_base_func_node_object =
                        new Dictionary<string, Dictionary<string, FunCode>>();
            }

            string company = CommonField.AppState.User.company;
            string TargetDevType = dev_type;


            // 打开数据库连接
            Console.WriteLine("GetFuncNode:" + dev_type + " " + device_version + " 显示型号:" + display_name);
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                // 打开数据库连接
                dbConnection.Open();

                // Unlike GetFuncName, this query also filters on Version, so only parameters of
                // the selected firmware version become FunCode objects.
                string selectQuery =
                    "SELECT * FROM inf_Parameters WHERE DevType = @dev_type AND Version = @version ORDER BY FunctNo";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    // 添加参数
                    command.Parameters.AddWithValue("@dev_type", TargetDevType);
                    command.Parameters.AddWithValue("@version", device_version);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Each row is parsed in its own try block, so one malformed row is
                            // logged and skipped while the remaining rows still load.
                            try
                            {
                                // 获取查询结果
                                string functNo = reader["FunctNo"].ToString();
                                string iD = reader["ID"].ToString();
                                string name = CommonField.AppState.funcBase.PurifyString(reader["Name"].ToString(), false);
                                string maxValue = reader["MaxValue"].ToString();
                                string minValue = reader["MinValue"].ToString();
                                // int.Parse throws on an empty or non-integer DotPosition or
                                // WriteProperty. That drops only this row, through the catch
                                // below.
                                int dotPosition = int.Parse(reader["DotPosition"].ToString());
                                string ver = reader["Version"].ToString();
                                string detailDesc = reader["DetailDesc"].ToString();
                                string unit = reader["Unit"].ToString();
                                int writeProperty = int.Parse(reader["WriteProperty"].ToString());


                                // Marks the parameter as signed when MinValue parses as a number
                                // below zero. For example, "-100" gives true, while "0", "" or
                                // non-numeric text give false.
                                bool negative = float.TryParse(minValue, out var min) ? min < 0 : false;
                                // Converts the decimal register ID to four-digit uppercase hex.
                                // For example, 258 becomes "0102" and 4096 becomes "1000". Values
                                // above 65535 produce more digits, for example 70000 becomes
                                // "11170".
                                iD = int.Parse(iD).ToString("X4");
                                // SetWriteProperty returns an array whose element 0 is used as the
                                // write-property description and element 1 as the type string.
                                string[] writeProperties = CommonField.AppState.funcBase.SetWriteProperty(writeProperty);
                                string writePropertyDesc = writeProperties[0];
                                string type = writeProperties[1];
                                string defaultValue = reader["Default1"].ToString();
                                string devType = reader["DevType"].ToString();
                                string language = reader["lang"].ToString();
                                // Length falls back to 0 when it is empty or not an integer.
                                // GetNewFuncNode instead uses int.Parse, which throws in that
                                // case.
                                int length = int.TryParse(reader["Length"].ToString(), out int l) ? l : 0;


                                Console.WriteLine($"999999 {CommonField.AppState.dict_func_node_object.Keys}");
                                // 将结果添加到FunCode对象列表
                                CommonField.AppState.dict_func_node_object[display_name][functNo] = new FunCode
                                {
                                    func_area = functNo.Substring(0, 2),
                                    func_no = functNo,
                                    default_value = defaultValue,
                                    max_value = maxValue,
                                    min_value = minValue,
                                    address = iD,
                                    name = name,
                                    version = ver,
                                    detail_desc = detailDesc,
                                    unit = unit,
                                    language = language,
                                    device_type = display_name,
                                    type = type,
                                    write_property_desc = writePropertyDesc,
                                    negative = negative,
                                    length = length,
                                    dot_position = dotPosition,
                                    write_property = writeProperty
                                };
                                // A second, separately constructed FunCode holds the catalogue
                                // values. GetNewFuncNode later replaces only entries in
                                // dict_func_node_object, so this map keeps the unmodified baseline
                                // for the same FunctNo.
                                CommonField.AppState.dict_base_func_node_object[display_name][functNo] = new FunCode
                                {
                                    func_area = functNo.Substring(0, 2),
                                    func_no = functNo,
                                    default_value = defaultValue,
                                    max_value = maxValue,
                                    min_value = minValue,
                                    address = iD,
                                    name = name,
                                    version = ver,
                                    detail_desc = detailDesc,
                                    unit = unit,
                                    language = language,
                                    device_type = display_name,
                                    type = type,
                                    write_property_desc = writePropertyDesc,
                                    negative = negative,
                                    length = length,
                                    dot_position = dotPosition,
                                    write_property = writeProperty
                                };
                            }
                            catch (Exception e)
                            {
                                // Errors here include a FunctNo shorter than two characters, where
                                // Substring throws, and a missing inner map for display_name.
                                Console.WriteLine(e.StackTrace);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 功能码的名字
        /// </summary>
        public void GetFuncName(string display_name = "Z2000", string dev_type = "Z2000")
        {
            string company = CommonField.AppState.User.company;
            string TargetDevType = dev_type;

            // 打开数据库连接
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                dbConnection.Open();

                // No Version filter: names and addresses from every version of the model are
                // mapped. Rows are ordered by FunctNo, so when two rows share a name or an
                // address, the one with the larger FunctNo overwrites the earlier mapping.
                string selectQuery = "SELECT * FROM inf_Parameters WHERE DevType = @dev_type ORDER BY FunctNo";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    // 添加参数
                    command.Parameters.AddWithValue("@dev_type", TargetDevType);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // 获取查询结果
                            string functNo = reader["FunctNo"].ToString();
                            string name = CommonField.AppState.funcBase.PurifyString(reader["Name"].ToString(), false);
                            string iD = CommonField.AppState.funcBase.DecConvertHex(reader["ID"].ToString(), 4);
                            // Builds two reverse lookups for the model: parameter name → FunctNo,
                            // and hex address → FunctNo.
                            CommonField.AppState.dict_func_name[display_name][name] = functNo;
                            CommonField.AppState.dict_func_address[display_name][iD] = functNo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Monitor监控
        /// </summary>
        public void GetFuncMonitor(string display_name = "Z2000", string dev_type = "Z2000")
        {
            string company = CommonField.AppState.User.company;
            string TargetDevType = dev_type;
            // 打开数据库连接
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                // 打开数据库连接
                dbConnection.Open();

                // Reads the model's monitoring entries from inf_Grid. Ind holds the register
                // address as a decimal number.
                string selectQuery = "SELECT * FROM inf_Grid WHERE sType = @dev_type ORDER BY Ind";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    // 添加参数
                    command.Parameters.AddWithValue("@dev_type", TargetDevType);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // 获取查询结果
                            string name = CommonField.AppState.funcBase.PurifyString(reader["Name"].ToString(), false);
                            // The four-digit hex address becomes the key of dict_func_monitor and
                            // dict_func_address. AddressConvertFunctionCode then derives the
                            // function code from that address.
                            string iD = CommonField.AppState.funcBase.DecConvertHex(reader["Ind"].ToString(), 4);
                            string dot = reader["dot"].ToString();
                            var functNo = CommonField.AppState.funcBase.AddressConvertFunctionCode(iD);
                            // A monitor entry becomes a new minimal FunCode only when neither its
                            // name nor its derived function code is already known. Otherwise the
                            // existing parameter definition is kept untouched, and only the
                            // monitor and care data below are recorded.
                            if (!CommonField.AppState.dict_func_name[display_name].ContainsKey(name) &&
                                !CommonField.AppState.dict_func_node_object[display_name].ContainsKey(functNo))
                            {
                                CommonField.AppState.dict_func_address[display_name][iD] = functNo;
                                CommonField.AppState.dict_func_name[display_name][name] = functNo;
                                FunCode n = new FunCode
                                {
                                    name = name,
                                    dot_position = int.Parse(dot),
                                    address = iD,
                                    unit = "",
                                    func_no = functNo,
                                    func_area = functNo.Split('.')[0]
                                };
                                CommonField.AppState.dict_func_node_object[display_name][functNo] = n;
                                // The base map receives the same value as the live map. These
                                // monitor-only entries have no separate catalogue baseline.
                                CommonField.AppState.dict_base_func_node_object[display_name][functNo] =
                                    CommonField.AppState.dict_func_node_object[display_name][functNo];
                            }

                            // Each monitor row is appended to the project's ListCare. No duplicate
                            // check is made here, so loading the same model twice appends the
                            // codes again.
                            CommonField.AppState.MyProject.ListCare.Add(functNo);
                            // Each address keeps only its latest name and raw dot text. A repeated
                            // Ind overwrites the earlier entry.
                            CommonField.AppState.dict_func_monitor[display_name][iD] = new Dictionary<string, string>
                            {
                                { "name", name },
                                { "dot", dot }
                            };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overlays the project's own parameter definitions from baseDb onto dict_func_node_object.
        /// It reads the project database at MyProject.DbPath, not the catalogue.
        /// dict_base_func_node_object is never touched here, so the base map still holds the
        /// catalogue values for comparison.
        /// </summary>
        public void GetNewFuncNode(string display_name = "Z2000", string dev_type = "Z2000",
            string select_version = "1.0.0")
        {
            var mp = CommonField.AppState.MyProject;
            string company = CommonField.AppState.User.company;
            string TargetDevType = dev_type;
            string dbPath = $"Data Source={mp.DbPath};Version=3;";
            // 打开数据库连接
            using (SQLiteConnection dbConnection = new SQLiteConnection(dbPath))
            {
                dbConnection.Open();

                // Rows are matched on display_name, not on the mapped model name, because
                // WriteBaseDb stores the project's own device-type value.
                string selectQuery = "SELECT * FROM baseDb WHERE DevType = @dev_type AND Version = @version";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    // 添加参数
                    command.Parameters.AddWithValue("@dev_type", display_name);
                    command.Parameters.AddWithValue("@version", select_version);


                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // 获取查询结果
                            string functNo = reader["FunctNo"].ToString();
                            string iD = reader["ID"].ToString();
                            string name = CommonField.AppState.funcBase.PurifyString(reader["Name"].ToString(), false);
                            // There is no per-row try here, so a non-integer Default1,
                            // DotPosition, WriteProperty, ID or Length aborts the whole loop. The
                            // exception reaches GetDevFunc's catch and skips the loaders after
                            // this one.
                            int default1 = int.Parse(reader["Default1"].ToString());
                            string maxValue = reader["MaxValue"].ToString();
                            string minValue = reader["MinValue"].ToString();
                            int dotPosition = int.Parse(reader["DotPosition"].ToString());
                            string ver = reader["Version"].ToString();
                            string detailDesc = reader["DetailDesc"].ToString();
                            string unit = reader["Unit"].ToString();
                            int writeProperty = int.Parse(reader["WriteProperty"].ToString());

                            iD = int.Parse(iD).ToString("X4"); // 将地址转换为16进制，并格式化为4位字符串

                            string[] writeProperties = CommonField.AppState.funcBase.SetWriteProperty(writeProperty);
                            string writePropertyDesc = writeProperties[0];
                            string type = writeProperties[1];
                            string defaultValue = default1.ToString();
                            // The stored default is an integer. CalculateDot turns it into display
                            // text using DotPosition, and this replaces the plain ToString value
                            // assigned just above.
                            defaultValue = CommonField.AppState.funcBase.CalculateDot(default1, dotPosition);
                            string devType = reader["DevType"].ToString();
                            string language = reader["lang"].ToString();
                            int length = int.Parse(reader["Length"].ToString());


                            // When the catalogue already defined this FunctNo, the project row
                            // replaces it but keeps the catalogue's negative flag instead of
                            // deriving one from this row's MinValue.
                            if (CommonField.AppState.dict_func_node_object[display_name].ContainsKey(functNo))
                            {
                                // 如果FunctNo已存在，更新对应项的属性
                                var existingNode = CommonField.AppState.dict_func_node_object[display_name][functNo];
                                // 默认值转换
                                var funCode = new FunCode
                                {
                                    func_area = functNo.Substring(0, 2),
                                    func_no = functNo,
                                    default_value = defaultValue,
                                    max_value = maxValue,
                                    min_value = minValue,
                                    address = iD,
                                    name = name,
                                    version = ver.ToString(),
                                    detail_desc = detailDesc,
                                    unit = unit,
                                    language = language,
                                    device_type = display_name,
                                    type = type,
                                    write_property_desc = writePropertyDesc,
                                    negative = existingNode.negative,
                                    length = length,
                                    dot_position = dotPosition,
                                    write_property = writeProperty
                                };
                                // The new and existing definitions are passed to
                                // CheckFuncCodeEqual with false before the existing entry is
                                // replaced, so any side effect it has sees the old node still in
                                // place.
                                CommonField.AppState.funcBase.CheckFuncCodeEqual(funCode, existingNode, false);
                                // The name and address lookups are refreshed as well. A renamed
                                // parameter therefore gets a new name key, and the old name key
                                // still points to the same FunctNo.
                                CommonField.AppState.dict_func_node_object[display_name][functNo] = funCode;
                                CommonField.AppState.dict_func_address[display_name][iD] = functNo;
                                CommonField.AppState.dict_func_name[display_name][name] = functNo;
                            }
                            else
                            {
                                // 如果FunctNo不存在，创建并添加新的FunCode对象
                                bool negative = float.TryParse(minValue, out var ins) ? ins < 0 : false;
                                // A project-only FunctNo computes its own negative flag from
                                // MinValue, using the same rule as GetFuncNode.
                                CommonField.AppState.dict_func_node_object[display_name][functNo] = new FunCode
                                {
                                    func_area = functNo.Substring(0, 2),
                                    func_no = functNo,
                                    default_value = defaultValue,
                                    max_value = maxValue,
                                    min_value = minValue,
                                    address = iD,
                                    name = name,
                                    version = ver.ToString(),
                                    detail_desc = detailDesc,
                                    unit = unit,
                                    language = language,
                                    device_type = display_name,
                                    type = type,
                                    write_property_desc = writePropertyDesc,
                                    negative = negative,
                                    length = length,
                                    dot_position = dotPosition,
                                    write_property = writeProperty
                                };
                                CommonField.AppState.dict_func_address[display_name][iD] = functNo;
                                CommonField.AppState.dict_func_name[display_name][name] = functNo;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Tab初始化，自学习功能region
        /// </summary>
        public void GetSelfLearningParameter(string display_name = "Z2000", string dev_type = "Z2000")
        {
            string company = CommonField.AppState.User.company;
            string TargetDevType = dev_type;
            // The per-model SelfLearningObject is created once and then reused. Repeated loads
            // overwrite its addresses but never reset them, so an address found earlier survives
            // if a later load lacks that category.
            if (!CommonField.AppState.dict_self_learning.ContainsKey(display_name))
                CommonField.AppState.dict_self_learning[display_name] = new SelfLearningObject();
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                // 打开数据库连接
                dbConnection.Open();

                // Only SpcGroup rows with Property = 0 are considered for self-learning addresses.
                string selectQuery = "SELECT * FROM SpcGroup WHERE Property = 0 AND DevType = @dev_type";
                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    command.Parameters.AddWithValue("@dev_type", TargetDevType);
                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // 获取id，根据“Name”确定是速度、频率、功率、电压还是电流
                            string address = reader["Address"].ToString();
                            string iD = CommonField.AppState.funcBase.DecConvertHex(address, 4);
                            var name = CommonField.AppState.funcBase.PurifyString(reader["Name"].ToString(), false);
                            var dict_self = CommonField.AppState.dict_self_learning[display_name];
                            // Each row's name is matched against one category by substring, in the
                            // order power, voltage, current, frequency, speed, type. The first
                            // match wins: a name containing both "power" and "type" sets only
                            // address_power. A later row of the same category overwrites the
                            // earlier address, and names matching none are ignored.
                            if (name.Contains("功率") || name.Contains("power")) dict_self.address_power = iD;
                            else if (name.Contains("电压") || name.Contains("voltage")) dict_self.address_voltage = iD;
                            else if (name.Contains("电流") || name.Contains("current")) dict_self.address_current = iD;
                            else if (name.Contains("频率") || name.Contains("frequency")) dict_self.address_frequency = iD;
                            else if (name.Contains("转速") || name.Contains("speed")) dict_self.address_speed = iD;
                            else if (name.Contains("类型") || name.Contains("type")) dict_self.address_motor_type = iD;
                        }
                    }
                }

                // Logs the address set of every model loaded so far, not just the current one.
                foreach (string key in CommonField.AppState.dict_self_learning.Keys)
                {
                    var values = CommonField.AppState.dict_self_learning[key];
                    Console.WriteLine("LoadSelfLearningParameter " + key + " " + values.address_motor_type + " " +
                                      values.address_power + " " + values.address_voltage + " " + values.address_current +
                                      " " + values.address_frequency + " " + values.address_speed);
                }
            }
        }

        /// <summary>
        /// 示波器参数
        /// </summary>
        public void GetOscilloscopeParameter(string display_name = "Z2000", string dev_type = "Z2000")
        {
            string company = CommonField.AppState.User.company;
            // The oscilloscope table is queried with the display name, not with the mapped model
            // name used by most other loaders.
            var new_dev_type = display_name;
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                // 打开数据库连接
                dbConnection.Open();

                string selectQuery = "SELECT * FROM os_Parameters WHERE DevType = @dev_type ORDER BY FunctNo";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    // 添加参数
                    command.Parameters.AddWithValue("@dev_type", new_dev_type);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        // The list is emptied before reading, so each load replaces the model's
                        // oscilloscope parameters instead of appending to them. The Add calls
                        // below still require the list to exist, which GetDevFunc ensures.
                        CommonField.AppState.dict_list_os_params[display_name]?.Clear();
                        while (reader.Read())
                        {
                            var item = new OsParameter();
                            string funcNo = reader["FunctNo"].ToString();
                            // int.Parse throws on an empty or non-integer OriginalPara, ending the
                            // loop with the list only partly filled.
                            int originalPara = int.Parse(reader["OriginalPara"].ToString());
                            item.func_code = funcNo;
                            // Only the value 1 marks a parameter as original. 0 and every other
                            // integer map to false.
                            switch (originalPara)
                            {
                                case 0:
                                    item.if_original = false;
                                    break;
                                case 1:
                                    item.if_original = true;
                                    break;
                                default:
                                    item.if_original = false;
                                    break;
                            }

                            CommonField.AppState.dict_list_os_params[display_name].Add(item);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 添加示波器参数
        /// </summary>
        /// <param name="dev_type"></param>
        /// <param name="func_code"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int AddOscilloscopeParameter(string dev_type, string func_code, string name)
        {
            // Inserts one user-added oscilloscope parameter, always with OriginalPara 0, so it
            // reloads as non-original. Returns the affected row count, which is 1 when the insert
            // succeeds.
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                // 打开数据库连接
                dbConnection.Open();

                string selectQuery =
                    "INSERT INTO os_Parameters (FunctNo,Name,OriginalPara,DevType) VALUES (@p1,@p2,@p3,@p4)";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    command.Parameters.AddWithValue("@p1", func_code);
                    command.Parameters.AddWithValue("@p2", name);
                    command.Parameters.AddWithValue("@p3", 0);
                    command.Parameters.AddWithValue("@p4", dev_type);
                    int rowsAffected = command.ExecuteNonQuery();
                    return rowsAffected;
                }
            }
        }

        /// <summary>
        /// 删除示波器参数
        /// </summary>
        /// <param name="dev_type"></param>
        /// <param name="func_code"></param>
        /// <returns></returns>
        public int DeleteOscilloscopeParameter(string dev_type,string func_code)
        {
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                // 打开数据库连接
                dbConnection.Open();

                // Removes every os_Parameters row that matches both FunctNo and DevType. The
                // return value is 0 when nothing matched and can be above 1 when duplicates
                // existed.
                string selectQuery = "DELETE FROM os_Parameters WHERE FunctNo = @p1 AND DevType = @p2";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    command.Parameters.AddWithValue("@p1", func_code);
                    command.Parameters.AddWithValue("@p2", dev_type);
                    int rowsAffected = command.ExecuteNonQuery();
                    return rowsAffected;
                }
            }
        }

        /// <summary>
        /// 添加到关注界面
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="func_nb"></param>
        /// <param name="is_focus"></param>
        public void AddFocus(string dbPath, string func_nb, bool is_focus)
        {
            // Writes to the careDb table of the project database at dbPath. It inserts the code
            // when is_focus is true and deletes it otherwise. The delete removes every row with
            // that FunctNo. The affected row count is not returned to the caller.
            using (SQLiteConnection dbConnection = new SQLiteConnection($"Data Source={dbPath};Version=3;"))
            {
                dbConnection.Open();
                string selectQuery;
                if (is_focus)
                    selectQuery = "INSERT INTO careDb (FunctNo) VALUES (@FunctNo)";
                else
                    selectQuery = "DELETE FROM careDb WHERE FunctNo = @FunctNo";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    command.Parameters.AddWithValue("@FunctNo", func_nb);
                    int rowsAffected = command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 加载关注的功能码列表
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns></returns>
        public List<string> LoadCareDb(string dbPath)
        {
            List<string> list = new List<string>();
            using (SQLiteConnection dbConnection = new SQLiteConnection($"Data Source={dbPath};Version=3;"))
            {
                dbConnection.Open();
                // No ORDER BY, so the list follows SQLite's return order. An empty table gives an
                // empty list.
                string selectQuery = $"SELECT * FROM careDb";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add(reader["FunctNo"].ToString());
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 记录更改
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="func_nb"></param>
        /// <param name="value"></param>
        public void AddChange(string dbPath, string func_nb, string value)
        {
            using (SQLiteConnection dbConnection = new SQLiteConnection($"Data Source={dbPath};Version=3;"))
            {
                dbConnection.Open();
                string selectQuery =
                    "INSERT INTO changeDb (FunctNo,Value,ChangeTime,Mode) VALUES (@FunctNo,@Value,@ChangeTime,@Mode)";
                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                {
                    command.Parameters.AddWithValue("@FunctNo", func_nb);
                    command.Parameters.AddWithValue("@Value", value);
                    // Stores the current local time as text in the format yyyy-MM-dd HH:mm:ss.
                    // These fixed-width strings sort chronologically when compared as text.
                    command.Parameters.AddWithValue("@ChangeTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    // Only FunctNo, Value, ChangeTime and Mode are set. The Key and OldValue
                    // columns read by LoadChangeDb are left to whatever the table gives them by
                    // default.
                    command.Parameters.AddWithValue("@Mode", "1");
                    int rowsAffected = command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 加载更改表
        /// </summary>
        /// <param name="mp"></param>
        /// <returns></returns>
        public List<Dictionary<string, string>> LoadChangeDb(MyProject mp)
        {
            var result = new List<Dictionary<string, string>>();
            using (SQLiteConnection dbConnection = new SQLiteConnection($"Data Source={mp.DbPath};Version=3;"))
            {
                dbConnection.Open();

                string selectQuery = "SELECT * FROM changeDb";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    // DictChangeCount is replaced with a fresh dictionary on every call, so counts
                    // reflect only the rows read now and never accumulate across loads.
                    mp.DictChangeCount = new Dictionary<string, int>();

                    while (reader.Read())
                    {
                        var functNo = reader["FunctNo"].ToString();
                        // Counts rows per FunctNo. For example, rows for A, B, A give A → 2 and B
                        // → 1.
                        if (mp.DictChangeCount.ContainsKey(functNo))
                        {
                            mp.DictChangeCount[functNo] = mp.DictChangeCount[functNo] + 1;
                        }
                        else
                        {
                            mp.DictChangeCount.Add(functNo, 1);
                        }
                        Console.WriteLine($"LoadChangeDb {functNo} {mp.DictChangeCount[functNo]}");
                        
                        var value = reader["value"].ToString();
                        var oldValue = reader["OldValue"].ToString();
                        var changeTime = reader["ChangeTime"].ToString();
                        var modifyItem = reader["key"].ToString();
                        // Each change row becomes a dictionary with fixed keys (value, ChangeTime,
                        // modify_item, func_no, old_value). The result list follows the table's
                        // return order.
                        var tmp = new Dictionary<string, string>
                        {
                            { "value", value },
                            { "ChangeTime", changeTime },
                            { "modify_item", modifyItem },
                            { "func_no", functNo },
                            { "old_value", oldValue }
                        };
                        result.Add(tmp);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 将自定义的功能码写入数据库
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_no"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="default1"></param>
        /// <param name="max_value"></param>
        /// <param name="min_value"></param>
        /// <param name="dot_position"></param>
        /// <param name="version"></param>
        /// <param name="detail_desc"></param>
        /// <param name="unit"></param>
        /// <param name="write_property"></param>
        /// <param name="dev_type"></param>
        /// <param name="lang"></param>
        /// <param name="length"></param>
        public void WriteBaseDb(MyProject mp, string func_no, int id, string name, int default1,
            string max_value, string min_value, int dot_position, string version, string detail_desc, string unit,
            int write_property, string dev_type, string lang, int length)
        {
            // Inserts one custom parameter definition into the project's baseDb. GetNewFuncNode
            // reads these rows back and parses ID, Default1, DotPosition, WriteProperty and Length
            // as integers. So id is stored in decimal and converted to four-digit hex only when
            // read, and default1 is the raw integer that CalculateDot later scales by
            // dot_position.
            using (SQLiteConnection dbConnection = new SQLiteConnection($"Data Source={mp.DbPath};Version=3;"))
            {
                dbConnection.Open();
                string insertQuery =
                    "INSERT INTO baseDb (FunctNo,ID,Name,Default1,MaxValue,MinValue,DotPosition,Version,DetailDesc,Unit,WriteProperty,DevType,lang,Length) VALUES(@f1,@f2,@f3,@f4,@f5,@f6,@f7,@f8,@f9,@f10,@f11,@f12,@f13,@f14)";
                using (SQLiteCommand command = new SQLiteCommand(insertQuery, dbConnection))
                {
                    command.Parameters.AddWithValue("@f1", func_no);
                    command.Parameters.AddWithValue("@f2", id);
                    command.Parameters.AddWithValue("@f3", name);
                    command.Parameters.AddWithValue("@f4", default1);
                    command.Parameters.AddWithValue("@f5", max_value);
                    command.Parameters.AddWithValue("@f6", min_value);
                    command.Parameters.AddWithValue("@f7", dot_position);
                    command.Parameters.AddWithValue("@f8", version);
                    command.Parameters.AddWithValue("@f9", detail_desc);
                    command.Parameters.AddWithValue("@f10", unit);
                    command.Parameters.AddWithValue("@f11", write_property);
                    command.Parameters.AddWithValue("@f12", dev_type);
                    command.Parameters.AddWithValue("@f13", lang);
                    command.Parameters.AddWithValue("@f14", length);
                    int rowsAffected = command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 写入历史记录
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_no"></param>
        /// <param name="mode"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <param name="old_value"></param>
        /// <param name="time"></param>
        public void WriteChangeHistory(MyProject mp, string func_no, string mode, string key, string value,
            string old_value, string time)
        {
            using (SQLiteConnection dbConnection = new SQLiteConnection($"Data Source={mp.DbPath};Version=3;"))
            {
                dbConnection.Open();
                string insertQuery =
                    "INSERT INTO changeDb (FunctNo,Key,Value,OldValue,ChangeTime,Mode) VALUES (@f1,@f2,@f3,@f4,@f5,@f6)";
                using (SQLiteCommand command = new SQLiteCommand(insertQuery, dbConnection))
                {
                    command.Parameters.AddWithValue("@f1", func_no);
                    command.Parameters.AddWithValue("@f2", key);
                    command.Parameters.AddWithValue("@f3", value);
                    command.Parameters.AddWithValue("@f4", old_value);
                    command.Parameters.AddWithValue("@f5", time);
                    // The Mode column receives the project's DeviceType.
                    command.Parameters.AddWithValue("@f6", mp.DeviceType);
                    int rowsAffected = command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 删除修改参数
        /// </summary>
        /// <param name="mp"></param>
        /// <param name="func_no"></param>
        public void DeleteModifyParameter(MyProject mp, string func_no)
        {
            using (SQLiteConnection dbConnection = new SQLiteConnection($"Data Source={mp.DbPath};Version=3;"))
            {
                dbConnection.Open();
                // Deletes every baseDb row with this FunctNo, across all device types and versions
                // in the project database. After the next GetDevFunc, the live map falls back to
                // the catalogue definition from GetFuncNode, if one exists.
                string deleteQuery = "DELETE FROM baseDb WHERE FunctNo = @FuncNo";
                using (SQLiteCommand command = new SQLiteCommand(deleteQuery, dbConnection))
                {
                    command.Parameters.AddWithValue("@FuncNo", func_no);
                    int rowsAffected = command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// 加载 CompanyDevice
        /// </summary>
        public void GetCompanyDevice()
        {
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                dbConnection.Open();

                string selectQuery = "SELECT * FROM inf_Mapping";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var displayModel = reader["DisplayModel"].ToString();
                        var actualModel = reader["ActualModel"].ToString();
                        var corpName = reader["CorpName"].ToString();

                        // The outer map is created lazily, on the first row only. If inf_Mapping
                        // is empty and the map was null, it stays null, and GetDevFunc's
                        // ContainsKey call would then fail.
                        if (CommonField.AppState.dict_company_device == null)
                        {
                            CommonField.AppState.dict_company_device =
                                new Dictionary<string, Dictionary<string, string>>();
                        }

                        if (!CommonField.AppState.dict_company_device.ContainsKey(corpName))
                        {
                            CommonField.AppState.dict_company_device[corpName] = new Dictionary<string, string>();
                        }

                        // Builds company → display model → actual model. A repeated pair of
                        // company and display model keeps the last ActualModel read.
                        CommonField.AppState.dict_company_device[corpName][displayModel] = actualModel;
                    }
                }
            }
        }

        /// <summary>
        /// 加载机型分组
        /// </summary>
        public void LoadDeviceGroup()
        {
            // Group lists are merged into any existing ones rather than rebuilt, so repeated calls
            // add no duplicates but also keep entries from earlier loads.
            if (CommonField.AppState.dict_device_group == null)
                CommonField.AppState.dict_device_group = new Dictionary<string, List<string>>();
            using (SQLiteConnection dbConnection = new SQLiteConnection(CommonField.CommonConstants.dbPath))
            {
                dbConnection.Open();

                string selectQuery = "SELECT * FROM PdGroup";

                using (SQLiteCommand command = new SQLiteCommand(selectQuery, dbConnection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var devType = reader["DevType"].ToString();
                        var cxFlag = reader["ClassP"].ToString();
                        var language = reader["Language"].ToString();
                        var cxVer = reader["VersionL"].ToString();

                        // The group key is created for every row, even rows in another language,
                        // so a ClassP whose rows are all in other languages ends up with an empty
                        // list.
                        if (!CommonField.AppState.dict_device_group.ContainsKey(cxFlag))
                            CommonField.AppState.dict_device_group[cxFlag] = new List<string>();
                        // Only rows whose Language matches the user's language setting contribute:
                        // "Chinese" uses cn rows and "English" uses en rows. Any other
                        // language_name adds no devices at all.
                        if ((CommonField.AppState.User.language_name == "Chinese" && language == "cn") ||
                            (CommonField.AppState.User.language_name == "English" && language == "en"))
                        {
                            // One catalogue DevType can expand into several display names. Each
                            // one is added to the group and gets its own version list.
                            var cxList = CommonField.AppState.funcBase.GetDisplayDevice(devType);
                            foreach (string cx in cxList)
                            {
                                var exist = CommonField.AppState.dict_device_group[cxFlag].Contains(cx);
                                // Empty display names are kept out of the group, and a name
                                // already in the group is not added again.
                                if (!string.IsNullOrEmpty(cx) && !exist)
                                {
                                    CommonField.AppState.dict_device_group[cxFlag].Add(cx);
                                }

                                // The version list is created even for an empty display name. A
                                // version is added only when it is non-empty and not already
                                // listed, so each name's versions stay distinct and keep their
                                // first-seen order.
                                if (!CommonField.AppState.dict_list_device_version.ContainsKey(cx))
                                    CommonField.AppState.dict_list_device_version[cx] = new List<string>();
                                var exist2 = CommonField.AppState.dict_list_device_version[cx]?.Contains(cxVer) ?? false;
                                if (!string.IsNullOrEmpty(cxVer) && !exist2)
                                    CommonField.AppState.dict_list_device_version[cx].Add(cxVer);
                            }
                        }
                    }
                }
            }
        }
    }
}
