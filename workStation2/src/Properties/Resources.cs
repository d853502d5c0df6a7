// The program's pictures and icons (entrance backgrounds, control-panel and oscilloscope button
// images, message-box icons) are not in the first commit. Each one here is a blank placeholder of
// a plain size, made on every read as a resource read would make a new object.
using System.Drawing;

namespace workStation2.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.White);
            return bitmap;
        }

        private static Icon BlankIcon()
        {
            using (Bitmap bitmap = Blank(32, 32)) return Icon.FromHandle(bitmap.GetHicon());
        }

        // Entrance backgrounds (Company/*.cs)
        internal static Bitmap ZC_entrance_1 => Blank(600, 400);
        internal static Bitmap DRAVEVIO_entrance_1 => Blank(600, 400);
        internal static Bitmap Entrance_default => Blank(600, 400);
        internal static Bitmap Sydetro_entrance1 => Blank(600, 400);
        internal static Bitmap JALVONOR_entrance => Blank(600, 400);
        internal static Bitmap WELLAVIK_entrance_1 => Blank(600, 400);
        internal static Bitmap SEW_entrance_1 => Blank(600, 400);
        // Model dialog background (Form_selectDev.cs)
        internal static Bitmap _14ZP => Blank(600, 400);
        // Update button image the theme compares against (ThemeManager.cs)
        internal static Bitmap SLSJ => Blank(32, 32);
        // Oscilloscope buttons (Form_Oscilloscope.Designer.cs)
        internal static Bitmap setting1 => Blank(32, 32);
        internal static Bitmap ks => Blank(32, 32);
        internal static Bitmap tz => Blank(32, 32);
        internal static Bitmap qk => Blank(32, 32);
        internal static Bitmap _23_dr => Blank(32, 32);
        internal static Bitmap _24_BC => Blank(32, 32);
        // Control-panel buttons (Form_communication.cs)
        internal static Bitmap control_1 => Blank(32, 32);
        internal static Bitmap control_2 => Blank(32, 32);
        internal static Bitmap control_3 => Blank(32, 32);
        internal static Bitmap control_4 => Blank(32, 32);
        internal static Bitmap control_5 => Blank(32, 32);
        internal static Bitmap control_6 => Blank(32, 32);
        internal static Bitmap control_7 => Blank(32, 32);
        internal static Bitmap control_8 => Blank(32, 32);
        // Message-box icons (FuncBase.ShowMessageBox)
        internal static Icon Info1 => BlankIcon();
        internal static Icon Warning2 => BlankIcon();
        internal static Icon Error2 => BlankIcon();
    }
}
