using System;

namespace MiraRex.DriverConsole
{
    /// <summary>
    /// This class is for storing data.
    /// </summary>
    public class DataStorage
    {
        private DateTime _date;
        private int _type;
        private string _text;

        /// <summary>
        /// Constructor for defining a new log data.
        /// </summary>
        /// <param name="text">Text that should be logged.</param>
        /// <param name="type">Optional, used for defining the type of log, e.x. Debug. Default 1, which is used for 
        /// non-bug or developing related logs.</param>
        public DataStorage(string text, int type = 1)
        {
            // The entry is stamped with the local time at creation, not when it is formatted.
            _date = DateTime.Now;
            _type = type;
            _text = text;
        }
        /// <summary>
        /// Format the text for the stored log entry.
        /// </summary>
        /// <returns>The formated log entry.</returns>
        public override string ToString()
        {
            // The date and time use the current culture's short date and long time formats, and
            // every entry ends with a CRLF so entries can be appended one after another.
            return string.Format("{0} {1}:\t[{2}]\t{3}\r\n", _date.ToShortDateString(), _date.ToLongTimeString(), _type.ToString(), _text);
        }
    }
}
