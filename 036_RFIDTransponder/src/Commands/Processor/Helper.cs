using System.Collections.Generic;
using System.Linq;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.ResultMessages;

namespace RFID.Transponder.Commands.Processor
{
    public static class Helper
    {
        private static readonly SerialDevice s_SerialDevice = new SerialDevice();

        /// <summary>
        /// The reader on the serial port, through TransponderNFC.
        /// </summary>
        public static SerialDevice SerialDevice => s_SerialDevice;
    }

    /// <summary>
    /// Sends commands to the reader and waits for the replies.
    /// </summary>
    public class SerialDevice
    {
        /// <summary>
        /// True when the reader accepted the command.
        /// </summary>
        public bool Write(CommandBase _Command)
        {
            ResultMessageBase lResult = TransponderNFC.InstanceOf.WriteCommand(_Command).GetAwaiter().GetResult();
            return lResult is ResultMessageText;
        }

        /// <summary>
        /// Sends the commands in order; true when the reader accepted every one.
        /// </summary>
        public bool Write(CommandBase[] _Commands)
        {
            List<ResultMessageBase> lResults = TransponderNFC.InstanceOf.WriteCommand(_Commands.ToList()).GetAwaiter().GetResult();
            if (lResults == null)
                return false;
            return lResults.Count == _Commands.Length && lResults.All(_Result => _Result is ResultMessageText);
        }
    }
}
