/*
 * Fills the axis positions of an axis-switch function call from the parsed code parameters, then
 * gives a fallback value to any position that still fails a check. The loop matches each parameter
 * key against seven resource strings and assigns the matching Pier_*_Pos property. Keys that match
 * none of the seven are skipped. The fallback pass runs after the loop, so it checks values the
 * loop has already written. It builds each fallback from the same key string that the loop
 * compared against.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reflection.Emit;

using Obnotec;
using Obnotec.TISIS;


using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10: TMCChannelLanguage.TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Iteration order of codeParameters does not affect the result. Dictionary keys are unique
        /// and each key writes a different property, so at most one assignment per axis comes from
        /// the loop.
        /// </summary>
        private void AddAxisSwitchCalls  (Functions.IInterpretableFunction x, IDictionary<String, List<SyntaxAnalyserCodeElement>> codeParameters, ProgramContext programInfo)
        {
            // This is a direct cast, so passing any other function type throws
            // InvalidCastException. Callers must only route axis-switch calls here.
            Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching calledAxes = (Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching)(x);
            // Process extra parameters
            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> parameter in codeParameters)
                if (parameter.Key == Singletons.StringResources.ReadString(2879))
                {
                    // Only the first code element of the parameter is read, and any further
                    // elements are ignored. An empty list makes First() throw
                    // InvalidOperationException.
                    calledAxes.Pier_X_Pos = GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First()));
                    // The same first element is flagged with a boolean read from embedded data,
                    // where any nonzero value means true. Each axis branch reads its own embedded
                    // value.
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(34580) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.ReadString(2873))
                {
                    calledAxes.Pier_Y_Pos = GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First()));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(34584) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.ReadString(3165))
                {
                    // This branch follows the same pattern as the X and Y branches: it converts
                    // the value, assigns it, then flags the element.
                    calledAxes.Pier_Z_Pos = GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First()));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(34588) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.ReadString(4852))
                {
                    calledAxes.Pier_A_Pos = GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First()));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(34592) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.ReadString(4855))
                {
                    calledAxes.Pier_V_Pos = GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First()));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(34596) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.ReadString(2876))
                {
                    // The branch order carries no meaning, because each key string can match only
                    // one branch.
                    calledAxes.Pier_B_Pos = GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First()));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(34600) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.ReadString(9098))
                {
                    // This is the last recognised key. Anything beyond these seven leaves
                    // calledAxes unchanged.
                    calledAxes.Pier_T_Pos = GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First()));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(34604) != 0);
                }
            // Any other axis gets its default value
            if (!Singletons.SelfHolder0052.Negate(calledAxes.Pier_X_Pos))
                calledAxes.Pier_X_Pos = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(2879));
            // Each fallback uses the resource string of the matching loop branch. Y, for example,
            // uses string 2873 in both places, so the value is built for the same key.
            if (!Singletons.SelfHolder0052.Negate(calledAxes.Pier_Y_Pos))
                calledAxes.Pier_Y_Pos = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(2873));
            if (!Singletons.SelfHolder0052.Negate(calledAxes.Pier_Z_Pos))
                calledAxes.Pier_Z_Pos = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(3165));
            if (!Singletons.SelfHolder0052.Negate(calledAxes.Pier_A_Pos))
                calledAxes.Pier_A_Pos = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(4852));
            if (!Singletons.SelfHolder0052.Negate(calledAxes.Pier_V_Pos))
                calledAxes.Pier_V_Pos = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(4855));
            if (!Singletons.SelfHolder0052.Negate(calledAxes.Pier_B_Pos))
                calledAxes.Pier_B_Pos = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(2876));
            // After this check, all seven positions have been checked in turn, and the call object
            // has been updated in place.
            if (!Singletons.SelfHolder0052.Negate(calledAxes.Pier_T_Pos))
                calledAxes.Pier_T_Pos = Singletons.InstanceHolder0774.CreateDefaultToolSet(Singletons.StringResources.ReadString(9098));
        }
    }
}
