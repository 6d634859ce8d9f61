// Names the program document reads on a program and on a channel's editor.
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.Document
{
    public static class ProgramDocumentProgramExtensions
    {
        extension(Program _Program)
        {
            /// <summary>Every channel of the program (<see cref="Program.ProgramChannels"/>).</summary>
            public ObservableTrackableCollection<ProgramChannel> AllChannels => _Program.ProgramChannels;

            /// <summary>Attaches the program to the document's command manager (<see cref="Program.InitializeTrackable"/>).</summary>
            public void SetCommandManager(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
            {
                _Program.InitializeTrackable(_CommandManager);
            }
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>Number of the channel (machine instance) the editor shows (<see cref="ProgramEditor.ChannelNumber"/>).</summary>
            public int MachineInstanceId => _Editor.ChannelNumber;

            /// <summary>Closes the editor's find popup (<see cref="ProgramEditor.CloseFindPopup"/>).</summary>
            public void CloseFindControl()
            {
                _Editor.CloseFindPopup();
            }
        }

        extension(Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink _Link)
        {
            /// <summary>The program the link starts from (<see cref="Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink.SourceProgram"/>).</summary>
            public int Id => _Link.SourceProgram;

            /// <summary>The program the link leads to (<see cref="Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink.TargetProgram"/>).</summary>
            public int SubId => _Link.TargetProgram;

            /// <summary>The event that makes the succession (<see cref="Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink.SuccessionEvent"/>).</summary>
            public EnumSuccessionEvent LinkType => _Link.SuccessionEvent;

            /// <summary>The link's rank among the links (<see cref="Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink.Priority"/>).</summary>
            public int Position => _Link.Priority;
        }

        extension(CorrectorNumberInformation _Information)
        {
            /// <summary>The corrector number (<see cref="CorrectorNumberInformation.CorrectorNumber"/>).</summary>
            public int Number => _Information.CorrectorNumber;

            /// <summary>The corrector number (<see cref="CorrectorNumberInformation.CorrectorNumber"/>).</summary>
            public int Value => _Information.CorrectorNumber;

            /// <summary>The corrector number (<see cref="CorrectorNumberInformation.CorrectorNumber"/>).</summary>
            public int CorrectorValue => _Information.CorrectorNumber;
        }

        extension(ToolCorrector _Corrector)
        {
            /// <summary>The corrector numbers of the axis (<see cref="ToolCorrector.Correctors"/>).</summary>
            public System.Collections.Generic.List<CorrectorNumberInformation> Values
            {
                get => _Corrector.Correctors;
                set => _Corrector.Correctors = value;
            }
        }

        extension(SynchronizationBase _Synchronization)
        {
            /// <summary>Index of the synchronization (<see cref="SynchronizationBase.Index"/>).</summary>
            public int SynchronizationIndex => _Synchronization.Index;

            /// <summary>Offset of the synchronization's line in its editor's text.</summary>
            public int Offset => _Synchronization.FirstLine != null ? _Synchronization.FirstLine.Offset : 0;
        }
    }
}
