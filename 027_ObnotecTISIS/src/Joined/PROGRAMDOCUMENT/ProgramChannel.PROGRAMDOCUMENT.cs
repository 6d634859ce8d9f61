// SetVisibleChannel unloads, for every program channel that runs on a channel of the
// current machine, the data loaded into it from the last analysis (operations, synchro and added empty lines).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public static class ProgramChannelExtensions
    {
        extension(ProgramChannel _Channel)
        {
            /// <summary>Drops the data loaded into the channel that runs on machine channel <paramref name="_ChannelId"/>.</summary>
            public void UnloadData(int _ChannelId)
            {
                if (_Channel.ChannelId != _ChannelId)
                    return;
                _Channel.Operations = new ObservableCollection<Operation>();
                _Channel.SetSynchroLines(new List<CodeLine>());
                _Channel.SetAddedEmptyLines(new List<CodeLine>());
            }
        }
    }
}
