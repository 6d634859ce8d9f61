using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Constants = Obnotec.TISIS.ISOAnalyzer.Data.Constants;
    /// <summary>
    /// Represents the dt26 language NCE on SISO.
    /// </summary>
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        #region ISyntaxAnalyzer
        /// <summary>
        /// Decodes the given G960 function.
        /// </summary>
        /// <param name="_Function">The function object to decode.</param>
        /// <param name="_SyntaxCodeElements">The list of syntax code elements.</param>
        /// <param name="_ProgramContext">The program context.</param>
        protected void DecodeG960Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Decodes the inclined thread-milling cycle. Each parameter is first taken from the
            // code, then any parameter still not dynamic gets the value returned by
            // GetFunctionParameter for its name.
            InclinedThreadMilling inclinedThreadMilling = ((InclinedThreadMilling)_Function);

            // iterate through all parameters of G960 function
            foreach (var syntaxCodeElement in _SyntaxCodeElements)
            {
                // Only the first element of each entry is read; any further elements under the
                // same key are neither read nor marked as decoded.
                switch (syntaxCodeElement.Value.First().mGlobalCharacterName)
                {
                    case "J":
                        // J, M and Q are read as Int32 while K, L, R and q1 are read as Double; a
                        // change of type here must match the property type on
                        // InclinedThreadMilling.
                        inclinedThreadMilling.J = GetFunctionParameter<Int32>(syntaxCodeElement.Value.First(), syntaxCodeElement.Value.First().mValueString);
                        // store the value that the syntax parameter has been decoded.
                        syntaxCodeElement.Value.First().SyntaxAnalyserParameterDecoded = true;
                        break;
                    case "K":
                        inclinedThreadMilling.K = GetFunctionParameter<Double>(syntaxCodeElement.Value.First(), syntaxCodeElement.Value.First().mValueString);
                        // store the value that the syntax parameter has been decoded.
                        syntaxCodeElement.Value.First().SyntaxAnalyserParameterDecoded = true;
                        break;
                    case "L":
                        inclinedThreadMilling.L = GetFunctionParameter<Double>(syntaxCodeElement.Value.First(), syntaxCodeElement.Value.First().mValueString);
                        // store the value that the syntax parameter has been decoded.
                        syntaxCodeElement.Value.First().SyntaxAnalyserParameterDecoded = true;
                        break;
                    case "M":
                        inclinedThreadMilling.M = GetFunctionParameter<Int32>(syntaxCodeElement.Value.First(), syntaxCodeElement.Value.First().mValueString);
                        // store the value that the syntax parameter has been decoded.
                        syntaxCodeElement.Value.First().SyntaxAnalyserParameterDecoded = true;
                        break;
                    case "Q":
                        inclinedThreadMilling.Q = GetFunctionParameter<Int32>(syntaxCodeElement.Value.First(), syntaxCodeElement.Value.First().mValueString);
                        // store the value that the syntax parameter has been decoded.
                        syntaxCodeElement.Value.First().SyntaxAnalyserParameterDecoded = true;
                        break;
                    case "R":
                        inclinedThreadMilling.R = GetFunctionParameter<Double>(syntaxCodeElement.Value.First(), syntaxCodeElement.Value.First().mValueString);
                        // store the value that the syntax parameter has been decoded.
                        syntaxCodeElement.Value.First().SyntaxAnalyserParameterDecoded = true;
                        break;
                    // The SISO code for q1 is the character "5", so the default lookup for q1 also
                    // uses "5" and not "q1".
                    case "5": // "5" represents the code for "q1" in SISO language
                        inclinedThreadMilling.q1 = GetFunctionParameter<Double>(syntaxCodeElement.Value.First(), syntaxCodeElement.Value.First().mValueString);
                        // store the value that the syntax parameter has been decoded.
                        syntaxCodeElement.Value.First().SyntaxAnalyserParameterDecoded = true;
                        break;
                }
            }

            // This runs after the loop, so a parameter read from the code above is kept if it is
            // dynamic. The default replaces it only when IsDynamic is false.
            if (!IsDynamic(inclinedThreadMilling.J))
            {
                inclinedThreadMilling.J = GetFunctionParameter<Int32>("J");
            }

            if (!IsDynamic(inclinedThreadMilling.K))
            {
                inclinedThreadMilling.K = GetFunctionParameter<Double>("K");
            }

            if (!IsDynamic(inclinedThreadMilling.L))
            {
                inclinedThreadMilling.L = GetFunctionParameter<Double>("L");
            }

            if (!IsDynamic(inclinedThreadMilling.M))
            {
                inclinedThreadMilling.M = GetFunctionParameter<Int32>("M");
            }

            if (!IsDynamic(inclinedThreadMilling.Q))
            {
                inclinedThreadMilling.Q = GetFunctionParameter<Int32>("Q");
            }

            if (!IsDynamic(inclinedThreadMilling.R))
            {
                inclinedThreadMilling.R = GetFunctionParameter<Double>("R");
            }

            if (!IsDynamic(inclinedThreadMilling.q1))
            {
                // The lookup key is "5", matching the case label above.
                inclinedThreadMilling.q1 = GetFunctionParameter<Double>("5");
            }
        }

        /// <summary>
        /// Decodes the given G900_N6101C1 function.
        /// </summary>
        /// <param name="_Function">The function object to decode.</param>
        /// <param name="_SyntaxCodeElements">The list of syntax code elements.</param>
        /// <param name="_ProgramContext">The program context.</param>
        public void DecodeG900C1Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            //  pass the function object as TMCISOLanguageBase.ProgramInitialisationCuttingC1
            ((TMCISOLanguageBase.ProgramInitialisationCuttingC1)_Function).PP = EmbeddedDataReader.ReadInt32(64496);
        }

        /// <summary>
        /// Decodes the given G900_N6101C2 function.
        /// </summary>
        /// <param name="_Function">The function object to decode.</param>
        /// <param name="_SyntaxCodeElements">The list of syntax code elements.</param>
        /// <param name="_ProgramContext">The program context.</param>
        public void DecodeG900C2Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            //  pass the function object as ProgramInitialisationCounterSpindleChannel
            ProgramInitialisationCounterSpindleChannel programInitialisationCounterSpindleChannel = ((ProgramInitialisationCounterSpindleChannel)_Function);

            // PP initialisaiton
            programInitialisationCounterSpindleChannel.PP = EmbeddedDataReader.ReadInt32(64500);

            // iterate through all parameters of G900 function
            foreach (var syntaxCodeElement in _SyntaxCodeElements)
            {
                // Only "C" is handled. Other parameters of this G900 call are left unmarked by
                // this method.
                switch (syntaxCodeElement.Value.First().mGlobalCharacterName)
                {
                    case "C"://valid only for the twisted SWISSnano
                        // "C" is accepted only when the CNC type name contains both the SWISSnano
                        // name and the twisted subtype. On any other machine the element is
                        // skipped and stays unmarked as decoded.
                        if (Session.Instance.CNCTypeName.Contains(Constants.CNCTypesNames.SWISSNANO) && Session.Instance.CNCTypeName.Contains(Constants.CNCTypeSubTypes.TWISTED))
                        {
                            // The value from "C" is stored in the R property, so the code letter
                            // and the property name differ.
                            programInitialisationCounterSpindleChannel.R = GetFunctionParameter<Int32>(syntaxCodeElement.Value.First(), syntaxCodeElement.Value.First().mValueString);
                            // store the value that the syntax parameter has been decoded.
                            syntaxCodeElement.Value.First().SyntaxAnalyserParameterDecoded = true;
                        }
                        break;
                }
            }

            // This uses the same machine test as the loop, so R gets a default only on a twisted
            // SWISSnano and is left untouched on other machines.
            if (Session.Instance.CNCTypeName.Contains(Constants.CNCTypesNames.SWISSNANO) && Session.Instance.CNCTypeName.Contains(Constants.CNCTypeSubTypes.TWISTED))
            {
                // R is reached by property name here rather than through the typed object.
                // Renaming the R property would break this without any compile error.
                if ((!IsDynamic(_Function.GetPropertyValue("R"))))
                {
                    // The default is looked up under the code letter "C", not under "R".
                    _Function.SetPropertyValue("R", GetFunctionParameter<Int32>("C"));
                }
            }
        }        
        #endregion
    }
}
