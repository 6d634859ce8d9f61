/*
 * Copies integer values from a table of parsed codes into the parameters of a
 * G908_PP_BASE_ASIA_CoolantManagement cycle. ApplyCoolantManagement walks the table once and
 * matches each key against eleven resource-string names. On a match it converts the first code
 * element to an int and stores it through ParameterSetter under that same name. It then sets a
 * flag on that element from a value read through EmbeddedDataReader. Keys that match no name are
 * passed over without effect.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    #region namespace
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Singletons;
    using System.Collections.Generic;
    using System.Linq;

    #endregion namespace

    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// The SwissDT26NCE_5TWISO class represent the core implementation 
        /// of the specific language interepreter.
        /// this class will represent the interpreter associated to every 
        /// machine that have to interpreter this language
        /// </summary>

        #region Functions

        /// <summary>
        /// This function will handle the coolant management cycle during the 
        /// ISO code interpreter
        /// <param name="interpretableFunction">The coolant management cycle representation</param>
        /// <param name="dictionary">The codes of the cycle</param>
        /// <param name="context">The context of the execution of the program (interpreter)</param>
        /// </summary>
        private void ApplyCoolantManagement(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> dictionary,
               ProgramContext context)
        {
            // The cast throws InvalidCastException for any other IInterpretableFunction, so this
            // handler must only receive that cycle type.
            var function = (G908_PP_BASE_ASIA_CoolantManagement)interpretableFunction;
            // Dictionary keys are unique and each entry is handled on its own, so each parameter
            // is written at most once per call, in the dictionary's enumeration order.
            foreach (var item in dictionary)
            {
                // String == is an ordinal, case-sensitive comparison, so a key that differs only
                // in letter case matches no branch. If two resource names were equal, only the
                // first branch in this chain would run.
                if (item.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is used and any further elements are
                    // ignored. First() throws InvalidOperationException on an empty list, so every
                    // key present must carry at least one code element. The key and the name
                    // passed to SetParameter are the same text, because this branch has just
                    // tested them for equality.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    // The flag is true when the embedded value is non-zero and false when it is
                    // zero. It is set on the same element whose value was just stored.
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(60992) != 0);
                }
                else if (item.Key == StringResources.ReadString(9086))
                {
                    // Each branch follows the same pattern, and the name tested, the name stored
                    // and the embedded value read go together. A new or changed branch must keep
                    // all three in step.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9086), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(60996) != 0);
                }
                else if (item.Key == StringResources.ReadString(7801))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(7801), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61000) != 0);
                }
                else if (item.Key == StringResources.ReadString(9092))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9092), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61004) != 0);
                }
                else if (item.Key == StringResources.ReadString(9095))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9095), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61008) != 0);
                }
                else if (item.Key == StringResources.ReadString(9614))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9614), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61012) != 0);
                }
                else if (item.Key == StringResources.ReadString(9101))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9101), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61016) != 0);
                }
                else if (item.Key == StringResources.ReadString(9003))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9003), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61020) != 0);
                }
                else if (item.Key == StringResources.ReadString(1480))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(1480), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61024) != 0);
                }
                else if (item.Key == StringResources.ReadString(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8329), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61028) != 0);
                }
                else if (item.Key == StringResources.ReadString(8332))
                {
                    // This is the last branch, so a key matching none of the eleven names leaves
                    // both the cycle and its code element unchanged.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8332), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(61032) != 0);
                }
            }
        }
        #endregion functions

    }
}
