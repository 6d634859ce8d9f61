/*
 * Fills a threading cycle object from the parsed words of one block and then gives defaults to
 * whatever parameters are still not accepted. DecodeG933Function reads the word dictionary once.
 * It matches each key against the cycle's parameter names, converts the first code element's text
 * with the invariant culture, stores the value in the matching property through
 * GetFunctionParameter, and marks that element through BothHolder63.SetFlag. A second pass then
 * tests all twelve properties with SelfHolder0052.Negate and replaces the ones that fail with a
 * default. The parse has to run first, or given values would never be seen by that test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        #region Public Methods

        /// <summary>
        /// Declared with new, so it hides any inherited member with the same signature. A call made
        /// through a reference typed as the base class runs the inherited version, not this one.
        /// </summary>
        public new void DecodeG933Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the function is not a ThreadingCycle. Every
            // later write goes to this same object, so the caller sees the results through
            // _Function.
            ThreadingCycle threadingCycle = (ThreadingCycle)_Function;

            //Read extended parameters
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
            {
                // Keys that match no branch are skipped. Each name constant becomes a
                // one-character string and is compared ordinally, so case matters. Only the first
                // element of each list is read: extra elements are ignored, and an empty list
                // makes First throw InvalidOperationException.
                if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_BaseMaterialX)))
                {
                    // The invariant culture keeps the dot as the decimal mark on any machine, so
                    // "1.5" reads as 1.5. The default float style also accepts group separators,
                    // so "1,5" reads as 15. The float result is widened to double for the
                    // property.
                    threadingCycle.N_BaseMaterialX = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    // The second argument is true when the integer that EmbeddedDataReader returns
                    // for this branch's entry is nonzero. Each branch reads its own entry, each
                    // four above the one before.
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56436) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_BaseMaterialZ)))
                {
                    threadingCycle.N_BaseMaterialZ = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56440) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_EngagedThread)))
                {
                    threadingCycle.N_EngagedThread = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56444) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_CuttingStrategy)))
                {
                    // The strategy is parsed as an integer, so "2" is accepted but "2.0" throws
                    // FormatException. That ends the whole decode, with properties from earlier
                    // keys already set and the default pass never reached.
                    threadingCycle.N_CuttingStrategy = GetFunctionParameter<int>(keyValuePair.Key, int.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56448) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_CuttingStrategyParameter)))
                {
                    // Same integer rules as the strategy above: a decimal point or any other
                    // non-integer text throws and stops the decode here.
                    threadingCycle.N_CuttingStrategyParameter = GetFunctionParameter<int>(keyValuePair.Key, int.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56452) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_RetractXDistance)))
                {
                    threadingCycle.N_RetractXDistance = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56456) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_PlungeAngle)))
                {
                    threadingCycle.N_PlungeAngle = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56460) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_2021Common)))
                {
                    threadingCycle.N_2021Common = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56464) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_2035Common)))
                {
                    threadingCycle.N_2035Common = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56468) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_2036Common)))
                {
                    threadingCycle.N_2036Common = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56472) != 0);
                }
                else if (keyValuePair.Key.Equals(char.ToString(ThreadingCycle.Constants.ParameterNames.N_2039Common)))
                {
                    threadingCycle.N_2039Common = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56476) != 0);
                }
                else if (keyValuePair.Key.Equals(ThreadingCycle.Constants.ParameterNames.N_TotalCutUsedSurface))
                {
                    threadingCycle.N_TotalCutUsedSurface = GetFunctionParameter<double>(keyValuePair.Key, float.Parse(keyValuePair.Value.First().GetCodeValue(), CultureInfo.InvariantCulture));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56480) != 0);
                }

            }

            // This default pass runs only after the loop. Any property for which Negate returns
            // false gets its default, whether the block never gave it or gave a value that fails
            // the test. So a parsed value can still be overwritten here.
            if (!SelfHolder0052.Negate(threadingCycle.N_BaseMaterialX))
                threadingCycle.N_BaseMaterialX = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_BaseMaterialX));
            if (!SelfHolder0052.Negate(threadingCycle.N_BaseMaterialZ))
                threadingCycle.N_BaseMaterialZ = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_BaseMaterialZ));
            if (!SelfHolder0052.Negate(threadingCycle.N_EngagedThread))
                threadingCycle.N_EngagedThread = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_EngagedThread));
            // The two integer parameters take their defaults from
            // InstanceHolder0774.CreateDefaultToolSet. All the other parameters use
            // InstanceHolder0745.CreateDefaultValue.
            if (!SelfHolder0052.Negate(threadingCycle.N_CuttingStrategy))
                threadingCycle.N_CuttingStrategy = InstanceHolder0774.CreateDefaultToolSet(char.ToString(ThreadingCycle.Constants.ParameterNames.N_CuttingStrategy));
            if (!SelfHolder0052.Negate(threadingCycle.N_CuttingStrategyParameter))
                threadingCycle.N_CuttingStrategyParameter = InstanceHolder0774.CreateDefaultToolSet(char.ToString(ThreadingCycle.Constants.ParameterNames.N_CuttingStrategyParameter));
            if (!SelfHolder0052.Negate(threadingCycle.N_RetractXDistance))
                threadingCycle.N_RetractXDistance = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_RetractXDistance));
            if (!SelfHolder0052.Negate(threadingCycle.N_PlungeAngle))
                threadingCycle.N_PlungeAngle = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_PlungeAngle));
            if (!SelfHolder0052.Negate(threadingCycle.N_2021Common))
                threadingCycle.N_2021Common = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_2021Common));
            if (!SelfHolder0052.Negate(threadingCycle.N_2035Common))
                threadingCycle.N_2035Common = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_2035Common));
            if (!SelfHolder0052.Negate(threadingCycle.N_2036Common))
                threadingCycle.N_2036Common = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_2036Common));
            if (!SelfHolder0052.Negate(threadingCycle.N_2039Common))
                threadingCycle.N_2039Common = InstanceHolder0745.CreateDefaultValue(char.ToString(ThreadingCycle.Constants.ParameterNames.N_2039Common));
            // This is the last check. The method returns nothing: all results stay in
            // threadingCycle, and the dictionary is read but never changed.
            if (!SelfHolder0052.Negate(threadingCycle.N_TotalCutUsedSurface))
                threadingCycle.N_TotalCutUsedSurface = InstanceHolder0745.CreateDefaultValue(ThreadingCycle.Constants.ParameterNames.N_TotalCutUsedSurface);

        }

        #endregion

    }
}
