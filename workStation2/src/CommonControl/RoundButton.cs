/*
 * Draws a WinForms button with rounded corners and an optional inset border on top of the standard
 * flat button. The style properties keep their values, and radius, border colour and border width
 * also call Invalidate so that OnPaint rebuilds the shape. The hover and pressed colours reach
 * FlatAppearance only at the next paint. Each paint traces a rounded path, makes it the control's
 * Region so the corners are clipped away, and strokes the same path as the border. The tooltip
 * text is held in a field until a window handle exists.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace workStation2.CommonControl
{
    public class RoundButton : Button
    {
        // 按钮的提示框，句柄创建时生成
        private ToolTip _toolTip;
        private int _cornerRadius = 10;
        private Color _borderColor = Color.FromArgb(51, 153, 255);
        private int _borderWidth = 2;
        private Color _hoverBackColor = Color.FromArgb(240, 248, 255);
        private Color _pressedBackColor = Color.FromArgb(224, 242, 255);
        /// <summary>
        /// Tooltip text starts empty and is held here until OnHandleCreated creates the ToolTip
        /// that can show it.
        /// </summary>
        private string _showToopTip = "";

        public RoundButton()
        {

            // Flat style with a zero border size stops the base class drawing its own border and
            // makes it use the FlatAppearance hover and down colours. Only the border drawn in
            // OnPaint is visible.
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackColor = Color.White;  // 使用非透明背景色代替
            ForeColor = Color.FromArgb(33, 33, 33);
            Size = new Size(120, 40);
            // 启用双缓冲减少绘图闪烁
            DoubleBuffered = true;
            
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The ToolTip is created only once, so if the handle is created again it reuses the
            // same ToolTip. The stored text is applied here because ShowToolTip cannot apply it
            // before a handle exists.
            if (_toolTip == null) _toolTip = new ToolTip();
            _toolTip.SetToolTip(this, _showToopTip);

        }

        [System.ComponentModel.Category("自定义样式")]
        [System.ComponentModel.Description("圆角半径")]
        public int CornerRadius
        {
            get => _cornerRadius;
            set { _cornerRadius = value; Invalidate(); }
        }

        [System.ComponentModel.Category("自定义样式")]
        [System.ComponentModel.Description("提示信息")]
        public string ShowToolTip
        {
            get => _showToopTip;
            set
            {
                _showToopTip = value;
                // Before the handle is created _toolTip is null, so the text is only stored and
                // OnHandleCreated applies it later.
                if (_toolTip != null) _toolTip.SetToolTip(this, _showToopTip);
            }
        }

        [System.ComponentModel.Category("自定义样式")]
        [System.ComponentModel.Description("边框颜色")]
        public Color BorderColor
        {
            get => _borderColor;
            set { _borderColor = value; Invalidate(); }
        }

        [System.ComponentModel.Category("自定义样式")]
        [System.ComponentModel.Description("边框宽度")]
        public int BorderWidth
        {
            get => _borderWidth;
            set { _borderWidth = value; Invalidate(); }
        }

        [System.ComponentModel.Category("自定义样式")]
        [System.ComponentModel.Description("鼠标悬停背景色")]
        public Color HoverBackColor
        {
            get => _hoverBackColor;
            // Unlike the border properties, this setter does not invalidate; the new colour
            // reaches FlatAppearance at the next OnPaint.
            set => _hoverBackColor = value;
        }

        [System.ComponentModel.Category("自定义样式")]
        [System.ComponentModel.Description("鼠标按下背景色")]
        public Color PressedBackColor
        {
            get => _pressedBackColor;
            set => _pressedBackColor = value;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Copied before base.OnPaint so the base flat rendering uses the current hover and
            // pressed colours during this paint.
            FlatAppearance.MouseOverBackColor = _hoverBackColor;
            FlatAppearance.MouseDownBackColor = _pressedBackColor;
            base.OnPaint(e);

            // 根据鼠标状态改变背景
            var backColor = BackColor;
            if (ClientRectangle.Contains(PointToClient(Control.MousePosition)))
            {
                if (Control.MouseButtons == MouseButtons.Left && Capture)
                {
                    backColor = _pressedBackColor;
                }
                else
                {
                    backColor = _hoverBackColor;
                }
            }

            // 计算有效圆角半径,确保不超过最小边的一半
            int effectiveRadius = Math.Min(_cornerRadius, Math.Min(Width, Height) / 2);
            // Example: at 120x40 a radius of 10 gives min(10, 20) = 10. A radius of 30 is clamped
            // to 20, so the short ends become fully round. A negative radius becomes 0 and the
            // corners stay square.
            effectiveRadius = Math.Max(effectiveRadius, 0);

            // 优化保真度和抗锯齿处理
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;

            using (GraphicsPath path = new GraphicsPath())
            {
                path.FillMode = FillMode.Winding; // 确保形状独立闭合

                // 获取包含非客户区的精确坐标
                int left = 0;
                int top = 0;
                int render_Width = this.Width;
                int render_Height = this.Height;

                // 绘制圆角矩形路径（保持整数对齐）
                path.StartFigure();
                // The path runs clockwise from the top edge. After each straight side comes a
                // Bezier with a control point on the rectangle's real corner, so with radius 0 the
                // curves collapse and the path is a plain Width by Height rectangle.
                path.AddLine(left + effectiveRadius, top, left + render_Width - effectiveRadius, top);
                path.AddBezier(left + render_Width - effectiveRadius, top, left + render_Width, top, left + render_Width, top + effectiveRadius, left + render_Width, top + effectiveRadius);
                path.AddLine(left + render_Width, top + effectiveRadius, left + render_Width, top + render_Height - effectiveRadius);
                path.AddBezier(left + render_Width, top + render_Height - effectiveRadius, left + render_Width, top + render_Height, left + render_Width - effectiveRadius, top + render_Height, left + render_Width - effectiveRadius, top + render_Height);
                path.AddLine(left + render_Width - effectiveRadius, top + render_Height, left + effectiveRadius, top + render_Height);
                path.AddBezier(left + effectiveRadius, top + render_Height, left, top + render_Height, left, top + render_Height - effectiveRadius, left, top + render_Height - effectiveRadius);
                path.AddLine(left, top + render_Height - effectiveRadius, left, top + effectiveRadius);
                path.AddBezier(left, top + effectiveRadius, left, top, left + effectiveRadius, top, left + effectiveRadius, top);
                path.CloseAllFigures();
                // On every paint the previous Region is disposed and replaced by one built from
                // this path. This clips both the drawing and the area that receives mouse input to
                // the rounded shape.
                Region?.Dispose();
                Region = new Region(path);


                // 绘制边框(确保边框宽度合理)
                if (_borderWidth > 0 && _borderWidth < Math.Min(render_Width, render_Height) / 2)
                {
                    using (Pen pen = new Pen(_borderColor, _borderWidth))
                    {
                        // Inset alignment keeps the stroke inside the outline, which is also the
                        // edge of the Region just set.
                        pen.Alignment = PenAlignment.Inset;
                        pen.StartCap = LineCap.Round;
                        pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        e.Graphics.DrawPath(pen, path);
                    }
                }
            }
        }

        /// <summary>
        /// Each mouse enter, leave, down and up invalidates the control so the button repaints with
        /// the new hover or pressed state.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Invalidate();
        }

        private void SetToolTip()
        {
            _toolTip.SetToolTip(this, _showToopTip);
        }
    }
}
