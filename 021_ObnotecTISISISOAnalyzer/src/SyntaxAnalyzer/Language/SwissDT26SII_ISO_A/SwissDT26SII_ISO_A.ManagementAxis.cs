/*
 * Copies the parameters of a G907 management-axis call from the parsed syntax into the function
 * object. ApplyCycleParameters2 receives the function and a dictionary from parameter name to the
 * code elements parsed for it, then walks each entry. For each recognised name it converts the
 * first element into a typed value and passes it to ServiceLocator.ParameterSetter, together with
 * ServiceLocator.DateRange.AsCycle of the function and the name. It then flags that same element
 * through ServiceLocator.BothHolder63, using an integer read by ServiceLocator.EmbeddedDataReader.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Properties;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Keys that match none of the eleven names are skipped without error. Entries are handled
        /// one by one in the dictionary's enumeration order, and no branch relies on another having
        /// run first.
        /// </summary>
        void ApplyCycleParameters2(IInterpretableFunction f, IDictionary<string, List<SyntaxAnalyserCodeElement>> data,
            ProgramContext context)
        {
            // The cast throws InvalidCastException when f is any other function type, so only
            // G907_PP_ManagementAxis instances may be routed here.
            var fn = (G907_PP_ManagementAxis)f;
            foreach (var item in data)
            {

                // First() on this list, and on the list built again for parsing, throws
                // InvalidOperationException if a name maps to an empty list. Each parameter must
                // therefore carry at least one element, and any elements after the first are
                // ignored.
                var allItem = item.Value.ToList();
                
                if (item.Key == rsChipInstallationProcess)
                {
                    // Each branch has the same shape: parse the first element as the branch's
                    // value type, store it under the same name, then flag that element. Here the
                    // value is read as int.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsChipInstallationProcess,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    // The flag is true only when the integer read for this branch is nonzero; for
                    // example, a read of 0 sets false and a read of 3 sets true. Each branch reads
                    // its own number.
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51888) != 0);
                }
                else if (item.Key == rsDeviceChipInclination)
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsDeviceChipInclination,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51892) != 0);
                }
                else if (item.Key == rsOpenTailstockFlood)
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsOpenTailstockFlood,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51896) != 0);
                }
                else if (item.Key == rsHighPressurePumpFlood)
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsHighPressurePumpFlood,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51900) != 0);
                }
                else if (item.Key == rsSteadyPump)
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsSteadyPump,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51904) != 0);
                }
                else if (item.Key == rsMovePinHolder)
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsMovePinHolder,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51908) != 0);
                }
                else if (item.Key == rsNotTumble)
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsNotTumble,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51912) != 0);
                }
                else if (item.Key == rsNotTurnOnBarGuide)
                {
                    // This name and rsTurnOnBarGuideTY are the only two parsed as double; the
                    // other nine are parsed as int.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsNotTurnOnBarGuide,
                        GetFunctionParameter<double>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51916) != 0);
                }
                else if (item.Key == rsActivateBarGuide)
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsActivateBarGuide,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51920) != 0);
                }
                else if (item.Key == rsTurnOnBarGuideTY) 
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsTurnOnBarGuideTY,
                        GetFunctionParameter<double>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51924) != 0);
                }
                else if (item.Key == rsNotTurnOnBarGuideTY)
                {
                    // This is the last recognised name. Adding a parameter needs a new branch with
                    // its own name, value type and read number, because the names are not driven
                    // from a table.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(fn), rsNotTurnOnBarGuideTY,
                        GetFunctionParameter<int>(item.Key, ServiceLocator.ParameterValueWrapper.Wrap(item.Value.ToList().First())));
                    ServiceLocator.BothHolder63.SetFlag(allItem.First(), ServiceLocator.EmbeddedDataReader.GetInt(51928) != 0);
                }
            }
        }
    }
}
