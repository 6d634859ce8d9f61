namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    public partial class MachineDefinition
    {
        /// <summary>
        /// Limits of the machine's axes that the analyzer's oscillation chip breaker (G939) checks its
        /// parameters against.
        /// </summary>
        public MachineUnits Units { get; set; } = new MachineUnits();
    }

    /// <summary>
    /// Limits of a machine's axes: the smallest effective step of an axis and the highest oscillation
    /// frequency an axis accepts.
    /// </summary>
    public class MachineUnits
    {
        public double EffectiveMinStepAxis { get; set; }

        public double MaxAxisFrequency { get; set; }
    }
}
