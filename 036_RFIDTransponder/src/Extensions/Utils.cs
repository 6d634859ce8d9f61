using System;

namespace RFID.Transponder
{
    public static class Utils
    {
        /// <summary>
        /// The last non-empty line of a reader response; an empty response gives "".
        /// </summary>
        public static string GetLastString(string _Message)
        {
            if (string.IsNullOrEmpty(_Message))
                return string.Empty;

            string[] lLines = _Message.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            return lLines.Length == 0 ? string.Empty : lLines[lLines.Length - 1];
        }
    }
}
