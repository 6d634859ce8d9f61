/*
 * Copies the parsed arguments of a G961 inclined-pins milling call onto the cycle object. The
 * dictionary maps each parameter name to the syntax elements found for it, and each name is
 * compared against strings looked up by numeric id in StringResources. On a match, the first
 * element is converted to an int or double through GetFunctionParameter and stored with
 * ParameterSetter on the cycle view returned by DateRange.AsCycle. That same first element then
 * gets its PostingComments flag from an embedded integer setting, and names that match no branch
 * are skipped without error.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// PTO language base
    /// </summary>
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        #region Public methods.

        /// <summary>
        /// Decodes the G961 pto function
        /// </summary>
        /// <param name="_Function">The _ function</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements</param>
        /// <param name="_ProgramContext">The _ program context</param>
        public void DecodeG961PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException if any other function type is passed, so
            // this decoder must only be dispatched for G961.
            Cycles.G961_InclinedPinsMilling oFunction = (Cycles.G961_InclinedPinsMilling)_Function;

            // Each entry is handled on its own, and nothing carries over between iterations.
            foreach (var oElement in _SyntaxCodeElements)
            {
                // Only the first element of each list is read, so further elements under the same
                // name are ignored, and an empty list makes First() throw
                // InvalidOperationException.
                var oSyntaxCodeElements = oElement.Value;

                // The else-if chain stops at the first matching name, so if two message ids
                // resolved to the same text, only the earlier branch would run.
                if (oElement.Key == ServiceLocator.StringResources.GetMessage(4852))
                {
                    // This name is read as an int. GetFunctionParameter receives the key and the
                    // result of Clone() rather than the element itself, and the same message text
                    // serves as the parameter name when storing.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(4852), GetFunctionParameter<int>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    // Each branch pairs its parameter with its own embedded setting: any nonzero
                    // value turns PostingComments on, and zero turns it off.
                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17560) != 0;
                }
                else if (oElement.Key == ServiceLocator.StringResources.GetMessage(4855))
                {
                    // Unlike the previous branch, this value is decoded as a double; only the
                    // names for messages 4852, 9000 and 9089 are read as int, and the rest as
                    // double.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(4855), GetFunctionParameter<double>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17564) != 0;
                }
                else if (oElement.Key == ServiceLocator.StringResources.GetMessage(9000))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(9000), GetFunctionParameter<int>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17568) != 0;
                }
                else if (oElement.Key == ServiceLocator.StringResources.GetMessage(9089))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(9089), GetFunctionParameter<int>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17572) != 0;
                }
                else if (oElement.Key == ServiceLocator.StringResources.GetMessage(8338))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(8338), GetFunctionParameter<double>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17576) != 0;
                }
                else if (oElement.Key == ServiceLocator.StringResources.GetMessage(9074))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(9074), GetFunctionParameter<double>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17580) != 0;
                }
                else if (oElement.Key == ServiceLocator.StringResources.GetMessage(2879))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(2879), GetFunctionParameter<double>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17584) != 0;
                }
                else if (oElement.Key == ServiceLocator.StringResources.GetMessage(2873))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(2873), GetFunctionParameter<double>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17588) != 0;
                }
                else if (oElement.Key == ServiceLocator.StringResources.GetMessage(3165))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(oFunction), ServiceLocator.StringResources.GetMessage(3165), GetFunctionParameter<double>(oElement.Key, oSyntaxCodeElements.First().Clone()));

                    // This is the last recognized name, and any other key falls through the whole
                    // chain, leaving both the cycle and its syntax element untouched.
                    oSyntaxCodeElements.First().PostingComments = ServiceLocator.EmbeddedDataReader.GetInt(17592) != 0;
                }
            }
        }
        #endregion
    }
}
