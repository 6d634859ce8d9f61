/*
 * Constructs the partial SwissDT26NCE_5TWISO analyzer, passing its channel count and features
 * manager unchanged to the ISOFanucTypeA base, with no setup of its own.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        #region Constructor

        public SwissDT26NCE_5TWISO(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        #endregion
    }
}
