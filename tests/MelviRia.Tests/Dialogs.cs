using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace MelviRia.Tests
{
    /// <summary>
    /// Answers the modal windows (message boxes, dialogs) that an action opens, as a user would:
    /// each one's text is recorded and it is closed with the next of the given answers.
    /// </summary>
    public static class Dialogs
    {
        public static List<string> Answer(Action action, params DialogResult[] answers)
        {
            var seen = new List<string>();
            var before = new HashSet<Form>();
            foreach (Form f in Application.OpenForms) before.Add(f);
            int next = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (before.Contains(f) || !f.Visible || !f.Modal) continue;
                    string text = f.Text;
                    foreach (Control c in f.Controls) text += "|" + c.Text;
                    // Mono's message box draws its text itself and keeps it in a field.
                    var msg = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (msg != null) text += "|" + msg.GetValue(f);
                    seen.Add(text);
                    f.DialogResult = next < answers.Length ? answers[next++] : DialogResult.Cancel;
                    break;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }
    }
}
