/*
 * Supplies an ObjectListView subclass that paints its own cells and draws a thin silver rectangle
 * around each non-empty cell. The MyControls class beside it has no members.
 */
using BrightIdeasSoftware;
using System.Drawing;
using System.Windows.Forms;

namespace workStation2.CommonControl
{
    /// <summary>
    /// 自定义控件类
    /// </summary>
    public class MyControls
    {
    }

    public class CustomObjectListView : ObjectListView
    {
        public CustomObjectListView()
        {
            // Without owner drawing, the list never raises OnDrawSubItem, so the cell borders
            // would not appear.
            this.OwnerDraw = true;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.SubItem.Text))//判断文本是否为空
            {
                e.DrawBackground();
                e.DrawText();

                // 使用 using 语句确保 Pen 被正确释放
                using (Pen p = new Pen(System.Drawing.Color.Silver, 1f))
                {
                    // The outline is drawn after the text, along the sub-item's own bounds.
                    e.Graphics.DrawRectangle(p, e.Bounds);
                }
            }
            else
            {
                // Empty cells get only their background, so they stay unframed.
                e.DrawBackground();
            }
        }
    }
}
