using System.Linq;
using System.Windows.Forms;
using workStation2.CommonField;

namespace workStation2.Tests
{
    static partial class App
    {
        /// <summary>The tree node under the first project whose text starts with text, at any depth.</summary>
        public static TreeNode Node(string text)
        {
            return All(cf.TreeView.Nodes).First(n => n.Text.StartsWith(text));
        }

        static System.Collections.Generic.IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in All(node.Nodes)) yield return child;
            }
        }

        /// <summary>A mouse click on a tree node, as MainForm's tree handler receives it.</summary>
        public static void ClickNode(MainForm main, TreeNode node, MouseButtons button = MouseButtons.Left)
        {
            main.TreeViewClick(cf.TreeView, new TreeNodeMouseClickEventArgs(node, button, 1, node.Bounds.X + 1, node.Bounds.Y + 1));
        }

        /// <summary>The tree's right-click menu item with this text (in the current language).</summary>
        public static ToolStripItem Menu(string key)
        {
            string text = bc.SystemLanguageObject.GetProperty(key);
            return cf.TreeView.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
        }

        /// <summary>The rows of the function-code grid, as (column name -> text) for one column.</summary>
        public static string[] Column(string key)
        {
            string name = bc.SystemLanguageObject.GetProperty(key);
            return cf.form_func_area.dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[name].Value?.ToString()).ToArray();
        }

        public static int Row(string func_code) => System.Array.IndexOf(Column("function_code"), func_code);
    }
}
