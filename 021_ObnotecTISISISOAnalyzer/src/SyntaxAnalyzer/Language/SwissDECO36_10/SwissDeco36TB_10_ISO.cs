/*
 * Declares part of a language class built on TMCISOLanguageSwissMachine3Channel; its constructor
 * passes the channel count and features unchanged to that base.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
  public partial class SwissDeco36TB_10_ISO : TMCISOLanguageSwissMachine3Channel
  {
    public SwissDeco36TB_10_ISO(int _NbChannel, FeaturesManagementBase _Features)
         :base(_NbChannel, _Features)
    {
    }
  }
}
