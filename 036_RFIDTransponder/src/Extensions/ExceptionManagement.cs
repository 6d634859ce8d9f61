using System.Diagnostics;

namespace RFID.Transponder
{
    public static class ExceptionManagement
    {
        /// <summary>
        /// Notes an error that the caller goes on without.
        /// </summary>
        public static void IgnoreException(string _Text)
        {
            Trace.WriteLine("RFID.Transponder: ignored error: " + _Text);
        }
    }
}
