#region Using directives

using Obnotec.TISIS.ISOAnalyzer.Data.Features;

#endregion
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    /// <summary>
    ///  Class that define a SwissDT13HP Language 
    /// </summary>
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        #region Constructor
        /// <summary>
        ///  Default class constructor
        /// </summary>
        /// <param name="_NbChannel"> MU number </param>
        /// <param name="_Features"> Machinig unit features </param>
        public SwissDT13HP_ISO_A( int _NbChannel, FeaturesManagementBase _Features )
            : base( _NbChannel, _Features )
        {
        }
        #endregion
    }
}
