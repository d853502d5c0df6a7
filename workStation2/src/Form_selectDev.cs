/*
 * A modal dialog for choosing a device type and a version for it. The constructor fills the type
 * list from CommonField.cf.dict_device_group for the current DeviceGroup. SelectCurrent then picks
 * the project's saved type, or the first one. Each type change refills the version list from
 * dict_list_device_version and reselects the project's saved version when that list contains it.
 * OK copies both boxes' Text into the public fields, and the closing handler refuses to close
 * while no type item is selected.
 */
using Sunny.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using workStation2.CommonMethod;
using workStation2.Language;

namespace workStation2
{
    public class Form_selectDev : BaseForm
    {
        /// <summary>
        /// Language object that every text lookup goes through. SettingLanguage sets it before
        /// IniSetting and the event handlers read it, which is why the constructor calls
        /// SettingLanguage first.
        /// </summary>
        private BaseLanguage bsl;
        /// <summary>
        /// This field and the next hold the result that callers read after the dialog closes. With
        /// no project loaded, OK skips its checks, so either field can be empty.
        /// </summary>
        public String choose_device_type;
        public String choose_device_version;
        private Label label1;
        private ComboBox comboBox_device_type;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label_version;
        public UIButton uiButton_ok;
        public UIButton uiButton_cancel;
        private ComboBox comboBox_version;
        private IContainer components = null;
        public Form_selectDev()
        {
            // This must come first, because every setup call below touches controls it creates.
            InitializeComponent();
            //根据系统设置应用主题
            ThemeManager.ApplyTheme(this);
            //设置语言
            SettingLanguage();
            //设备类型选择值初始化
            ComboBox1_setting();
            //窗口问题设置
            IniSetting();

            // SelectCurrent runs last because it needs the device type items and bsl to be set up
            // first. Selecting a type raises SelectedIndexChanged, which fills the version list.
            ActiveControl = label1;
            //数值初始化显示
            SelectCurrent();
        }
        //窗口问题设置
        private void IniSetting()
        {
            //窗口标题
            Text = bsl.GetProperty("choose_device_type");
            //窗口起始位置在屏幕中间
            StartPosition = FormStartPosition.CenterScreen;
            //关闭窗口事件
            FormClosing += SelectDev_FormClosing;
            //设置透明背景色的label
            CommonField.cf.funcBase.SetLabelsTransparency(this, Color.Transparent);
            //设置button按钮背久色透明
            CommonField.cf.funcBase.SetButtonsTransparency(this);
            //窗口设置至前置
            BringToFront();
            // This keeps the dialog above other windows.
            TopMost = true;
        }
        //设备类型选择值初始化
        private void ComboBox1_setting()
        {
            // Clearing first keeps the list from gaining duplicates if this method is called
            // again.
            comboBox_device_type.Items.Clear();
            // The indexer throws if DeviceGroup is not a key of dict_device_group.
            comboBox_device_type.Items.AddRange(CommonField.cf.dict_device_group[CommonField.cf.DeviceGroup].ToArray());
        }
        /// <summary>
        /// Hooked up in IniSetting, not in the designer code.
        /// </summary>
        private void SelectDev_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close path, including Cancel and the title-bar close, comes through here.
            // Closing is cancelled after the message whether it returns OK or Cancel, so the
            // dialog stays open until a device type is selected.
            if (comboBox_device_type.SelectedItem == null)
            {
                DialogResult result = CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("please_choose_one_device") + ".");//请选择一项设备

                // Both branches cancel the close. Any other result from ShowMessageBox leaves
                // e.Cancel false, so the form closes.
                if (result == DialogResult.OK)
                {
                    e.Cancel = true;
                }
                else if (result == DialogResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
        }
        //通过设置好的初始值选择ComboBox中的值
        public void SelectCurrent()
        {
            MyProject proj = CommonField.cf.MyProject;
            // found stays false when there is no project, its DeviceType is null, or no item
            // matches. In each of these cases the first type is selected.
            bool found = false;

            if (proj != null)
            {
                for (int i = 0; i < comboBox_device_type.Items.Count; i++)
                {
                    // Items are matched by exact, case-sensitive equality of their ToString text
                    // against the saved type.
                    if (proj.DeviceType != null && comboBox_device_type.Items[i].ToString() == proj.DeviceType)
                    {
                        CommonField.cf.funcBase.ComboBoxSelect(comboBox_device_type, i);
                        found = true;
                        break;
                    }

                }
            }

            if (!found)
            {
                // Selecting this fallback type also raises SelectedIndexChanged, so the version
                // list is filled here too.
                CommonField.cf.funcBase.ComboBoxSelect(comboBox_device_type, 0);
            }

        }
        #region 设置语言
        /// <summary>
        /// 设置语言
        /// </summary>
        private void SettingLanguage()
        {
            // Every other control text in the form is rewritten from this object, so the
            // designer's Chinese defaults only show if a key lookup returns them.
            bsl = CommonField.bc.SystemLanguageObject;
            uiButton_ok.Text = bsl.GetProperty("button_ok");
            uiButton_cancel.Text = bsl.GetProperty("button_cancel");
            label1.Text = bsl.GetProperty("choose_device_type");
            label_version.Text = bsl.GetProperty("version_number");
        }
        #endregion
        //选择值变化事件
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            //找出设备类型对应的版本号
            MyProject proj = CommonField.cf.MyProject;
            // This local hides the public field of the same name. The field is assigned only when
            // OK is clicked.
            String choose_device_type = comboBox_device_type.Text;
            // This is read before the version list is refilled, so it holds the version text shown
            // for the previous type.
            String choose_version = comboBox_version.Text;
            // When the new type has no version entry, the version items are not cleared, so the
            // previous type's versions stay in the box.
            if (CommonField.cf.dict_list_device_version.ContainsKey(choose_device_type))
            {
                comboBox_version.Items.Clear();
                // Replacing the items here lets the loop below match the saved version against the
                // new list only.
                comboBox_version.Items.AddRange(CommonField.cf.dict_list_device_version[choose_device_type].ToArray());
                //判断是否等于原先proj保存值，如果保存过，需要进行更改
                for (int i = 0; i < comboBox_version.Items.Count; i++)
                {
                    // The saved version is selected only if it appears in the new type's list.
                    if (proj != null && proj.Version != null && comboBox_version.Items[i].ToString() == proj.Version)
                    {
                        CommonField.cf.funcBase.ComboBoxSelect(comboBox_version, i);
                        break;

                    }
                }
            }
            // The first version is picked only when the version box was empty before this change
            // and no saved version matched.
            if (String.IsNullOrEmpty(choose_version) && comboBox_version.Items.Count > 0 && comboBox_version.SelectedIndex < 0)
            {
                // For example, on first open the version box is empty; if the project's saved
                // version is "V2" and the new list lacks it, index 0 is chosen. Once the user has
                // seen any version text, later type changes leave the selection empty when nothing
                // matches.
                CommonField.cf.funcBase.ComboBoxSelect(comboBox_version, 0);
            }


        }
        #region 确定取消事件
        /// <summary>
        /// 确定取消事件
        /// </summary>
        private void uiButton_ok_Click(object sender, EventArgs e)
        {
            // The public fields are set before validation, so a rejected OK still leaves them
            // holding the attempted values. Text is kept, not SelectedItem, so text typed into
            // the box is kept as well. The caller decides where the choice goes: a new project,
            // or the current one (FuncBase.SelectDevice).
            choose_device_type = comboBox_device_type.Text;
            choose_device_version = comboBox_version.Text;
            MyProject proj = CommonField.cf.MyProject;
            // Without a project, OK closes with no checks.
            if (proj != null)
            {
                // For example, a type with an empty version shows warning 54 and keeps the dialog
                // open. An empty type shows warning 53 instead.
                if (!String.IsNullOrEmpty(choose_device_type))
                {
                    if (String.IsNullOrEmpty(choose_device_version))
                    {
                        CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_54"));//请选中设备类型所对应的版本号
                        return;
                    }
                }
                else
                {
                    CommonField.cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_warn"), bsl.GetProperty("messageBox_info_53"));//请先选择一个设备类型
                    return;
                }
            }

            // Close still runs SelectDev_FormClosing, which can keep the dialog open.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void uiButton_cancel_Click(object sender, EventArgs e)
        {
            // The closing handler still runs after this, so Cancel with no type selected shows the
            // prompt and the dialog stays open.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        /// <summary>
        /// components is never assigned in InitializeComponent, so only the base disposal does work
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tableLayoutPanel1 fills the form with three rows. The middle row holds a two-by-two grid
        /// of labels and combo boxes, and the last row holds the OK and Cancel buttons. Equal
        /// MinimumSize and MaximumSize fix the window at 354 by 219.
        /// </summary>
        private void InitializeComponent()
        {
            comboBox_device_type = new ComboBox();
            label1 = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            tableLayoutPanel2 = new TableLayoutPanel();
            label_version = new Label();
            comboBox_version = new ComboBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            uiButton_cancel = new UIButton();
            uiButton_ok = new UIButton();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // comboBox_device_type
            comboBox_device_type.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            comboBox_device_type.FormattingEnabled = true;
            comboBox_device_type.IntegralHeight = false;
            comboBox_device_type.Location = new Point(169, 30);
            comboBox_device_type.Margin = new Padding(3, 30, 30, 3);
            comboBox_device_type.MaxDropDownItems = 12;
            comboBox_device_type.Name = "comboBox_device_type";
            comboBox_device_type.Size = new Size(133, 25);
            comboBox_device_type.TabIndex = 1;
            comboBox_device_type.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            // label1
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label1.Location = new Point(53, 33);
            label1.Margin = new Padding(3, 33, 30, 0);
            label1.Name = "label1";
            label1.Size = new Size(83, 17);
            label1.TabIndex = 0;
            label1.Text = "选择设备类型:";
            // tableLayoutPanel1
            tableLayoutPanel1.BackColor = Color.FromArgb(218, 240, 251);
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
            tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 0, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(338, 180);
            tableLayoutPanel1.TabIndex = 4;
            // tableLayoutPanel2
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(comboBox_device_type, 1, 0);
            tableLayoutPanel2.Controls.Add(label1, 0, 0);
            tableLayoutPanel2.Controls.Add(label_version, 0, 1);
            tableLayoutPanel2.Controls.Add(comboBox_version, 1, 1);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(3, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(332, 131);
            tableLayoutPanel2.TabIndex = 9;
            // label_version
            label_version.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label_version.AutoSize = true;
            label_version.Location = new Point(89, 64);
            label_version.Margin = new Padding(3, 6, 30, 0);
            label_version.Name = "label_version";
            label_version.Size = new Size(47, 17);
            label_version.TabIndex = 3;
            label_version.Text = "版本号:";
            // comboBox_version
            comboBox_version.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            comboBox_version.FormattingEnabled = true;
            comboBox_version.IntegralHeight = false;
            comboBox_version.Location = new Point(169, 61);
            comboBox_version.Margin = new Padding(3, 3, 30, 3);
            comboBox_version.MaxDropDownItems = 12;
            comboBox_version.Name = "comboBox_version";
            comboBox_version.Size = new Size(133, 25);
            comboBox_version.TabIndex = 5;
            // tableLayoutPanel3
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.Controls.Add(uiButton_cancel, 1, 0);
            tableLayoutPanel3.Controls.Add(uiButton_ok, 0, 0);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(3, 140);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 1;
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel3.Size = new Size(332, 37);
            tableLayoutPanel3.TabIndex = 10;
            // uiButton_cancel
            uiButton_cancel.Cursor = Cursors.Hand;
            uiButton_cancel.FillColor = Color.White;
            uiButton_cancel.FillDisableColor = Color.FromArgb(240, 240, 240);
            uiButton_cancel.FillHoverColor = Color.FromArgb(245, 247, 250);
            uiButton_cancel.FillPressColor = Color.FromArgb(233, 238, 243);
            uiButton_cancel.FillSelectedColor = Color.FromArgb(233, 238, 243);
            uiButton_cancel.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiButton_cancel.ForeColor = Color.Black;
            uiButton_cancel.ForeHoverColor = Color.Black;
            uiButton_cancel.ForePressColor = Color.Black;
            uiButton_cancel.ForeSelectedColor = Color.Black;
            uiButton_cancel.Location = new Point(196, 3);
            uiButton_cancel.Margin = new Padding(30, 3, 3, 3);
            uiButton_cancel.MinimumSize = new Size(1, 1);
            uiButton_cancel.Name = "uiButton_cancel";
            uiButton_cancel.Radius = 10;
            uiButton_cancel.RectSize = 2;
            uiButton_cancel.Size = new Size(86, 31);
            uiButton_cancel.TabIndex = 42;
            uiButton_cancel.Text = "取消";
            uiButton_cancel.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiButton_cancel.Click += uiButton_cancel_Click;
            // uiButton_ok
            uiButton_ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            uiButton_ok.Cursor = Cursors.Hand;
            uiButton_ok.FillColor = Color.White;
            uiButton_ok.FillDisableColor = Color.FromArgb(240, 240, 240);
            uiButton_ok.FillHoverColor = Color.FromArgb(245, 247, 250);
            uiButton_ok.FillPressColor = Color.FromArgb(233, 238, 243);
            uiButton_ok.FillSelectedColor = Color.FromArgb(233, 238, 243);
            uiButton_ok.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiButton_ok.ForeColor = Color.Black;
            uiButton_ok.ForeHoverColor = Color.Black;
            uiButton_ok.ForePressColor = Color.Black;
            uiButton_ok.ForeSelectedColor = Color.Black;
            uiButton_ok.Location = new Point(50, 3);
            uiButton_ok.Margin = new Padding(3, 3, 30, 3);
            uiButton_ok.MinimumSize = new Size(1, 1);
            uiButton_ok.Name = "uiButton_ok";
            uiButton_ok.Radius = 10;
            uiButton_ok.RectSize = 2;
            uiButton_ok.Size = new Size(86, 31);
            uiButton_ok.TabIndex = 41;
            uiButton_ok.Text = "确定";
            uiButton_ok.TipsFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiButton_ok.Click += uiButton_ok_Click;
            // Form_selectDev
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackgroundImage = Properties.Resources._14ZP;
            ClientSize = new Size(338, 180);
            Controls.Add(tableLayoutPanel1);
            Margin = new Padding(5, 6, 5, 6);
            MaximumSize = new Size(354, 219);
            MinimumSize = new Size(354, 219);
            Name = "Form_selectDev";
            Text = "SelectDev_form";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
