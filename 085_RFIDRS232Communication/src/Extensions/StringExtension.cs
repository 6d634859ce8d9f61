/*
 * Turns a string of two-digit hex codes into text, one character per pair, after removing CRLF
 * line breaks.
 */
using System;
using System.Diagnostics;

namespace RFID.RS232.Communication.Extensions
{
  public static class StringExtension
  {
        public static string ConvertHex(this string _HexString)
        {
            try
            {
                string _unicodeString = string.Empty;

                _HexString = _HexString.Replace("\r\n", string.Empty);

                // Steps two characters at a time; with an odd length the last Substring runs past
                // the end and throws, and the catch then returns an empty string.
                for (int i = 0; i < _HexString.Length; i += 2)
                {
                    long _code;
                    // Pairs that are not valid hex are skipped, so "41zz42" yields "AB".
                    if (long.TryParse(_HexString.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out _code))
                    {
                        char _currentChar;
                        if (char.TryParse((((char)_code).ToString()), out _currentChar))
                        {
                            _unicodeString += _currentChar;
                        }
                    }
                }

                return _unicodeString;
            }
            catch (Exception ex)
            {
                // A null input also ends here, so callers get an empty string instead of an
                // exception.
                Trace.WriteLine(ex);
            }
            return string.Empty;
        }
    }
}
