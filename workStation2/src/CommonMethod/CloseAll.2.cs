/*
 * Disposes and closes every open WinForms form, then forces a full garbage collection and waits
 * for pending finalizers to finish.
 */
using System;
using System.Windows.Forms;
using System.Linq;

namespace workStation2.CommonMethod
{
    /// <summary>
    /// 释放所有已打开窗体的资源并强制回收
    /// </summary> 
    public static class CloseAll
    {
        public static void ReleaseAllFormResources()
        {
            // The forms are copied into an array first, because closing a form removes it from
            // Application.OpenForms, and enumerating that live collection while it changes would
            // fail.
            var allForms = Application.OpenForms.Cast<Form>().ToArray();
            foreach (var form in allForms)
            {
                if (form != null)
                {
                    form.Dispose();
                    form.Close();
                }
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
