/*
 * Finishes compiling an end-of-bar test function from a parsed code block. Each recognised
 * parameter is converted and written into the function object, and its source element is then
 * passed to G-code validation. Any parameter the block did not set afterwards gets a default. The
 * default pass must come after the loop, because it uses the function's initialized checks to tell
 * which parameters the block already supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.Data;
using EndOfBarTest = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EndOfBarTest;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    abstract public partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region EndCompiler

        /// <summary>
        /// dCodeBlock maps a parameter name to the code elements parsed for it. Each entry either
        /// sets one setting on the function or is skipped.
        /// </summary>
        private void ApplyFunctionCodesToElements(IInterpretableFunction oFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> dCodeBlock, ProgramContext oContext)
        {
            // Throws InvalidCastException if the caller passes any other IInterpretableFunction
            // implementation.
            EndOfBarTest oFunctionEndOfBar = (EndOfBarTest)oFunction;


            // Keys are matched with case-sensitive string Equals. A key that matches none of the
            // nine names is skipped without error, and its setting falls through to the default
            // pass below.
            foreach (var _KeyValue in dCodeBlock)
            {
                // Only the first element of each list is read. First() throws
                // InvalidOperationException if a recognised key maps to an empty list.
                List<SyntaxAnalyserCodeElement> _code = _KeyValue.Value;

                if (_KeyValue.Key.Equals("TMEnabled"))
                {
                    // The element goes through BooleanValue, and the result goes to
                    // GetFunctionParameter together with the key, which produces the typed value
                    // for the setter.
                    oFunctionEndOfBar.TMEnabled(GetFunctionParameter<double>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    // The validation flag is a 32-bit integer read from embedded data, and any
                    // nonzero value counts as true. Each key reads its own offset, four bytes
                    // apart (21864, 21868, ... 21896), so reordering the branches must keep each
                    // key paired with its offset.
                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21864) != 0);
                }
                else if (_KeyValue.Key.Equals("TMFwVelMaxValues"))
                {
                    oFunctionEndOfBar.TMFwVelMaxValues(GetFunctionParameter<double>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21868) != 0);
                }
                else if (_KeyValue.Key.Equals("TMFwAccMaxValues"))
                {
                    oFunctionEndOfBar.TMFwAccMaxValues(GetFunctionParameter<double>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21872) != 0);
                }
                else if (_KeyValue.Key.Equals("TMBwVelMaxValues"))
                {
                    oFunctionEndOfBar.TMBwVelMaxValues(GetFunctionParameter<double>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21876) != 0);
                }
                else if (_KeyValue.Key.Equals("TMBwAccMaxValues"))
                {
                    oFunctionEndOfBar.TMBwAccMaxValues(GetFunctionParameter<double>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21880) != 0);
                }
                else if (_KeyValue.Key.Equals("ResetEndOfBarFunction"))
                {
                    // This key does not match its setter's name. ResetEndOfBarFunction drives
                    // DeactivateTMFunctions, which is the only setter here that takes an int
                    // parameter.
                    oFunctionEndOfBar.DeactivateTMFunctions(GetFunctionParameter<int>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21892) != 0);
                }
                else if (_KeyValue.Key.Equals("SpecificTMValues"))
                {
                    oFunctionEndOfBar.SpecificTMValues(GetFunctionParameter<double>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21896) != 0);
                }
                else if (_KeyValue.Key.Equals("ActivateTMTransitionZones"))
                {
                    oFunctionEndOfBar.ActivateTMTransitionZones(GetFunctionParameter<double>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21884) != 0);
                }
                else if (_KeyValue.Key.Equals("ActivateTMBrakingZones"))
                {
                    oFunctionEndOfBar.ActivateTMBrakingZones(GetFunctionParameter<double>(_KeyValue.Key,
                                                BooleanValue(_code.First())));

                    Validators.GCodeValidation(_code.First(), EmbeddedDataReader.ReadInt32(21888) != 0);
                }
            }

            // The defaults fill only the settings the loop left uninitialized, so values taken
            // from the code block are never overwritten. For example, a block holding only
            // TMEnabled still gets zero for all four velocity and acceleration limits.
            if (!oFunctionEndOfBar.IsTMEnabledInitialized())
            {
                oFunctionEndOfBar.TMEnabled(BooleanValues.FALSE);
            }
            if (!oFunctionEndOfBar.IsTMFwVelMaxValuesInitialized())
            {
                oFunctionEndOfBar.TMFwVelMaxValues(DoubleValues.ZERO);
            }
            if (!oFunctionEndOfBar.IsTMFwAccMaxValuesInitialized())
            {
                oFunctionEndOfBar.TMFwAccMaxValues(DoubleValues.ZERO);
            }
            if (!oFunctionEndOfBar.IsTMBwVelMaxValuesInitialized())
            {
                oFunctionEndOfBar.TMBwVelMaxValues(DoubleValues.ZERO);
            }
            if (!oFunctionEndOfBar.IsTMBwAccMaxValuesInitialized())
            {
                oFunctionEndOfBar.TMBwAccMaxValues(DoubleValues.ZERO);
            }
            if (!oFunctionEndOfBar.IsResetEndOfBarFunctionInitialized())
            {
                // The int setting defaults to IntegerValues.ZERO to match the int parameter its
                // branch passes.
                oFunctionEndOfBar.DeactivateTMFunctions(IntegerValues.ZERO);
            }
            if (!oFunctionEndOfBar.IsSpecificTMValuesInitialized())
            {
                oFunctionEndOfBar.SpecificTMValues(BooleanValues.FALSE);
            }
            if (!oFunctionEndOfBar.IsActivateTMTransitionZonesInitialized())
            {
                oFunctionEndOfBar.ActivateTMTransitionZones(DoubleValues.ZERO);
            }
            if (!oFunctionEndOfBar.IsActivateTMBrakingZonesInitialized())
            {
                // TMEnabled, SpecificTMValues and ActivateTMBrakingZones default to
                // BooleanValues.FALSE. The other double-typed settings default to
                // DoubleValues.ZERO.
                oFunctionEndOfBar.ActivateTMBrakingZones(BooleanValues.FALSE);
            }
        }
        #endregion
    }
}
