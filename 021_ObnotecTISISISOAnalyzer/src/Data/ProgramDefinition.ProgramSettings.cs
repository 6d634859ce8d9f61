using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    // The program's settings that the main program's document analyzer
    // (027 PTODocumentAnalyzer.CreateISOAnalyser) gives the definition: the program's cycle
    // limitations, counters and rigid tapping multipliers (050 Program.Get...) and the part variables
    // (name and numeric value). The definition keeps what it is given.
    public partial class ProgramDefinition
    {
        /// <summary>Limitation of each cycle, by cycle number.</summary>
        public Dictionary<int, int> CycleLimitations { get; private set; } = new Dictionary<int, int>();

        /// <summary>Value of each counter of the program, by counter number.</summary>
        public Dictionary<int, int> Counters { get; private set; } = new Dictionary<int, int>();

        /// <summary>Numeric value of each part variable, by variable name.</summary>
        public Dictionary<string, double> Variables { get; private set; } = new Dictionary<string, double>();

        /// <summary>Multiplier of each rigid tapping, by tapping number.</summary>
        public Dictionary<int, double> RigidTappingMultipliers { get; private set; } = new Dictionary<int, double>();

        public void SetCycleLimitation(Dictionary<int, int> _CycleLimitations)
        {
            this.CycleLimitations = _CycleLimitations;
        }

        public void SetCounters(Dictionary<int, int> _Counters)
        {
            this.Counters = _Counters;
        }

        public void SetVariables(Dictionary<string, double> _Variables)
        {
            this.Variables = _Variables;
        }

        public void SetRigidTappingMultipliers(Dictionary<int, double> _RigidTappingMultipliers)
        {
            this.RigidTappingMultipliers = _RigidTappingMultipliers;
        }
    }
}
