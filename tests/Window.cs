using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace CapiControl.Tests
{
    /// <summary>
    /// The program's window, shown, with its controls by name and its log read back.
    /// </summary>
    public sealed class Window : IDisposable
    {
        public readonly MainForm Form = new MainForm();

        public Window()
        {
            this.Form.Show();
        }

        public T Control<T>(string name) where T : Control
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this.Form);
        }

        public void Click(string button)
        {
            Control page = this.Control<Button>(button);
            while (!(page is TabPage))
                page = page.Parent;
            this.Form.modulesTabControl.SelectedTab = (TabPage)page;
            Application.DoEvents();
            this.Control<Button>(button).PerformClick();
        }

        /// <summary>
        /// The log's rows, cells joined by tabs.
        /// </summary>
        public string[] Rows
        {
            get
            {
                return this.Control<ListView>("listViewCapiLog").Items.Cast<ListViewItem>()
                    .Select(row => string.Join("\t", row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text))).ToArray();
            }
        }

        /// <summary>
        /// Runs the window's messages until <paramref name="done"/> holds, at most <paramref name="seconds"/>.
        /// </summary>
        public bool Until(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Answers the next modal box or dialog from a timer on the UI thread.
        /// </summary>
        public static void Answer(Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal);
                if (dialog == null)
                    return;
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>
        /// The text of a message box.
        /// </summary>
        public static string BoxText(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
        }

        /// <summary>
        /// Clicks <paramref name="button"/> and answers the message box it shows.
        /// </summary>
        /// <returns>the box's text</returns>
        public string ClickAndAnswerBox(string button)
        {
            string text = null;
            Answer(box => { text = BoxText(box); box.Close(); });
            this.Click(button);
            return text;
        }

        public void Dispose()
        {
            this.Form.Close();
            this.Form.Dispose();
        }
    }
}
