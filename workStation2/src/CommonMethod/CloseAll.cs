/*
 * Disposes and closes each open Windows Forms window, then forces a garbage collection and waits
 * for pending finalizers.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace workStation2.CommonMethod
{
    public static class CloseAll
    {
        public static void ReleaseAllFormResources()
        {
            // Enumerates a copy because closing a form removes it from Application.OpenForms,
            // which would break a live enumeration.
            Form[] copiedForms = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form openForm in copiedForms)
            {
                if (openForm != null)
                {
                    openForm.Dispose();
                    openForm.Close();
                }
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
