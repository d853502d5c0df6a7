using System.Windows.Forms;

namespace workStation2
{
    /// <summary>
    /// 所有窗体的基类：程序里的窗体、对话框和嵌入面板的窗体都继承它
    /// </summary>
    public class BaseForm : Form
    {
    }
}
