// Members the SwissNano10 dialect (SyntaxAnalyzer/Language/SwissNano10/SwissNano10ISO.cs) calls that no type declares.
// Throwing (target not determined): the function classes the M/G tables name but that stand nowhere
// (TMCMRestli152DogsClosing, TMCMRestli152WorkInProgressGuideClosing, TMCMUserDefinedFunctions, TMCMLowerBackShift,
// TMCMUpperBackShift, TMCGInitPocketPart, TMCGPrecisionThroughTime, TMCGMainSpindleDebarring, TMCGCircularMoveCC,
// G906IndexingNumberSwiss), and the label tables ParameterLabelList and MachiningCycle_ParameterLabel (hidden texts).
// The G904/G908/G923/G945 entries of the table create the classes this dialect's decoders are registered for
// (edited in place in SwissNano10ISO.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano10
{
    public partial class SwissNano10ISO
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + ": target not determined"); }

        #region Function classes the tables name (target not determined)

        private static IInterpretableFunction TMCMRestli152DogsClosing() { throw NotDetermined("TMCMRestli152DogsClosing"); }
        private static IInterpretableFunction TMCMRestli152WorkInProgressGuideClosing() { throw NotDetermined("TMCMRestli152WorkInProgressGuideClosing"); }
        private static IInterpretableFunction TMCMUserDefinedFunctions() { throw NotDetermined("TMCMUserDefinedFunctions"); }
        private static IInterpretableFunction TMCMLowerBackShift() { throw NotDetermined("TMCMLowerBackShift"); }
        private static IInterpretableFunction TMCMUpperBackShift() { throw NotDetermined("TMCMUpperBackShift"); }
        private static IInterpretableFunction TMCGInitPocketPart() { throw NotDetermined("TMCGInitPocketPart"); }
        private static IInterpretableFunction TMCGPrecisionThroughTime() { throw NotDetermined("TMCGPrecisionThroughTime"); }
        private static IInterpretableFunction TMCGMainSpindleDebarring() { throw NotDetermined("TMCGMainSpindleDebarring"); }
        private static IInterpretableFunction TMCGCircularMoveCC() { throw NotDetermined("TMCGCircularMoveCC"); }
        private static IInterpretableFunction G906IndexingNumberSwiss() { throw NotDetermined("G906IndexingNumberSwiss"); }

        #endregion

        #region Parameter labels (hidden texts)

        /// <summary>Label of each parameter letter, from which a parameter the call omitted is built (hidden texts).</summary>
        private IDictionary<string, string> ParameterLabelList { get { throw NotDetermined("ParameterLabelList"); } }

        /// <summary>Keyword the machining cycles use for a parameter letter (hidden texts).</summary>
        private IDictionary<string, string> MachiningCycle_ParameterLabel { get { throw NotDetermined("MachiningCycle_ParameterLabel"); } }

        #endregion

        /// <summary>
        /// Reads the parameter of the given name from the first of the word's elements; with no elements (a parameter the
        /// call omitted) the parameter of that name is left without a value.
        /// </summary>
        protected FunctionParameter<T> GetFunctionParameter<T>(List<SyntaxAnalyserCodeElement> _Elements, string _ParameterName)
        {
            if (_Elements == null)
            {
                return new FunctionParameter<T>(_ParameterName);
            }
            return GetFunctionParameter<T>(_ParameterName, _Elements.First().CodeElement);
        }
    }
}
