using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the message boxes that code under test shows, as a user would press a button, and
    /// keeps their texts: <c>using (var boxes = new MessageBoxes(DialogResult.Yes)) handler();</c>
    /// The answering timer ticks inside each box's modal loop, on the thread that created it.
    /// </summary>
    internal sealed class MessageBoxes : IDisposable
    {
        public readonly List<string> Texts = new List<string>();
        private readonly Timer mTimer = new Timer { Interval = 20 };

        public MessageBoxes(DialogResult answer)
        {
            mTimer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm" && f.Visible)
                    {
                        Texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.DialogResult = answer;
                    }
            };
            mTimer.Start();
        }

        public void Dispose() { mTimer.Stop(); mTimer.Dispose(); }
    }

    /// <summary>
    /// Acts as the user on each form of type T that code under test shows modally, from inside its
    /// modal loop: <c>using (new Modal&lt;TfrmX&gt;(f =&gt; ...)) handler();</c> After the act, OK is
    /// pressed unless the act closed the form another way. Seen lists the forms met.
    /// </summary>
    internal sealed class Modal<T> : IDisposable where T : Form
    {
        public readonly List<T> Seen = new List<T>();
        private readonly Timer mTimer = new Timer { Interval = 20 };

        public Modal(Action<T> act)
        {
            mTimer.Tick += (s, e) =>
            {
                foreach (T f in Application.OpenForms.OfType<T>().Where(x => x.Visible && !Seen.Contains(x)).ToList())
                {
                    Seen.Add(f);
                    act(f);
                    if (f.DialogResult == DialogResult.None)
                        f.DialogResult = DialogResult.OK;
                }
            };
            mTimer.Start();
        }

        public void Dispose() { mTimer.Stop(); mTimer.Dispose(); }
    }
}
