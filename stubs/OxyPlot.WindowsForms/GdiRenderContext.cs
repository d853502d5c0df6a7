// Stand-in for the outside library OxyPlot.WindowsForms (its GDI+ render context), which is not
// available here. Written for PlotView over OxyPlot.Core's RenderContextBase: lines, polygons and
// text on a System.Drawing.Graphics; rectangles and ellipses come through polygons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace OxyPlot.WindowsForms
{
    /// <summary>
    /// Draws OxyPlot primitives with GDI+. Sizes are device independent units, taken as pixels.
    /// </summary>
    internal class GdiRenderContext : RenderContextBase, IDisposable
    {
        private readonly Graphics g;
        private readonly Stack<GraphicsState> clip_states = new Stack<GraphicsState>();
        private readonly StringFormat string_format;

        public GdiRenderContext(Graphics graphics)
        {
            g = graphics;
            RendersToScreen = true;
            string_format = (StringFormat)StringFormat.GenericTypographic.Clone();
            string_format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
        }

        public override int ClipCount
        {
            get { return clip_states.Count; }
        }

        public static Color ToColor(OxyColor c)
        {
            return Color.FromArgb(c.A, c.R, c.G, c.B);
        }

        public override void DrawLine(IList<ScreenPoint> points, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            if (points == null || points.Count < 2 || !stroke.IsVisible() || thickness <= 0)
                return;
            g.SmoothingMode = ShouldUseAntiAliasingForLine(edgeRenderingMode, points) ? SmoothingMode.AntiAlias : SmoothingMode.None;
            using (Pen pen = MakePen(stroke, thickness, dashArray, lineJoin))
                g.DrawLines(pen, ToPoints(points));
        }

        public override void DrawPolygon(IList<ScreenPoint> points, OxyColor fill, OxyColor stroke, double thickness, EdgeRenderingMode edgeRenderingMode, double[] dashArray, LineJoin lineJoin)
        {
            if (points == null || points.Count < 2)
                return;
            g.SmoothingMode = ShouldUseAntiAliasingForLine(edgeRenderingMode, points) ? SmoothingMode.AntiAlias : SmoothingMode.None;
            PointF[] pts = ToPoints(points);
            if (fill.IsVisible())
            {
                using (Brush brush = new SolidBrush(ToColor(fill)))
                    g.FillPolygon(brush, pts);
            }
            if (stroke.IsVisible() && thickness > 0)
            {
                using (Pen pen = MakePen(stroke, thickness, dashArray, lineJoin))
                    g.DrawPolygon(pen, pts);
            }
        }

        public override void DrawText(ScreenPoint p, string text, OxyColor fill, string fontFamily, double fontSize, double fontWeight, double rotate, HorizontalAlignment halign, VerticalAlignment valign, OxySize? maxSize)
        {
            if (string.IsNullOrEmpty(text) || !fill.IsVisible() || fontSize <= 0)
                return;
            using (Font font = MakeFont(fontFamily, fontSize, fontWeight))
            using (Brush brush = new SolidBrush(ToColor(fill)))
            {
                SizeF size = g.MeasureString(text, font, PointF.Empty, string_format);
                if (maxSize.HasValue)
                    size = new SizeF((float)Math.Min(size.Width, maxSize.Value.Width), (float)Math.Min(size.Height, maxSize.Value.Height));
                float dx = halign == HorizontalAlignment.Center ? -size.Width / 2 : (halign == HorizontalAlignment.Right ? -size.Width : 0);
                float dy = valign == VerticalAlignment.Middle ? -size.Height / 2 : (valign == VerticalAlignment.Bottom ? -size.Height : 0);
                GraphicsState state = g.Save();
                g.TranslateTransform((float)p.X, (float)p.Y);
                if (Math.Abs(rotate) > double.Epsilon)
                    g.RotateTransform((float)rotate);
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.DrawString(text, font, brush, new RectangleF(dx, dy, size.Width + 1, size.Height + 1), string_format);
                g.Restore(state);
            }
        }

        public override OxySize MeasureText(string text, string fontFamily, double fontSize, double fontWeight)
        {
            if (string.IsNullOrEmpty(text) || fontSize <= 0)
                return OxySize.Empty;
            using (Font font = MakeFont(fontFamily, fontSize, fontWeight))
            {
                SizeF size = g.MeasureString(text, font, PointF.Empty, string_format);
                return new OxySize(size.Width, size.Height);
            }
        }

        public override void PushClip(OxyRect clippingRectangle)
        {
            clip_states.Push(g.Save());
            g.SetClip(new RectangleF((float)clippingRectangle.Left, (float)clippingRectangle.Top, (float)clippingRectangle.Width, (float)clippingRectangle.Height), CombineMode.Intersect);
        }

        public override void PopClip()
        {
            g.Restore(clip_states.Pop());
        }

        public void Dispose()
        {
            string_format.Dispose();
        }

        private static Font MakeFont(string family, double size, double weight)
        {
            FontStyle style = weight >= FontWeights.Bold ? FontStyle.Bold : FontStyle.Regular;
            return new Font(string.IsNullOrEmpty(family) ? "Segoe UI" : family, (float)size, style, GraphicsUnit.Pixel);
        }

        private static Pen MakePen(OxyColor stroke, double thickness, double[] dashArray, LineJoin lineJoin)
        {
            Pen pen = new Pen(ToColor(stroke), (float)thickness);
            pen.LineJoin = lineJoin == LineJoin.Round ? System.Drawing.Drawing2D.LineJoin.Round
                : (lineJoin == LineJoin.Bevel ? System.Drawing.Drawing2D.LineJoin.Bevel : System.Drawing.Drawing2D.LineJoin.Miter);
            if (dashArray != null && dashArray.Length > 0)
            {
                // GDI+ dash lengths are in pen widths, OxyPlot's in device independent units.
                float[] pattern = new float[dashArray.Length];
                for (int i = 0; i < dashArray.Length; i++)
                    pattern[i] = (float)Math.Max(dashArray[i] / thickness, 0.1);
                pen.DashPattern = pattern;
            }
            return pen;
        }

        private static PointF[] ToPoints(IList<ScreenPoint> points)
        {
            PointF[] pts = new PointF[points.Count];
            for (int i = 0; i < points.Count; i++)
                pts[i] = new PointF((float)points[i].X, (float)points[i].Y);
            return pts;
        }
    }
}
