// The channel numbers the program document matches its program channels with the
// machine channels by (SetVisibleChannel), and the ISO file index of a channel editor.
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.Document
{
    public static class ChannelNumbersExtensions
    {
        extension(Channel _Channel)
        {
            /// <summary>The machine channel's number (<see cref="Channel.ChannelNumber"/>).</summary>
            public int Id => _Channel.ChannelNumber;
        }

        extension(ProgramChannel _Channel)
        {
            /// <summary>The machine channel the program channel runs on (<see cref="ProgramChannel.Path"/>).</summary>
            public int ChannelId => _Channel.Path;
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>The index of the ISO file (program editor) the editor shows (<see cref="ProgramChannel.IndexProgramEditors"/>; -1 without channel).</summary>
            public int IndexIsoFileGet() => _Editor.Channel != null ? _Editor.Channel.IndexProgramEditors : -1;
        }
    }
}
