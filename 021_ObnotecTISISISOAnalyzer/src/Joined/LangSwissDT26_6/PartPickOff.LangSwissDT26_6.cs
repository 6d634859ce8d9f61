using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class PartPickOff
    {
        /// <summary>The NC alias controls applied to the pick-off (SwissDT26_6NCEISO.PartPickOffAndPolygoning.cs adds NC2273 to each).</summary>
        public List<Obnotec.BusinessDomain.Alias.Types.VariableType> AppliedControls { get; } = new List<Obnotec.BusinessDomain.Alias.Types.VariableType>();
    }
}
