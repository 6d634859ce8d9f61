using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using RFID.RS232.TransponderMiddleware.Commands;

namespace RFID.Transponder
{
    /// <summary>
    /// Conversions used on reader replies, keys and block values.
    /// </summary>
    public static class TransponderExtensions
    {
        private const string EncodedWordPattern = @"=\?(?<charset>[^?]+)\?(?<encoding>[BbQq])\?(?<text>[^?]*)\?=";

        /// <summary>
        /// Decodes the RFC 1342 encoded words of a reader reply ("=?utf-8?B?T0s=?=" gives "OK");
        /// text outside encoded words is kept, and white space between two encoded words is
        /// dropped.
        /// </summary>
        public static string DecodeFromRfc1342(this string _Text)
        {
            if (string.IsNullOrEmpty(_Text))
                return _Text;

            string lJoined = Regex.Replace(_Text, @"\?=\s+=\?", "?==?");
            return Regex.Replace(lJoined, EncodedWordPattern, _Match =>
            {
                Encoding lEncoding = Encoding.GetEncoding(_Match.Groups["charset"].Value);
                string lText = _Match.Groups["text"].Value;
                byte[] lBytes;
                if (char.ToUpperInvariant(_Match.Groups["encoding"].Value[0]) == 'B')
                {
                    lBytes = Convert.FromBase64String(lText);
                }
                else
                {
                    lBytes = DecodeQuotedPrintable(lText.Replace('_', ' '));
                }
                return lEncoding.GetString(lBytes);
            });
        }

        private static byte[] DecodeQuotedPrintable(string _Text)
        {
            var lBytes = new System.Collections.Generic.List<byte>();
            for (int i = 0; i < _Text.Length; i++)
            {
                if (_Text[i] == '=' && i + 2 < _Text.Length)
                {
                    lBytes.Add(byte.Parse(_Text.Substring(i + 1, 2), NumberStyles.HexNumber));
                    i += 2;
                }
                else
                {
                    lBytes.AddRange(Encoding.ASCII.GetBytes(_Text[i].ToString()));
                }
            }
            return lBytes.ToArray();
        }

        /// <summary>
        /// Commands that the reader passes on to the tag, as opposed to commands that set up the
        /// reader itself.
        /// </summary>
        public static bool IsMfrcCommand(this CommandBase _Command)
        {
            switch (_Command.Type)
            {
                case EnumCommandType.Configuration:
                case EnumCommandType.Other:
                case EnumCommandType.EnumChangeMifareKeyModeCommandByCommand:
                case EnumCommandType.EnumChangeMifareKeyModeCommandByEeprom:
                case EnumCommandType.EnumChangeMifareKeyModeCommandByTemp:
                case EnumCommandType.EnumDisplInfoEchoOnOff:
                case EnumCommandType.EnumDisplInfoTextOnOff:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// _Length elements of _Data from _Index on.
        /// </summary>
        public static T[] SubArray<T>(this T[] _Data, int _Index, int _Length)
        {
            T[] lResult = new T[_Length];
            Array.Copy(_Data, _Index, lResult, 0, _Length);
            return lResult;
        }

        /// <summary>
        /// Bytes of a hex text, two digits a byte ("A0A1" gives A0 A1); spaces are ignored.
        /// </summary>
        public static byte[] ToByteArray(this string _Hex)
        {
            string lHex = _Hex.Replace(" ", string.Empty);
            byte[] lResult = new byte[lHex.Length / 2];
            for (int i = 0; i < lResult.Length; i++)
            {
                lResult[i] = byte.Parse(lHex.Substring(2 * i, 2), NumberStyles.HexNumber);
            }
            return lResult;
        }

        public static byte[] HexStringToByte(this string _Hex)
        {
            return _Hex.ToByteArray();
        }

        /// <summary>
        /// Upper-case hex digits of the bytes, parted by _Separator.
        /// </summary>
        public static string ToHex(this byte[] _Data, string _Separator)
        {
            return string.Join(_Separator, _Data.Select(b => b.ToString("X2")));
        }

        /// <summary>
        /// Upper-case hex digits of the bytes, parted by a space when _WithSpaces is set.
        /// </summary>
        public static string ToHex(this byte[] _Data, bool _WithSpaces)
        {
            return _Data.ToHex(_WithSpaces ? " " : string.Empty);
        }

        /// <summary>
        /// Hex digits of key characters, each character one byte.
        /// </summary>
        public static string ToHex(this char[] _Data, string _Separator = "")
        {
            return _Data.Select(c => (byte)c).ToArray().ToHex(_Separator);
        }

        /// <summary>
        /// A block or sector number as the reader reads it in a command.
        /// </summary>
        public static string Generate(this int _Number)
        {
            return _Number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
