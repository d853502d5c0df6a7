using System.Windows.Forms;
using BrightIdeasSoftware;

namespace workStation2
{
    /// <summary>
    /// 功能码列表视图（关注、常改、修改记录、与默认值比较），由 FuncBase.ListViewAddColumn 填充
    /// </summary>
    public class Form_baseFunc2 : BaseForm
    {
        public ObjectListView objectListView1;

        public Form_baseFunc2()
        {
            objectListView1 = new ObjectListView { Dock = DockStyle.Fill, View = View.Details };
            Controls.Add(objectListView1);
            Name = "Form_baseFunc2";
        }
    }
}
