/*
 * Defines a syntax-analyzer language class derived from ISOFanucTypeA, with a constructor that
 * passes its arguments to the base.
 */
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Forwards the channel count and features object unchanged and does no setup of its own.
        /// </summary>
        public SwissDT32_5ISO_A(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }
        #endregion
    }
}
