using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace E6_WF_Display_Tool.Tests
{
    // The real Form1, shown on one UI thread shared by all tests and driven through its controls.
    sealed class Tool : IDisposable
    {
        static readonly Control ui = StartUiThread();
        public readonly Form1 Form;

        public Tool()
        {
            Form = Ui(() => { Form1 form = new Form1(); form.Show(); form.Activate(); return form; });
        }

        static Control StartUiThread()
        {
            Control control = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            return control;
        }

        // Runs on the UI thread; fails when that thread no longer answers (a crashed handler).
        public static T Ui<T>(Func<T> func)
        {
            IAsyncResult call = ui.BeginInvoke(func);
            if (!call.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60))) throw new TimeoutException("UI thread does not answer");
            return (T)ui.EndInvoke(call);
        }

        public static void Ui(Action action) { Ui(() => { action(); return 0; }); }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Check(string checkBox) { Ui(() => Get<CheckBox>(checkBox).Checked = true); }
        public void Select(string comboBox, int index) { Ui(() => Get<ComboBox>(comboBox).SelectedIndex = index); }
        public string Text(string control) { return Ui(() => Get<Control>(control).Text); }
        public bool Shown(string control) { return Ui(() => Get<Control>(control).Visible && Get<Control>(control).Enabled); }

        // Clicks without waiting: the click may open a modal dialog.
        public void Click(string button) { ui.BeginInvoke(new Action(() => Get<Button>(button).PerformClick())); }

        public void WaitFor(Func<bool> condition, string what, int seconds = 90)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Ui(condition))
            {
                if (DateTime.Now > end) throw new TimeoutException(what + "; text box:\n" + Text("textBox1"));
                Thread.Sleep(50);
            }
        }

        // Waits for the board's last log line to end so, and for the tool to read the board's answer.
        public void WaitForBoard(Board board, string line)
        {
            WaitFor(() => board.Log.EndsWith(line + "\n"), "board did not log \"" + line + "\"");
            WaitFor(() => Get<SerialPort>("comport").BytesToRead == 0, "answer not read");
        }

        public void WaitForText(string text) { WaitFor(() => Get<TextBox>("textBox1").Text.Contains(text), "no \"" + text + "\""); }

        // Waits for a message box, answers it with its first button and returns its text.
        public string AnswerMessageBox()
        {
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null, "no message box");
            return Ui(() =>
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                ((Button[])box.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box))[0].PerformClick();
                return text;
            });
        }

        public void Connect()
        {
            Ui(() => Get<ComboBox>("com_port").Text = Board.Port);
            Click("connect_bt");
            WaitFor(() => Get<Label>("device_name").Text != "Device:", "no module name");
        }

        // Clicks LOAD and answers the file dialog with the image's path.
        public void Load(string image)
        {
            FileDialog dialog = Get<OpenFileDialog>("openFileDialog1");
            Func<Type, string, Control> part = (type, name) => (Control)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            // Mono's dialog makes thumbnails of the images in its folder and may hang when closed
            // meanwhile: it opens in an empty folder.
            dialog.InitialDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "epd-tool-empty")).FullName;
            Click("Load_Image_bt");
            WaitFor(() => part(typeof(CommonDialog), "form").Visible, "no file dialog");
            Ui(() => { part(typeof(FileDialog), "fileNameComboBox").Text = image; ((Button)part(typeof(FileDialog), "openSaveButton")).PerformClick(); });
            WaitFor(() => !part(typeof(CommonDialog), "form").Visible, "file dialog still open");
        }

        public void LoadAndWait(string image)
        {
            Ui(() => Get<TextBox>("textBox1").Clear());
            Load(image);
            WaitForText("G_byte_image cnt=");
        }

        // Connects, chooses the panel and the storage (none: null) and loads an image of that size.
        public void Prepare(string panel, string storage, int width, int height)
        {
            Connect();
            Check(panel);
            if (storage != null) Check(storage);
            LoadAndWait(Images.Make(width, height));
        }

        public void ClickAndWaitForText(string button, string text)
        {
            Click(button);
            WaitForText(text);
        }

        public void Dispose()
        {
            Ui(() => { Get<SerialPort>("comport").Close(); Form.Close(); Form.Dispose(); });
        }
    }

    // The board stand-in of stubs/, linked at /dev/ttyUSB0, with its log and panel in a folder of its own.
    sealed class Board : IDisposable
    {
        public const string Port = "/dev/ttyUSB0";
        readonly string folder = Path.Combine(Path.GetTempPath(), "board-" + Guid.NewGuid().ToString("N"));
        readonly Process process;

        public Board(string settings = "")
        {
            Directory.CreateDirectory(folder);
            string script = Path.Combine(Images.Repository, "stubs", "board.py");
            process = Process.Start(new ProcessStartInfo("python3", string.Format("{0} --port {1} --log {2}/board.log --panel {2}/panel.bin {3}", script, Port, folder, settings)) { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(Port); i++) Thread.Sleep(50);
        }

        public string Log
        {
            get
            {
                using (StreamReader reader = new StreamReader(new FileStream(Path.Combine(folder, "board.log"), FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite)))
                    return reader.ReadToEnd();
            }
        }

        public byte[] Panel { get { return File.ReadAllBytes(Path.Combine(folder, "panel.bin")); } }

        public void Dispose()
        {
            Process.Start("kill", "-TERM " + process.Id).WaitForExit();
            process.WaitForExit(5000);
            Directory.Delete(folder, true);
        }
    }

    // Test images: four colour bands across, other colours in the lower half.
    static class Images
    {
        public static readonly string Repository = FindRepository();
        static readonly Color[] top = { Color.Black, Color.White, Color.Yellow, Color.Red };
        static readonly Color[] bottom = { Color.Blue, Color.Lime, Color.Red, Color.White };
        static readonly int[] topNibbles = { 0, 1, 2, 3 };
        static readonly int[] bottomNibbles = { 5, 6, 3, 1 };

        static string FindRepository()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "stubs", "board.py"))) folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            return folder;
        }

        public static string Make(int width, int height)
        {
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "epd-tool-images")).FullName, string.Format("{0}x{1}.png", width, height));
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                for (int band = 0; band < 4; band++)
                {
                    graphics.FillRectangle(new SolidBrush(top[band]), band * width / 4, 0, width / 4, height / 2);
                    graphics.FillRectangle(new SolidBrush(bottom[band]), band * width / 4, height / 2, width / 4, height - height / 2);
                }
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        // One row of the image as the panel's 4-bit pixels, two to a byte.
        static byte[] Row(int width, int height, int y)
        {
            int[] nibbles = y < height / 2 ? topNibbles : bottomNibbles;
            return Enumerable.Range(0, width / 2).Select(i => (byte)(nibbles[i * 2 * 4 / width] * 0x11)).ToArray();
        }

        // 13.3": the left half of every row, then the right half of every row.
        public static byte[] Expected133()
        {
            byte[][] rows = Enumerable.Range(0, 1600).Select(y => Row(1200, 1600, y)).ToArray();
            return rows.SelectMany(r => r.Take(300)).Concat(rows.SelectMany(r => r.Skip(300))).ToArray();
        }

        // 31.5": row pairs cut in parts of 400 bytes, the last 80 bytes padded with 320 bytes FF;
        // the four parts of the even rows, then the four parts of the odd rows.
        public static byte[] Expected315()
        {
            byte[][] rows = Enumerable.Range(0, 1440).Select(y => Row(2560, 1440, y)).ToArray();
            return Enumerable.Range(0, 8).SelectMany(part => Enumerable.Range(0, 720).SelectMany(pair =>
            {
                byte[] row = rows[pair * 2 + part / 4];
                int start = part % 4 * 400;
                return part % 4 < 3 ? row.Skip(start).Take(400) : row.Skip(start).Concat(Enumerable.Repeat((byte)0xFF, 320));
            })).ToArray();
        }
    }
}
