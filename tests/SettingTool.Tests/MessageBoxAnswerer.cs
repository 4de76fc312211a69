using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// Mono's WinForms does not take forms on several threads at once, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SettingTool.Tests
{
    /// <summary>
    /// Answers each message box that the code under test shows with its first button (OK, Yes),
    /// after running beforeAnswer, and keeps the buttons that each one offered, as "OK,Cancel".
    /// It runs on a WinForms timer, so the message loop of the box itself drives it.
    /// </summary>
    sealed class MessageBoxAnswerer : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };

        public MessageBoxAnswerer(Action beforeAnswer = null)
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form messageBox in Application.OpenForms.Cast<Form>().Where((x) => x.GetType().DeclaringType == typeof(MessageBox)).ToArray())
                {
                    Button[] buttons = messageBox.Controls.OfType<Button>().ToArray();
                    Offered.Add(string.Join(",", buttons.Select((x) => x.Text)));
                    beforeAnswer?.Invoke();
                    buttons[0].PerformClick();
                }
            };
            timer.Start();
        }

        public List<string> Offered { get; } = new List<string>();

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
