using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiraRex.Tests
{
    /// <summary>
    /// Runs the program's main window on its own UI thread, as Program.Main does, with config.ini
    /// written by the test. The test thread acts as the user (real X input through xdotool) and as
    /// the serial framework; stubs/stage.sh must have set up the ports and $STAGE_DIR.
    /// </summary>
    sealed class App : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public static readonly string StageDir = Environment.GetEnvironmentVariable("STAGE_DIR") ?? "/tmp/stage";
        readonly Thread _thread;
        readonly ManualResetEventSlim _shown = new ManualResetEventSlim();
        Form1 _form;

        /// <summary>
        /// The art is one blank placeholder, so every image the program takes from Resources is
        /// tagged with its resource name to tell which one was picked.
        /// </summary>
        class NamedImages : ResourceManager
        {
            public override object GetObject(string name, CultureInfo culture) => new Bitmap(1, 1) { Tag = name };
        }

        static App()
        {
            typeof(Form1).Assembly.GetType("MiraRex.Properties.Resources").GetField("resourceMan", Any).SetValue(null, new NamedImages());
        }

        public App(string serial = "/dev/ttyUSB0", string stage = "M2215", int speed = 0, string joystick = "NONE")
        {
            File.WriteAllText("config.ini", $"Serial={serial}\r\nStage={stage}\r\nSpeed={speed}\r\nJoystick={joystick}\r\n");
            _thread = new Thread(() =>
            {
                _form = new Form1();
                _form.Shown += (s, e) => _shown.Set();
                Application.Run(_form);
            });
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
            Until(() => _shown.IsSet || OpenForm("Alert") != null);
        }

        /// <summary>The main window, once it is shown.</summary>
        public Form1 Form
        {
            get { Until(() => _shown.IsSet); return _form; }
        }

        public static Form OpenForm(string text) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == text);

        public static void Until(Func<bool> condition, int ms = 10000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.ElapsedMilliseconds < ms, "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>Waits for the window titled <paramref name="text"/> and clicks its button.</summary>
        public static void Answer(string text, string button)
        {
            Until(() => OpenForm(text) != null);
            Form form = OpenForm(text);
            form.Invoke((MethodInvoker)(() => form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick()));
        }

        public T Do<T>(Func<T> action) => (T)Form.Invoke(action);
        public void Do(Action action) => Form.Invoke(action);

        public static object Get(object target, string name) =>
            (target as Type ?? target.GetType()).GetField(name, Any).GetValue(target is Type ? null : target);

        public static object Call(object target, string method, params object[] args) =>
            (target as Type ?? target.GetType()).GetMethod(method, Any).Invoke(target is Type ? null : target, args);

        public T Control<T>(string name) => (T)Get(Form, name);

        public string Image(string control) =>
            Do(() => (string)((Get(Form, control) as ButtonBase)?.Image ?? Control<Label>(control).Image).Tag);

        static void Xdo(string args) => Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }).WaitForExit();

        /// <summary>Presses (and releases) keys in the main window, e.g. "Left", "ctrl+s".</summary>
        public void Key(string keys, string how = "key") => Xdo($"windowfocus --sync {Do(() => Form.Handle)} {how} {keys}");

        /// <summary>Moves the mouse onto a control of the main window and presses or releases it.</summary>
        public void Mouse(string control, string how = "click")
        {
            Point centre = Do(() => { var c = Control<Control>(control); return c.PointToScreen(new Point(c.Width / 2, c.Height / 2)); });
            Xdo($"mousemove {centre.X} {centre.Y} {how} 1");
        }

        /// <summary>Waits until the last whole line the stage received is <paramref name="line"/>.</summary>
        public static void Sent(string line) => Until(() => Received().LastOrDefault() == line);

        public static string[] Received()
        {
            string[] lines = File.ReadAllText(Path.Combine(StageDir, "stage.log")).Split('\n');
            return lines.Take(lines.Length - 1).Select(l => l.TrimEnd('\r')).ToArray();
        }

        /// <summary>
        /// Writes <paramref name="text"/> to the other end of a port and, once it has arrived, calls
        /// the receiving handler as the framework would (Mono never raises DataReceived).
        /// </summary>
        public static void Write(string end, SerialPort port, string text, Action received)
        {
            using (var stream = new FileStream(Path.Combine(StageDir, end), FileMode.Open, FileAccess.Write))
                stream.Write(Encoding.ASCII.GetBytes(text), 0, text.Length);
            Until(() => port.BytesToRead >= text.Length);
            received();
        }

        public static void Reply(string text) =>
            Write("stage", (SerialPort)Get(typeof(SerialComm), "_serial"), text, () => Call(typeof(SerialComm), "_serial_DataReceived", null, null));

        public void Frame(string text)
        {
            object joystick = Get(Form, "_joystick");
            var port = (SerialPort)Get(joystick, "_serialport");
            Write("joystick", port, text, () => Call(joystick, "_serialport_DataReceived", port, null));
        }

        /// <summary>
        /// Closes the window, then gives SerialComm's static state back as a new process has it:
        /// every window adds its handlers again, and the next window must not inherit them.
        /// </summary>
        public void Dispose()
        {
            if (_shown.IsSet) Do(() => Form.Close());
            _thread.Join(5000);
            foreach (string name in new[] { "DataReceived", "ConnectionLost", "ConnectionPoor", "ConnectionOk", "_message" })
                typeof(SerialComm).GetField(name, Any).SetValue(null, null);
            typeof(SerialComm).GetField("_receivedCounter", Any).SetValue(null, 0);
            SerialComm.ResetMoves();
        }
    }
}
