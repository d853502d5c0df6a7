using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using workStation2.CommonField;

namespace workStation2.Tests
{
    static partial class App
    {
        /// <summary>A text of the current language.</summary>
        public static string Text(string key) => bc.SystemLanguageObject.GetProperty(key);

        /// <summary>Whether the main window's status bar shows the link as connected.</summary>
        public static bool Connected => cf.MainForm.label_conn_status_show.Text == Text("Connected_show");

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
            string text = Text(key);
            return cf.TreeView.ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
        }

        /// <summary>The rows of the function-code grid, as (column name -> text) for one column.</summary>
        public static string[] Column(string key)
        {
            string name = Text(key);
            return cf.form_func_area.dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[name].Value?.ToString()).ToArray();
        }

        public static int Row(string func_code) => System.Array.IndexOf(Column("function_code"), func_code);

        /// <summary>
        /// Double-clicks the code's value cell in the open area, enters value in Form_edit and
        /// presses OK. Returns whether the dialog came up.
        /// </summary>
        public static bool EditValue(string func_code, string value)
        {
            return Ui.Answer<Form_edit>(edit =>
            {
                edit.uiTextBox_value.Text = value;
                Ui.Click(Ui.Field<Button>(edit, "button_ok"));
            }, () => typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(cf.form_func_area.dataGridView1, new object[] { new DataGridViewCellEventArgs(3, Row(func_code)) }));
        }
    }
}
