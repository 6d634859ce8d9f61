/*
 * Reads a result XML into MastercamSwissOutput and rewrites six identifier fields of each channel
 * operation into decoded form before returning it. Read deserializes the file, flattens the
 * operations of all channels, and passes each field through DecodeCodedDataString. An exception in
 * either step makes Read return null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    public class MastercamSwissOutputReader
    {
        public MastercamSwissOutputReader() { }

        public static MastercamSwissOutput Read(string _FilePath)
        {
            MastercamSwissOutput xmlOutput = null;

            try
            {
                XmlSerializer xml = new XmlSerializer(typeof(MastercamSwissOutput));
                using (FileStream stream = new FileStream(_FilePath, FileMode.Open))
                {
                    xmlOutput = (MastercamSwissOutput)xml.Deserialize(stream);
                    // Every operation from every channel is decoded in place.
                    IEnumerable<MastercamSwissOutputOperation> operations = xmlOutput.Channels.SelectMany(c => c.ChannelOperations);
                    foreach (MastercamSwissOutputOperation operation in operations)
                    {
                        // A null field makes Trim throw inside the decoder, and the catch below
                        // turns that into a null result for the whole file.
                        operation.Identifier = DecodeCodedDataString(operation.Identifier);
                        operation.ParentOperationIdentifier = DecodeCodedDataString(operation.ParentOperationIdentifier);
                        operation.TapCycleIdentifier = DecodeCodedDataString(operation.TapCycleIdentifier);
                        operation.TapCycleParentOperationIdentifier = DecodeCodedDataString(operation.TapCycleParentOperationIdentifier);
                        operation.NCSubrutineIdentifier = DecodeCodedDataString(operation.NCSubrutineIdentifier);
                        operation.NCSubrutineParentOperationIdentifier = DecodeCodedDataString(operation.NCSubrutineParentOperationIdentifier);
                    }
                }
            }
            catch (Exception) { return null; }

            return xmlOutput;
        }

        /// <summary>
        /// Splits on '-', keeps every third token starting at index 2, and trims and concatenates
        /// those tokens. Example: "a-b-c-d-e-f" gives six tokens, and indices 2 and 5 produce "cf".
        /// Fewer than three tokens yield an empty string.
        /// </summary>
        static string DecodeCodedDataString(string _CodedDataString)
        {
            StringBuilder buffer = new StringBuilder();
            string data = _CodedDataString.Trim();
            char[] separators = new char[] { '-' };
            string[] tokens = data.Split(separators);
            for (int i = 2; i < tokens.Length; i += 3)
            {
                string item = tokens[i];
                buffer.Append(item.Trim());
            }
            return buffer.ToString().Trim();
        }
    }

}
