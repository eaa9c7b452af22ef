/*
 * Helps tests drive WinForms on the test thread. WhenShown answers forms, including modal ones,
 * from a timer; WaitFor pumps messages until a condition holds; Find searches control trees.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Meldavio.RPA.Tests
{
    internal static class Ui
    {
        /// <summary>Calls act on the first visible form that matches, from a timer on this thread (so it also reaches modal dialogs).</summary>
        public static void WhenShown(Func<Form, bool> match, Action<Form> act)
        {
            // A WinForms timer ticks through any message loop running on this thread, including a
            // modal dialog's. It polls every 50 ms and goes on polling if nothing ever matches.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // The timer is disposed before act so it fires only once, even if act opens
                    // another modal loop.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        public static void WaitFor(Func<bool> condition, double seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Returns on timeout without failing, so callers must assert afterwards.
            while (!condition() && watch.Elapsed < TimeSpan.FromSeconds(seconds))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            // Depth-first: each control is checked before its children, and null means nothing
            // matched.
            foreach (Control control in root.Controls)
            {
                T found = control as T;
                if (found != null && (match == null || match(found)))
                    return found;
                found = Find(control, match);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
