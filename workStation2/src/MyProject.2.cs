/*
 * Holds the working state of one connected device: its type and version, connection flags, command
 * pools, monitoring and address dictionaries, and oscilloscope data and forms. Setting DeviceType
 * or Version writes the type and version pair to the ini file at ConfigPath when one is set, and
 * updates a label on the main form. Setting DeviceType also recomputes the T800, BLDC and AGV
 * flags. A Version that differs from the last one loaded reloads the function nodes through the
 * SQL manager. Setting IsOpen opens or closes the serial port, and closing also clears the pending
 * function-code commands.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using workStation2.CAN;
using workStation2.Communication.BaseCommunicate;
using workStation2.CommonField;

namespace workStation2
{
    public class MyProject
    {
        /// <summary>
        /// Lazy builds a single MyProject on the first read of Value; its default thread-safety
        /// mode lets only one thread run the factory.
        /// </summary>
        private static readonly Lazy<MyProject> lazyInstance = new Lazy<MyProject>(() => new MyProject());
        public long os_tsp = 0;
        string _deviceType;
        string _deviceVersion;
        /// <summary>
        /// Last version for which GetFuncNode ran; the Version setter compares against it so that
        /// assigning the same version again skips the reload.
        /// </summary>
        string _old_device_version;
        int _T800Axle;
        private Dictionary<string, string> _DictAddressValue;
        public Object_CAN object_CAN;
        public string Name
        {
            get
            {
                // A null name is replaced by an empty string and stored, so readers never see
                // null.
                if (_name == null) _name = "";
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        private string _name { get; set; }

        public string DeviceType
        {
            get
            {
                return _deviceType;
            }
            set
            {
                // The field is stored first because FuncIsT800, FuncIsBLDC and FuncIsAgv read
                // _deviceType, not the property; the ini file gets the new type with the current
                // Version.
                _deviceType = value;
                SetupDeviceType(value, Version);
                FuncIsT800();
                FuncIsBLDC();
                FuncIsAgv();
                // This writes a WinForms label, so the setter must run on the UI thread.
                AppState.MainForm.label_devType_show.Text = _deviceType;
            }
        }
        public string Version
        {
            get
            {
                return _deviceVersion;
            }
            set
            {
                _deviceVersion = value;
                // Example: setting "1.0" and then "1.0" again runs GetFuncNode only the first
                // time; the second assignment only refreshes the label.
                if (_deviceVersion != _old_device_version)
                {
                    SetupDeviceType(DeviceType, value);
                    string _company = AppState.User.company;
                    string device_type = DeviceType;
                    // If the user's company has a mapping for this device type, the mapped name is
                    // passed as the second argument; otherwise DeviceType is passed in both
                    // places.
                    if (AppState.dict_company_device.ContainsKey(_company))
                    {
                        if (AppState.dict_company_device[_company].ContainsKey(DeviceType))
                        {
                            device_type = AppState.dict_company_device[_company][DeviceType]; 
                        }
                    }
                    AppState.sql_manager.GetFuncNode(DeviceType, device_type, Version, true);
                    // Updated only after GetFuncNode returns, so if that call throws, the next
                    // assignment of the same version tries the load again.
                    _old_device_version = _deviceVersion;
                }
                AppState.MainForm.label_version_show.Text = _deviceVersion;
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
        public int T800Axis
        {
            get
            {
                return _T800Axle;
            }
            set
            {
                // The axle count is saved to section "T800", key "Axle" only when ConfigPath is
                // set; otherwise it lives only in memory.
                _T800Axle = value;
                if (!string.IsNullOrEmpty(ConfigPath))
                    AppState.funcBase.WriteIniFile(ConfigPath, "T800", "Axle", value.ToString());
            }
        }
        public int T800EffectAxle { get; set; }
        public TreeNode TreeNode { get; set; }
        public List<string> ListCare { get; set; }
        public List<CommonMember.MonitorParameter> ListMonitor { get; set; }
        public List<Dictionary<string, string>> ListDictChange { get; set; }
        public List<CommonMember.Compare> ListCompare { get; set; }

        /// <summary>
        /// 记录每个触发条件发送指令后的变化次数, 每次发送指令加1, 实体变化时复位
        /// </summary>
        public Dictionary<string, int> DictChangeCount
        {
            // Created on first read so callers can add entries without null checks; assigning null
            // makes the next read create a new empty dictionary.
            get
            {
                if (_DictChangeCount == null)
                    _DictChangeCount = new Dictionary<string, int>();
                return _DictChangeCount;
            }
            set
            {
                _DictChangeCount = value;
            }
        }

        private Dictionary<string, int> _DictChangeCount { get; set; }
        public Dictionary<string, string> DictAddressValue
        {
            get
            {
                if (_DictAddressValue == null)
                    _DictAddressValue = new Dictionary<string, string>();
                return _DictAddressValue;
            }
            set
            {
                if (_DictAddressValue == null)
                    _DictAddressValue = new Dictionary<string, string>();

                _DictAddressValue = value;
            }
        }

        /// <summary>
        /// Keyed by an int, each entry holding its own string-to-string map; it is created on first
        /// read like the other collections.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> SpecialDictAddressValue
        {
            get
            {
                if (_SpecialDictAddressValue == null)
                    _SpecialDictAddressValue = new Dictionary<int, Dictionary<string, string>>();
                return _SpecialDictAddressValue;
            }
            set
            {
                if (_SpecialDictAddressValue == null)
                    _SpecialDictAddressValue = new Dictionary<int, Dictionary<string, string>>();

                _SpecialDictAddressValue = value;
            }
        }

        private Dictionary<int, Dictionary<string, string>> _SpecialDictAddressValue { get; set; }

        private Dictionary<string, string> _DictMonitor { get; set; }
        public Dictionary<string, string> DictMonitor
        {
            get
            {
                if (_DictMonitor == null)
                    _DictMonitor = new Dictionary<string, string>();
                return _DictMonitor;
            }
            set
            {
                if (_DictMonitor == null)
                    _DictMonitor = new Dictionary<string, string>();

                _DictMonitor = value;
            }
        }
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
            set { _commonCmd = value; }
        }
        private List<byte[]> _commonCmd { get; set; }
        bool _isOpen = false;
        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
                // IsOpen already holds the new value here, so this branch is the close path.
                if (!IsOpen)
                {
                    // Only a COM connection closes the port, but the next lines run for every
                    // ConnType and read SerialPort.PortName, so the SerialPort property must be
                    // set before IsOpen is set to false.
                    if (ConnType == "COM")
                        SerialPort.Close();
                    // Pending function-code commands are dropped on every close so they are not
                    // sent after a later reopen.
                    list_func_code_cmd.Clear();
                    // If the port name is no longer among the system's serial ports, for example
                    // after a USB adapter is unplugged, the connection error handler runs.
                    if (!SerialPort.GetPortNames().Contains(SerialPort.PortName))
                    {
                         AppState.funcBase.ComConnectError();
                    }
                    
                }
                else
                {
                    // A failed open sets _isOpen back to false and shows a message.
                    try
                    {
                        // For any ConnType other than "COM", nothing is opened here and _isOpen
                        // simply becomes true.
                        if(ConnType == "COM")
                            SerialPort.Open();
                    }
                    catch
                    {
                        // The field is reset directly rather than through IsOpen, so the close
                        // path with its port-name check does not run after a failed open.
                        _isOpen = false;
                        var _o = AppState.User.language;
                        AppState.funcBase.ShowMessageBox(_o.message_title_info, _o.messageBox_info_23);
                    }
                }
            }
        }

        public bool NeedDGVRefresh { get; set; }
        /// <summary>
        /// 高速指令池, 线程会优先处理这些指令
        /// </summary>
        public List<byte[]> FastCmd
        {
            get
            {
                if (_fastCmd == null)
                    _fastCmd = new List<byte[]>();
                return _fastCmd;
            }
            set { _fastCmd = value; }
        }
        private List<byte[]> _fastCmd { get; set; }
        /// <summary>
        /// 顶级指令池, 这些指令会立即发送
        /// </summary>
        public List<byte[]> TopCmd
        {
            get
            {
                if (_topCmd == null)
                    _topCmd = new List<byte[]>();
                return _topCmd;
            }
            set { _topCmd = value; }
        }
        private List<byte[]> _topCmd { get; set; }

        #region 卡特总线示波器
        public List<List<double>> oscilloscope
        {
            get
            {
                if (_oscilloscope == null)
                    _oscilloscope = new List<List<double>>();
                return _oscilloscope;
            }
            set { _oscilloscope = value; }
        }
        private List<List<double>> _oscilloscope { get; set; }
        #endregion


        public List<List<string>> ListAddress { get; set; }

        /// <summary>
        /// Both keys go under section "base" and are written together, so the ini file always holds
        /// a matching pair; with an empty ConfigPath nothing is saved.
        /// </summary>
        public void SetupDeviceType(string newDeviceType, string version)
        {
            if (!string.IsNullOrEmpty(ConfigPath))
            {
                AppState.funcBase.WriteIniFile(ConfigPath, "base", "DeviceType", newDeviceType);
                AppState.funcBase.WriteIniFile(ConfigPath, "base", "Version", version);
            }
        }

        public bool oscilloscope_mode = false;


        /// <summary>
        /// One oscilloscope form is created on first read and reused; assigning null makes the next
        /// read create a new one.
        /// </summary>
        public Form_oscilloscope Form_ShiBoQi
        {
            get
            {
                if (form_ShiBoQi == null)
                {
                    form_ShiBoQi = new Form_oscilloscope();
                }
                return form_ShiBoQi;
            }
            set
            {
                form_ShiBoQi = value;
            }
        }
        Form_oscilloscope form_ShiBoQi { get; set; }

        /// <summary>
        /// Built on first read and reused in the same way as Form_ShiBoQi.
        /// </summary>
        public Form_oscilloscope_setting Form_Shiboqi_Setting
        {
            get
            {
                if (form_Shiboqi_Setting == null)
                {
                    form_Shiboqi_Setting = new Form_oscilloscope_setting();
                }
                return form_Shiboqi_Setting;
            }
            set
            {
                form_Shiboqi_Setting = value;
            }
        }
        Form_oscilloscope_setting form_Shiboqi_Setting { get; set; }

        /// <summary>
        /// Also built on first read and reused; it is kept apart from Form_Shiboqi_Setting, and
        /// each holds its own instance.
        /// </summary>
        public Form_oscilloscope_setting_new Form_os_Setting
        {
            get
            {
                if (form_os_Setting == null)
                {
                    form_os_Setting = new Form_oscilloscope_setting_new();
                }
                return form_os_Setting;
            }
            set
            {
                form_os_Setting = value;
            }
        }
        Form_oscilloscope_setting_new form_os_Setting { get; set; }

        #region 示波器数据


        /// <summary>
        /// X and Y series are stored in separate lists of lists, each created empty on first read.
        /// </summary>
        public List<List<double>> ShiBoX
        {
            get
            {
                if (_shiBoX == null)
                    _shiBoX = new List<List<double>>();
                return _shiBoX;
            }
            set { _shiBoX = value; }
        }
        private List<List<double>> _shiBoX { get; set; }
        public List<List<double>> ShiBoY
        {
            get
            {
                if (_shiBoY == null)
                    _shiBoY = new List<List<double>>();
                return _shiBoY;
            }
            set { _shiBoY = value; }
        }
        private List<List<double>> _shiBoY { get; set; }
        #endregion

        public long ComDisconnectTime { get; set; }

        /// <summary>
        /// The flag is true only when a device type is set and funcBase reports T800. When it is
        /// false, a non-negative axle count is forced to -1, which the T800Axis setter also writes
        /// to the ini file. The &gt;= 0 check skips that write when the value is already negative.
        /// </summary>
        private void FuncIsT800()
        {
            IsT800 = !string.IsNullOrEmpty(_deviceType) && AppState.funcBase.IsT800();
            if (!IsT800 && T800Axis >= 0)
                T800Axis = -1;
        }

        private void FuncIsBLDC()
        {
            // Same rule as FuncIsT800: an empty or null device type always gives false, whatever
            // funcBase reports.
            IsBLDC = !string.IsNullOrEmpty(_deviceType) && AppState.funcBase.IsBLDC();
        }

        private void FuncIsAgv()
        {
            IsAgv = !string.IsNullOrEmpty(_deviceType) && AppState.funcBase.IsAgv();
        }

        /// <summary>
        /// Function-code commands waiting to be sent; the IsOpen setter empties this list whenever
        /// the connection is closed.
        /// </summary>
        public List<byte[]> list_func_code_cmd
        {
            get
            {
                if (_list_func_code_cmd == null)
                    _list_func_code_cmd = new List<byte[]>();
                return _list_func_code_cmd;
            }
            set
            {
                _list_func_code_cmd = value;
            }
        }
        private List<byte[]> _list_func_code_cmd { get; set; }
        /// <summary>
        /// Created on first read, and assigning null makes the next read create a new empty list.
        /// </summary>
        public List<string> FuncArea
        {
            get
            {
                if (_FuncArea == null)
                    _FuncArea = new List<string>();
                return _FuncArea;
            }
            set
            {
                _FuncArea = value;
            }
        }
        private List<string> _FuncArea { get; set; }

        /// <summary>
        /// Created on first read; assigning null likewise leads to a new empty list on the next
        /// read.
        /// </summary>
        public List<byte[]> SaveCmd
        {
            get
            {
                if (_SaveCmd == null)
                    _SaveCmd = new List<byte[]>();
                return _SaveCmd;
            }
            set
            {
                _SaveCmd = value;
            }
        }
        private List<byte[]> _SaveCmd { get; set; }

        /// <summary>
        /// 通讯接口类型: COM/TCP
        /// </summary>
        public string ConnType { get; set; }
        /// <summary>
        /// 蓝牙接受Json数据
        /// </summary>
        public string BTReceiveJson { get; set; }
        /// <summary>
        /// 伺服地址偏移量
        /// </summary>
        public int ServoAddressOffset { get; set; }
        /// <summary>
        /// 数值是否已经偏移
        /// </summary>
        public bool ServoHasBeenOffset { get; set; }
        /// <summary>
        /// 地址偏移量是否已经获得
        /// </summary>
        public bool ServoGetOffset { get; set; }

        public BaseCommunication CommunicationChannel { get; set; }
    }
}
