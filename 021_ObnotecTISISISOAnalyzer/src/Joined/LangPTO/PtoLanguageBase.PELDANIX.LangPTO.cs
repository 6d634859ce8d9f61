using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Members the PTO decoders (PELDANIX PtoLanguageBase.DecodeG960PTOFunction.cs) call on the language that no part declares.</summary>
    public partial class PtoLanguageBase
    {
        /// <summary>Marks a decoded element as handled (<see cref="SyntaxAnalyserCodeElement.Processed"/>), or not.</summary>
        protected void SetAsInterpreted(SyntaxAnalyserCodeElement _Element, bool _Interpreted)
        {
            _Element.Processed = _Interpreted;
        }
    }
}
