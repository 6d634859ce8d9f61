using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage
{
    /// <summary>The constructor the Asia machine dialects that are given their machine call (SwissGt26_6ISOBase).</summary>
    public partial class TMCISOLanguageAsiaMachine
    {
        protected TMCISOLanguageAsiaMachine(int _NbChannel, FeaturesManagementBase _Features, MachineDefinition _MachineDefinition)
            : this(_NbChannel, _Features)
        {
            this.InitializeMachineDefinition(_MachineDefinition);
        }
    }
}
