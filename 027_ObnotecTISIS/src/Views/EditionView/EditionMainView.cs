/*
 * Regenerates machine output for the open CAM project and writes each generated operation into the
 * matching program editors, recording the change as undoable commands. The active editor and
 * project are required up front, then every editor's text and zone states are snapshotted before
 * any edit so the commands can hold before and after states. Edits run with command history
 * locked, zone updates batched per channel editor, and read-only zones recorded and then removed.
 * A save command, persistence marks and a project refresh follow, and the history is always
 * unlocked in the finally block.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

using ISOTextEditor;
using ISOTextEditor.Commands;

using Singletons;

using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.CAM.Commands;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Document;

#endregion

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView
    {
        private async void NewComplexOperation()
        {
            var activeEditor = EditionControl.Items
                                             .FirstOrDefault(editor => editor.IsActive);
            if (activeEditor == null)
                return;

            var project = (Document as CAMProjectDocument)?.Project;
            if (project == null)
                return;

            var projectName = project.Name;
            // The last argument is true only when the resource integer 55128 is nonzero.
            var outputPath =
                TextResolver.ResolveOutputPath(ApplicationModel.Current,
                                               project,
                                               "",
                                               ResourceReader.ReadInt32(55128) != 0);

            MastercamSwissOutput output = null;

            // Any exception from generation ends the method before anything is snapshotted, locked
            // or edited.
            try
            {
                output = await GenerateOutputAsync(project, null);
            }
            catch (Exception)
            {
                return;
            }

            // Snapshots are keyed by program Id, so two editors sharing an Id would make Add
            // throw.
            IDictionary<int, string> programTexts = new Dictionary<int, string>();

            IDictionary<int, IList<TextZoneState>> zoneStates =
                new Dictionary<int, IList<TextZoneState>>();

            foreach (var editor in EditionControl.Items)
            {
                programTexts.Add(editor.Program.Id,
                                 editor.TextDocument.Text);

                zoneStates.Add(editor.Program.Id,
                               editor.TextZoneStates);
            }

            // Locked only after the early returns, so every path that locks reaches the matching
            // unlock in finally.
            activeEditor.Program.CommandManager.LockCommandsHistoryUpdate();
            try
            {

            if (output != null)
            {
                // Deferred query: it is evaluated again on each use, including inside
                // BuildInsertionRequests and WriteOperationBlock.
                var editorChannelIds = output.Channels.Select(channel => channel.ChannelNo);

                // Also deferred, and enumerated twice, so the Begin and End update loops must see
                // the same editor set.
                var channelEditors = EditionControl.Items
                                                   .Where(editor => editorChannelIds.Contains(editor.Program.Id));

                foreach (var editor in channelEditors)
                {
                    editor.TextZones.BeginUpdate();
                }

                foreach (var request in BuildInsertionRequests(output, activeEditor, editorChannelIds))
                {
                    // Channel index is a base plus spindle index times a stride, both read from
                    // resources; with base b and stride s, spindle 2 gives b + 2s, and no channel
                    // gives null.
                    var channelIndex = request.HasChannel
                                           ? ResourceReader.ReadInt32(55148) +
                                             request.Operation.SpindleIndex *
                                             ResourceReader.ReadInt32(55152)
                                           : (int?) null;

                    WriteOperationBlock(request.Operation,
                                        request.Editor,
                                        request.Anchor.Offset,
                                        request.Location,
                                        channelIndex,
                                        editorChannelIds,
                                        programTexts[request.Editor.Program.Id]);
                }

                using (new TemporarySuspendHelper(activeEditor.Program.CommandManager))
                {
                    foreach (var editor in channelEditors)
                    {
                        editor.TextZones.EndUpdate();
                    }
                }

                foreach (var it in EditionControl.Items)
                {
                    // Built before RemoveTextZones so it captures the read-only zones that are
                    // about to be removed.
                    var readOnlyZoneCommand = new ISOTextEditorReadOnlyZoneCommand
                        (it,
                         programTexts[it.Program.Id],
                         it.TextZones.GetReadOnlyZones(),
                         zoneStates[it.Program.Id],
                         it.TextZoneStates);

                    it.Program.CommandManager
                      .AppendCommand(readOnlyZoneCommand);

                    it.RemoveTextZones(it.TextZones.GetReadOnlyZones());
                }

                // Appended only to the active editor's history, after every editor's zone command.
                CAMProjectCommand ssCommand = new SaveSerializedObjectsCommand
                    (project,
                     projectName,
                     outputPath);

                activeEditor.Program.CommandManager.AppendCommand(ssCommand);
            }

            // Runs even when output is null.
            foreach (var editor in EditionControl.Items)
                editor.SetLastValidCommandToPersistence();

            // The earlier project check required Document to be a CAMProjectDocument, so this cast
            // relies on that still holding after the await.
            var document = (CAMProjectDocument) Document;
            if (document != null)
            {
                CAMProjectManager.Refresh(document);
            }

            }
            finally
            {
                activeEditor.Program.CommandManager.UnlockCommandsHistoryUpdate();
            }
        }
    }
}
