using System.Windows.Forms;

namespace Tests.Helpers
{
    /// <summary>
    /// A test thread's message loop, ended by Application.ExitThread on that thread. Mono posts the
    /// quit of ExitThread to the loop's main form, or, in a loop without one, to the first thread that
    /// made a window: that ended another test's loop and left this one running.
    /// </summary>
    public static class MessageLoop
    {
        public static void Run()
        {
            using (Form main = new Form())
            {
                System.IntPtr handle = main.Handle;
                Application.Run(new ApplicationContext(main));
            }
        }
    }
}
