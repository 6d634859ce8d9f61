using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{


   

    /// <summary>
    /// Implémentation du langage SwissDT (DT26.6 / NCEISO)
    /// </summary>
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// Adds no behaviour of its own; channel count and features pass unchanged to the Fanuc
        /// type A base.
        /// </summary>
        public SwissDT26_6NCEISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }
    }
}
