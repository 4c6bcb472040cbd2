using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The windows and the user settings are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DfliConv2Gui.Tests
{
    internal static class Ui
    {
        /// <summary>
        /// Starts the main window as Program.Main does, on a thread whose awaits come back to it.
        /// </summary>
        public static FrmMain Start()
        {
            // As under a debugger: a control touched off its own thread throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var frmMain = new FrmMain();
            frmMain.Show();
            Pump(200);
            return frmMain;
        }

        public static FrmInputImage InputImage(FrmMain frmMain) => frmMain.OwnedForms.OfType<FrmInputImage>().Single();

        public static FrmOutputImage OutputImage(FrmMain frmMain) => frmMain.OwnedForms.OfType<FrmOutputImage>().Single();

        public static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            Wait(() => DateTime.Now >= end);
        }

        /// <summary>
        /// Waits with the window messages going on, since the awaits come back to this thread.
        /// </summary>
        public static void Wait(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(60);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Wait(Task task)
        {
            Wait(() => task.IsCompleted);
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Runs the action and closes each message box that it shows; returns how many it showed.
        /// </summary>
        public static int DismissMessages(Action action)
        {
            var count = 0;
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        count++;
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return count;
        }

        /// <summary>
        /// A picture of its own for each test: noise, or one colour where one is given.
        /// </summary>
        public static string Picture(int width, int height, Color? color = null)
        {
            var random = new Random(width);
            var path = Path.Combine(Path.GetTempPath(), $"dfliconv2gui-{Guid.NewGuid():N}.png");
            using (var bitmap = new Bitmap(width, height))
            {
                for (var y = 0; y < height; y++)
                    for (var x = 0; x < width; x++)
                        bitmap.SetPixel(x, y, color ?? Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }
    }
}
