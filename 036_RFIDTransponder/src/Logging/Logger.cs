using System.Diagnostics;

namespace RFID.Transponder.Logging
{
    /// <summary>
    /// Writes the library's messages to the trace output.
    /// </summary>
    public class Logger
    {
        public void log(string _Message)
        {
            Trace.WriteLine("RFID.Transponder: " + _Message);
        }
    }
}
