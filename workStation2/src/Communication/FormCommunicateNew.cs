/*
 * Lets the user choose the communication type for the current project and hosts that type's
 * settings form in the lower panel. Choosing an item in the combo box writes the type to
 * cf.MyProject.ConnType and swaps the panel's content. RefreshUi runs the other way: it pushes the
 * project's device type, link type and open state back into this form and into the COM and
 * Modbus_TCP settings forms. Send_msg starts polling through cf.CommManager only for CAN.
 */
using Sunny.UI;
using System;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.CommonMethod;

namespace workStation2.Communication
{
    public partial class FormCommunicateNew : BaseForm
    {
        BaseForm base_form_comm;


        /// <summary>
        /// 构造函数
        /// </summary>
        public FormCommunicateNew()
        {
            // InitializeComponent must run before IniUI, because IniUI writes label texts and
            // combo items into controls it creates.
            InitializeComponent();

            IniUI();
        }

        //Ini
        #region Ini
        private void IniUI()
        {
            SettingLanguage();
            IniCommunicate();
        }

        /// <summary>
        /// The language texts replace the designer's default label and button texts. The
        /// communication-type label gets a colon appended.
        /// </summary>
        private void SettingLanguage()
        {
            Language.BaseLanguage bsl = bc.SystemLanguageObject;
            label_device_type.Text = bsl.GetProperty("label_show1");
            label_comm_type.Text = bsl.GetProperty("communicate_type") + ":";
            uiSymbolButton_confirm_config.Text = bsl.GetProperty("confirm_communicate");
        }

        private void IniCommunicate()
        {
            // Clearing first keeps repeated calls from duplicating items. The leading empty string
            // is a real item; selecting it shows a blank form.
            uiComboBox_comm_type.Items.Clear();
            // CAN is offered only when cf.DeviceGroup equals bc.device_agv, so for other groups a
            // stored ConnType of "CAN" is not in Items and RefreshUi will not select it.
            if (cf.DeviceGroup == bc.device_agv)
                uiComboBox_comm_type.Items.AddRange(new object[] { "", "COM", "BlueTooth", "Modbus_TCP", "CAN" });
            else
                uiComboBox_comm_type.Items.AddRange(new object[] { "", "COM", "BlueTooth", "Modbus_TCP" });
        }

        /// <summary>
        /// Shows the current project's device type, link type and connection state; the tree's
        /// connect/disconnect and the control panel button call it.
        /// </summary>
        public void RefreshUi()
        {
            MyProject mp = cf.MyProject;
            if (mp == null) return;
            label_dev_type.Text = mp.DeviceType;
            // Selecting the project's link type shows its settings panel, as a user's choice does.
            if (mp.ConnType != null && uiComboBox_comm_type.Text != mp.ConnType && uiComboBox_comm_type.Items.Contains(mp.ConnType))
                uiComboBox_comm_type.SelectedItem = mp.ConnType;
            // The null-conditional calls skip settings forms that have not been opened yet.
            cf.formComNew?.UpdateConnectionUI(mp.IsOpen);
            cf.form_modbus_tcp?.UpdateConnectionUI(mp.IsOpen);
        }

        /// <summary>
        /// 轮询其它通讯方式（COM、Modbus_TCP、BlueTooth 由 MainForm 交给 CommunicationManager，这里直接返回）。
        /// CAN：CommunicationManager 的循环在 mp.IsOpen 期间经 FuncCANNew.SendAndReceive 发送队列里的命令
        /// （前两字节是帧 ID）；回复由 FuncCAN 的接收线程交给 ParseCAN 写入设备值。
        /// </summary>
        public void Send_msg(MyProject mp)
        {
            // Every other ConnType falls through and does nothing here.
            if (mp.ConnType == bc.ConnCan)
            {
                mp.CommunicationChannel = cf.func_can_new;
                cf.CommManager.Start(mp);
            }
        }
        #endregion

        private void uiComboBox_comm_type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedItem from RefreshUi also fires this handler, which writes the same
            // value back to the project.
            if (cf.MyProject != null) cf.MyProject.ConnType = uiComboBox_comm_type.Text;


            // The branches compare Text with the exact strings added in IniCommunicate. Each
            // settings form is created on first use and then reused from cf, so its entered values
            // persist between selections.
            if (uiComboBox_comm_type.Text == "COM")
            {
                if (cf.formComNew == null) cf.formComNew = new Modbus485.FormComNew();

                cf.funcBase.Panel_show(uiPanel_show_comm_type, cf.formComNew, true);
            }
            else if (uiComboBox_comm_type.Text == "BlueTooth")
            {
                if (cf.funcBlueTooth == null) cf.funcBlueTooth = new FuncBlueTooth();
                // IniMain runs on every BlueTooth selection, not only when the object is created.
                // The panel shows an empty BaseForm for this type.
                cf.funcBlueTooth.IniMain();

                cf.funcBase.Panel_show(uiPanel_show_comm_type, new BaseForm(), true);
            }
            else if (uiComboBox_comm_type.Text == "CAN")
            {
                // The read period stays at 10 after switching to another type, since no other
                // branch sets it.
                bc.SerialPortReadPeriod = 10;
                if (cf.form_main_can == null) cf.form_main_can = new CAN.FormMainCAN();

                cf.funcBase.Panel_show(uiPanel_show_comm_type, cf.form_main_can, true);
            }
            else if (uiComboBox_comm_type.Text == "Modbus_TCP")
            {
                if (cf.form_modbus_tcp == null) cf.form_modbus_tcp = new FormModbusTcp();

                cf.funcBase.Panel_show(uiPanel_show_comm_type, cf.form_modbus_tcp, true);
            }
            else
            {
                // The empty item, or any unmatched text, shows a blank BaseForm.
                cf.funcBase.Panel_show(uiPanel_show_comm_type, new BaseForm(), true);
            }

        }
    }
}
