using System;
using System.IO;
using System.Windows.Forms;
using SageDataObject170;
using Xunit;

// The registered switch and the dialogs are shared: no parallel runs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDOv17.Tests
{
    public static class Helpers
    {
        // Runs action; closes any dialog it opens and returns that dialog's caption, or null when none opened.
        public static string CloseDialog(Action action)
        {
            string caption = null;
            // A Windows Forms timer ticks only while this thread pumps messages, which a modal
            // dialog opened by action does; with no dialog, action runs with no ticks at all.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        caption = form.Text;
                        form.Close();
                        // Only one form is closed per tick; any other open form is closed on a
                        // later tick.
                        return;
                    }
                };
                timer.Start();
                action();
            }
            // Holds the caption of the last form closed; an empty string means a dialog with no
            // caption was closed.
            return caption;
        }

        // Runs call and returns its result; fails, instead of hanging, when it opens a dialog.
        public static bool Quiet(Func<bool> call)
        {
            bool result = false;
            Assert.Null(CloseDialog(() => result = call()));
            return result;
        }

        // A fresh, empty company folder.
        public static string NewCompany()
        {
            // The "N" format gives 32 hex digits without hyphens. Each call makes a new folder, so
            // tests never share a company's accounts.
            string path = Path.Combine(Path.GetTempPath(), "sdov17-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        // An SDO connected to a fresh company, with the stand-in's registered switch set.
        public static SDO Connected()
        {
            SDOEngine.Registered = true;
            SDO sdo = new SDO();
            Assert.True(Quiet(() => sdo.Connect(NewCompany(), "MANAGER", "", "u")));
            return sdo;
        }

        // Adds an account through CustomerData or SupplierData.
        public static void AddAccount(dynamic ledger, string accountRef, string name)
        {
            Assert.True(ledger.AddNew());
            ledger.SetFieldAsString("ACCOUNT_REF", accountRef);
            ledger.SetField("NAME", name);
            Assert.True(ledger.Update());
        }
    }
}
