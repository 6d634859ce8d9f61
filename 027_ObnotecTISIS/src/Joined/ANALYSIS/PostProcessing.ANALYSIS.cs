// Names the post-processing and the consumption estimation of the document
// analyzers read: a marker's command, the channels of the part's programs, the operation filter.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class PostProcessingNames
    {
        extension(PostProcessorData _Data)
        {
            /// <summary>The command the marker stands for (the declared ISOCode).</summary>
            public string Command => _Data.ISOCode?.ToString() ?? string.Empty;
        }

        extension(ObservableCollection<Program> _Programs)
        {
            /// <summary>The channels of every program, program after program.</summary>
            public IEnumerable<ProgramChannel> Channels => _Programs.SelectMany(_Program => _Program.ProgramChannels);
        }
    }

    public partial class DocumentAnalyzer
    {
        /// <summary>Filters on the operations of an editor.</summary>
        private static class Editor
        {
            /// <summary>True for a machining operation (not an indexing, switching, waiting or other non-machining operation).</summary>
            internal static bool IsNotOtherOperation(Operation _Operation)
            {
                return _Operation != null && _Operation.Icon < EnumOperationIcon.OperationIndexing;
            }
        }
    }
}
