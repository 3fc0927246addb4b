using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KommDM_App.Tests
{
    /// <summary>
    /// Runs each test on one thread with a Windows Forms message loop, as the program runs its
    /// windows, and closes every window after it. It is one thread for all tests, since Mono's
    /// WindowsFormsSynchronizationContext posts to the thread that first made one.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// The texts of the message boxes shown in the running test, each closed as soon as it
        /// shows, since a message box would block the headless run.
        /// </summary>
        public static readonly List<string> Messages = new List<string>();

        static readonly Lazy<Control> UiThread = new Lazy<Control>(() =>
        {
            var ready = new TaskCompletionSource<Control>();
            var thread = new Thread(() =>
            {
                var invoker = new Control();
                invoker.CreateControl();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Messages.Add(Field<string>(box, "msgbox_text"));
                        box.Close();
                    }
                };
                timer.Start();
                ready.SetResult(invoker);
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return ready.Task.Result;
        });

        public static void Run(Func<Task> test)
        {
            var done = new TaskCompletionSource<Exception>();
            UiThread.Value.BeginInvoke(new Action(async () =>
            {
                Messages.Clear();
                Exception error = null;
                try
                {
                    await test();
                }
                catch (Exception e)
                {
                    error = e;
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    form.Close();
                }
                done.SetResult(error);
            }));
            Exception failure = done.Task.Result;
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        public static async Task Until(Func<bool> condition)
        {
            for (int i = 0; i < 1000 && !condition(); i++)
            {
                await Task.Delay(20);
            }
            Assert.True(condition());
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "kommdm-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
