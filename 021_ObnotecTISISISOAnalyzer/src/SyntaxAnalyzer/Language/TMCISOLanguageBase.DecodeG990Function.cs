/*
 * Decodes a G990 call by copying its recognized syntax elements into the properties of an
 * InputOutputStateReading, marking each element it reads as used. The state and the two outputs
 * are read as integers and the two offsets as doubles. After every element has been read, each
 * property that ContextRetriever.HasContextParameter rejects is replaced with the program context
 * parameter of the same name, so context values fill what the call itself leaves unset.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using InputOutputStateReading = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    ///     Class wrapping functions of custom built language of MAPPER.
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        ///     Method converts function code with the following syntax
        ///     G990 (R_ InputOutputState) (R_ Output1) (R_ Output2) (R_ Offset _Output1) (R_ Offset _Output2)
        ///     into a code recognized by a numerical control, saved in <paramref name="_Function" /> parameter.
        /// </summary>
        /// <param name="_Function">Initial code written in TMC ISO language. Converted code will be returned in this parameter.</param>
        /// <param name="_SyntaxCodeElements">Collection of syntax already recognized in the code.</param>
        /// <param name="_ProgramContext">Program context.</param>
        public void DecodeG990Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Explicit cast: a function of any other type throws InvalidCastException before any
            // element is read.
            var function = (InputOutputStateReading) _Function;

            // Each key sets a different property, so the order of dictionary entries does not
            // change the result; keys not listed below are skipped and left unmarked.
            foreach (var syntaxCodeElementsKeyValuePair in _SyntaxCodeElements)
                switch (syntaxCodeElementsKeyValuePair.Key)
                {
                    case "R_InputOutputState":
                        // Only the first element's IsValid is passed on. First() throws
                        // InvalidOperationException if the list for this key is empty.
                        function.InputOutputState = GetFunctionParameter<int>(syntaxCodeElementsKeyValuePair.Value, syntaxCodeElementsKeyValuePair.Value.First().IsValid);
                        // Only the first element is flagged as used, even if the key holds several
                        // elements.
                        syntaxCodeElementsKeyValuePair.Value.First().IsUsed = true;
                        break;
                    case "R_Output1":
                        function.Output1 = GetFunctionParameter<int>(syntaxCodeElementsKeyValuePair.Value, syntaxCodeElementsKeyValuePair.Value.First().IsValid);
                        syntaxCodeElementsKeyValuePair.Value.First().IsUsed = true;
                        break;
                    case "R_Output2":
                        function.Output2 = GetFunctionParameter<int>(syntaxCodeElementsKeyValuePair.Value, syntaxCodeElementsKeyValuePair.Value.First().IsValid);
                        syntaxCodeElementsKeyValuePair.Value.First().IsUsed = true;
                        break;
                    case "R_Offset_Output1":
                        // The offsets use double rather than int, so fractional offset values keep
                        // their precision.
                        function.Offset_Output1 = GetFunctionParameter<double>(syntaxCodeElementsKeyValuePair.Value, syntaxCodeElementsKeyValuePair.Value.First().IsValid);
                        syntaxCodeElementsKeyValuePair.Value.First().IsUsed = true;
                        break;
                    case "R_Offset_Output2":
                        function.Offset_Output2 = GetFunctionParameter<double>(syntaxCodeElementsKeyValuePair.Value, syntaxCodeElementsKeyValuePair.Value.First().IsValid);
                        syntaxCodeElementsKeyValuePair.Value.First().IsUsed = true;
                        break;
                }

            // This check runs only after the loop, so it also sees the values that were just read
            // from the code. A parameter missing from the call keeps its default value, which is
            // tested here the same way.
            if (!ContextRetriever.HasContextParameter(function.InputOutputState))
                function.InputOutputState = GetFunctionParameter<int>(ContextRetriever.GetContextParameter("InputOutputState"));
            // Each remaining check works like the one above: only the failing property is
            // replaced, and the others keep their values.
            if (!ContextRetriever.HasContextParameter(function.Output1))
                function.Output1 = GetFunctionParameter<int>(ContextRetriever.GetContextParameter("Output1"));
            if (!ContextRetriever.HasContextParameter(function.Output2))
                function.Output2 = GetFunctionParameter<int>(ContextRetriever.GetContextParameter("Output2"));
            if (!ContextRetriever.HasContextParameter(function.Offset_Output1))
                function.Offset_Output1 = GetFunctionParameter<double>(ContextRetriever.GetContextParameter("Offset_Output1"));
            // Offset_Output2 is the last property filled; the method returns nothing, and its
            // result is the updated _Function.
            if (!ContextRetriever.HasContextParameter(function.Offset_Output2))
                function.Offset_Output2 = GetFunctionParameter<double>(ContextRetriever.GetContextParameter("Offset_Output2"));
        }
    }
}
