/*
 * Turns raw transponder data into usable results: byte dumps from Type 2 cards are walked as TLV
 * blocks, and the NDEF message block is handed to NdefLibrary for record parsing, while text
 * replies are scanned for an error marker and mapped to an Error entry. DecodeError reads the
 * number inside a $P4_CLICK_ON(...) token, casts it to EnumErrorName and looks that value up in a
 * static list that GetErrors builds when the class is first used. The members that do the work are
 * static, so no instance state is involved.
 */
#region using

using NdefLibrary.Ndef;

using RFID.Transponder;
using RFID.Transponder.Errors;
using RFID.Transponder.Tags;

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;


#endregion using

namespace RFID.Transponder
{
    public class TransponderUtils
    {
        /// <summary>
        /// Lookbehind for "(" and lookahead for ")" with a lazy body, so the match is the text
        /// between the first "(" and the next ")", without the parentheses; "$P4_CLICK_ON(12)"
        /// gives "12".
        /// </summary>
        private const string ParenthesesContentPattern = "(?<=\\().+?(?=\\))";
        private const string DigitPattern = "\\d";

        #region Contructor

        public TransponderUtils()
        {
        }

        #endregion Contructor

        #region DecodeStringHelpers

        /// <summary>
        /// Filled from GetErrors when the type is initialized; DecodeError searches it with Find,
        /// which returns the first entry whose ErrorName matches, or null when none does. GetErrors
        /// hands out a fresh list on each call, so changes to a returned list do not reach this
        /// one.
        /// </summary>
        private static readonly List<Error> Errors = TransponderUtils.GetErrors();


        /// <summary>
        /// checks if message contains error, based on regex pattern
        /// </summary>
        /// <param name="_Message"></param>
        /// <returns></returns>
        public static bool HasError(string _Message)
        {
            // True when an uppercase M followed by two digits appears anywhere, e.g. "xM07y"; the
            // pattern is not anchored, so any such substring counts.
            return Regex.IsMatch(_Message, "M[0-9]{2}", RegexOptions.None);
        }


        /// <summary>
        /// Decodes Message into NdefMessage
        /// </summary>
        /// <param name="_Message"></param>
        /// <param name="_CardType"></param>
        /// <returns></returns>
        public static NdefMessage DecodeMessage(byte[] _Message, EnumCardType _CardType)
        {
            // An empty array yields null, whereas other input, including an unhandled card type,
            // yields an NdefMessage that may hold no records.
            if (_Message.Length == 0)
            {
                return null;
            }

            NdefMessage ndefMessage = new NdefMessage();

            try
            {
                switch (_CardType)
                {
                    case EnumCardType.Type2:

                        // Scanning starts at index 3, so the first three bytes are never read as
                        // TLV blocks. Each pass reads a tag byte t and then a length byte b.
                        int i = 3;
                        while (i < _Message.Length)
                        {
                            int len = 0; // Length of message (Payload)
                            int lenOffset = 0;  // Offset (For NdefRecord) where the length of the current message was found
                            byte t = _Message[i++];

                            if (i >= _Message.Length)
                            {
                                break;
                            }
                            byte b = _Message[i];

                            // Tag 0x00 carries no length, so the loop advances by one byte, or by
                            // two when the following byte is also 0x00.
                            if (t == 0x00)
                            {
                                if (b == 0x00)
                                    i++;

                                continue;
                            }

                            // 0xFF selects the three-byte length form, where the next two bytes
                            // give a big-endian length, e.g. FF 01 02 gives 258. In both forms, i
                            // ends at lenOffset, the first value byte.
                            if (b == 0xFF)
                            {
                                len = (_Message[i + 1] << 8) | _Message[i + 2];
                                lenOffset = i + 3;
                                i += 3;
                            }
                            else if (b == 0x00)
                            {
                                // A zero one-byte length means an empty block, so only the length
                                // byte is skipped.
                                i++;
                                continue;
                            }
                            else
                            {
                                len = _Message[i];
                                lenOffset = i + 1;
                                i++;
                            }

                            // Blocks other than 0x03, the NDEF message tag, are jumped over by
                            // their length.
                            if (t != 0x03)
                            {
                                i = i + len;
                                continue;
                            }

                            int term = lenOffset + len;

                            // The NDEF block is accepted only when the byte right after its value
                            // is 0xFE, the terminator tag; otherwise it is skipped like any other
                            // block.
                            if (_Message[term] != 0xFE)
                            {
                                i = i + len;
                                continue;
                            }

                            // Reached only through the three-byte form with length 0; i already
                            // sits past the length field.
                            if (len == 0)
                            {
                                continue;
                            }

                            // Worked example: with 0x03 at index 3, length 5 at index 4 and 0xFE
                            // at index 10, lenOffset is 5, term is 10, i becomes 11 and bytes 5 to
                            // 9 go to the NDEF parser.
                            i = i + len + 1;

                            // Each record parsed from the value bytes is appended, so several
                            // accepted blocks accumulate in one message.
                            foreach (NdefRecord nr in NdefMessage.FromByteArray(TransponderExtensions.SubArray(_Message, lenOffset, len)))
                            {
                                ndefMessage.Add(nr);
                            }

                        }


                        break;
                }
            }
            catch (Exception _Exception)
            {
            }

            // An exception thrown in the loop, such as an index past the end of the array, is
            // caught above, so the records gathered before it are still returned.
            return ndefMessage;
        }

        /// <summary>
        /// Decodes Message into Error
        /// </summary>
        /// <param name="_Message"></param>
        /// <returns></returns>
        public static Error DecodeError(string _Message)
        {
            // Only the string returned by Utils.GetLastString is examined, and it must contain the
            // M-and-two-digits marker, or null is returned.
            var errormessage = Utils.GetLastString(_Message);
            if (!HasError(errormessage))
            {
                return null;
            }

            var click = "";
            // The lazy pattern matches $P4_CLICK_ON( up to the first closing parenthesis; the
            // first such token is then narrowed by ParenthesesContentPattern to its inner text.
            if (Regex.IsMatch(errormessage, @"\$P4_CLICK_ON\((?<=\().+?(?=\))\)", RegexOptions.ExplicitCapture))
            {
                click = Regex.Match(Regex.Matches(errormessage, @"\$P4_CLICK_ON\((?<=\().+?(?=\))\)", RegexOptions.ExplicitCapture)[0].Value, ParenthesesContentPattern).Value;
            }

            int errorid;

            // Example: "M12 $P4_CLICK_ON(4)" gives click "4" and looks up (EnumErrorName)4. A
            // missing token or non-numeric text such as "x" returns the Unknown entry, and a
            // number with no matching entry returns null.
            if (string.IsNullOrEmpty(click) || !int.TryParse(click, out errorid))
                return Errors.Find(x => x.ErrorName == EnumErrorName.Unknown);
            return Errors.Find(x => x.ErrorName == (EnumErrorName)errorid);
        }

        /// <summary>
        /// Builds a new list on each call, holding one entry for each EnumErrorName value it names
        /// and pairing each with its contents text; DecodeError looks entries up by ErrorName only.
        /// </summary>
        public static List<Error> GetErrors()
        {
            var errors = new List<Error>();
            errors.Add(new Error() { contents = "§9TP_MENU_GEN_H-E-200_M70_UMWAHL~\r\n$LG", ErrorName = EnumErrorName.ClickOnTag });
            errors.Add(new Error() { contents = "200_MSG_BACK_EEPROM", ErrorName = EnumErrorName.Address });
            errors.Add(new Error() { contents = "123_MSG_WARN_DOOR_OPEN_P4_NO_WRITE", ErrorName = EnumErrorName.DoorIsOpen });
            errors.Add(new Error() { contents = "TP_PROP_GEN_BATTERY_LOW", ErrorName = EnumErrorName.BatteryTooLow });
            errors.Add(new Error() { contents = "201_MSG_EEPROM_USER_BIT_1", ErrorName = EnumErrorName.TransponderUserblockProtected });
            errors.Add(new Error() { contents = "123_MSG_WARN_DOOR_CLOSED", ErrorName = EnumErrorName.DoorClosed });
            errors.Add(new Error() { contents = "123_MSG_WARN_DOOR_OPEN", ErrorName = EnumErrorName.DoorOpen });
            errors.Add(new Error() { contents = "55_TABLEWRITE_EEPROM_AD", ErrorName = EnumErrorName.NoCurrentData });
            errors.Add(new Error() { contents = "20_MSG_P3_CLICK_AFTER_OPEN_ARMSTOP_AUTO_CLOSE0", ErrorName = EnumErrorName.AfterSetArmstop });
            errors.Add(new Error() { contents = "123_MSG_WARN_WRONG_TAG_ID2", ErrorName = EnumErrorName.OtherTagOnP4 });
            errors.Add(new Error() { contents = "123_MSG_WARN_SP02_INTEGRATED_ID", ErrorName = EnumErrorName.IntegratedTransponder });
            errors.Add(new Error() { contents = "TP_MSG_GEN_NO_USE", ErrorName = EnumErrorName.InvalidTag });
            errors.Add(new Error() { contents = "200_MSG_NONE_FOR_P4", ErrorName = EnumErrorName.InvalidFunctionalForP4 });
            errors.Add(new Error() { contents = "123_MSG_HEIGHT_REACHED", ErrorName = EnumErrorName.ClosingHeigthReached });
            errors.Add(new Error() { contents = "55_TABLEWRITE_NO_PERMISSION", ErrorName = EnumErrorName.NoPermissionToWrite });
            errors.Add(new Error() { contents = "3_MSG_CARD", ErrorName = EnumErrorName.TransponderIdInvalid });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.TagNotFound });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.ReadFailed });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.WriteFailed });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.WriteVerifyFailed });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.ChecksumInvalid });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.CommunicationTimeout });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.CommandNotSupported });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.TagLocked });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.MemoryFull });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.ParameterInvalid });
            errors.Add(new Error() { contents = "", ErrorName = EnumErrorName.Unknown });
            return errors;
        }

        #endregion DecodeHelpers
    }
}
