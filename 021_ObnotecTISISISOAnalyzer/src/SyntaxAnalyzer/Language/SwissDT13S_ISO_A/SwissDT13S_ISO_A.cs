/*
 * Defines a language variant built on ISOFanucTypeA, whose constructor forwards its arguments to
 * the base constructor.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        #region Constructor
        /// <summary>
        /// Adds no setup of its own beyond the base constructor.
        /// </summary>
        public SwissDT13S_ISO_A(int _NbChannel,
            FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {

        }
        #endregion

    }
}
