/*
 * Fills the parameters of an external spiral polygon milling cycle from the syntax elements parsed
 * for one block. The caller passes a generic interpretable function and a dictionary keyed by
 * parameter name. The method casts the function and walks the dictionary. For each recognised
 * name, it converts the first element to an int or a double through GetFunctionParameter, stores
 * the value and flags that element as specified. Names it does not recognise are skipped without
 * error.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region Cycles

        #region Milling

        /// <summary>
        /// Each dictionary key is compared against the known parameter names in a fixed order, and
        /// only the first matching branch runs. Every list is read through First(), so a recognised
        /// key with an empty list makes LINQ throw InvalidOperationException, and any further
        /// elements in a list are ignored.
        /// </summary>
        public void DecodeG982Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The explicit cast throws InvalidCastException when the function passed in is not
            // this cycle type, so callers must route only this cycle here.
            G982_PP_ExternalSpiralPolygonMillingCycle Function = (G982_PP_ExternalSpiralPolygonMillingCycle)_Function;
            // Each entry is handled on its own, and nothing carries over between iterations except
            // the function being filled.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> SyntaxCodeElementKeyValuePair in _SyntaxCodeElements)
            {
                if (SyntaxCodeElementKeyValuePair.Key == FunctionParameter.I)
                {
                    // I, L, R and C are requested as integers, while J, Q and the resource-named
                    // parameters are requested as doubles. Changing a type argument changes what
                    // GetFunctionParameter is asked to produce.
                    Function.SetParameter(FunctionParameter.I, GetFunctionParameter<int>(SyntaxCodeElementKeyValuePair.Value.First()));
                    // The specified flag is set on the syntax element rather than on the parameter
                    // name, marking the exact element that supplied the value.
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == FunctionParameter.J)
                {
                    Function.SetParameter(FunctionParameter.J, GetFunctionParameter<double>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == FunctionParameter.L)
                {
                    Function.SetParameter(FunctionParameter.L, GetFunctionParameter<int>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == FunctionParameter.Q)
                {
                    Function.SetParameter(FunctionParameter.Q, GetFunctionParameter<double>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == FunctionParameter.R)
                {
                    Function.SetParameter(FunctionParameter.R, GetFunctionParameter<int>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == FunctionParameter.C)
                {
                    Function.SetParameter(FunctionParameter.C, GetFunctionParameter<int>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == Singletons.StringResources.ReadString(8329))
                {
                    // These names are read from the string resource table by numeric index, once
                    // for the comparison and again for SetParameter. The dictionary key must
                    // therefore equal the resource text exactly.
                    Function.SetParameter(Singletons.StringResources.ReadString(8329), GetFunctionParameter<double>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == Singletons.StringResources.ReadString(8335))
                {
                    Function.SetParameter(Singletons.StringResources.ReadString(8335), GetFunctionParameter<double>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == Singletons.StringResources.ReadString(2879))
                {
                    Function.SetParameter(Singletons.StringResources.ReadString(2879), GetFunctionParameter<double>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == Singletons.StringResources.ReadString(2873))
                {
                    Function.SetParameter(Singletons.StringResources.ReadString(2873), GetFunctionParameter<double>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
                else if (SyntaxCodeElementKeyValuePair.Key == Singletons.StringResources.ReadString(3165))
                {
                    Function.SetParameter(Singletons.StringResources.ReadString(3165), GetFunctionParameter<double>(SyntaxCodeElementKeyValuePair.Value.First()));
                    Function.SetParameterValueSpecified(SyntaxCodeElementKeyValuePair.Value.First(), true);
                }
            }
        }

        #endregion

        #endregion
    }
}
