using System.Collections.Generic;
using System.Threading.Tasks;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.ResultMessages;

namespace RFID.Transponder
{
    /// <summary>
    /// Queue of card commands: each command added is sent through TransponderNFC.
    /// </summary>
    public class DalreRio
    {
        private static readonly DalreRio s_Instance = new DalreRio();

        public static DalreRio Instance => s_Instance;

        /// <summary>
        /// Sends the command and gives its results; none when no reply came.
        /// </summary>
        public async Task<IEnumerable<ResultMessageBase>> AddCommand(CommandBase _Command)
        {
            return await TransponderNFC.InstanceOf.WriteCommand(new List<CommandBase> { _Command });
        }
    }

    public static class ResultMessageExtensions
    {
        /// <summary>
        /// The data of an accepted command or the text of an error.
        /// </summary>
        public static string Text(this ResultMessageBase _Result)
        {
            ResultMessageText lText = _Result as ResultMessageText;
            if (lText != null)
                return lText.Text;
            ResultMessageError lError = _Result as ResultMessageError;
            return lError != null ? lError.TextException : _Result.Acknowledgement;
        }
    }
}
