using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;

namespace workStation2.Base
{
    /// <summary>
    /// 进度条窗口：FuncBase.ProgressBar_show 设置最大值，并按已收到的应答数更新当前值和百分比
    /// </summary>
    public class BaseProgressBar : BaseForm
    {
        public ProgressBar progressBar1;
        public Label label_now_value;
        public Label label_max_value;

        public BaseProgressBar()
        {
            InitializeComponent();
            Text = bc.SystemLanguageObject.GetProperty("base_progress_bar_name");
        }

        private void InitializeComponent()
        {
            progressBar1 = new ProgressBar();
            label_now_value = new Label();
            label_max_value = new Label();
            SuspendLayout();
            progressBar1.Location = new Point(20, 20);
            progressBar1.Size = new Size(360, 24);
            label_now_value.Location = new Point(20, 55);
            label_now_value.Size = new Size(100, 20);
            label_now_value.Text = "0";
            label_max_value.Location = new Point(280, 55);
            label_max_value.Size = new Size(100, 20);
            label_max_value.TextAlign = ContentAlignment.TopRight;
            ClientSize = new Size(400, 90);
            Controls.Add(progressBar1);
            Controls.Add(label_now_value);
            Controls.Add(label_max_value);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Name = "BaseProgressBar";
            ResumeLayout(false);
        }
    }
}
