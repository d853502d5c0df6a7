using System.Drawing;
using System.Windows.Forms;
using workStation2.CommonField;
using workStation2.Language;

namespace workStation2.Base
{
    /// <summary>
    /// 表格选择对话框：调用者填好 dataGridView1 的列和行，确定后读取勾选的行
    /// </summary>
    public class BaseDataGridView : BaseForm
    {
        public DataGridView dataGridView1;
        public Button button_ok;
        public Button button_cancel;

        public BaseDataGridView()
        {
            InitializeComponent();
            BaseLanguage bsl = bc.SystemLanguageObject;
            button_ok.Text = bsl.GetProperty("button_ok");
            button_cancel.Text = bsl.GetProperty("button_cancel");
        }

        private void InitializeComponent()
        {
            dataGridView1 = new DataGridView();
            button_ok = new Button();
            button_cancel = new Button();
            Panel panel_buttons = new Panel();
            SuspendLayout();
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            panel_buttons.Dock = DockStyle.Bottom;
            panel_buttons.Height = 44;
            button_ok.Location = new Point(260, 8);
            button_ok.Size = new Size(80, 28);
            button_ok.DialogResult = DialogResult.OK;
            button_cancel.Location = new Point(355, 8);
            button_cancel.Size = new Size(80, 28);
            button_cancel.DialogResult = DialogResult.Cancel;
            panel_buttons.Controls.Add(button_ok);
            panel_buttons.Controls.Add(button_cancel);
            ClientSize = new Size(450, 400);
            Controls.Add(dataGridView1);
            Controls.Add(panel_buttons);
            AcceptButton = button_ok;
            CancelButton = button_cancel;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "BaseDataGridView";
            ResumeLayout(false);
        }
    }
}
