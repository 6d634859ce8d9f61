/*
 * Fills the parameters of interpreted functions from code elements grouped by parameter name. Each
 * method casts the function to one concrete type and walks the name-to-elements map. For each
 * recognised name, it converts the first element to an int or double, stores it through a
 * ServiceLocator setter, and flags that element from an embedded integer. The first two methods
 * then give a default to each slot whose check does not pass. The order matters: defaults are
 * applied only after the loop has stored the values actually present.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// Handles the three parameter names of StopAnticipated, all read as int. A default is then
        /// filled in for any slot whose check does not pass.
        /// </summary>
        private void ApplyStopAnticipatedFunctions(IInterpretableFunction fun, IDictionary<string, List<SyntaxAnalyserCodeElement>> orderParam, ProgramContext context)
        {
            // The direct cast throws InvalidCastException when the function is of any other type.
            TMCISOLanguageBase.StopAnticipated f = (TMCISOLanguageBase.StopAnticipated)fun;

            // Names that match none of the resource strings are skipped without effect. Only the
            // first element of each list is read, so an empty list makes First throw
            // InvalidOperationException.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> d in orderParam)
            {
                // The comparison uses ordinal string equality with the text returned for each
                // message number. That text is fetched again for every entry and every branch.
                if (d.Key == ServiceLocator.StringResources.GetMessage(4852))
                {
                    // GetFunctionParameter receives the key together with the wrapped first
                    // element, and its int result is stored through InstanceHolder0582.
                    ServiceLocator.InstanceHolder0582.Assign(f, this.GetFunctionParameter<int>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    // The flag is set on the same element that was just read. It is true when the
                    // embedded integer is nonzero, and each branch reads its own embedded
                    // position.
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(59280) != 0);
                }
                else if (d.Key == ServiceLocator.StringResources.GetMessage(4855))
                {
                    ServiceLocator.StaticHolder0982.Assign(f, this.GetFunctionParameter<int>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(59284) != 0);
                }
                else if (d.Key == ServiceLocator.StringResources.GetMessage(7801))
                {
                    ServiceLocator.HashSeeds.Assign(f, this.GetFunctionParameter<int>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(59288) != 0);
                }
            }

            // This runs after the loop, so a value assigned above is seen by CheckPrimary. When
            // the negated result is false, the slot is overwritten with CreateDefaultToolSet built
            // from the same parameter name.
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.SelfHolder0072.CheckPrimary(f)))
                ServiceLocator.InstanceHolder0582.Assign(f, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(4852)));

            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.StockLevels.CheckSecondary(f)))
                ServiceLocator.StaticHolder0982.Assign(f, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(4855)));

            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.FunctionHasStateCheck.CheckTertiary(f)))
                ServiceLocator.HashSeeds.Assign(f, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(7801)));
        }
        /// <summary>
        /// Handles four names for ExtractionPartInitialization. The names 4852 and 4855 are read
        /// here as double, unlike the int reading in ApplyStopAnticipatedFunctions.
        /// </summary>
        private void ApplyExtractionPartFunctions(IInterpretableFunction fun, IDictionary<string, List<SyntaxAnalyserCodeElement>> orderParam, ProgramContext context)
        {
            TMCISOLanguageBase.ExtractionPartInitialization f = (TMCISOLanguageBase.ExtractionPartInitialization)fun;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> d in orderParam)
            {
                if (d.Key == ServiceLocator.StringResources.GetMessage(4852))
                {
                    ServiceLocator.DecimalParameterSetter.Assign(f, this.GetFunctionParameter<double>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(59292) != 0);
                }
                else if (d.Key == ServiceLocator.StringResources.GetMessage(4855))
                {
                    ServiceLocator.InstanceHolder635.Assign(f, this.GetFunctionParameter<double>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(59296) != 0);
                }
                else if (d.Key == ServiceLocator.StringResources.GetMessage(2876))
                {
                    // The names 2876 and 9000 are read as int and, in the default step below, fall
                    // back to CreateDefaultToolSet.
                    ServiceLocator.InstanceHolder493.Assign(f, this.GetFunctionParameter<int>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(59300) != 0);
                }
                else if (d.Key == ServiceLocator.StringResources.GetMessage(9000))
                {
                    ServiceLocator.SingletonHolder0674.Assign(f, this.GetFunctionParameter<int>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(59304) != 0);
                }
            }

            // The two double slots take their defaults from InstanceHolder0745.CreateDefaultValue
            // rather than from CreateDefaultToolSet.
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.InstanceHolder0292.CheckPrimary(f)))
                ServiceLocator.DecimalParameterSetter.Assign(f, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(4852)));

            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.StaticHolder0482.CheckSecondary(f)))
                ServiceLocator.InstanceHolder635.Assign(f, ServiceLocator.InstanceHolder0745.CreateDefaultValue(ServiceLocator.StringResources.GetMessage(4855)));

            // Each default step uses its own checker (CheckTertiary, CheckQuaternary), but every
            // one passes its result through the same SelfHolder0052.Negate.
            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.InstanceHolder0806.CheckTertiary(f)))
                ServiceLocator.InstanceHolder493.Assign(f, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(2876)));

            if (!ServiceLocator.SelfHolder0052.Negate(ServiceLocator.StaticHolder082.CheckQuaternary(f)))
                ServiceLocator.SingletonHolder0674.Assign(f, ServiceLocator.InstanceHolder0774.CreateDefaultToolSet(ServiceLocator.StringResources.GetMessage(9000)));
        }
        /// <summary>
        /// Sets two cycle parameters by name. There is no default step, so an absent name leaves
        /// that parameter untouched.
        /// </summary>
        private void ApplyBasicExtractorFunctions(IInterpretableFunction fun, IDictionary<string, List<SyntaxAnalyserCodeElement>> orderParam, ProgramContext context)
        {
            // This method casts to a cycle type instead of a TMCISOLanguageBase function.
            Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management f = (Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management)fun;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> d in orderParam)
            {
                if (d.Key == ServiceLocator.StringResources.GetMessage(9086))
                {
                    // The value is written by name onto the function as returned by
                    // DateRange.AsCycle, with the same resource text used both as the match key
                    // and as the parameter name. This parameter is an int.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(f), ServiceLocator.StringResources.GetMessage(9086),
                        this.GetFunctionParameter<int>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(),
                        ServiceLocator.EmbeddedDataReader.GetInt(59308) != 0);
                }
                else if (d.Key == ServiceLocator.StringResources.GetMessage(8329))
                {
                    // This parameter is read as double. As in the other branch, its flag comes
                    // from its own embedded position.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(f), ServiceLocator.StringResources.GetMessage(8329),
                        this.GetFunctionParameter<double>(d.Key, ServiceLocator.ParameterValueWrapper.Wrap(d.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(d.Value.First(),
                        ServiceLocator.EmbeddedDataReader.GetInt(59312) != 0);
                }
            }
        }
    }
}
