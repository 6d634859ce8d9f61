/*
 * Copies values parsed for the G800 to G809 keywords into an initialization function, then fills
 * whatever is still unset with default values. The method first walks the keyword-to-elements
 * dictionary. For each keyword it recognizes, it takes the first element, converts its value with
 * GetFunctionParameter and stores that value along with the element's IsPresent flag. A second
 * pass runs only after the scan, so parsed values take priority over defaults. Unset means NaN for
 * the double fields, int.MinValue for the int fields, or a default presence flag for the G800
 * field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Utilities;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT32_5_ISO_A
{
    /// <summary>
    /// Analizador sintáctico para SwissDT 32 ISO
    /// </summary>
    public partial class SwissDT32_5ISO_A : ISOFanucTypeA
    {
       
        /// <summary>
        /// The _ProgramContext argument is not read here. The G800 keyword is handled only when the
        /// function is the more specific VariableInitializationPart; the G801 to G809 keywords
        /// apply to any VariableInitializationPartBase.
        /// </summary>
        protected void DecodeG800Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException when _Function is not a
            // VariableInitializationPartBase. After this line, each write goes through this
            // reference to the caller's object.
            VariableInitializationPartBase initializeFunction = (VariableInitializationPartBase)_Function;

            // Dictionary keys are unique, so each branch below runs at most once per call. Keys
            // that match none of the branches are skipped without error.
            foreach (var item in _SyntaxCodeElements)
            {

                // Each branch reads only item.Value.First(), so any further elements for the same
                // keyword are ignored. An empty list makes First() throw
                // InvalidOperationException.
                if (ISOKeyWords.isWCSDistance_ZcomponentOffsetX.Equals(item.Key))   // G801, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    // The value and its presence flag are stored separately. A parsed element with
                    // IsPresent false still overwrites the value field.
                    initializeFunction.WCSDistance_ZcomponentOffset_X =
GetFunctionParameter<double>(item.Key, (item.Value.First()));
                    initializeFunction.WCSDistance_ZcomponentOffset_X_Present = item.Value.First().IsPresent;
                }
                else if (ISOKeyWords.isWCSDistance_ZcomponentOffsetXaxis.Equals(item.Key))   // G802, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    initializeFunction.WCSDistance_ZcomponentOffset_XAxis =
GetFunctionParameter<double>(item.Key, (item.Value.First()));
                    initializeFunction.WCSDistance_ZcomponentOffset_XAxis_Present = item.Value.First().IsPresent;
                }
                else if (ISOKeyWords.isWCSDistance_ZcomponentOffsetYaxis.Equals(item.Key))   // G803, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    initializeFunction.WCSDistance_ZcomponentOffset_YAxis =
GetFunctionParameter<double>(item.Key, (item.Value.First()));
                    initializeFunction.WCSDistance_ZcomponentOffset_YAxis_Present = item.Value.First().IsPresent;
                }

                else if (ISOKeyWords.isWCSDistance_ZcomponentOffsetZaxis.Equals(item.Key))   // G804, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    initializeFunction.WCSDistance_ZcomponentOffset_ZAxis =
GetFunctionParameter<double>(item.Key, (item.Value.First()));
                    initializeFunction.WCSDistance_ZcomponentOffset_ZAxis_Present = item.Value.First().IsPresent;
                }
                else if (ISOKeyWords.isWCSDistance_ZcomponentOffsetAaxis.Equals(item.Key))   // G805, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    initializeFunction.WCSDistance_ZcomponentOffset_AAxis =
GetFunctionParameter<double>(item.Key, (item.Value.First()));
                    initializeFunction.WCSDistance_ZcomponentOffset_AAxis_Present = item.Value.First().IsPresent;
                }
                else if (ISOKeyWords.isWCSDistance_ZcomponentOffsetBaxis.Equals(item.Key))   // G806, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    initializeFunction.WCSDistance_ZcomponentOffset_BAxis =
GetFunctionParameter<double>(item.Key, (item.Value.First()));
                    initializeFunction.WCSDistance_ZcomponentOffset_BAxis_Present = item.Value.First().IsPresent;
                }
                else if (ISOKeyWords.isWCSDistance_ZcomponentOffsetCaxis.Equals(item.Key))   // G807, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    initializeFunction.WCSDistance_ZcomponentOffset_CAxis =
GetFunctionParameter<double>(item.Key, (item.Value.First()));
                    initializeFunction.WCSDistance_ZcomponentOffset_CAxis_Present = item.Value.First().IsPresent;
                }
                else if (ISOKeyWords.isWCSSxDistanceZCompOffsetOffZero.Equals(item.Key))   // G808, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    // G808 and G809 are read as int rather than double, which is why their unset
                    // marker below is int.MinValue instead of NaN.
                    initializeFunction.WCSSxDistanceZCompOffsetOffZero =
GetFunctionParameter<int>(item.Key, (item.Value.First()));
                    initializeFunction.WCSSxDistanceZCompOffsetOffZero_Present = item.Value.First().IsPresent;
                }
                else if (ISOKeyWords.isWCSDxDistanceZCompOffsetOffZero.Equals(item.Key))   // G809, VariableAssign en <Scene> , <Compound Statement> o <InitializePart>) 
                {
                    initializeFunction.WCSDxDistanceZCompOffsetOffZero =
GetFunctionParameter<int>(item.Key, (item.Value.First()));
                    initializeFunction.WCSDxDistanceZCompOffsetOffZero_Present = item.Value.First().IsPresent;
                }
                else if (initializeFunction is VariableInitializationPart)
                {
                    // This branch is reached only for VariableInitializationPart instances and
                    // only after the key has failed every G801 to G809 comparison. For any other
                    // subtype, the G800 keyword is silently dropped.
                    if (ISOKeyWords.isInitializeFunctionsAreDefault.Equals(item.Key))   // G800
                    {
                        (initializeFunction as VariableInitializationPart).isInitializeFunctionsAreDefaultPresent =
GetFunctionParameter<double>(item.Key, (item.Value.First()));
                        (initializeFunction as VariableInitializationPart).isInitializeFunctionsAreDefaultPresent_Present = item.Value.First().IsPresent;
                    }
                }
            }
            //Initialize the rest of variables to default values
            if (double.IsNaN(initializeFunction.WCSDistance_ZcomponentOffset_X)) //G801
                initializeFunction.WCSDistance_ZcomponentOffset_X = ISOKeyWords0.WCSDistance_ZcomponentOffset_X_Default;
            // Each backfill tests only the stored value, not the _Present flag. A value parsed in
            // the loop is kept unless it is NaN. For example, a parsed X axis offset of 2.5 stays
            // 2.5, while a field left at NaN takes
            // ISOKeyWords0.WCSDistance_ZcomponentOffset_XAxis_Default.
            if (double.IsNaN(initializeFunction.WCSDistance_ZcomponentOffset_XAxis)) //G802
                initializeFunction.WCSDistance_ZcomponentOffset_XAxis = ISOKeyWords0.WCSDistance_ZcomponentOffset_XAxis_Default;
            if (double.IsNaN(initializeFunction.WCSDistance_ZcomponentOffset_YAxis)) //G803
                initializeFunction.WCSDistance_ZcomponentOffset_YAxis = ISOKeyWords0.WCSDistance_ZcomponentOffset_YAxis_Default;
            if (double.IsNaN(initializeFunction.WCSDistance_ZcomponentOffset_ZAxis)) //G804
                initializeFunction.WCSDistance_ZcomponentOffset_ZAxis = ISOKeyWords0.WCSDistance_ZcomponentOffset_ZAxis_Default;
            if (double.IsNaN(initializeFunction.WCSDistance_ZcomponentOffset_AAxis)) //G805
                initializeFunction.WCSDistance_ZcomponentOffset_AAxis = ISOKeyWords0.WCSDistance_ZcomponentOffset_AAxis_Default;
            if (double.IsNaN(initializeFunction.WCSDistance_ZcomponentOffset_BAxis)) //G806
                initializeFunction.WCSDistance_ZcomponentOffset_BAxis = ISOKeyWords0.WCSDistance_ZcomponentOffset_BAxis_Default;
            if (double.IsNaN(initializeFunction.WCSDistance_ZcomponentOffset_CAxis)) //G807
                initializeFunction.WCSDistance_ZcomponentOffset_CAxis = ISOKeyWords0.WCSDistance_ZcomponentOffset_CAxis_Default;
            // int.MinValue plays the role that NaN plays for the double fields. A G808 value
            // parsed as int.MinValue is therefore also replaced by the default.
            if (int.MinValue.Equals(initializeFunction.WCSSxDistanceZCompOffsetOffZero)) //G808
                initializeFunction.WCSSxDistanceZCompOffsetOffZero = ISOKeyWords0.WCSSxDistanceZCompOffsetOffZero_Default;
            if (int.MinValue.Equals(initializeFunction.WCSDxDistanceZCompOffsetOffZero)) //G809
                initializeFunction.WCSDxDistanceZCompOffsetOffZero = ISOKeyWords0.WCSDxDistanceZCompOffsetOffZero_Default;
            // The G800 field exists only on VariableInitializationPart, so its backfill is guarded
            // by the same type test used in the loop.
            if (initializeFunction is VariableInitializationPart)
            {
                VariableInitializationPart variableInitializationPart = initializeFunction as VariableInitializationPart;
                // Unlike the numeric fields, G800 is backfilled based on its presence flag rather
                // than its value. If the keyword was absent, or its first element had IsPresent
                // false, the flag still equals its type's default. In that case the value parsed
                // in the loop is overwritten with
                // ISOKeyWords.isInitializeFunctionsAreDefaultDefaultValue.
                if (variableInitializationPart.isInitializeFunctionsAreDefaultPresent_Present == default) // G800
                    variableInitializationPart.isInitializeFunctionsAreDefaultPresent = ISOKeyWords.isInitializeFunctionsAreDefaultDefaultValue;
            }

        }
    }
}
