// Members SwissDeco36_9G_ISO.cs calls that exist nowhere else.
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9
{
    public partial class SwissDeco36_9G_ISO : TMCISOLanguageSwissMachine3Channel
    {
        /// <summary>
        /// The value of a parameter the block did not give: the defaults are not in the source, so the parameter of that
        /// name is returned without a value (as the base language's defaults).
        /// </summary>
        private FunctionParameter<int> GetDefaultParameterValue(string _Name)
        {
            return new FunctionParameter<int>(_Name);
        }
    }

    internal static class SwissDeco36_9GUnitNames
    {
        extension(EnumUnit)
        {
            /// <summary>Inch (<see cref="EnumUnit.INCH"/>).</summary>
            internal static EnumUnit Inche { get { return EnumUnit.INCH; } }
        }

        extension<T>(FunctionParameter<T> _Parameter)
        {
            /// <summary>The parameter is programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsSet { get { return _Parameter.HasValue; } }
        }
    }
}
