/*
 * Holds the state of one device project: device type and version, connection settings, command
 * queues, address-value caches, and oscilloscope buffers and forms. Setting DeviceType or Version
 * writes both values to the INI file at ConfigPath, when that path is set. Setting DeviceType also
 * refreshes the T800, BLDC and AGV flags. A changed Version reloads function nodes through the SQL
 * manager. Both update labels on the main form. Setting IsOpen opens or closes the serial port for
 * "COM" connections. Most collection and form properties build an empty instance on first read, so
 * their getters do not return null.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using workStation2.CAN;
using workStation2.Communication.BaseCommunicate;
using workStation2.Language;

namespace workStation2
{
    public class MyProject
    {
        public MyProject()
        {

        }

        private static readonly Lazy<MyProject> lazyInstance = new Lazy<MyProject>(() => new MyProject());

        private string _name { get; set; }
        /// <summary>
        /// The getter turns a null name into "" and stores it, so readers always get a non-null
        /// string.
        /// </summary>
        public string Name { get { if (_name == null) _name = ""; return _name; } set { _name = value; } }
        public long os_tsp;
        private string _deviceType;
        private string _deviceVersion;
        private string _old_device_version;

        private int _T800Axle;
        private Dictionary<string, string> _DictAddressValue;
        public Object_CAN object_CAN;

        public string DeviceType
        {
            get { return _deviceType; }
            // The new value is stored first because SetupDeviceType and the three flag helpers
            // read it. SetupDeviceType pairs it with the current Version. The label update needs
            // CommonField.cf.MainForm to exist.
            set
            {
                _deviceType = value;
                SetupDeviceType(value, Version);
                FuncIsT800();
                FuncIsBLDC();
                FuncIsAgv();
                CommonField.cf.MainForm.label_devType_show.Text = _deviceType;
            }
        }

        public string Version
        {
            get { return _deviceVersion; }
            set
            {

                _deviceVersion = value;
                // Persisting and reloading run only when the version differs from the last loaded
                // one. Setting "V1" twice reloads once, but the label below is refreshed on every
                // set. The remembered version starts as null, so a first assignment of null skips
                // the reload.
                if (_deviceVersion != _old_device_version)
                {
                    SetupDeviceType(DeviceType, value);
                    string company = CommonField.cf.User.company;
                    string devType = DeviceType;
                    // Only the exact value "English" selects "EN". Every other system language
                    // falls back to "CN".
                    string lan = CommonField.bc.SystemLanguage == "English" ? "EN" : "CN";
                    // A company-specific display name replaces the raw device type when both the
                    // company and the type are listed. GetFuncNode receives both the raw
                    // DeviceType and that display name.
                    if (CommonField.cf.dict_company_device.ContainsKey(company) && CommonField.cf.dict_company_device[company].ContainsKey(devType))
                        devType = CommonField.cf.dict_company_device[company][DeviceType][lan];

                    CommonField.cf.sql_manager.GetFuncNode(DeviceType, devType, Version, true);
                    _old_device_version = _deviceVersion;
                }
                CommonField.cf.MainForm.label_version_show.Text = _deviceVersion;
            }
        }

        public bool IsAutoStart { get; set; }
        public string Station { get; set; }
        public SerialPort SerialPort { get; set; }
        public Dictionary<string, int> DictSerial { get; set; }

        public string ConfigPath { get; set; }
        public string DbPath { get; set; }
        public string Method { get; set; }
        public bool IsT800 { get; set; }
        public bool IsBLDC { get; set; }
        public bool IsAgv { get; set; }
        public int BLDCAxis { get; set; }

        private Dictionary<string, bool> DictCommunicationIsOpen = new Dictionary<string, bool>();

        /// <summary>
        /// Every set writes section "T800", key "Axle" to the INI file when ConfigPath is
        /// non-empty, even if the value has not changed.
        /// </summary>
        public int T800Axis { get { return _T800Axle; } set { _T800Axle = value; if (!string.IsNullOrEmpty(ConfigPath)) CommonField.cf.funcBase.WriteIniFile(ConfigPath, "T800", "Axle", value.ToString()); } }
        public int T800EffectAxle { get; set; }

        public TreeNode TreeNode { get; set; }

        public List<string> ListCare
        { get; set; }
        public List<CommonMember.MonitorParameter> ListMonitor { get; set; }

        public List<Dictionary<string, string>> ListDictChange { get; set; }
        public List<CommonMember.Compare> ListCompare { get; set; }
        private Dictionary<string, int> _DictChangeCount { get; set; }
        public Dictionary<string, int> DictChangeCount { get { if (_DictChangeCount == null) _DictChangeCount = new Dictionary<string, int>(); return _DictChangeCount; } set { _DictChangeCount = value; } }

        /// <summary>
        /// The assigned dictionary replaces the current one. After a null assignment, the next read
        /// creates a fresh empty dictionary.
        /// </summary>
        public Dictionary<string, string> DictAddressValue { get { if (_DictAddressValue == null) _DictAddressValue = new Dictionary<string, string>(); return _DictAddressValue; } set { if (_DictAddressValue == null) _DictAddressValue = new Dictionary<string, string>(); _DictAddressValue = value; } }

        /// <summary>
        /// Uses the same lazy pattern as DictAddressValue: a read after a null assignment yields a
        /// new empty dictionary.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> SpecialDictAddressValue { get { if (_SpecialDictAddressValue == null) _SpecialDictAddressValue = new Dictionary<int, Dictionary<string, string>>(); return _SpecialDictAddressValue; } set { if (_SpecialDictAddressValue == null) _SpecialDictAddressValue = new Dictionary<int, Dictionary<string, string>>(); _SpecialDictAddressValue = value; } }
        public Dictionary<int, Dictionary<string, Dictionary<string, string>>> CANDictAddressValue { get { if (_CANDictAddressValue == null) _CANDictAddressValue = new Dictionary<int, Dictionary<string, Dictionary<string, string>>>(); return _CANDictAddressValue; } set { if (_CANDictAddressValue == null) _CANDictAddressValue = new Dictionary<int, Dictionary<string, Dictionary<string, string>>>(); _CANDictAddressValue = value; } }
        private Dictionary<int, Dictionary<string, Dictionary<string, string>>> _CANDictAddressValue { get; set; }
        private Dictionary<int, Dictionary<string, string>> _SpecialDictAddressValue { get; set; }

        private Dictionary<string, string> _DictMonitor { get; set; }
        public Dictionary<string, string> DictMonitor { get { if (_DictMonitor == null) _DictMonitor = new Dictionary<string, string>(); return _DictMonitor; } set { if (_DictMonitor == null) _DictMonitor = new Dictionary<string, string>(); _DictMonitor = value; } }

        private List<byte[]> _commonCmd { get; set; }
        public List<byte[]> CommonCmd
        {
            get
            {
                if (_commonCmd == null)
                {
                    _commonCmd = new List<byte[]>();
                }
                return _commonCmd;
            }
            set
            {
                _commonCmd = value;
            }
        }


        private bool _isOpen = false;
        public bool IsOpen
        {
            get
            {
                return _isOpen;
            }
            set
            {
                // The backing field is updated before the port is touched, so code reading IsOpen
                // during the call sees the requested state. For "COM" connections, SerialPort must
                // already be assigned.
                _isOpen = value;

                if (!IsOpen)
                {
                    if (ConnType == "COM")
                        SerialPort.Close();
                    // Clearing the queued function-code commands on close keeps them from carrying
                    // over to the next connection.
                    list_func_code_cmd.Clear();
                }
                else
                {
                    try
                    {
                        // The tree's Connect menu has already opened the port through the channel.
                        if (ConnType == "COM" && !SerialPort.IsOpen)
                            SerialPort.Open();
                    }
                    catch
                    {
                        // The backing field is reset directly instead of through IsOpen, because
                        // assigning IsOpen = false would rerun the close branch. A localized
                        // message then reports the failure.
                        _isOpen = false;
                        BaseLanguage bl = CommonField.bc.SystemLanguageObject;
                        CommonField.cf.funcBase.ShowMessageBox(bl.GetProperty("message_title_info"), bl.GetProperty("messageBox_info_23"));
                    }
                }
            }
        }
        public bool NeedDGVRefresh { get; set; }

        private List<byte[]> _fastCmd { get; set; }
        /// <summary>
        /// FastCmd, TopCmd, CommonCmd and SaveCmd are separate byte-command lists. Each is created
        /// empty on first read.
        /// </summary>
        public List<byte[]> FastCmd { get { if (_fastCmd == null) _fastCmd = new List<byte[]>(); return _fastCmd; } set { _fastCmd = value; } }

        private List<byte[]> _topCmd { get; set; }
        public List<byte[]> TopCmd { get { if (_topCmd == null) _topCmd = new List<byte[]>(); return _topCmd; } set { _topCmd = value; } }

        public bool oscilloscope_mode = false;
        private List<List<double>> _oscilloscope { get; set; }
        public List<List<double>> oscilloscope { get { if (_oscilloscope == null) _oscilloscope = new List<List<double>>(); return _oscilloscope; } set { _oscilloscope = value; } }

        public List<List<string>> ListAddress { get; set; }

        /// <summary>
        /// When ConfigPath is null or empty, nothing is persisted, so a device type set before the
        /// path is known is not saved. Both keys go to section "base".
        /// </summary>
        public void SetupDeviceType(string newDeviceType, string version)
        {
            if (!string.IsNullOrEmpty(ConfigPath))
            {
                CommonField.cf.funcBase.WriteIniFile(ConfigPath, "base", "DeviceType", newDeviceType);
                CommonField.cf.funcBase.WriteIniFile(ConfigPath, "base", "Version", version);
            }

        }


        private Form_oscilloscope form_ShiBoQi { get; set; }
        /// <summary>
        /// The form is created on first read, and that same instance is returned until another is
        /// assigned.
        /// </summary>
        public Form_oscilloscope Form_ShiBoQi { get { if (form_ShiBoQi == null) form_ShiBoQi = new Form_oscilloscope(); return form_ShiBoQi; } set { form_ShiBoQi = value; } }

        private Form_oscilloscope_setting form_Shiboqi_Setting { get; set; }
        /// <summary>
        /// Uses the same lazy single-instance pattern as Form_ShiBoQi.
        /// </summary>
        public Form_oscilloscope_setting Form_Shiboqi_Setting { get { if (form_Shiboqi_Setting == null) form_Shiboqi_Setting = new Form_oscilloscope_setting(); return form_Shiboqi_Setting; } set { form_Shiboqi_Setting = value; } }

        private Form_oscilloscope_setting_new form_os_Setting { get; set; }
        public Form_oscilloscope_setting_new Form_os_Setting { get { if (form_os_Setting == null) form_os_Setting = new Form_oscilloscope_setting_new(); return form_os_Setting; } set { form_os_Setting = value; } }

        /// <summary>
        /// 波形X轴数据
        /// </summary>
        private List<List<double>> _shiBoX { get; set; }
        /// <summary>
        /// Paired with ShiBoY: both are lists of series created empty on first read.
        /// </summary>
        public List<List<double>> ShiBoX { get { if (_shiBoX == null) _shiBoX = new List<List<double>>(); return _shiBoX; } set { _shiBoX = value; } }
        private List<List<double>> _shiBoY { get; set; }
        public List<List<double>> ShiBoY { get { if (_shiBoY == null) _shiBoY = new List<List<double>>(); return _shiBoY; } set { _shiBoY = value; } }

        public long ComDisconnectTime { get; set; }

        void FuncIsT800()
        {
            // An empty device type forces the flag to false without asking funcBase.
            IsT800 = !string.IsNullOrEmpty(_deviceType) && CommonField.cf.funcBase.IsT800();
            if (!IsT800)
            {
                // A non-T800 device gets axis -1. Because this goes through the T800Axis setter,
                // -1 is written to the INI file. For example, axis 2 becomes -1, while an axis
                // already at -1 is left alone and not rewritten.
                if (T800Axis >= 0) { T800Axis = -1; }
            }
        }

        void FuncIsBLDC()
        {
            // Like FuncIsT800, an empty device type forces false. Unlike it, no other state is
            // reset here.
            IsBLDC = !string.IsNullOrEmpty(_deviceType) && CommonField.cf.funcBase.IsBLDC();
        }

        void FuncIsAgv()
        {
            // Follows the same rule: false for an empty device type, otherwise the funcBase
            // result.
            IsAgv = !string.IsNullOrEmpty(_deviceType) && CommonField.cf.funcBase.IsAgv();
        }


        private List<byte[]> _list_func_code_cmd { get; set; }
        /// <summary>
        /// Cleared whenever IsOpen is set to false.
        /// </summary>
        public List<byte[]> list_func_code_cmd { get { if (_list_func_code_cmd == null) _list_func_code_cmd = new List<byte[]>(); return _list_func_code_cmd; } set { _list_func_code_cmd = value; } }

        private List<string> _FuncArea { get; set; }
        public List<string> FuncArea { get { if (_FuncArea == null) _FuncArea = new List<string>(); return _FuncArea; } set { _FuncArea = value; } }

        private List<byte[]> _SaveCmd { get; set; }
        public List<byte[]> SaveCmd { get { if (_SaveCmd == null) _SaveCmd = new List<byte[]>(); return _SaveCmd; } set { _SaveCmd = value; } }

        /// <summary>
        /// The IsOpen setter compares this value against "COM" to decide whether to open or close
        /// SerialPort.
        /// </summary>
        public string ConnType { get; set; }

        public string BTReceiveJson { set; get; }

        public int ServoAddressOffset { get; set; }

        public bool ServoHasBeenOffset { get; set; }

        public bool ServoGetOffset { get; set; }

        public BaseCommunication CommunicationChannel { get; set; }
    }
}
