// Name G905_ToolIndexingOnTurret reads on the channel state, joined to the declared member.
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataChannel
    {
        /// <summary>True when the channel has a usable axis of the direction (<see cref="ContainsUsableAxisDirection"/>).</summary>
        public bool HasAxisWithDirection(EnumAxisDirection _Direction)
        {
            return this.ContainsUsableAxisDirection(_Direction);
        }
    }
}
