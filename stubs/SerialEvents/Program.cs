// Stand-in for SerialPort.DataReceived, which Mono never raises on Linux. It starts the program
// through its own Main and, while it runs, calls the receiving handlers of its open ports
// (SerialComm's and the joystick's) whenever bytes are waiting, as the framework would.
using System;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MiraRex;

static class SerialEvents
{
    const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    [STAThread]
    static void Main()
    {
        new Thread(Raise) { IsBackground = true }.Start();
        typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
    }

    static void Raise()
    {
        while (true)
        {
            Thread.Sleep(20);
            try
            {
                Raise(typeof(SerialComm), null, "_serial", "_serial_DataReceived");
                Form1 form = Application.OpenForms.OfType<Form1>().FirstOrDefault();
                object joystick = form == null ? null : typeof(Form1).GetField("_joystick", Any).GetValue(form);
                if (joystick != null)
                    Raise(joystick.GetType(), joystick, "_serialport", "_serialport_DataReceived");
            }
            catch (InvalidOperationException) { } // the form list changed while it was read
        }
    }

    static void Raise(Type type, object target, string port, string handler)
    {
        var serial = type.GetField(port, Any).GetValue(target) as SerialPort;
        if (serial != null && serial.IsOpen && serial.BytesToRead > 0)
            type.GetMethod(handler, Any).Invoke(target, new object[] { serial, null });
    }
}
