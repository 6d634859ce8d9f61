/*
 * Reads the parameter words of two cycle G codes into typed function objects for this dialect.
 * Each method casts the incoming function to its concrete type and walks the dictionary of
 * programmed elements, which is keyed by parameter name. It compares each key with text fetched
 * from Local.Instance by numeric id. On a match it writes the first element's value, read through
 * GetFunctionParameter, together with that element's line number, and keys that match no id are
 * ignored. The G965 method then makes a second pass that gives each of its seven properties still
 * unset the value from GetDefaultParameterValue, so programmed words take priority over defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    /// <summary>
    /// Define el DialectoDT26NCE_SISO
    /// </summary>
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        #region Ciclo 945

        /// <summary>
        /// Lectura de codificación con la presencia del código G945 del programa ISO
        /// </summary>
        /// <param name="_Function">Función</param>
        /// <param name="_SyntaxCodeElements">Elementos programados dentro del código G</param>
        /// <param name="_ProgramContext">Contexto de programa</param>
        private void ApplyCycleParameters(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the caller passes any other function type,
            // so whatever dispatches to this method must hand it a
            // G945_PP_DT_CleaningBackSpindleManagement instance.
            G945_PP_DT_CleaningBackSpindleManagement mFunction = (G945_PP_DT_CleaningBackSpindleManagement)_Function;

            // The dictionary order has no effect, because each matched key writes a different
            // property and at most one branch fires per entry.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> xLine in _SyntaxCodeElements)
            {
                // Only the first element of each list is read, so later repetitions of the same
                // word are skipped, and an empty list makes First throw InvalidOperationException.
                if (xLine.Key.Equals(Local.Instance.GetTextValue(4852)) == true)
                {
                    // The generic argument chosen per branch decides the type the value is read
                    // as: int for the first two keys and double for the third.
                    mFunction.SetPropertyValue<int>(Local.Instance.GetTextValue(4852), GetFunctionParameter<int>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
                else if (xLine.Key.Equals(Local.Instance.GetTextValue(4855)) == true)
                {
                    mFunction.SetPropertyValue<int>(Local.Instance.GetTextValue(4855), GetFunctionParameter<int>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
                else if (xLine.Key.Equals(Local.Instance.GetTextValue(2876)) == true)
                {
                    mFunction.SetPropertyValue<double>(Local.Instance.GetTextValue(2876), GetFunctionParameter<double>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
            }
        }

        /// <summary>
        /// Lectura de codificación con la presencia del código G965 del programa ISO
        /// </summary>
        /// <param name="_Function">Función</param>
        /// <param name="_SyntaxCodeElements">Elementos programados dentro del código G</param>
        /// <param name="_ProgramContext">Contexto de programa</param>

        public void DecodeG965Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // This follows the same cast rule as the G945 reader, so any function that is not a
            // ChipsBreakerFunction throws here.
            ChipsBreakerFunction mFunction = (ChipsBreakerFunction)_Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> xLine in _SyntaxCodeElements)
            {
                // All seven recognized words are read with GetFunctionParameter<double>, so a
                // whole number written in the program is stored as a double.
                if (xLine.Key.Equals(Local.Instance.GetTextValue(8338)) == true)
                {
                    mFunction.SetPropertyValue<double>(Local.Instance.GetTextValue(8338), GetFunctionParameter<double>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
                else if (xLine.Key.Equals(Local.Instance.GetTextValue(9083)) == true)
                {
                    mFunction.SetPropertyValue<double>(Local.Instance.GetTextValue(9083), GetFunctionParameter<double>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
                else if (xLine.Key.Equals(Local.Instance.GetTextValue(9080)) == true)
                {
                    mFunction.SetPropertyValue<double>(Local.Instance.GetTextValue(9080), GetFunctionParameter<double>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
                else if (xLine.Key.Equals(Local.Instance.GetTextValue(9077)) == true)
                {
                    mFunction.SetPropertyValue<double>(Local.Instance.GetTextValue(9077), GetFunctionParameter<double>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
                else if (xLine.Key.Equals(Local.Instance.GetTextValue(3165)) == true)
                {
                    mFunction.SetPropertyValue<double>(Local.Instance.GetTextValue(3165), GetFunctionParameter<double>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
                else if (xLine.Key.Equals(Local.Instance.GetTextValue(2873)) == true)
                {
                    mFunction.SetPropertyValue<double>(Local.Instance.GetTextValue(2873), GetFunctionParameter<double>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
                else if (xLine.Key.Equals(Local.Instance.GetTextValue(2879)) == true)
                {
                    mFunction.SetPropertyValue<double>(Local.Instance.GetTextValue(2879), GetFunctionParameter<double>(xLine.Key, xLine.Value.First()), xLine.Value.First().LineNumber);
                }
            }

            // Defaults run only after the loop, so a word programmed in the block is never
            // overwritten. For example, if the word for key 2879 is absent, the loop leaves the
            // property unset, IsPropertySet returns false and this branch writes
            // GetDefaultParameterValue for that same key.
            if (mFunction.IsPropertySet(mFunction.InPositionScopeECAM_ZeroPosBackSpindle) == false)
            {
                mFunction.SetPropertyValue(Local.Instance.GetTextValue(2879), GetDefaultParameterValue(Local.Instance.GetTextValue(2879)));
            }

            //# Distance of the complete travel of the chip breaker
            //# --------------------------------------------------- 
            if (mFunction.IsPropertySet(mFunction.DistanceForFullMovementOfChipBreaker) == false)
            {
                // Default writes use the SetPropertyValue overload without a line number, because
                // no program element supplied the value.
                mFunction.SetPropertyValue(Local.Instance.GetTextValue(2873), GetDefaultParameterValue(Local.Instance.GetTextValue(2873)));
            }

            // Each remaining block repeats the check-then-default pattern, covering the loop's
            // seven keys in reverse order. Adding a new word therefore needs both a loop branch
            // and a matching default block.
            if (mFunction.IsPropertySet(mFunction.FinalLapPauseAfterStartingRotationUntilStopping) == false)
            {
                mFunction.SetPropertyValue(Local.Instance.GetTextValue(3165), GetDefaultParameterValue(Local.Instance.GetTextValue(3165)));
            }

            if (mFunction.IsPropertySet(mFunction.WaitingForBackChuckToTightenUntilMainSpindleReleases) == false)
            {
                mFunction.SetPropertyValue(Local.Instance.GetTextValue(9077), GetDefaultParameterValue(Local.Instance.GetTextValue(9077)));
            }

            if (mFunction.IsPropertySet(mFunction.VacuumStarTime) == false)
            {
                mFunction.SetPropertyValue(Local.Instance.GetTextValue(9080), GetDefaultParameterValue(Local.Instance.GetTextValue(9080)));
            }

            if (mFunction.IsPropertySet(mFunction.MainSpindleReleaseDelayUntilBackChuckTightens) == false)
            {
                mFunction.SetPropertyValue(Local.Instance.GetTextValue(9083), GetDefaultParameterValue(Local.Instance.GetTextValue(9083)));
            }

            if (mFunction.IsPropertySet(mFunction.ChipBreakingActuationTime_BackSpindle) == false)
            {
                // After this last block, each of the seven properties holds either a programmed
                // value or whatever GetDefaultParameterValue returned for its key.
                mFunction.SetPropertyValue(Local.Instance.GetTextValue(8338), GetDefaultParameterValue(Local.Instance.GetTextValue(8338)));
            }
        }

        #endregion
    }
}
