using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.Kit
{
    /// <summary>
    /// Drives the kit's forms the way a user would: clicks, and answers the modal boxes they open.
    /// </summary>
    static class Ui
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Until stopped, answers each modal box of type T that opens with the given result
        /// (through the box's own button of that name), handing the box to seen first.
        /// </summary>
        public static Timer Answer<T>(string buttonName, Action<T> seen = null) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T box = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (box == null) return;
                timer.Stop();
                seen?.Invoke(box);
                Click(Find<Control>(box, buttonName));
                timer.Start();
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Shows the dialog modally; fails the test instead of hanging if it does not close itself.
        /// </summary>
        public static DialogResult ShowDialog(Form form, int timeoutMs = 15000)
        {
            bool timedOut = false;
            using (Timer watchdog = new Timer { Interval = timeoutMs })
            {
                watchdog.Tick += (s, e) => { timedOut = true; foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Close(); };
                watchdog.Start();
                DialogResult result = form.ShowDialog();
                watchdog.Stop();
                if (timedOut) throw new TimeoutException(form.GetType().Name + " did not close by itself");
                return result;
            }
        }
    }
}
