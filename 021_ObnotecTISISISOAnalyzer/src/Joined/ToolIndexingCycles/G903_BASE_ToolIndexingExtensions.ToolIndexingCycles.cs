// Members the tool-indexing cycle (G903_BASE_ToolIndexing.InterpreteFunction and its machine variants) calls on the function
// interface, the channel data and the axis type under names they do not declare.
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static class G903_BASE_ToolIndexingExtensions
    {
        /// <summary>Binds a new cycle instance to the code element it was created from, as the other cycles' CreateInstance does.</summary>
        internal static void AssingCodeElement(this Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function, Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _CodeElement)
        {
            ((Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction)_Function).CodeElement = _CodeElement;
        }

        /// <summary>The active tool of the channel (<see cref="InterpretationDataChannel.ActiveToolNumber"/>).</summary>
        internal static ActiveToolValue GetActivetoolValue(this InterpretationDataChannel _Channel) { return _Channel.ActiveToolNumber; }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Number of the channel (<see cref="InterpretationDataChannel.Channel"/>).</summary>
            internal int ChannelNumber { get { return _Channel.Channel; } }
        }

        extension(Axis)
        {
            /// <summary>Name of the axis with the given base name and index, e.g. "X" and 11 give "X11" (as CorrectionRayIfNecessary forms the arm axis names).</summary>
            internal static string GetCorrespondingNameAxis(string _Name, int _Index) { return _Name + _Index; }
        }
    }
}
