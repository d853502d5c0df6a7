using System;
using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2.C_DRAVEVIO
{
    /// <summary>
    /// 出厂测试页（DRAVEVIO 未开启密码保护时显示在控制面板）：填写订单号和产品编号，开始测试让设备正转运行，
    /// 结束测试停机并读出输出电流（D0.04），由 Func_Base_DRAVEVIO 导出测试记录
    /// </summary>
    public class Form_DRAVEVIO_test : BaseForm
    {
        private TextBox textBox_bill_number;
        private TextBox textBox_production_number;
        private Label label_current;
        private Button button_start;
        private Button button_finish;
        private readonly Func_Base_DRAVEVIO func_base_dravevio = new Func_Base_DRAVEVIO();
        private BaseLanguage bsl;

        public Form_DRAVEVIO_test()
        {
            bsl = bc.SystemLanguageObject;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Controls.Add(new Label { Text = bsl.GetProperty("order_number"), Location = new Point(20, 23), Size = new Size(120, 24) });
            textBox_bill_number = new TextBox { Location = new Point(150, 20), Size = new Size(200, 26) };
            Controls.Add(new Label { Text = bsl.GetProperty("product_number"), Location = new Point(20, 58), Size = new Size(120, 24) });
            textBox_production_number = new TextBox { Location = new Point(150, 55), Size = new Size(200, 26) };
            Controls.Add(new Label { Text = bsl.GetProperty("current_e"), Location = new Point(20, 93), Size = new Size(120, 24) });
            label_current = new Label { Location = new Point(150, 93), Size = new Size(200, 24) };
            button_start = new Button { Text = bsl.GetProperty("start_test"), Location = new Point(150, 130), Size = new Size(95, 30) };
            button_finish = new Button { Text = bsl.GetProperty("finish_test"), Location = new Point(255, 130), Size = new Size(95, 30) };
            button_start.Click += button_start_Click;
            button_finish.Click += button_finish_Click;
            Controls.AddRange(new Control[] { textBox_bill_number, textBox_production_number, label_current, button_start, button_finish });
            ClientSize = new Size(380, 180);
            Name = "Form_DRAVEVIO_test";
            ResumeLayout(false);
        }

        private void button_start_Click(object sender, EventArgs e)
        {
            func_base_dravevio.CheckPasswordProtected();
            cf.form_communication.OperateDeviceStartAndStop("1", button_start.Text);
        }

        private void button_finish_Click(object sender, EventArgs e)
        {
            cf.form_communication.OperateDeviceStartAndStop("6", button_finish.Text);
            MyProject mp = cf.MyProject;
            label_current.Text = "";
            if (mp != null && cf.dict_func_node_object.ContainsKey(mp.DeviceType) && cf.dict_func_node_object[mp.DeviceType].ContainsKey("D0.04"))
            {
                var fc = cf.dict_func_node_object[mp.DeviceType]["D0.04"];
                label_current.Text = cf.funcBase.CalculateDot(long.Parse(cf.funcBase.GetDeviceAddressValue(mp, fc.address)), fc.dot_position);
            }
            string file_name = textBox_bill_number.Text + " " + textBox_production_number.Text + " " + cf.funcBase.getNowTime();
            func_base_dravevio.ShowSaveFileDialog(bsl.GetProperty("file_dialog_title_1"), "csv", bsl.GetProperty("file_dialog_info_1"), file_name,
                textBox_bill_number.Text, textBox_production_number.Text, label_current.Text);
        }
    }
}
