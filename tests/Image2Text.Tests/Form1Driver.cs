/*
 * Drives a Form1 on the test thread through reflection and a UI timer, so tests can press its
 * buttons and read its private controls. The timer fires inside whatever message loop is running,
 * including a modal window's own loop, and answers each new window once. Tests then poll Messages
 * through WaitForMessage, which keeps the loop turning. NewFolder, WriteCredential and DrawWord
 * make the files the tests feed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Image2Text.Tests
{
    /// <summary>
    /// Shows a Form1 and answers the modal windows it opens: a message box is read and closed, a
    /// folder or file dialog is confirmed with the path it was opened on.
    /// </summary>
    sealed class Form1Driver : IDisposable
    {
        public readonly Form1 Form = new Form1();
        /// <summary>
        /// Texts of answered message boxes, in the order the timer found them.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Holds every window already handled; Add returning false keeps a window that is still
        /// closing from being answered again on a later tick.
        /// </summary>
        readonly HashSet<Form> answered = new HashSet<Form>();
        readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };

        public Form1Driver()
        {
            // A WinForms timer ticks on the UI thread, so it keeps running inside a modal window's
            // loop; that is what lets a Click that opens a dialog return.
            answerer.Tick += Answer;
            answerer.Start();
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string field)
        {
            // A missing field makes GetField return null and GetValue throw; a field of another
            // type fails the cast.
            return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public string Status { get { return Get<ToolStripStatusLabel>("uiStatuslbl").Text; } }

        public void Click(string button)
        {
            // PerformClick runs the handler at once; a modal window it opens is answered by the
            // timer before this returns.
            Get<Button>(button).PerformClick();
        }

        public void WaitForMessage(string text)
        {
            // Polls for up to three minutes, pumping messages between 20 ms sleeps so the timer
            // and queued work can run; on timeout the error lists every message seen.
            DateTime deadline = DateTime.Now.AddMinutes(3);
            while (!Messages.Contains(text))
            {
                if (DateTime.Now > deadline) throw new TimeoutException("no message \"" + text + "\"; seen: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        void Answer(object sender, EventArgs e)
        {
            // ToArray takes a snapshot, since closing windows changes OpenForms; answered.Add
            // inside the filter runs once for each window.
            foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != Form && answered.Add(f)).ToArray())
            {
                // A window with a private msgbox_text field is taken as a message box; any other
                // is confirmed by its OK or Open button, and First throws if it has neither.
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(open));
                    // Queued so the close runs after this tick's handler has returned.
                    open.BeginInvoke((Action)open.Close);
                }
                else
                {
                    Button ok = open.Controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == "Open");
                    open.BeginInvoke((Action)ok.PerformClick);
                }
            }
        }

        public void Dispose()
        {
            // The timer goes first so it cannot answer windows during teardown.
            answerer.Dispose();
            Form.Dispose();
            Application.DoEvents();
        }

        public static string NewFolder()
        {
            // "N" gives 32 hex digits without hyphens, so each call makes a new folder; nothing
            // here removes it.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Image2Text.Tests", Guid.NewGuid().ToString("N"))).FullName;
        }

        /// <summary>A credential file that GoogleCredential.FromFile accepts without a network.</summary>
        public static string WriteCredential(string folder)
        {
            string path = Path.Combine(folder, "credential.json");
            File.WriteAllText(path, "{\"type\":\"authorized_user\",\"client_id\":\"test\",\"client_secret\":\"test\",\"refresh_token\":\"test\"}");
            return path;
        }

        public static void DrawWord(string path, string word)
        {
            // A 480×140 white image with the word in black 40-point sans-serif at (20, 30). Only a
            // path ending exactly in ".jpg" is saved as JPEG; any other, such as "mixed.Png", is
            // saved as PNG.
            using (var bitmap = new Bitmap(480, 140))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 40))
            {
                graphics.Clear(Color.White);
                graphics.DrawString(word, font, Brushes.Black, 20, 30);
                bitmap.Save(path, path.EndsWith(".jpg") ? System.Drawing.Imaging.ImageFormat.Jpeg : System.Drawing.Imaging.ImageFormat.Png);
            }
        }
    }
}
