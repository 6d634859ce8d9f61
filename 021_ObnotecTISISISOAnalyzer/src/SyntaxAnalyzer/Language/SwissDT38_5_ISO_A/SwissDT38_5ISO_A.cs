/*
 * Declares a language class built on ISOFanucTypeA; its constructor passes the channel count and
 * feature manager unchanged to the base.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
	public partial class SwissDT38_5ISO_A : ISOFanucTypeA
	{
		/// <summary>
		/// Does no setup of its own, so all initialization comes from the base constructor.
		/// </summary>
		public SwissDT38_5ISO_A( int _NbChannel, FeaturesManagementBase _Features)
		: base(_NbChannel, _Features)
		{}
	}
}
