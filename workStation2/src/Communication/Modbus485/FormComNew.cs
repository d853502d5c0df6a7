/*
 * Lets the user pick serial-port settings and open or close an RS485 connection that the rest of
 * the program reads from the shared cf state. The constructor fills the labels from the active
 * language, then fills the combos from the port list and from Config/user.ini. On Connect, the
 * combos become a SerialPort that is stored on cf.MyProject, handed to a reused or new FuncComNew
 * channel, and followed by cf.CommManager.Start. Disconnect reverses those steps. The button's
 * text and colour follow mp.IsOpen, and the settings are written back to the ini only after the
 * channel is in place.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Communication.Modbus485;
using workStation2.Language;
using System.IO;

namespace workStation2.Communication.Modbus485
{
	public class FormComNew : BaseForm
	{
		#region 基础变量
		/// <summary>
		/// Null when no language is loaded, so every later lookup uses ?. with an English fallback
		/// string.
		/// </summary>
		private BaseLanguage _bsl;
		// 颜色定义
		private static readonly Color ColorConnected = Color.Red;
		/// <summary>
		/// Same colour the designer gives the buttons' SymbolColor, so disconnecting restores the
		/// connect button's first look.
		/// </summary>
		private static readonly Color ColorDisconnected = Color.FromArgb(18, 150, 219);
		#endregion

		public FormComNew()
		{
			InitializeComponent();
			// Must run before IniSetting, because IniSetting fills the parity combo from _bsl.
			SettingLanguage();
			IniSetting();
		}

		private void SettingLanguage()
		{
			// Falls back to the first loaded language. If none is loaded, _bsl stays null and the
			// designer's texts remain.
			var lang = cf.User?.language_name;
			if (!string.IsNullOrEmpty(lang) && cf.dict_language.ContainsKey(lang))
			{
				_bsl = cf.dict_language[lang];
			}
			else
			{
				_bsl = cf.dict_language.Values.FirstOrDefault();
			}

			if (_bsl == null) return;

			label_station.Text = _bsl.GetProperty("label_com_station");
			label_com.Text = _bsl.GetProperty("label_com_serialport");
			label_baud_rate.Text = _bsl.GetProperty("label_com_baud_rate");
			label_check_bit.Text = _bsl.GetProperty("label_com_check_bit");
			label_stop_bit.Text = _bsl.GetProperty("label_com_stop_bit");
			label_data_bit.Text = _bsl.GetProperty("label_com_data_bit");
			label_warn.Text = _bsl.GetProperty("label_warn");
			label_warn_info.Text = _bsl.GetProperty("label_com_warn");

			uiSymbolButton_refresh.Text = _bsl.GetProperty("button_refresh");
			uiSymbolButton_connect.Text = _bsl.GetProperty("button_connect");
			uiSymbolButton_show_com.Text = _bsl.GetProperty("button_show_com");
		}

		private void IniSetting()
		{
			// The station address always starts at 1. The saved Station value is not read back
			// here.
			textBox_station.Text = "1"; // Default

			// Runs on a still-empty combo, so currentText is empty and the first sorted port is
			// chosen; the refill below then replaces this list.
			RefreshPorts();

			// Baud Rate
			comboBox_baud_rate.Items.AddRange(new string[] { "9600", "19200", "38400", "57600", "115200" });
			string savedBaud = ReadIni("SerialPort", "BaudRate", "9600");
			// IndexOf matches the exact stored text: a saved "19200" gives index 1, while a saved
			// "14400" gives -1 and falls back to index 0 ("9600").
			int indexBaud = comboBox_baud_rate.Items.IndexOf(savedBaud);
			cf.funcBase.ComboBoxSelect(comboBox_baud_rate, indexBaud >= 0 ? indexBaud : 0);

			// Check Bit
			if (_bsl != null)
			{
				// With no language loaded this combo stays empty, and CreateSerialPortFromUI then
				// always uses Parity.None.
				comboBox_check_bit.Items.AddRange(new string[] {
					_bsl.GetProperty("label_com_none_parity"),
					_bsl.GetProperty("label_com_odd_parity"),
					_bsl.GetProperty("label_com_even_parity")
				});
			}
			// CheckBit is saved as the shown, translated text, so it only matches again while the
			// same language is active. Otherwise IndexOf returns -1 and the first item (none
			// parity) is selected.
			string savedCheckBit = ReadIni("SerialPort", "CheckBit", "None");
			int indexCheck = comboBox_check_bit.Items.IndexOf(savedCheckBit);
			cf.funcBase.ComboBoxSelect(comboBox_check_bit, indexCheck >= 0 ? indexCheck : 0);

			// Data Bit
			comboBox_data_bit.Items.AddRange(new string[] { "8", "7", "6", "5" });
			// Data and stop bits always start at 8 and 1; their saved values are not restored.
			cf.funcBase.ComboBoxSelect(comboBox_data_bit, 0);

			// Stop Bit
			comboBox_stop_bit.Items.AddRange(new string[] { "1", "2" });
			cf.funcBase.ComboBoxSelect(comboBox_stop_bit, 0);

			// This refill replaces the sorted list from RefreshPorts with GetPortNames order. A
			// saved port that still exists wins; otherwise the first port is selected.
			string[] predef = SerialPort.GetPortNames();
			comboBox_com.Items.Clear();
			// With no ports the combo stays empty, and CreateSerialPortFromUI throws until a port
			// appears and Refresh is clicked.
			if (predef.Length > 0)
			{
				comboBox_com.Items.AddRange(predef);
				string savedPort = ReadIni("SerialPort", "COM", "");
				bool foundSaved = false;

				if (!string.IsNullOrEmpty(savedPort))
				{
					if (comboBox_com.Items.Contains(savedPort))
					{
						comboBox_com.Text = savedPort;
						foundSaved = true;
					}
				}

				if (!foundSaved)
				{
					comboBox_com.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Every failure path, whether a missing file or an exception, returns defaultValue, so
		/// callers never see null from here.
		/// </summary>
		private string ReadIni(string section, string key, string defaultValue = "")
		{
			try
			{
				// user.ini lies in the Config folder of the base directory
				string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "user.ini");
				// If the file is missing, the default is returned without calling the API.
				if (!File.Exists(path)) return defaultValue;

				// The buffer holds 255 characters, so a longer stored value comes back cut short.
				StringBuilder retVal = new StringBuilder(255);
				// When the section or key is absent, the API copies def into retVal, so the
				// caller's default comes back through the buffer.
				int r = GetPrivateProfileString(section, key, defaultValue, retVal, 255, path);
				return retVal.ToString();
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Creates the Config folder if needed. Errors go only to the console, so a failed save
		/// never interrupts the connect that called it.
		/// </summary>
		private void WriteIni(string section, string key, string value)
		{
			try
			{
				string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "user.ini");
				string dir = Path.GetDirectoryName(path);
				if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

				WritePrivateProfileString(section, key, value, path);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Write Ini Error: " + ex.Message);
			}
		}

		#region Windows API for Ini
		/// <summary>
		/// CharSet.Auto makes the marshaller pick the Unicode entry points on current Windows,
		/// matching .NET strings.
		/// </summary>
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
		[DllImport("kernel32.dll", CharSet = CharSet.Auto)]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
		#endregion

		private void RefreshPorts()
		{
			// The current selection is kept across a refresh only while that port is still listed.
			string currentText = comboBox_com.Text;
			comboBox_com.Items.Clear();
			try
			{
				string[] ports = SerialPort.GetPortNames();
				// OrderBy uses the default string comparer, so "COM10" sorts before "COM2".
				ports = ports.OrderBy(p => p).ToArray();

				if (ports.Length > 0)
				{
					comboBox_com.Items.AddRange(ports);
					if (!string.IsNullOrEmpty(currentText) && comboBox_com.Items.Contains(currentText))
					{
						comboBox_com.Text = currentText;
					}
					else
					{
						comboBox_com.SelectedIndex = 0;
					}
				}
			}
			catch
			{
				// If enumeration fails, the list stays cleared and only a warning is shown.
				ShowWarning(_bsl?.GetProperty("com_none_port") ?? "No Ports Found");
			}
		}

		/// <summary>
		/// Only builds and configures the port; nothing here opens it. A baud or data-bit text that
		/// is not a number makes int.Parse throw FormatException, which HandleConnect catches and
		/// shows.
		/// </summary>
		public SerialPort CreateSerialPortFromUI()
		{
			if (string.IsNullOrEmpty(comboBox_com.Text))
			{
				throw new InvalidOperationException(_bsl?.GetProperty("com_none_port") ?? "Please select a port");
			}

			// The 500 ms read and write timeouts apply to whatever later opens and uses this port.
			var sp = new SerialPort
			{
				PortName = comboBox_com.Text,
				BaudRate = int.Parse(comboBox_baud_rate.Text),
				DataBits = int.Parse(comboBox_data_bit.Text),
				ReadTimeout = 500,
				WriteTimeout = 500,
				RtsEnable = true
			};

			string parity = comboBox_check_bit.Text;
			if (_bsl != null)
			{
				// Parity is found by comparing the shown text with the current language's labels.
				// Any other text, including an empty combo, gives Parity.None.
				if (parity == _bsl.GetProperty("label_com_odd_parity")) sp.Parity = Parity.Odd;
				else if (parity == _bsl.GetProperty("label_com_even_parity")) sp.Parity = Parity.Even;
				else sp.Parity = Parity.None;
			}
			else
			{
				sp.Parity = Parity.None;
			}

			// Any text other than exactly "2" gives one stop bit, so an empty or edited combo
			// falls back to StopBits.One.
			sp.StopBits = comboBox_stop_bit.Text == "2" ? StopBits.Two : StopBits.One;

			return sp;
		}

		private void uiSymbolButton_refresh_Click(object sender, EventArgs e)
		{
			RefreshPorts();
		}

		private void uiSymbolButton_connect_Click(object sender, EventArgs e)
		{
			var mp = cf.MyProject;
			// With no project loaded, the click is ignored and the button is left unchanged.
			if (mp == null) return;

			// One button toggles between connecting and disconnecting, depending on mp.IsOpen.
			if (mp.IsOpen)
			{
				HandleDisconnect(mp);
			}
			else
			{
				HandleConnect(mp);
			}
		}

		/// <summary>
		/// Clearing IsOpen first lets the manager and channel see the closed state while they stop.
		/// </summary>
		private void HandleDisconnect(MyProject mp)
		{
			// IsOpen is cleared before the manager stops and the channel closes.
			mp.IsOpen = false;

			// Stop CommManager
			cf.CommManager?.Stop();

			mp.CommunicationChannel?.Close();

			UpdateConnectionUI(false);
			cf.funcBase.SetRunningLog("RS485 Disconnected", 1, true);
		}

		private void HandleConnect(MyProject mp)
		{
			try
			{
				// Built before the old port is closed, so invalid input throws while the existing
				// port is still untouched. The catch below still marks the project closed and
				// stops the manager.
				var sp = CreateSerialPortFromUI();

				// The old port is closed before it is replaced. Errors from Close are ignored so
				// they cannot block the new connection.
				if (mp.SerialPort != null && mp.SerialPort.IsOpen)
				{
					try { mp.SerialPort.Close(); } catch { }
				}

				mp.SerialPort = sp;
				// Stored as raw text with no check here; the default is "1" from IniSetting.
				mp.Station = textBox_station.Text;

				// An existing channel is reused and given the new port. Otherwise a new one is
				// built after SerialPort and Station are set on mp.
				if (mp.CommunicationChannel is FuncComNew newChannel)
				{
					// The channel keeps its identity, so other holders of mp.CommunicationChannel
					// stay valid and only the port underneath changes.
					newChannel.SetSerialPort(sp);
				}
				else
				{
					// FuncComNew receives mp, so SerialPort and Station must be assigned above
					// first.
					mp.CommunicationChannel = new FuncComNew(mp);
				}

				// Settings are written only on this path, before IsOpen is set, so a failed
				// connect never reaches this call.
				SaveConfigToIni();

				// IsOpen is set before the manager starts with mp.
				mp.IsOpen = true;

				// Start CommManager
				cf.CommManager?.Start(mp);

				UpdateConnectionUI(true, sp.PortName);
				cf.funcBase.SetRunningLog($"RS485 Connected: {sp.PortName}", 1, true);
			}
			catch (Exception ex)
			{
				// Any failure resets the state to disconnected and stops the manager, whatever
				// step it came from.
				mp.IsOpen = false;

				// Stop CommManager
				cf.CommManager?.Stop();

				// The button returns to Connect even if the previous session had been connected,
				// because IsOpen is now false.
				UpdateConnectionUI(false);
				ShowWarning("Connection Error: " + ex.Message);
			}
		}

		/// <summary>
		/// All six values go to the SerialPort section as shown text. CheckBit is therefore the
		/// translated label, not a Parity name.
		/// </summary>
		private void SaveConfigToIni()
		{
			WriteIni("SerialPort", "COM", comboBox_com.Text);
			WriteIni("SerialPort", "BaudRate", comboBox_baud_rate.Text);
			WriteIni("SerialPort", "CheckBit", comboBox_check_bit.Text);
			WriteIni("SerialPort", "DataBit", comboBox_data_bit.Text);
			WriteIni("SerialPort", "StopBit", comboBox_stop_bit.Text);
			WriteIni("SerialPort", "Station", textBox_station.Text);
		}

		/// <summary>
		/// portName is accepted but not used for the button text.
		/// </summary>
		internal void UpdateConnectionUI(bool isConnected, string portName = "")
		{
			if (isConnected)
			{
				string btnText = _bsl?.GetProperty("button_disconnect") ?? "Disconnect";
				uiSymbolButton_connect.Text = btnText;
				uiSymbolButton_connect.SymbolColor = ColorConnected;
			}
			else
			{
				uiSymbolButton_connect.Text = _bsl?.GetProperty("button_connect") ?? "Connect";
				uiSymbolButton_connect.SymbolColor = ColorDisconnected;
			}
		}

		private void ShowWarning(string message)
		{
			// The title falls back to English when no language is loaded; the message itself is
			// passed in unchanged.
			cf.funcBase.ShowMessageBox(_bsl?.GetProperty("message_title_warn") ?? "Warning", message);
		}

		private void uiSymbolButton_show_com_Click(object sender, EventArgs e)
		{
			// Only one monitor window exists. It is created again only after it has been closed
			// and disposed.
			if (cf.form_com_show == null || cf.form_com_show.IsDisposed)
			{
				cf.form_com_show = new FormComShow();
			}
			cf.form_com_show.Show();
			cf.form_com_show.BringToFront();
		}

		#region 设计器代码

		// Control Declarations
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label_station;
		internal System.Windows.Forms.TextBox textBox_station;
		private System.Windows.Forms.Label label_com;
		internal System.Windows.Forms.ComboBox comboBox_com;
		private System.Windows.Forms.Label label_baud_rate;
		internal System.Windows.Forms.ComboBox comboBox_baud_rate;
		private System.Windows.Forms.Label label_check_bit;
		internal System.Windows.Forms.ComboBox comboBox_check_bit;
		private System.Windows.Forms.Label label_data_bit;
		internal System.Windows.Forms.ComboBox comboBox_data_bit;
		private System.Windows.Forms.Label label_stop_bit;
		public Sunny.UI.UISymbolButton uiSymbolButton_show_com;
		public Sunny.UI.UISymbolButton uiSymbolButton_connect;
		public Sunny.UI.UISymbolButton uiSymbolButton_refresh;
		internal System.Windows.Forms.ComboBox comboBox_stop_bit;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Label label_warn;
		private System.Windows.Forms.Label label_warn_info;

		/// <summary>
		/// base.Dispose also disposes the child controls added in InitializeComponent.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		#region InitializeComponent
		/// <summary>
		/// Builds a 7-column, 5-row table: the two 50% outer columns centre the middle columns, and
		/// the 56% bottom row takes the spare height. Labels sit in columns 1 and 3, inputs in
		/// columns 2 and 4, and the refresh, connect and show buttons in column 5, rows 1 to 3. A
		/// panel docked at the bottom holds the two warning labels. The designer texts here stay
		/// visible only when SettingLanguage finds no language.
		/// </summary>
		private void InitializeComponent()
		{
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			label_station = new System.Windows.Forms.Label();
			textBox_station = new System.Windows.Forms.TextBox();
			label_com = new System.Windows.Forms.Label();
			comboBox_com = new System.Windows.Forms.ComboBox();
			label_baud_rate = new System.Windows.Forms.Label();
			comboBox_baud_rate = new System.Windows.Forms.ComboBox();
			label_check_bit = new System.Windows.Forms.Label();
			comboBox_check_bit = new System.Windows.Forms.ComboBox();
			label_data_bit = new System.Windows.Forms.Label();
			comboBox_data_bit = new System.Windows.Forms.ComboBox();
			label_stop_bit = new System.Windows.Forms.Label();
			uiSymbolButton_show_com = new Sunny.UI.UISymbolButton();
			uiSymbolButton_connect = new Sunny.UI.UISymbolButton();
			uiSymbolButton_refresh = new Sunny.UI.UISymbolButton();
			comboBox_stop_bit = new System.Windows.Forms.ComboBox();
			flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			label_warn = new System.Windows.Forms.Label();
			label_warn_info = new System.Windows.Forms.Label();
			tableLayoutPanel1.SuspendLayout();
			flowLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 7;
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			tableLayoutPanel1.Controls.Add(label_station, 1, 1);
			tableLayoutPanel1.Controls.Add(textBox_station, 2, 1);
			tableLayoutPanel1.Controls.Add(label_com, 3, 1);
			tableLayoutPanel1.Controls.Add(comboBox_com, 4, 1);
			tableLayoutPanel1.Controls.Add(label_baud_rate, 1, 2);
			tableLayoutPanel1.Controls.Add(comboBox_baud_rate, 2, 2);
			tableLayoutPanel1.Controls.Add(label_check_bit, 3, 2);
			tableLayoutPanel1.Controls.Add(comboBox_check_bit, 4, 2);
			tableLayoutPanel1.Controls.Add(label_data_bit, 1, 3);
			tableLayoutPanel1.Controls.Add(comboBox_data_bit, 2, 3);
			tableLayoutPanel1.Controls.Add(label_stop_bit, 3, 3);
			tableLayoutPanel1.Controls.Add(uiSymbolButton_show_com, 5, 3);
			tableLayoutPanel1.Controls.Add(uiSymbolButton_connect, 5, 2);
			tableLayoutPanel1.Controls.Add(uiSymbolButton_refresh, 5, 1);
			tableLayoutPanel1.Controls.Add(comboBox_stop_bit, 4, 3);
			tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 5;
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4.761905F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.98701F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.98701F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.98701F));
			tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 56.27705F));
			tableLayoutPanel1.Size = new System.Drawing.Size(800, 450);
			tableLayoutPanel1.TabIndex = 36;
			// 
			// label_station
			// 
			label_station.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			label_station.AutoSize = true;
			label_station.BackColor = Color.Transparent;
			label_station.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label_station.Location = new System.Drawing.Point(159, 29);
			label_station.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			label_station.Name = "label_station";
			label_station.Size = new System.Drawing.Size(47, 50);
			label_station.TabIndex = 107;
			label_station.Text = "站地址:";
			// 
			// textBox_station
			// 
			textBox_station.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			textBox_station.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			textBox_station.Location = new System.Drawing.Point(206, 25);
			textBox_station.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			textBox_station.Name = "textBox_station";
			textBox_station.Size = new System.Drawing.Size(140, 23);
			textBox_station.TabIndex = 108;
			// 
			// label_com
			// 
			label_com.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			label_com.AutoSize = true;
			label_com.BackColor = Color.Transparent;
			label_com.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label_com.Location = new System.Drawing.Point(346, 29);
			label_com.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			label_com.Name = "label_com";
			label_com.Size = new System.Drawing.Size(47, 50);
			label_com.TabIndex = 109;
			label_com.Text = "端   口:";
			// 
			// comboBox_com
			// 
			comboBox_com.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			comboBox_com.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			comboBox_com.FormattingEnabled = true;
			comboBox_com.Location = new System.Drawing.Point(394, 25);
			comboBox_com.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			comboBox_com.Name = "comboBox_com";
			comboBox_com.Size = new System.Drawing.Size(140, 25);
			comboBox_com.TabIndex = 110;
			// 
			// label_baud_rate
			// 
			label_baud_rate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			label_baud_rate.AutoSize = true;
			label_baud_rate.BackColor = Color.Transparent;
			label_baud_rate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label_baud_rate.Location = new System.Drawing.Point(159, 87);
			label_baud_rate.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			label_baud_rate.Name = "label_baud_rate";
			label_baud_rate.Size = new System.Drawing.Size(47, 50);
			label_baud_rate.TabIndex = 112;
			label_baud_rate.Text = "波特率:";
			// 
			// comboBox_baud_rate
			// 
			comboBox_baud_rate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			comboBox_baud_rate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			comboBox_baud_rate.FormattingEnabled = true;
			comboBox_baud_rate.Location = new System.Drawing.Point(206, 83);
			comboBox_baud_rate.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			comboBox_baud_rate.Name = "comboBox_baud_rate";
			comboBox_baud_rate.Size = new System.Drawing.Size(140, 25);
			comboBox_baud_rate.TabIndex = 113;
			// 
			// label_check_bit
			// 
			label_check_bit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			label_check_bit.AutoSize = true;
			label_check_bit.BackColor = Color.Transparent;
			label_check_bit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label_check_bit.Location = new System.Drawing.Point(346, 87);
			label_check_bit.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			label_check_bit.Name = "label_check_bit";
			label_check_bit.Size = new System.Drawing.Size(47, 50);
			label_check_bit.TabIndex = 114;
			label_check_bit.Text = "校验位:";
			// 
			// comboBox_check_bit
			// 
			comboBox_check_bit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			comboBox_check_bit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			comboBox_check_bit.FormattingEnabled = true;
			comboBox_check_bit.Location = new System.Drawing.Point(394, 83);
			comboBox_check_bit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			comboBox_check_bit.Name = "comboBox_check_bit";
			comboBox_check_bit.Size = new System.Drawing.Size(140, 25);
			comboBox_check_bit.TabIndex = 115;
			// 
			// label_data_bit
			// 
			label_data_bit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			label_data_bit.AutoSize = true;
			label_data_bit.BackColor = Color.Transparent;
			label_data_bit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label_data_bit.Location = new System.Drawing.Point(159, 145);
			label_data_bit.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			label_data_bit.Name = "label_data_bit";
			label_data_bit.Size = new System.Drawing.Size(47, 50);
			label_data_bit.TabIndex = 115;
			label_data_bit.Text = "数据位:";
			// 
			// comboBox_data_bit
			// 
			comboBox_data_bit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			comboBox_data_bit.FormattingEnabled = true;
			comboBox_data_bit.Location = new System.Drawing.Point(206, 141);
			comboBox_data_bit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			comboBox_data_bit.Name = "comboBox_data_bit";
			comboBox_data_bit.Size = new System.Drawing.Size(140, 25);
			comboBox_data_bit.TabIndex = 117;
			// 
			// label_stop_bit
			// 
			label_stop_bit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			label_stop_bit.AutoSize = true;
			label_stop_bit.BackColor = Color.Transparent;
			label_stop_bit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			label_stop_bit.Location = new System.Drawing.Point(346, 145);
			label_stop_bit.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
			label_stop_bit.Name = "label_stop_bit";
			label_stop_bit.Size = new System.Drawing.Size(47, 50);
			label_stop_bit.TabIndex = 118;
			label_stop_bit.Text = "停止位:";
			// 
			// uiSymbolButton_show_com
			// 
			uiSymbolButton_show_com.Cursor = System.Windows.Forms.Cursors.Hand;
			uiSymbolButton_show_com.FillColor = Color.Transparent;
			uiSymbolButton_show_com.FillColor2 = Color.Transparent;
			uiSymbolButton_show_com.FillDisableColor = Color.FromArgb(240, 240, 240);
			uiSymbolButton_show_com.FillHoverColor = Color.FromArgb(245, 247, 250);
			uiSymbolButton_show_com.FillPressColor = Color.FromArgb(233, 238, 243);
			uiSymbolButton_show_com.FillSelectedColor = Color.FromArgb(233, 238, 243);
			uiSymbolButton_show_com.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			uiSymbolButton_show_com.ForeColor = Color.Black;
			uiSymbolButton_show_com.ForeHoverColor = Color.Black;
			uiSymbolButton_show_com.ForePressColor = Color.Black;
			uiSymbolButton_show_com.ForeSelectedColor = Color.Black;
			uiSymbolButton_show_com.ImageAlign = ContentAlignment.MiddleLeft;
			uiSymbolButton_show_com.Location = new System.Drawing.Point(538, 140);
			uiSymbolButton_show_com.MinimumSize = new System.Drawing.Size(1, 1);
			uiSymbolButton_show_com.Name = "uiSymbolButton_show_com";
			uiSymbolButton_show_com.Radius = 10;
			uiSymbolButton_show_com.RectSize = 2;
			uiSymbolButton_show_com.Size = new System.Drawing.Size(100, 28);
			uiSymbolButton_show_com.Symbol = 61462;
			uiSymbolButton_show_com.SymbolColor = Color.FromArgb(18, 150, 219);
			uiSymbolButton_show_com.SymbolDisableColor = Color.FromArgb(160, 185, 200);
			uiSymbolButton_show_com.SymbolHoverColor = Color.FromArgb(36, 165, 235);
			uiSymbolButton_show_com.SymbolOffset = new System.Drawing.Point(5, 0);
			uiSymbolButton_show_com.SymbolPressColor = Color.FromArgb(12, 130, 195);
			uiSymbolButton_show_com.SymbolSelectedColor = Color.FromArgb(12, 130, 195);
			uiSymbolButton_show_com.SymbolSize = 28;
			uiSymbolButton_show_com.TabIndex = 121;
			uiSymbolButton_show_com.Text = "显示串口";
			uiSymbolButton_show_com.TextAlign = ContentAlignment.MiddleRight;
			uiSymbolButton_show_com.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			uiSymbolButton_show_com.Click += uiSymbolButton_show_com_Click;
			// 
			// uiSymbolButton_connect
			// 
			uiSymbolButton_connect.Cursor = System.Windows.Forms.Cursors.Hand;
			uiSymbolButton_connect.FillColor = Color.Transparent;
			uiSymbolButton_connect.FillColor2 = Color.Transparent;
			uiSymbolButton_connect.FillDisableColor = Color.FromArgb(240, 240, 240);
			uiSymbolButton_connect.FillHoverColor = Color.FromArgb(245, 247, 250);
			uiSymbolButton_connect.FillPressColor = Color.FromArgb(233, 238, 243);
			uiSymbolButton_connect.FillSelectedColor = Color.FromArgb(233, 238, 243);
			uiSymbolButton_connect.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			uiSymbolButton_connect.ForeColor = Color.Black;
			uiSymbolButton_connect.ForeHoverColor = Color.Black;
			uiSymbolButton_connect.ForePressColor = Color.Black;
			uiSymbolButton_connect.ForeSelectedColor = Color.Black;
			uiSymbolButton_connect.ImageAlign = ContentAlignment.MiddleLeft;
			uiSymbolButton_connect.Location = new System.Drawing.Point(538, 82);
			uiSymbolButton_connect.MinimumSize = new System.Drawing.Size(1, 1);
			uiSymbolButton_connect.Name = "uiSymbolButton_connect";
			uiSymbolButton_connect.Radius = 9;
			uiSymbolButton_connect.RectSize = 2;
			uiSymbolButton_connect.Size = new System.Drawing.Size(100, 26);
			uiSymbolButton_connect.Symbol = 57387;
			uiSymbolButton_connect.SymbolColor = Color.FromArgb(18, 150, 219);
			uiSymbolButton_connect.SymbolDisableColor = Color.FromArgb(160, 185, 200);
			uiSymbolButton_connect.SymbolHoverColor = Color.FromArgb(36, 165, 235);
			uiSymbolButton_connect.SymbolOffset = new System.Drawing.Point(0, 3);
			uiSymbolButton_connect.SymbolPressColor = Color.FromArgb(12, 130, 195);
			uiSymbolButton_connect.SymbolSelectedColor = Color.FromArgb(12, 130, 195);
			uiSymbolButton_connect.SymbolSize = 36;
			uiSymbolButton_connect.TabIndex = 122;
			uiSymbolButton_connect.Text = "连接";
			uiSymbolButton_connect.TextAlign = ContentAlignment.MiddleRight;
			uiSymbolButton_connect.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			uiSymbolButton_connect.Click += uiSymbolButton_connect_Click;
			// 
			// uiSymbolButton_refresh
			// 
			uiSymbolButton_refresh.Cursor = System.Windows.Forms.Cursors.Hand;
			uiSymbolButton_refresh.FillColor = Color.Transparent;
			uiSymbolButton_refresh.FillColor2 = Color.Transparent;
			uiSymbolButton_refresh.FillDisableColor = Color.FromArgb(240, 240, 240);
			uiSymbolButton_refresh.FillHoverColor = Color.FromArgb(245, 247, 250);
			uiSymbolButton_refresh.FillPressColor = Color.FromArgb(233, 238, 243);
			uiSymbolButton_refresh.FillSelectedColor = Color.FromArgb(233, 238, 243);
			uiSymbolButton_refresh.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			uiSymbolButton_refresh.ForeColor = Color.Black;
			uiSymbolButton_refresh.ForeHoverColor = Color.Black;
			uiSymbolButton_refresh.ForePressColor = Color.Black;
			uiSymbolButton_refresh.ForeSelectedColor = Color.Black;
			uiSymbolButton_refresh.ImageAlign = ContentAlignment.MiddleLeft;
			uiSymbolButton_refresh.Location = new System.Drawing.Point(538, 24);
			uiSymbolButton_refresh.MinimumSize = new System.Drawing.Size(1, 1);
			uiSymbolButton_refresh.Name = "uiSymbolButton_refresh";
			uiSymbolButton_refresh.Radius = 9;
			uiSymbolButton_refresh.RectSize = 2;
			uiSymbolButton_refresh.Size = new System.Drawing.Size(100, 26);
			uiSymbolButton_refresh.Symbol = 57386;
			uiSymbolButton_refresh.SymbolColor = Color.FromArgb(18, 150, 219);
			uiSymbolButton_refresh.SymbolDisableColor = Color.FromArgb(160, 185, 200);
			uiSymbolButton_refresh.SymbolHoverColor = Color.FromArgb(36, 165, 235);
			uiSymbolButton_refresh.SymbolOffset = new System.Drawing.Point(3, 3);
			uiSymbolButton_refresh.SymbolPressColor = Color.FromArgb(12, 130, 195);
			uiSymbolButton_refresh.SymbolSelectedColor = Color.FromArgb(12, 130, 195);
			uiSymbolButton_refresh.SymbolSize = 30;
			uiSymbolButton_refresh.TabIndex = 123;
			uiSymbolButton_refresh.Text = "刷新";
			uiSymbolButton_refresh.TextAlign = ContentAlignment.MiddleRight;
			uiSymbolButton_refresh.TipsFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			uiSymbolButton_refresh.Click += uiSymbolButton_refresh_Click;
			// 
			// comboBox_stop_bit
			// 
			comboBox_stop_bit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			comboBox_stop_bit.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			comboBox_stop_bit.FormattingEnabled = true;
			comboBox_stop_bit.Location = new System.Drawing.Point(393, 141);
			comboBox_stop_bit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			comboBox_stop_bit.Name = "comboBox_stop_bit";
			comboBox_stop_bit.Size = new System.Drawing.Size(142, 25);
			comboBox_stop_bit.TabIndex = 119;
			// 
			// flowLayoutPanel1
			// 
			flowLayoutPanel1.Controls.Add(label_warn);
			flowLayoutPanel1.Controls.Add(label_warn_info);
			flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			flowLayoutPanel1.Location = new System.Drawing.Point(0, 419);
			flowLayoutPanel1.Name = "flowLayoutPanel1";
			flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			flowLayoutPanel1.Size = new System.Drawing.Size(800, 31);
			flowLayoutPanel1.TabIndex = 37;
			// 
			// label_warn
			// 
			label_warn.AutoSize = true;
			label_warn.Font = new System.Drawing.Font("微软雅黑", 12F);
			label_warn.ForeColor = Color.Red;
			label_warn.Location = new System.Drawing.Point(4, 2);
			label_warn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label_warn.Name = "label_warn";
			label_warn.Size = new System.Drawing.Size(46, 21);
			label_warn.TabIndex = 27;
			label_warn.Text = "提醒:";
			// 
			// label_warn_info
			// 
			label_warn_info.AutoSize = true;
			label_warn_info.Font = new System.Drawing.Font("微软雅黑", 12F);
			label_warn_info.Location = new System.Drawing.Point(58, 2);
			label_warn_info.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			label_warn_info.Name = "label_warn_info";
			label_warn_info.Size = new System.Drawing.Size(424, 21);
			label_warn_info.TabIndex = 28;
			label_warn_info.Text = "变更串口设置后，请点击\"确认通信\"按钮，保存当前设置。";
			// 
			// FormComNew
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(800, 450);
			Controls.Add(flowLayoutPanel1);
			Controls.Add(tableLayoutPanel1);
			Name = "FormComNew";
			Text = "FormComNew";
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			flowLayoutPanel1.ResumeLayout(false);
			flowLayoutPanel1.PerformLayout();
			ResumeLayout(false);
		}
		#endregion
		#endregion
	}
}
