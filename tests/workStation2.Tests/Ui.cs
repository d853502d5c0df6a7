using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace workStation2.Tests
{
    /// <summary>
    /// Drives the program's forms from a test: reads their controls, clicks them, answers the modal
    /// dialogs a click opens, and pumps messages while the program works.
    /// </summary>
    static class Ui
    {
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Raises the control's Click as a user's click does.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Sends a key press to the form as the keyboard does.</summary>
        public static void Key(Form form, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(keys) });
        }

        /// <summary>Presses OK on the next message box that opens while body runs; returns its text.</summary>
        public static string MessageOk(Action body)
        {
            string message = null;
            Answer<Base.BaseMessageBox>(box => { message = box.label_message.Text; Click(box.button_ok); }, body);
            return message;
        }

        /// <summary>
        /// Runs body; when a form of type TForm opens (modal or not), act is run on it once. Returns
        /// whether the form opened.
        /// </summary>
        public static bool Answer<TForm>(Action<TForm> act, Action body) where TForm : Form
        {
            bool answered = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                if (form == null || answered) return;
                answered = true;
                timer.Stop();
                act(form);
            };
            timer.Start();
            try { body(); }
            finally { timer.Stop(); timer.Dispose(); }
            return answered;
        }

        /// <summary>Pumps messages until cond holds or ms pass.</summary>
        public static bool WaitFor(Func<bool> cond, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
