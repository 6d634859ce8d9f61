/*
 * Fills the parameters of a pecking machining cycle from the syntax elements parsed out of one
 * program block. The single method first walks the element dictionary, matching each key against
 * localized address names from StringResources. For each match it converts the first element's
 * address addendum to a double or int and stores it on the cycle. It then marks that element as
 * consumed. After the walk, every parameter that still has no value gets a default, so the cycle
 * leaves this method fully populated.
 */
#region

using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    using ISOAnalyzer = Obnotec.TISIS.ISOAnalyzer;
    /// <summary>
    ///     Implementation that implements SISO Syntax for SwissDT26 NCE SISO
    /// </summary>
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        #region Methods

        #region G977

        /// <summary>
        /// Called with an interpretable function that must be a Pecking cycle; _ProgramContext is
        /// accepted but not read here.
        /// </summary>
        public void DecodeG977Function(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // A direct cast, so a function of any other type throws InvalidCastException rather
            // than being skipped.
            var function = (ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.Pecking)_Function;

            // Dictionary enumeration order does not matter: each key drives only its own
            // parameter, and defaults are applied after the loop.
            foreach (var _element in _SyntaxCodeElements)
            {
                // Keys are compared with the localized strings returned by StringResources, so
                // matching follows whatever text those message ids resolve to. Keys that match no
                // branch are left alone and keep their Used state.
                if (_element.Key == StringResources.GetMessage(4852))
                {
                    // Only the first element in the key's list is read; First() throws if that
                    // list is empty. The addendum is converted by GetFunctionParameter to the type
                    // the parameter expects: double here, int for L, OP, OL and O1.
                    function.D = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    // Setting Used tells later processing that this element was consumed by the
                    // cycle. Further elements under the same key are neither read nor marked.
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(4855))
                {
                    function.D10 = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(2876))
                {
                    // D2 is set through a method call rather than a property assignment; the value
                    // path is otherwise the same as the other branches.
                    function.D2(GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum()));
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(9000))
                {
                    function.O2 = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(9089))
                {
                    function.O3 = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(8338))
                {
                    // L, OP, OL and O1 are read as int, and later defaulted with
                    // CreateDefaultToolSet instead of CreateDefaultValue.
                    function.L = GetFunctionParameter<int>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(9074))
                {
                    function.OP = GetFunctionParameter<int>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }

                // A second, separate chain starts here, so an element is tested against both
                // chains. With distinct message strings, a key still matches at most one branch
                // overall.
                if (_element.Key == StringResources.GetMessage(9080))
                {
                    function.OL = GetFunctionParameter<int>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(9083))
                {
                    function.OD = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(7801))
                {
                    function.OT = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(9098))
                {
                    function.O7 = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(9101))
                {
                    function.O8 = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(9003))
                {
                    function.O1 = GetFunctionParameter<int>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(1480))
                {
                    function.Q = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
                else if (_element.Key == StringResources.GetMessage(8329))
                {
                    function.R = GetFunctionParameter<double>(_element.Key, _element.Value.First().GetAddressAddendum());
                    _element.Value.First().Used = true;
                }
            }

            // Defaults run only after the whole dictionary has been read, so a value taken from
            // the program always wins over its default. Swapping the two phases would let parsed
            // values overwrite defaults at best, or be skipped by the Is* checks at worst.
            if (!function.IsD())//D not establish
                function.D = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4852));
            if (!function.IsD10())//D10 not establish
                function.D10 = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(4855));
            // As in the loop, D2 receives its default through its setter method.
            if (!function.IsD2())//D2 not establish
                function.D2(InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(2876)));
            if (!function.IsO2())//2 not establish
                function.O2 = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9000));
            if (!function.IsO3())//3 not establish
                function.O3 = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9089));
            // Int parameters take their default from InstanceHolder0774.CreateDefaultToolSet,
            // keyed by the same localized name used for matching in the loop.
            if (!function.IsL())//L not establish
                function.L = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(8338));
            if (!function.IsOP())//P not establish
                function.OP = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9074));
            if (!function.IsOL())//L not establish
                function.OL = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9080));
            if (!function.IsOD())//D not establish
                function.OD = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9083));
            if (!function.IsOT())//T not establish
                function.OT = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(7801));
            if (!function.IsO7())//7 not establish
                function.O7 = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9098));
            if (!function.IsO8())//8 not establish
                function.O8 = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9101));
            if (!function.IsO1())//1 not establish
                function.O1 = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9003));
            if (!function.IsQ())//Q not establish
                function.Q = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(1480));
            // R is the last default. After this line, each parameter that the loop could set has a
            // value, whether or not its address appeared in the block.
            if (!function.IsR())//R not establish
                function.R = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(8329));
        }

        #endregion

        #endregion
    }
}
