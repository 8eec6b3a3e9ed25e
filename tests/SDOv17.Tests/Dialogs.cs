using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

// The registered switch and the dialogs are shared: no parallel runs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDOv17.Tests
{
    public static class Dialogs
    {
        // Runs action; closes any dialog it opens and returns that dialog's caption, or null when none opened.
        public static string Closed(Action action)
        {
            string caption = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        caption = form.Text;
                        form.Close();
                        return;
                    }
                };
                timer.Start();
                action();
            }
            return caption;
        }

        // A fresh, empty company folder.
        public static string NewCompany()
        {
            string path = Path.Combine(Path.GetTempPath(), "sdov17-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
