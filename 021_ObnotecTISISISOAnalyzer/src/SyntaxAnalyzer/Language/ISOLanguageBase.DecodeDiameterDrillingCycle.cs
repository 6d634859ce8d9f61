/*
 * Fills a diameter drilling cycle from the parameters parsed out of one block, then gives every
 * parameter that is still unspecified a default taken from the application settings. The loop
 * reads each recognised key from the first element of its list and converts it to double or int
 * with GetFunctionParameter. Keys outside the seven cases and null keys are skipped. After the
 * loop, each parameter's Is...Specified flag is passed to CheckFunctionParameterExistence, and the
 * setting is used only when that check fails.
 */
using System;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
    {
    public abstract partial class ISOLanguageBase : ILanguage
        {

        /// <summary>
        /// The function must be a DiameterDrillingCycle, because the cast below throws
        /// InvalidCastException for any other type.
        /// </summary>
        public void DecodeDiameterDrillingCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
            {
            DiameterDrillingCycle _TheFunction = (DiameterDrillingCycle)_Function;

            // Every case overwrites NextPoint, so the last matched key in the dictionary's
            // enumeration order decides it. For example, if "I" comes before "F", NextPoint ends
            // up with the ParamIsBlock of F.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Pair in _SyntaxCodeElements)
                {
                string _Key = _Pair.Key;
                if (_Key != null)
                    {
                    switch (_Key)
                        {
                        case "I":
                            // Only the first element of each key's list is read, and any repeated
                            // occurrences of that letter are ignored. First() throws
                            // InvalidOperationException if a key maps to an empty list.
                            _TheFunction.TurningDiaInFirstCut = GetFunctionParameter<double>(_Key, _Pair.Value.First().CodeContent);
                            _TheFunction.NextPoint = _Pair.Value.First().ParamIsBlock;
                            break;
                        case "W":
                            _TheFunction.DrillingLength = GetFunctionParameter<double>(_Key, _Pair.Value.First().CodeContent);
                            _TheFunction.NextPoint = _Pair.Value.First().ParamIsBlock;
                            break;
                        case "E":
                            _TheFunction.Dwell = GetFunctionParameter<double>(_Key, _Pair.Value.First().CodeContent);
                            _TheFunction.NextPoint = _Pair.Value.First().ParamIsBlock;
                            break;
                        case "F":
                            _TheFunction.Feedrate = GetFunctionParameter<double>(_Key, _Pair.Value.First().CodeContent);
                            _TheFunction.NextPoint = _Pair.Value.First().ParamIsBlock;
                            break;
                        case "FD":
                            _TheFunction.FeedrateRetreat = GetFunctionParameter<double>(_Key, _Pair.Value.First().CodeContent);
                            _TheFunction.NextPoint = _Pair.Value.First().ParamIsBlock;
                            break;
                        case "S":
                            // S and SP are parsed as int, while the other five parameters are
                            // parsed as double.
                            _TheFunction.Speed = GetFunctionParameter<int>(_Key, _Pair.Value.First().CodeContent);
                            _TheFunction.NextPoint = _Pair.Value.First().ParamIsBlock;
                            break;
                        case "SP":
                            _TheFunction.MinimumSpindleSpeed = GetFunctionParameter<int>(_Key, _Pair.Value.First().CodeContent);
                            _TheFunction.NextPoint = _Pair.Value.First().ParamIsBlock;
                            break;
                        }
                    }
                }

            //----------------------------------------------------------------------------
            // Se comprueba que los parámetros necesarios estén informados. Si no están 
            // informados con los valores por defecto de TISAL XP.
            //---------------------------------------------------------------------------
            if (!CheckFunctionParameterExistence(_TheFunction.IsTurningDiaInFirstCutSpecified))
                {
                // Each default is converted from its setting with Convert, so a setting that
                // cannot be converted throws and leaves the remaining parameters unchecked.
                _TheFunction.TurningDiaInFirstCut = Convert.ToDouble(Globals.Properties.Settings.Default.DefaultIForDiameterDrilling);
                }

            // The checks are independent of each other. A block that gives only W keeps its
            // drilling length and receives settings defaults for the other six parameters.
            if (!CheckFunctionParameterExistence(_TheFunction.IsDrillingLengthSpecified))
                {
                _TheFunction.DrillingLength = Convert.ToDouble(Globals.Properties.Settings.Default.DefaultWForDiameterDrilling);
                }

            if (!CheckFunctionParameterExistence(_TheFunction.IsDwellSpecified))
                {
                _TheFunction.Dwell = Convert.ToDouble(Globals.Properties.Settings.Default.DefaultEForDiameterDrilling);
                }

            if (!CheckFunctionParameterExistence(_TheFunction.IsFeedrateSpecified))
                {
                _TheFunction.Feedrate = Convert.ToDouble(Globals.Properties.Settings.Default.DefaultFForDiameterDrilling);
                }

            if (!CheckFunctionParameterExistence(_TheFunction.IsFeedrateRetreatSpecified))
                {
                _TheFunction.FeedrateRetreat = Convert.ToDouble(Globals.Properties.Settings.Default.DefaultFDForDiameterDrilling);
                }

            if (!CheckFunctionParameterExistence(_TheFunction.IsSpeedSpecified))
                {
                // Speed and minimum spindle speed use Convert.ToInt32, matching the int type they
                // are parsed with in the loop.
                _TheFunction.Speed = Convert.ToInt32(Globals.Properties.Settings.Default.DefaultSForDiameterDrilling);
                }

            if (!CheckFunctionParameterExistence(_TheFunction.IsMinimumSpindleSpeedSpecified))
                {
                _TheFunction.MinimumSpindleSpeed = Convert.ToInt32(Globals.Properties.Settings.Default.DefaultSPForDiameterDrilling);
                }
            }
        }
    }
