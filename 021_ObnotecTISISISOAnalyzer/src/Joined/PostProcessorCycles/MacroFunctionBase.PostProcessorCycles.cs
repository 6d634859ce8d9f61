// Members the post-processor cycles G945_PP, G935_PP_WaveTurning and G700_PP call on their macro base under names it does
// not declare; each forwards to the MacroFunctionBase member its name, argument types and the parallel cycles
// (G945_PP_EvoDECO, G935_WaveTurning, the other _PP cycles, G52's trace) point to.
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Binds a new cycle instance to the code element it was created from (G935_PP).</summary>
        protected void SetupByToken(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        /// <summary>Opens a post-processor cycle, as TokenHolder50 does in the other _PP cycles (<see cref="PushModalState"/>).</summary>
        protected static void MacroBegin(MacroFunctionBase _Function) { _Function.PushModalState(); }

        /// <summary>Closes a post-processor cycle, as FunctionEndHook does in the other _PP cycles (<see cref="PopModalState_PP"/>).</summary>
        protected static void MacroEnd(MacroFunctionBase _Function) { _Function.PopModalState_PP(); }

        /// <summary>
        /// Reads the integer letter (<see cref="IntArgumentInitialyzer"/>). An empty range (min = max, as the A and B
        /// words of G945_PP give) sets no bounds; an exclusive bound also rejects the bound itself.
        /// </summary>
        protected void CheckMacroParameter<T>(ref int _Value, string _Letter, bool IsMandatory, EnumTypesOfToken AllowedTypesOfToken, double minValue, double maxValue, bool minExclusive, bool maxExclusive) where T : MacroFunctionBase
        {
            bool lRange = minValue != maxValue;
            IntArgumentInitialyzer(ref _Value, _Letter, !IsMandatory, false, null, lRange ? minValue : null, lRange ? maxValue : null);
            CheckExclusiveBounds(_Value, _Letter, lRange, minValue, maxValue, minExclusive, maxExclusive);
        }

        /// <summary>
        /// Reads the real letter (<see cref="DoubleArgumentInitialyzer"/>), converted from inch only when the cycle
        /// <typeparamref name="T"/> declares it a length; bounds as for the integer letter.
        /// </summary>
        protected void CheckMacroParameter<T>(ref double _Value, string _Letter, bool IsMandatory, EnumTypesOfToken AllowedTypesOfToken, double minValue, double maxValue, bool minExclusive, bool maxExclusive) where T : MacroFunctionBase
        {
            bool lRange = minValue != maxValue;
            bool lLength = typeof(T).GetCustomAttributes(typeof(MacroParametersAttribute), true).Cast<MacroParametersAttribute>().Any(a => a.KeyName == _Letter && a.UnitType == EnumUnitType.Length);
            DoubleArgumentInitialyzer(ref _Value, _Letter, !IsMandatory, false, lLength, false, null, lRange ? minValue : null, lRange ? maxValue : null);
            CheckExclusiveBounds(_Value, _Letter, lRange, minValue, maxValue, minExclusive, maxExclusive);
        }

        private void CheckExclusiveBounds(double _Value, string _Letter, bool _Range, double _Min, double _Max, bool _MinExclusive, bool _MaxExclusive)
        {
            if (_Range && ParameterIsPresent(_Letter) && ((_MinExclusive && _Value == _Min) || (_MaxExclusive && _Value == _Max)))
            {
                ExceptionManager(I18n.GetText(LanguageItems.IDS_ARGUMENT_INCORRECTVALUE), new System.Collections.Generic.List<object> { string.Format("{0}{1}", _Letter, _Value) });
            }
        }

        /// <summary>Register of the axis of that name (<see cref="SearchAxisRegister"/>, as G935_WaveTurning finds it).</summary>
        protected static AxisRegister AxisFromContent(MacroFunctionBase _Function, string _AxisName)
        {
            return _Function.SearchAxisRegister(_AxisName);
        }

        /// <summary>
        /// Register of the axis of that name whose axis runs in the given direction (<see cref="AxisInfo"/>), or null;
        /// <see cref="EnumAxisDirection.PositiveOrBlank"/> admits a positive axis and one without direction.
        /// </summary>
        protected static AxisRegister AxisFromContent(MacroFunctionBase _Function, string _AxisName, EnumAxisDirection _Direction)
        {
            AxisRegister lRegister = _Function.AxisInfo(_AxisName);
            if (lRegister == null)
                return null;
            EnumAxisDirection lDirection = lRegister.Axis.Direction;
            bool lMatches = _Direction == EnumAxisDirection.PositiveOrBlank
                ? lDirection == EnumAxisDirection.Positive || lDirection == EnumAxisDirection.NoDirection
                : lDirection == _Direction;
            return lMatches ? lRegister : null;
        }

        /// <summary>Position of the axis (<see cref="AbsoluePosition"/>, as G935_WaveTurning reads it).</summary>
        protected static double GetAxisRegisterValue(MacroFunctionBase _Function, AxisRegister _AxisInfo)
        {
            return _Function.AbsoluePosition(_AxisInfo);
        }

        /// <summary>
        /// Opens the ISO line of a post-processor move and writes the blanks ahead of its words, as G52 does in
        /// the macro's trace (G700_PP).
        /// </summary>
        protected void OutputBlanks()
        {
            if (TraceISO)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    GetITrace(this).AppendLine();
                    m_NewISOBlock = false;
                }
                GetITrace(this).Append("    ");
            }
        }
    }
}
