using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests.Helpers
{
    /// <summary>
    /// Runs a program's code on an STA thread and closes every window it leaves open (Mono's message
    /// boxes are forms), keeping "caption: text" of each so a test can read what the user was told.
    /// A window of the type keepOpen stays; onWindow gets each other one before it is closed.
    /// </summary>
    public static class MessageBoxes
    {
        public static List<string> Run(Action action, Type keepOpen = null, Action<Form> onWindow = null)
        {
            var shown = new List<string>();
            Exception failure = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (sender, e) =>
                {
                    Form[] open;
                    try
                    {
                        open = Application.OpenForms.Cast<Form>().ToArray();
                    }
                    catch (InvalidOperationException)
                    {
                        // A window of another thread opened or closed meanwhile: the next tick looks again.
                        return;
                    }
                    foreach (Form form in open)
                    {
                        // Another thread's window (one another test left open) is not the program's.
                        if (form.GetType() == keepOpen || form.InvokeRequired)
                        {
                            continue;
                        }
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(form.Text + ": " + (text != null ? text.GetValue(form) : ""));
                        onWindow?.Invoke(form);
                        form.Close();
                        break;
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                timer.Stop();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
            {
                throw new Exception("The program failed", failure);
            }
            return shown;
        }

        /// <summary>Calls the static Main of a program's entry type.</summary>
        public static void RunMain(Type program, params string[] args)
        {
            MethodInfo main = program.GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            main.Invoke(null, main.GetParameters().Length == 0 ? null : new object[] { args });
        }
    }
}
