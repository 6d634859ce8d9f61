/*
 * Fills a cut variable-initialization function object from parsed program elements grouped by
 * variable name. The loop matches ten variable names, converts the content of the first element
 * found for each through GetFunctionParameter (an int for #4852, a double for the rest) and marks
 * that element as used. A second pass then gives every one of the ten fields that still reports no
 * value a FunctionParameter built from its name alone. The loop must run before the defaulting
 * pass, or parsed values would be skipped in favour of the empty defaults.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT26SII_ISO_A: ISOFanucTypeA
    {
        private void SetCutDotItemObject(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> mapForValues, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext programContext)
        {
            // The cast requires the caller to pass a TMCISOLanguageBase.VariableInitializationCut;
            // any other function type raises InvalidCastException here.
            TMCISOLanguageBase.VariableInitializationCut variableInitializationCut = (TMCISOLanguageBase.VariableInitializationCut)function;

            // Keys outside the ten names fall through every branch, so their elements are left
            // unmarked. For a matched key, only the first element of its list is read, and an
            // empty list would make First() throw InvalidOperationException.
            foreach (var item in mapForValues)
            {
                // Both sides are upper-cased, but the names hold only '#' and digits, so in
                // practice a key must equal "#4852" exactly, e.g. "#4852" matches and " #4852"
                // does not.
                if (item.Key.ToUpper() == @"#4852".ToUpper())
                {
                    // #4852 is the only variable converted as an int.
                    variableInitializationCut._4852 = GetFunctionParameter<int>(item.Key, item.Value.First().Content);
                    // The element is flagged only after the conversion returns, so a conversion
                    // that throws leaves it unflagged.
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#4855".ToUpper())
                {
                    // This branch and each one after it repeat the same steps for a double-valued
                    // variable: convert the first element's content, then flag that element.
                    variableInitializationCut._4855 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#2876".ToUpper())
                {
                    variableInitializationCut._2876 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#9000".ToUpper())
                {
                    variableInitializationCut._9000 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#9089".ToUpper())
                {
                    variableInitializationCut._9089 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#8338".ToUpper())
                {
                    variableInitializationCut._8338 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#9077".ToUpper())
                {
                    variableInitializationCut._9077 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#9080".ToUpper())
                {
                    variableInitializationCut._9080 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#9083".ToUpper())
                {
                    variableInitializationCut._9083 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
                else if (item.Key.ToUpper() == @"#7801".ToUpper())
                {
                    variableInitializationCut._7801 = GetFunctionParameter<double>(item.Key, item.Value.First().Content);
                    item.Value.First().IsUsed = true;
                }
            }

            // The defaulting starts here. A variable missing from the map, such as #4852 when no
            // element names it, still ends up with a FunctionParameter carrying its name, so later
            // readers get an object that reports no value instead of an unset field.
            if (!variableInitializationCut._4852.HasValue)
                variableInitializationCut._4852 = new FunctionParameter<int>(@"#4852");
            if (!variableInitializationCut._4855.HasValue)
                variableInitializationCut._4855 = new FunctionParameter<double>(@"#4855");
            if (!variableInitializationCut._2876.HasValue)
                variableInitializationCut._2876 = new FunctionParameter<double>(@"#2876");
            if (!variableInitializationCut._9000.HasValue)
                variableInitializationCut._9000 = new FunctionParameter<double>(@"#9000");
            if (!variableInitializationCut._9089.HasValue)
                variableInitializationCut._9089 = new FunctionParameter<double>(@"#9089");
            if (!variableInitializationCut._8338.HasValue)
                variableInitializationCut._8338 = new FunctionParameter<double>(@"#8338");
            if (!variableInitializationCut._9077.HasValue)
                variableInitializationCut._9077 = new FunctionParameter<double>(@"#9077");
            if (!variableInitializationCut._9080.HasValue)
                variableInitializationCut._9080 = new FunctionParameter<double>(@"#9080");
            if (!variableInitializationCut._9083.HasValue)
                variableInitializationCut._9083 = new FunctionParameter<double>(@"#9083");
            // #7801 is the last of the ten, so after this line none of the fields is left without
            // a parameter object.
            if (!variableInitializationCut._7801.HasValue)
                variableInitializationCut._7801 = new FunctionParameter<double>(@"#7801");
        }
    }
}
