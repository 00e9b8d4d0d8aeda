using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Windows Forms runs on one thread at a time here.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    static class Ui
    {
        // Acts on the next form that a call opens, from inside that call's modal loop.
        public static void WhenShown(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
