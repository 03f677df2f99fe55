using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs code that shows modal windows, handing each to the caller as soon as it is shown, and
    /// closing it when the caller has not.
    /// </summary>
    internal static class Dialogs
    {
        public static void CloseEach(Action run, Action<Form> onShown)
        {
            HashSet<Form> seen = new HashSet<Form>();
            EventHandler idle = (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.Visible && form.Modal && seen.Add(form))
                    {
                        onShown(form);
                        if (form.DialogResult == DialogResult.None)
                        {
                            form.Close();
                        }
                    }
                }
            };
            Application.Idle += idle;
            try
            {
                run();
            }
            finally
            {
                Application.Idle -= idle;
            }
        }
    }
}
