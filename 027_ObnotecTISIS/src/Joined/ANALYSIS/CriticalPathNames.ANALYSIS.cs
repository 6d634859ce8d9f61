// Names the critical path of the document analyzer (DocumentAnalyzer.ComputeCriticalPath) reads an
// editor's interpreter results and the document's editors by.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class CriticalPathNames
    {
        extension(IInterpreterResult _Result)
        {
            /// <summary>The action blocks of the result (the declared ActionBlocks).</summary>
            public IList<ActionBlock> MachineActions => _Result.ActionBlocks;

            /// <summary>
            /// The channel of the result (<see cref="InterpreterResult.ChannelIndex"/>); results of another
            /// kind carry no channel and give channel 0.
            /// </summary>
            public int Channel => _Result is InterpreterResult interpreterResult ? interpreterResult.ChannelIndex : 0;
        }

        extension(Obnotec.DNCLib.Part.Data.Tool _Tool)
        {
            /// <summary>The channel (path) of the tool's article; 0 for a tool with no article.</summary>
            public int Channel => _Tool.ParentToolArticle == null ? 0 : _Tool.ParentToolArticle.PathNumber;
        }

        /// <summary>A new observable collection with the items; an empty one when there are none.</summary>
        public static ObservableCollection<T> ToObservableCollectionSafe<T>(this IEnumerable<T> _Items)
        {
            return _Items == null ? new ObservableCollection<T>() : new ObservableCollection<T>(_Items);
        }
    }
}
