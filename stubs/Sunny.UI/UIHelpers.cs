// Stand-in for the outside library Sunny.UI (SunnyUI helper classes), which is not available
// here. Written from this program's callers: Form_funcArea.cs (ControlEx.DoubleBuffered) and
// FuncBase.cs (StringEx.Split).
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Sunny.UI
{
    public static class ControlEx
    {
        /// <summary>
        /// Sets the protected Control.DoubleBuffered of any control (e.g. a DataGridView).
        /// </summary>
        public static void DoubleBuffered(Control control, bool value)
        {
            PropertyInfo property = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            property.SetValue(control, value, null);
        }
    }

    public static class StringEx
    {
        /// <summary>
        /// Splits str on the whole separator string; remove_empty drops empty parts.
        /// </summary>
        public static string[] Split(string str, string separator, bool remove_empty)
        {
            return str.Split(new[] { separator }, remove_empty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
        }
    }
}
