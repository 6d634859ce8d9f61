using System.Collections.Generic;
using System.Threading.Tasks;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.ResultMessages;

namespace RFID.Transponder.Transponders
{
    public static class TransponderProperty
    {
        /// <summary>
        /// Sends the commands in order through TransponderNFC and gives the results that came.
        /// </summary>
        public static async Task<List<ResultMessageBase>> ExecuteCommandAsync(List<CommandBase> _Commands)
        {
            List<ResultMessageBase> lResults = await TransponderNFC.InstanceOf.WriteCommand(_Commands);
            return lResults ?? new List<ResultMessageBase>();
        }
    }
}
