using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    /// <summary>
    /// Names under which the interpreter's parts read the machine channel being interpreted.
    /// </summary>
    public partial class Interpreter
    {
        /// <summary>Machine channel of the channel being interpreted.</summary>
        public Channel CentralUnit
        {
            get { return this.interpretationData.MachineDefinition.Channels[this.interpretationData.ActiveChannel]; }
        }
    }
}
