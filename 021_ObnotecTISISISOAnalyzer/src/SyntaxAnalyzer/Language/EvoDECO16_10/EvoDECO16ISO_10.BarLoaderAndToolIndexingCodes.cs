/*
 * Fills the parameter fields of two interpretable machine functions from the parameter elements
 * the syntax analyzer collected for one call: an integrated bar loader initialization and a tool
 * indexing. Each method first casts the incoming function to its concrete type. It then walks the
 * parameter dictionary, converts the first code element of each recognized key through
 * GetFunctionParameter, and sets that element's IsInterpreted flag from an embedded data value.
 * After the loop, any field that IsParameterSet reports as unset gets a default from
 * InitializeFunctionParameter, looked up by the same resource key. The loop must therefore run
 * before the defaults.
 */
using System;
using System.Collections.Generic;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    using System.Linq;

    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

    /// <summary>EvoDECO 16 Machine Language</summary>
    public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        #region Methods

        #region Variable Initialization Integrated Bar Loader
        
        /// <summary>Variable Initialization of the integrated bar loader</summary>
        /// <param name="currentFunction">Current Invoked Function State</param>
        /// <param name="functionParameters">Function Parameters Dictionary Index to SyntaxAnalyserCodeElement List</param>
        /// <param name="programContext">Parsing Program Context</param>
        private void ApplyIntegratedBarLoaderCodes(
            IInterpretableFunction currentFunction,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> functionParameters,
            ProgramContext programContext)
        {
            // The direct cast throws InvalidCastException when the caller passes a function of any
            // other type, so only bar loader initialization functions may be routed to this
            // method.
            VariableIntializationIntergratedBarLoader initFunction =
                (VariableIntializationIntergratedBarLoader)currentFunction;

            #region Treatment of function parameters

            // Keys that match none of the six resource strings fall through every branch and are
            // ignored. Dictionary keys are unique, so each field is assigned at most once in this
            // loop.
            foreach (var functionParameter in functionParameters)
            {
                if (functionParameter.Key == StringResources.ReadString(4852))
                {
                    // Only the first code element of the list is read. First throws
                    // InvalidOperationException on an empty list, and any further elements under
                    // the same key are neither converted nor flagged.
                    initFunction.ParameterA = this.GetFunctionParameter<double>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    // The interpreted flag is read from embedded data for each parameter
                    // separately rather than fixed. The offsets step by four from one branch to
                    // the next.
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34496) != 0;
                }
                else if (functionParameter.Key == StringResources.ReadString(4855))
                {
                    // The type argument given to GetFunctionParameter must match the field it
                    // fills: ParameterA to ParameterD are converted as double here.
                    initFunction.ParameterB = this.GetFunctionParameter<double>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34500) != 0;
                }
                else if (functionParameter.Key == StringResources.ReadString(2876))
                {
                    initFunction.ParameterC = this.GetFunctionParameter<double>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34504) != 0;
                }
                else if (functionParameter.Key == StringResources.ReadString(9089))
                {
                    initFunction.ParameterD = this.GetFunctionParameter<double>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34508) != 0;
                }
                else if (functionParameter.Key == StringResources.ReadString(8338))
                {
                    // ParameterE and ParameterF are converted as int, unlike the four fields
                    // before them.
                    initFunction.ParameterE = this.GetFunctionParameter<int>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34512) != 0;
                }
                else if (functionParameter.Key == StringResources.ReadString(9000))
                {
                    initFunction.ParameterF = this.GetFunctionParameter<int>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34516) != 0;
                }
            }
            #endregion

            #region Setting defaults for Initalisation command

            // These checks run after the loop, so only fields the program left out receive a
            // default, and a value read from the program is kept. Each default uses the same
            // resource key as the matching branch above.
            if (!IsParameterSet(initFunction.ParameterA))
            {
                initFunction.ParameterA = InitializeFunctionParameter<double>(StringResources.ReadString(4852));
            }

            if (!IsParameterSet(initFunction.ParameterB))
            {
                initFunction.ParameterB = InitializeFunctionParameter<double>(StringResources.ReadString(4855));
            }

            if (!IsParameterSet(initFunction.ParameterC))
            {
                initFunction.ParameterC = InitializeFunctionParameter<double>(StringResources.ReadString(2876));
            }

            if (!IsParameterSet(initFunction.ParameterD))
            {
                initFunction.ParameterD = InitializeFunctionParameter<double>(StringResources.ReadString(9089));
            }

            if (!IsParameterSet(initFunction.ParameterE))
            {
                // The int overload is used for ParameterE and ParameterF so that the default has
                // the same type as the value parsed in the loop.
                initFunction.ParameterE = InitializeFunctionParameter<int>(StringResources.ReadString(8338));
            }

            if (!IsParameterSet(initFunction.ParameterF))
            {
                initFunction.ParameterF = InitializeFunctionParameter<int>(StringResources.ReadString(9000));
            }
            #endregion
        }

        #endregion

        #region Tool Indexing
        
        /// <summary>Tool Indexing Function Implentation</summary>
        /// <param name="currentFunction">Current Invoked Function State</param>
        /// <param name="functionParameters">Function Parameters Dictionary Index to SyntaxAnalyserCodeElement List</param>
        /// <param name="programContext">Parsing Program Context</param>
        private void ApplyToolIndexingCodes(
            IInterpretableFunction currentFunction,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> functionParameters,
            ProgramContext programContext)
        {
            // As in the bar loader method, a function of any other concrete type makes this cast
            // throw InvalidCastException.
            ToolIndexing initFunction =
                (ToolIndexing)currentFunction;

            #region Treatment of function parameters

            foreach (var functionParameter in functionParameters)
            {
                // The resource keys 4852, 9000 and 8338 are also matched by the bar loader method,
                // but here they fill ToolNumber, Kapp and InitServo. The same parameter name
                // therefore lands in different fields depending on which function is being
                // interpreted.
                if (functionParameter.Key == StringResources.ReadString(1480))
                {
                    initFunction.Selection = this.GetFunctionParameter<int>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    // These embedded data offsets continue in steps of four from where the bar
                    // loader method's offsets end, with one value per parameter.
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34520) != 0;
                }
                else if (functionParameter.Key == StringResources.ReadString(9000))
                {
                    initFunction.Kapp = this.GetFunctionParameter<int>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34524) != 0;
                }
                else if (functionParameter.Key == StringResources.ReadString(4852))
                {
                    initFunction.ToolNumber = this.GetFunctionParameter<int>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34528) != 0;
                }
                else if (functionParameter.Key == StringResources.ReadString(8338))
                {
                    // InitServo is the only field in this function converted as double. Selection,
                    // Kapp and ToolNumber are read as int.
                    initFunction.InitServo = this.GetFunctionParameter<double>(
                        functionParameter.Key,
                        functionParameter.Value.First().Evaluate);
                    functionParameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(34532) != 0;
                }
            }
            #endregion

            #region Setting defaults for Initalisation command

            // As above, defaults are applied only after every supplied parameter has been read, so
            // a value from the program is never replaced by its default.
            if (!IsParameterSet(initFunction.Selection))
            {
                initFunction.Selection = InitializeFunctionParameter<int>(StringResources.ReadString(1480));
            }

            if (!IsParameterSet(initFunction.Kapp))
            {
                initFunction.Kapp = InitializeFunctionParameter<int>(StringResources.ReadString(9000));
            }

            if (!IsParameterSet(initFunction.ToolNumber))
            {
                initFunction.ToolNumber = InitializeFunctionParameter<int>(StringResources.ReadString(4852));
            }

            if (!IsParameterSet(initFunction.InitServo))
            {
                // The double overload keeps InitServo's default the same type as the value parsed
                // in the loop.
                initFunction.InitServo = InitializeFunctionParameter<double>(StringResources.ReadString(8338));
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
