/*
 * Provides an ObjectListView whose sub-item drawing frames every cell that has text in a one-pixel
 * silver rectangle; MyControls itself has no members.
 */
using BrightIdeasSoftware;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System.Windows.Forms;

namespace workStation2.CommonControl
{
    public class MyControls
    {
    }

    //自定义数据列表
    public class CustomObjectListView : ObjectListView
    {
        /// <summary>
        /// Both branches paint the background, but only cells with non-empty text get their text
        /// and the frame, so blank cells show neither text nor border.
        /// </summary>
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            // 确保绘制自定义边框
            if (!string.IsNullOrEmpty(e.SubItem.Text))
            {
                // 绘制子项背景
                e.DrawBackground();

                // 绘制文本
                e.DrawText();

                // 设置自定义边框颜色和宽度
                using (System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Silver, 1))
                {
                    // 绘制自定义边框
                    e.Graphics.DrawRectangle(pen, e.Bounds);
                }
            }
            else
            {
                // 绘制子项背景
                e.DrawBackground();
            }
        }
    }

}
