using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace workStation2
{
    /// <summary>
    /// 倒计时等待框（FuncControls.AddCountDownBox）：显示提示文字和剩余秒数，进度条随秒数走满后关闭。
    /// </summary>
    public class FormWaitingBar : BaseForm
    {
        private Label label_text;
        private ProgressBar progressBar_wait;

        public FormWaitingBar()
        {
            label_text = new Label();
            progressBar_wait = new ProgressBar();

            label_text.Dock = DockStyle.Top;
            label_text.Height = 50;
            label_text.TextAlign = ContentAlignment.MiddleCenter;
            progressBar_wait.Dock = DockStyle.Bottom;
            progressBar_wait.Height = 25;

            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            Controls.Add(label_text);
            Controls.Add(progressBar_wait);
        }

        /// <summary>
        /// 显示 wait_time 秒，每秒更新剩余秒数和进度条，然后关闭
        /// </summary>
        public async Task Waiting(int wait_time, string text)
        {
            progressBar_wait.Maximum = wait_time;
            Show();
            for (int i = 0; i < wait_time; i++)
            {
                label_text.Text = text + " " + (wait_time - i) + "s";
                progressBar_wait.Value = i;
                await Task.Delay(1000);
            }
            Close();
        }
    }
}
