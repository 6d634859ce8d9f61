/*
 * Applies recognised constructor parameters to a G949 management user socket cycle during syntax
 * analysis, as one part of the partial TMCISOLanguageBase class. ApplyFunctionParameters walks the
 * dictionary of parsed parameter sections and compares each key with a fixed set of names loaded
 * from StringResources. For a match it passes the section's first code element through
 * GetFunctionParameter and stores the result on the cycle via ParameterSetter. It then flags that
 * same element through BothHolder63.SetFlag, using a boolean taken from an embedded integer that
 * belongs to that name. Every match but one is read as int, and the remaining one is read as
 * double.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Representa la clase base para los lenguajes ISO compatibles con Fanuc TipoC
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// Aplica al ciclo G949 los parámetros reconocidos de la función.
        /// </summary>
        private void ApplyFunctionParameters(
            IInterpretableFunction source,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> constructorParameters, ProgramContext context)
        {
            // The direct cast throws InvalidCastException when source is any other function type,
            // so callers have to pass a G949 cycle here.
            var cycle = (G949_PP_ManagementUserSocket) source;

            // Dictionary keys are unique, so each recognised name is applied at most once per
            // call, and sections are handled independently of one another.
            foreach (var parameterSection in constructorParameters)
            {
                var name = parameterSection.Key;

                // String == compares by value, ordinally and case-sensitively, so a key that
                // differs from the resource text only in letter case is not recognised.
                if (name == StringResources.ReadString(4852))
                {
                    // Only the first code element of the section is used. First throws
                    // InvalidOperationException if the list is empty, and any further elements are
                    // ignored.
                    var element = parameterSection.Value.First();
                    // The resource text passed as the parameter name equals name here, because the
                    // branch was entered on that equality.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(4852),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    // The flag is set only after the value has been obtained and stored, so if
                    // GetFunctionParameter or SetParameter throws, this call leaves the element
                    // unflagged. Any nonzero embedded integer gives true, and zero gives false.
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22672) != 0);
                }
                else if (name == StringResources.ReadString(4855))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(4855),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22676) != 0);
                }
                else if (name == StringResources.ReadString(2876))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(2876),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22680) != 0);
                }
                else if (name == StringResources.ReadString(9000))
                {
                    // Each remaining branch repeats the same three steps and differs only in the
                    // resource key and in the embedded integer read for its flag. That integer's
                    // offset rises by 4 from one branch to the next, in source order, from 22672
                    // to 22720.
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9000),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22684) != 0);
                }
                else if (name == StringResources.ReadString(9089))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9089),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22688) != 0);
                }
                else if (name == StringResources.ReadString(9074))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9074),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22692) != 0);
                }
                else if (name == StringResources.ReadString(9077))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9077),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22696) != 0);
                }
                else if (name == StringResources.ReadString(9080))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9080),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22700) != 0);
                }
                else if (name == StringResources.ReadString(9083))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9083),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22704) != 0);
                }
                else if (name == StringResources.ReadString(9086))
                {
                    var element = parameterSection.Value.First();
                    // This is the only section converted with GetFunctionParameter<double>; every
                    // other branch asks for int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9086),
                        GetFunctionParameter<double>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22708) != 0);
                }
                else if (name == StringResources.ReadString(9092))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9092),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22712) != 0);
                }
                else if (name == StringResources.ReadString(2879))
                {
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(2879),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22716) != 0);
                }
                else if (name == StringResources.ReadString(2873))
                {
                    // This is the last recognised name. A section whose key matched none of the
                    // comparisons is neither applied to the cycle nor passed to SetFlag, and the
                    // loop moves on to the next section without error.
                    var element = parameterSection.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(2873),
                        GetFunctionParameter<int>(name, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.ReadInt32(22720) != 0);
                }
            }
        }
    }
}
