/*
 * Controls a stage over one static serial link at 115200 baud. After Open, a 100 ms timer keeps
 * sending a move command built from the current X and Y values, which the Move methods set and
 * ResetMoves returns to 100. A 500 ms timer counts ticks since the last valid reply. Incoming text
 * is split into CR-ended lines and parsed into temperature and battery readings; each valid reply
 * resets that count, raises ConnectionOk and passes the reading on through DataReceived. StageID
 * is needed before opening, since every tick builds its command from it.
 */
using System;
using System.Linq;
using System.IO.Ports;
using System.Timers;
using System.Globalization;

namespace MiraRex
{
    public static class SerialComm
    {
        static SerialPort _serial;
        static string _port;
        public static string _stageId;
        /// <summary>
        /// The Move methods keep these between 1 and 199, so the byte cast in the timer handler
        /// never truncates.
        /// </summary>
        static int _X = 100;
        static int _Y = 100;
        /// <summary>
        /// Movement tick period in milliseconds, read and changed through TimerInterval.
        /// </summary>
        static Timer _timer = new Timer(100);
        static Timer _timerSignalchecker = new Timer(500);
        /// <summary>
        /// Counts signal-checker ticks since the last valid reply; ProcessData sets it back to 0.
        /// </summary>
        static int _receivedCounter = 0;
        /// <summary>
        /// Holds received text that no carriage return has ended yet.
        /// </summary>
        static string _message;

        #region Delegates
        public delegate void DataClb(ReceivedData data);
        public static event DataClb DataReceived;

        public delegate void SignalClb();
        public static event SignalClb ConnectionLost;

        public static event SignalClb ConnectionPoor;
        public static event SignalClb ConnectionOk;
        #endregion


        #region Property
        public static bool IsOpen
        {
            get
            {
                if (_serial == null)
                    return false;
                return _serial.IsOpen;
            }
        }
        public static string Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }
        public static string[] Ports
        {
            get
            {
                return SerialPort.GetPortNames();
            }
        }
        public static string StageID
        {
            get
            {
                return _stageId;
            }
            set
            {
                _stageId = value;
            }
        }
        public static double TimerInterval
        {
            get
            {
                return _timer.Interval;
            }
            set
            {
                _timer.Interval = value;
            }
        }
        #endregion

        #region OpenClose
        /// <summary>
        /// Handlers are added on every call and Close takes the timer handlers off again, so a
        /// reopened link ticks once per interval.
        /// </summary>
        public static void Open()
        {
            // Calling Open on a link that is already open throws instead of replacing the port.
            if (_serial != null && _serial.IsOpen)
                throw new Exception("Port is already open");

            _serial = new SerialPort(_port, 115200);
            _serial.DataReceived += _serial_DataReceived;
            _serial.Open();

            _timer.Elapsed += _timer_Elapsed;
            _timer.Start();

            _timerSignalchecker.Elapsed += _timerSignalchecker_Elapsed;
            _timerSignalchecker.Start();
        }

        static void _timerSignalchecker_Elapsed(object sender, ElapsedEventArgs e)
        {
            _receivedCounter++;
            // With 500 ms ticks, the 7th tick without a valid reply (about 3.5 s) starts raising
            // ConnectionPoor on every tick, and from the 16th tick (about 8 s) ConnectionLost is
            // raised instead.
            if (_receivedCounter > 15)
            {
                if (ConnectionLost != null)
                    ConnectionLost();
            }
            else if (_receivedCounter > 6)
            {
                if (ConnectionPoor != null)
                    ConnectionPoor();
            }
        }

        static void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // A failed send, for example before StageID is set, is only printed, so the timer
                // keeps firing.
                MoveStage((byte)_X, (byte)_Y);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        static void _serial_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Replies can arrive in pieces, so text is gathered until a carriage return ends
                // the line; each whole line is taken and the rest kept for the next read.
                _message += _serial.ReadExisting();

                while (_message.Contains('\r'))
                {
                    int end = _message.IndexOf('\r') + 1;
                    ReceivedData data = ProcessData(_message.Substring(0, end));

                    // Lines that did not parse carry a NaN temperature and are dropped here, but
                    // they are still removed from the buffer.
                    if (!float.IsNaN(data.Temperature))
                    {
                        if (DataReceived != null)
                            DataReceived(data);
                    }

                    _message = _message.Substring(end);
                }

            }
            catch
            { }
        }

        public static void Open(string port)
        {
            _port = port;
            Open();
        }

        public static void HomeProcedure()
        {
            // Needs Open to have run first, since _serial is only created there.
            _serial.WriteLine("HOME");
        }

        public static void MoveStage(byte x, byte y)
        {
            string provider = "0";

            // A four-character stage id gives its last three characters as the code; any other id
            // is looked up in StageId.CodeMap, and an unknown id sends "0".
            if (_stageId.Count() == 4)
            {
                provider = _stageId.Substring(1, 3);
            }
            else
            {
                string code;
                if (StageId.CodeMap.TryGetValue(_stageId, out code))
                {
                    provider = code;
                }
            }

            //! Send comand to stage
            string command = "M" + provider + x.ToString("000") + y.ToString("000") + "\r";
            // Example: stage id "A123" with x 1 and y 100 gives "M123001100" plus a carriage
            // return, and WriteLine then appends the port's NewLine.
            _serial.WriteLine(command);

        }

        public static void Close()
        {
            // Any error here, for instance when no port was ever opened, is swallowed after the
            // timers have stopped.
            try
            {
                _timer.Stop();
                _timerSignalchecker.Stop();
                _timer.Elapsed -= _timer_Elapsed;
                _timerSignalchecker.Elapsed -= _timerSignalchecker_Elapsed;
                _serial.Close();
            }
            catch { }
        }
        #endregion

        #region Methods

        private static ReceivedData ProcessData(string received)
        {
            float battery = float.NaN;
            float temp = float.NaN;

            string line = received.Trim(new char[] {'\r'});

            Console.WriteLine(line);

            string[] fields = line.Split(new char[] { ';' });
            // Two or three ';'-separated fields are accepted, and a third field is ignored. Each
            // value is read after a ':', so the label before it is not checked.
            if (fields.Length != 2 && fields.Length != 3)
            {
                return new ReceivedData(float.NaN, float.NaN);
            }

            string[] batterys = fields[1].Split(new char[] { ':' });
            try
            {
                // TryParse leaves battery at 0 on failure, not NaN; only a missing ':' value
                // reaches the catch.
                float.TryParse(batterys[1], NumberStyles.Any, CultureInfo.InvariantCulture, out battery);
            }
            catch
            {
                return new ReceivedData(float.NaN, float.NaN);
            }

            string[] temps = fields[0].Split(new char[] { ':' });
            try
            {
                // Unlike the battery, a temperature that will not parse rejects the whole reply,
                // so the reply neither resets the counter nor raises ConnectionOk.
                if (!float.TryParse(temps[1], NumberStyles.Any, CultureInfo.InvariantCulture, out temp))
                    return new ReceivedData(float.NaN, float.NaN);
            }
            catch
            {
                return new ReceivedData(float.NaN, float.NaN);
            }

            _receivedCounter = 0;
            if (ConnectionOk != null)
                ConnectionOk();
            // Temperature arrives scaled by 100, so "T:2350;B:87" gives temperature 23.5 and
            // battery 87.
            return new ReceivedData(battery, temp / 100f);

        }

        public static void ResetMoves()
        {
            _X = 100;
            _Y = 100;
        }
        /// <summary>
        /// Each Move method first resets both axes, so only one axis differs from 100 at a time;
        /// fast values sit 99 away from 100 and slow ones 40 away.
        /// </summary>
        public static void MoveX_neg_fast()
        {
            ResetMoves();
            _X = 1;
        }
        public static void MoveX_pos_fast()
        {
            ResetMoves();
            _X = 199;
        }
        public static void MoveY_neg_fast()
        {
            ResetMoves();
            _Y = 1;
        }
        public static void MoveY_pos_fast()
        {
            ResetMoves();
            _Y = 199;
        }

        public static void MoveX_neg_slow()
        {
            ResetMoves();
            _X = 60;
        }
        public static void MoveX_pos_slow()
        {
            ResetMoves();
            _X = 140;
        }
        public static void MoveY_neg_slow()
        {
            ResetMoves();
            _Y = 60;
        }
        public static void MoveY_pos_slow()
        {
            ResetMoves();
            _Y = 140;
        }
        #endregion
    }
}
