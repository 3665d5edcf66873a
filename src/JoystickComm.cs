/*
 * Reads joystick samples from a serial port and raises an event with each sample's position,
 * button state and speed. Incoming text is collected in a buffer until it holds an opening bracket
 * and a closing bracket followed by CR LF. The first bracketed group of four integers is then
 * parsed, and the whole buffer is cleared.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;

namespace MiraRex
{
    class JoystickComm
    {

        private string _com;
        private bool _isConnected = false;
        private SerialPort _serialport;
        private string _buffer;

        public bool IsConnected { get { return _isConnected; } }

        public JoystickComm(string com)
        {
            // The port name "NONE" opens nothing and leaves IsConnected false; a failed open is
            // printed and also leaves it false.
            if (com != "NONE")
            {
                try
                {
                    _serialport = new SerialPort(com);
                    _serialport.DtrEnable = true;
                    _serialport.DataReceived += _serialport_DataReceived;
                    _serialport.Open();
                    _isConnected = true;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    _isConnected = false;
                }
            }
        }

        private void _serialport_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort _sp = (SerialPort)sender;
            _buffer += _sp.ReadExisting();

            if (_buffer.Contains("[") && _buffer.Contains("]\r\n"))
            {
                ProcessData();
                // Clearing after processing also drops any text that arrived after the matched
                // group, including the start of a following sample.
                _buffer = "";
            }


        }

        private void ProcessData()
        {
            if (_buffer.Contains("[") && _buffer.Contains("]"))
            {

                // Only the first bracketed group of four numbers is used, e.g. "[512;498;1;3021]"
                // gives x 512, y 498, button 1 and speed f 3021, passed on as (X, Y, f, btn).
                string command = Regex.Match(_buffer, @"\[\d+\;\d+\;\d+\;\d+\]").Value;
                // Without a well-formed group no event is raised, and the caller still empties the
                // buffer.
                if (command.Length == 0) return;
                string[] data = command.Trim(new char[] { ' ', '[', ']', '\r', '\n' }).Split(new char[] { ';' });

                int data_x = Int32.Parse(data[0]);
                int data_y = Int32.Parse(data[1]);
                int button_state = Int32.Parse(data[2]);
                int speed = Int32.Parse(data[3]);

                OnValueReceived?.Invoke(data_x, data_y, speed, button_state);
            }
        }

        public event JoystickReceivedValue OnValueReceived;
    }
}
