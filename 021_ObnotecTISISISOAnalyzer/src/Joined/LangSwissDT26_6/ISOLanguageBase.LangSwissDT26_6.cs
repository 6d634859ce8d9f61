using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase
    {
        /// <summary>
        /// The parameter a block did not give, under its code, holding no value (SwissDT26_6NCEISO.DecodeG977Function.cs: the defaults of the
        /// pecking cycle's real parameters).
        /// </summary>
        protected FunctionParameter<double> GetNullValue(string _Code)
        {
            return new FunctionParameter<double>(_Code);
        }
    }
}
