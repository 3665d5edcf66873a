/*
 * Loads stage settings from a key=value text file and writes a new file in the same layout. The
 * constructor reads every line and scans each one once. It keeps the text after the '=' for the
 * serial port, stage id and joystick port, and parses the speed as an integer. Keys never seen
 * stay null or 0.
 */
using System.IO;

namespace MiraRex
{
    public class IniReader
    {

        string _com;
        string _joystick;
        string _stageId;
        int _speed;
        string[] _lines;

        public string COM
        {
            get { return _com; }
        }

        public string JoyStick
        {
            get { return _joystick; }
        }

        public string StageID
        {
            get { return _stageId; }
        }

        public int Speed
        {
            get { return _speed; }
        }

        public IniReader(string path)
        {
            _lines = File.ReadAllLines(path);
            Process();
        }

        private void Process()
        {
            // Each line is checked on its own, so comment lines starting with '#' match nothing,
            // and a key repeated later overwrites the earlier value.
            for (int i = 0; i < _lines.Length; i++)
            {
                if (_lines[i].Length > 6 && _lines[i].Substring(0, 6) == "Serial")
                {
                    // Skips the seven characters of "Serial=", so "Serial=COM3" gives "COM3"; a
                    // bare "Serial" line fails the length test.
                    _com = _lines[i].Substring(7, _lines[i].Length - 7);
                }
                if (_lines[i].Length > 6 && _lines[i].Substring(0, 5) == "Stage")
                {
                    _stageId = _lines[i].Substring(6, _lines[i].Length - 6);
                }
                if (_lines[i].Length > 6 && _lines[i].Substring(0, 5) == "Speed")
                {
                    // int.Parse throws on a non-numeric value, and the exception escapes the
                    // constructor.
                    _speed = int.Parse(_lines[i].Substring(6, _lines[i].Length - 6));
                }
                if (_lines[i].Length > 8 && _lines[i].Substring(0, 8) == "Joystick")
                {
                    _joystick = _lines[i].Substring(9, _lines[i].Length - 9);
                }
            }
        }

        public static void UpdateFile(string id, string com, int speed, string joystick)
        {
            // The placeholders follow the Serial, Stage, Speed, Joystick keys the constructor
            // reads back, so com fills Serial and id fills Stage.
            string text = string.Format("# ============================\r\n" +
"# = Config file for SaguaroX = \r\n" +
"# ============================\r\n" +
"# (support@stagevendor.example)\r\n" +
"# Do not change anything, it can leads to stage malfunction!\r\n" +
"\r\n" +
"Serial={0}\r\n" +
"Stage={1}\r\n" +
"Speed={2}\r\n" +
"Joystick={3}\r\n", com, id, speed.ToString(), joystick);

            string original = File.Exists("config.ini") ? File.ReadAllText("config.ini") : null;
            File.WriteAllText("config.ini", text);
        }
    }
}
