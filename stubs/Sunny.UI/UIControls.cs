// Stand-in for the outside library Sunny.UI (SunnyUI WinForms controls), which is not available
// here. Written from this program's callers (designer files, ThemeManager.cs, FuncBase.cs,
// Form_funcArea.cs, Form_Oscilloscope.cs, FormCommunicateNew.Designer.cs): only what they use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>
    /// 标签: a plain Label.
    /// </summary>
    public class UILabel : Label
    {
    }

    /// <summary>
    /// Panel that draws its Text placed by TextAlignment.
    /// </summary>
    public class UIPanel : Panel
    {
        private ContentAlignment text_alignment = ContentAlignment.MiddleCenter;

        public ContentAlignment TextAlignment { get { return text_alignment; } set { text_alignment = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, UIDraw.Inside(ClientRectangle, Padding), ForeColor, UIDraw.TextFlags(text_alignment));
        }
    }

    /// <summary>
    /// TableLayoutPanel with a TagString slot.
    /// </summary>
    public class UITableLayoutPanel : TableLayoutPanel
    {
        public string TagString { get; set; }
    }

    /// <summary>
    /// TextBox whose TextAlignment sets the horizontal text alignment.
    /// </summary>
    public class UITextBox : TextBox
    {
        private ContentAlignment text_alignment = ContentAlignment.MiddleLeft;

        public ContentAlignment TextAlignment
        {
            get { return text_alignment; }
            set
            {
                text_alignment = value;
                if ((value & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                    TextAlign = HorizontalAlignment.Center;
                else if ((value & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                    TextAlign = HorizontalAlignment.Right;
                else
                    TextAlign = HorizontalAlignment.Left;
            }
        }

        /// <summary>
        /// Kept only: the program sets Watermark to "" and ShowText to false, neither changes the edit box.
        /// </summary>
        public string Watermark { get; set; } = "";
        public bool ShowText { get; set; }
    }

    /// <summary>
    /// ComboBox whose FillColor is its background; drop-down items are drawn by the control, the
    /// highlighted one on ItemHoverColor, item text placed by TextAlignment.
    /// </summary>
    public class UIComboBox : ComboBox
    {
        private Color item_hover_color = Color.FromArgb(155, 200, 255);
        private ContentAlignment text_alignment = ContentAlignment.MiddleLeft;

        public UIComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        public Color FillColor { get { return BackColor; } set { BackColor = value; } }
        public Color ItemHoverColor { get { return item_hover_color; } set { item_hover_color = value; Invalidate(); } }
        public ContentAlignment TextAlignment { get { return text_alignment; } set { text_alignment = value; Invalidate(); } }

        /// <summary>
        /// Kept only: ItemSelectForeColor is set by the program to a pale tint (unreadable as text on
        /// ItemHoverColor), SymbolSize is the drop arrow size, Watermark is only ever "".
        /// </summary>
        public Color ItemSelectForeColor { get; set; }
        public int SymbolSize { get; set; } = 24;
        public string Watermark { get; set; } = "";

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool highlighted = (e.State & DrawItemState.Selected) != 0;
            using (Brush b = new SolidBrush(highlighted ? item_hover_color : BackColor))
                e.Graphics.FillRectangle(b, e.Bounds);
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                TextFormatFlags flags = UIDraw.TextFlags(text_alignment);
                flags &= ~(TextFormatFlags.Top | TextFormatFlags.Bottom);
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, ForeColor, flags | TextFormatFlags.VerticalCenter);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// ToolTip drawn with Font, TitleFont (for ToolTipTitle), BackColor, ForeColor and a RectColor
    /// border when OwnerDraw is on.
    /// </summary>
    public class UIToolTip : ToolTip
    {
        private const int pad = 6;

        public UIToolTip(IContainer container)
        {
            container?.Add(this);
            Popup += UIToolTip_Popup;
            Draw += UIToolTip_Draw;
        }

        public Font Font { get; set; } = Control.DefaultFont;
        public Font TitleFont { get; set; } = Control.DefaultFont;
        public Color RectColor { get; set; } = Color.FromArgb(80, 160, 255);

        private void UIToolTip_Popup(object sender, PopupEventArgs e)
        {
            if (!OwnerDraw || e.AssociatedControl == null)
                return;
            Size text = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl) ?? "", Font);
            Size title = string.IsNullOrEmpty(ToolTipTitle) ? Size.Empty : TextRenderer.MeasureText(ToolTipTitle, TitleFont);
            e.ToolTipSize = new Size(Math.Max(text.Width, title.Width) + 2 * pad, text.Height + title.Height + 2 * pad);
        }

        private void UIToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            Rectangle r = e.Bounds;
            using (Brush b = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(b, r);
            using (Pen p = new Pen(RectColor))
                e.Graphics.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
            int y = r.Top + pad;
            if (!string.IsNullOrEmpty(ToolTipTitle))
            {
                Size title = TextRenderer.MeasureText(ToolTipTitle, TitleFont);
                TextRenderer.DrawText(e.Graphics, ToolTipTitle, TitleFont, new Point(r.Left + pad, y), ForeColor);
                y += title.Height;
            }
            TextRenderer.DrawText(e.Graphics, e.ToolTipText, Font, new Point(r.Left + pad, y), ForeColor);
        }
    }
}
