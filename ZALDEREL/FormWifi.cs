/*
 * Dialog that collects a WiFi SSID and password and, when confirmed, builds a command object of
 * the form {"C":"SETWIFI","D":{"SSID":…,"PWD":…}} in the public wifi_cmd field before closing with
 * OK.
 */
using System;
using System.Windows.Forms;
using workStation2.Language;
using FormBase = workStation2.BaseForm;
using Newtonsoft.Json.Linq;
using System.Text.Json;


namespace ZALDEREL
{
	public partial class FormWifi : FormBase
	{
		English la;

		public JObject wifi_cmd;

		public FormWifi()
		{
			InitializeComponent();
			SettingLanguage();

			this.Text = "WiFi configuration";
		}

		private void SettingLanguage()
		{
			la = new English();

			button_ok.Text = la.button_ok;
			button_cancel.Text = la.button_cancel;

		}

		private void button_ok_Click(object sender, EventArgs e)
		{
			string ssid = textBox_wifi_id.Text;
			string pwd = textBox_wifi_pwd.Text;
			// If either box is empty, wifi_cmd keeps its earlier value (null on a new form), yet
			// the dialog still closes with OK.
			if (!string.IsNullOrEmpty(ssid) && !string.IsNullOrEmpty(pwd))
			{
				JObject wifi_info = new JObject();
				wifi_info["SSID"] = ssid;
				wifi_info["PWD"] = pwd;

				JObject message = new JObject();
				message["C"] = "SETWIFI";
				message["D"] = wifi_info;
				wifi_cmd = message;
			}

			DialogResult = DialogResult.OK;
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
	}
}
