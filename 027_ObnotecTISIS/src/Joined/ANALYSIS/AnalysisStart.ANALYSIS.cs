// What the start of an ISO analysis (AnalyzeIsoCodeAsync, AnalyzeIsoCode) checks
// and calls: the loading state, the feature right, the channels' operations.
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Database
{
    /// <summary>The features of the application the user's rights open.</summary>
    internal static class Features
    {
        /// <summary>True when the user's rights grant the option (<see cref="ProgramDocumentBase.CanAccess"/>).</summary>
        internal static bool GetFeatureItem(ProgramDocumentBase _Document, EnumApplicationOption _Option)
        {
            return _Document.CanAccess(_Option);
        }
    }
}

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>True once the document's loading is over and the analyzer is not to start new analyses on request.</summary>
        public bool LoadingFinished { get; set; }
    }

    internal static class ChannelOperationNames
    {
        extension(ProgramChannel _Channel)
        {
            /// <summary>Adds to the channel the operations it does not hold yet.</summary>
            public void AddRangeProgramChannel(ObservableCollection<Operation> _Operations)
            {
                if (_Operations == null || _Channel.Operations == null)
                    return;
                foreach (Operation operation in _Operations.ToList())
                {
                    if (!_Channel.Operations.Contains(operation))
                        _Channel.Operations.Add(operation);
                }
            }
        }
    }
}
