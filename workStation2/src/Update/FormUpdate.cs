/*
 * Lets the user pick a firmware file and an axis number, then sends the file to the device over
 * the current project's serial port through UpdateYmodemNew, showing progress and messages in this
 * window. The constructor builds the layout and then fills in the language texts. On start, the
 * click handler checks the path and sets up the update object. It then reads the file, decrypting
 * it unless debug is ticked, stops the project's polling, sets the port to 9600 and awaits
 * Update(). Any failure is logged and shown in the info box, and the start button is always
 * enabled again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Language;
using workStation2.Update;

namespace workStation2
{
    /// <summary>
    /// 烧录升级窗体：选择固件文件，通过当前项目的串口用 UpdateYmodemNew 发送（Bootloader 命令 + YMODEM）。
    /// UpdateYmodem/UpdateYmodemNew write their progress to uiProcessBar_update (through
    /// SetProgressBar) and their messages to richTextBox_info, and read checkBox_debug (send the
    /// file as it is, without decryption) and checkBox_high_speed.
    /// </summary>
    public class FormUpdate : BaseForm
    {
        public CheckBox checkBox_debug;
        public CheckBox checkBox_high_speed;
        public RichTextBox richTextBox_info;
        public ProgressBar uiProcessBar_update;

        private BaseLanguage bsl;
        private TableLayoutPanel tableLayoutPanel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label_file_position;
        private TextBox textBox_file_path;
        private Button button_choose_file;
        private Label label_axis;
        private NumericUpDown numericUpDown_axis;
        private Button button_update;

        public FormUpdate()
        {
            // SettingLanguage writes into the controls made by InitializeComponent, so it has to
            // run second.
            InitializeComponent();
            SettingLanguage();
        }

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            flowLayoutPanel1 = new FlowLayoutPanel();
            label_file_position = new Label();
            textBox_file_path = new TextBox();
            button_choose_file = new Button();
            label_axis = new Label();
            numericUpDown_axis = new NumericUpDown();
            checkBox_debug = new CheckBox();
            checkBox_high_speed = new CheckBox();
            button_update = new Button();
            uiProcessBar_update = new ProgressBar();
            richTextBox_info = new RichTextBox();
            SuspendLayout();

            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Padding = new Padding(10);
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            // 第 0 行：文件位置
            label_file_position.Name = "label_file_position";
            label_file_position.AutoSize = true;
            label_file_position.Anchor = AnchorStyles.Left;
            textBox_file_path.Name = "textBox_file_path";
            textBox_file_path.Dock = DockStyle.Fill;
            button_choose_file.Name = "button_choose_file";
            button_choose_file.Dock = DockStyle.Fill;
            button_choose_file.Click += button_choose_file_Click;
            tableLayoutPanel1.Controls.Add(label_file_position, 0, 0);
            tableLayoutPanel1.Controls.Add(textBox_file_path, 1, 0);
            tableLayoutPanel1.Controls.Add(button_choose_file, 2, 0);

            // 第 1 行：轴号、开发者模式、高速模式、开始
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Dock = DockStyle.Fill;
            label_axis.Name = "label_axis";
            label_axis.AutoSize = true;
            label_axis.Margin = new Padding(3, 8, 3, 0);
            numericUpDown_axis.Name = "numericUpDown_axis";
            numericUpDown_axis.Minimum = 0;
            numericUpDown_axis.Maximum = 255;
            numericUpDown_axis.Width = 60;
            checkBox_debug.Name = "checkBox_debug";
            checkBox_debug.AutoSize = true;
            checkBox_debug.Margin = new Padding(12, 6, 3, 0);
            checkBox_high_speed.Name = "checkBox_high_speed";
            checkBox_high_speed.AutoSize = true;
            checkBox_high_speed.Margin = new Padding(12, 6, 3, 0);
            button_update.Name = "button_update";
            button_update.Size = new Size(100, 30);
            button_update.Margin = new Padding(12, 0, 3, 0);
            button_update.Click += button_update_Click;
            flowLayoutPanel1.Controls.Add(label_axis);
            flowLayoutPanel1.Controls.Add(numericUpDown_axis);
            flowLayoutPanel1.Controls.Add(checkBox_debug);
            flowLayoutPanel1.Controls.Add(checkBox_high_speed);
            flowLayoutPanel1.Controls.Add(button_update);
            tableLayoutPanel1.Controls.Add(flowLayoutPanel1, 0, 1);
            tableLayoutPanel1.SetColumnSpan(flowLayoutPanel1, 3);

            // 第 2 行：进度（0-100）
            uiProcessBar_update.Name = "uiProcessBar_update";
            uiProcessBar_update.Dock = DockStyle.Fill;
            uiProcessBar_update.Minimum = 0;
            uiProcessBar_update.Maximum = 100;
            tableLayoutPanel1.Controls.Add(uiProcessBar_update, 0, 2);
            tableLayoutPanel1.SetColumnSpan(uiProcessBar_update, 3);

            // 第 3 行：升级信息
            richTextBox_info.Name = "richTextBox_info";
            richTextBox_info.Dock = DockStyle.Fill;
            richTextBox_info.ReadOnly = true;
            tableLayoutPanel1.Controls.Add(richTextBox_info, 0, 3);
            tableLayoutPanel1.SetColumnSpan(richTextBox_info, 3);

            Name = "FormUpdate";
            ClientSize = new Size(620, 420);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(tableLayoutPanel1);
            ResumeLayout(false);
        }

        private void SettingLanguage()
        {
            bsl = bc.SystemLanguageObject;
            // With no language object the form keeps its empty captions and bsl stays null.
            if (bsl == null) return;
            Text = bsl.GetProperty("button_burn");
            label_file_position.Text = bsl.GetProperty("file_position");
            button_choose_file.Text = bsl.GetProperty("select");
            label_axis.Text = bsl.GetProperty("label_now_axes");
            checkBox_debug.Text = bsl.GetProperty("debug_mode");
            checkBox_high_speed.Text = bsl.GetProperty("high_speed_mode");
            button_update.Text = bsl.GetProperty("start");
        }

        /// <summary>
        /// 设置升级进度（0-100），可从任意线程调用
        /// </summary>
        public void SetProgressBar(int value)
        {
            // Calls from a worker thread go through the synchronous Invoke, so the caller waits
            // until the bar has been set on the UI thread.
            if (InvokeRequired)
            {
                Invoke(new Action(() => { SetProgressBar(value); }));
                return;
            }
            // A ProgressBar throws ArgumentOutOfRangeException for values outside
            // Minimum..Maximum, here 0..100.
            uiProcessBar_update.Value = value;
        }

        private void button_choose_file_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Title = bsl.GetProperty("choose_file");
                // A dialog filter is made of description|pattern pairs, so each of the two
                // language texts must itself be such a pair for the joined filter to be valid.
                openFileDialog.Filter = bsl.GetProperty("select_bpj_file1") + "|" + bsl.GetProperty("select_bin_file1");
                openFileDialog.CheckFileExists = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    textBox_file_path.Text = openFileDialog.FileName;
                }
            }
        }

        /// <summary>
        /// 开始升级：读取（并解密）文件，然后在当前项目的串口上运行 UpdateYmodemNew.Update()。
        /// Any exception on the way (a file that cannot be decrypted, a port that is missing or
        /// fails) ends the run as a failed update in richTextBox_info.
        /// </summary>
        private async void button_update_Click(object sender, EventArgs e)
        {
            string file_path = textBox_file_path.Text;
            // An empty or missing path stops here, before the port or the polling is touched.
            if (string.IsNullOrEmpty(file_path) || !File.Exists(file_path))
            {
                cf.funcBase.ShowMessageBox(bsl.GetProperty("message_title_info"), bsl.GetProperty("not_fund_source_file"));
                return;
            }

            MyProject mp = cf.MyProject;
            UpdateYmodemNew update = new UpdateYmodemNew();
            update.sp = mp.SerialPort;
            // The bootloader commands carry the axis as one hex byte, and the replies are matched
            // against the same text.
            update.axis = ((int)numericUpDown_axis.Value).ToString("X2");
            update.high_speed = checkBox_high_speed.Checked;
            update.file_path = file_path;
            update.file_name = Path.GetFileName(file_path);

            // Disabled across the awaits so a second click cannot start another run on the same
            // port.
            button_update.Enabled = false;
            uiProcessBar_update.Value = 0;
            try
            {
                // Decrypts unless checkBox_debug is ticked.
                update.file_data = update.DecryptFile(file_path);
                // The project's polling reads and writes the same port: it is stopped (its loop
                // ends the exchange under way, then closes the link) and Update() opens the port
                // again for the update alone. The wait runs off the UI thread, since the polling
                // thread updates the window on its way out.
                await Task.Run(() => cf.CommManager.Stop());
                // The update starts at 9600: high-speed mode switches to 115200 inside
                // DevicePreUpdate, and Update() goes back to 9600 at the end.
                update.sp.BaudRate = 9600;
                await update.Update();
            }
            catch (Exception ex)
            {
                // The log entry and the line in the info box both carry the exception message.
                cf.funcBase.SetRunningLog("升级失败 " + ex.Message, 2, true);
                update.AddTextBox(bsl.GetProperty("update_fail1") + ": " + ex.Message);
            }
            finally
            {
                // Runs after both success and failure, so the form can be used again.
                button_update.Enabled = true;
            }
        }
    }
}
