// Stand-in for the RFID reader device: runs ReaderStandIn on a serial line until stdin closes.
// Usage: RFIDReader <port> [--no-tag]   e.g. the reader end of
//   socat pty,raw,echo=0,link=/tmp/rfid-host pty,raw,echo=0,link=/tmp/rfid-reader
using System;

namespace RFIDReader
{
    public static class Program
    {
        public static int Main(string[] _Args)
        {
            if (_Args.Length < 1)
            {
                Console.Error.WriteLine("usage: RFIDReader <port> [--no-tag]");
                return 2;
            }

            using (ReaderStandIn lReader = new ReaderStandIn(_Args[0]))
            {
                lReader.Start();
                if (Array.IndexOf(_Args, "--no-tag") < 0)
                    lReader.PutTag();
                Console.WriteLine("RFID reader stand-in on " + _Args[0] + "; close stdin to stop.");
                while (Console.In.ReadLine() != null)
                {
                }
            }
            return 0;
        }
    }
}
