/*
 * Inserts the generated output of a Mastercam Swiss project for one text zone into the channel
 * editors of the current CAM document. It first records which editors already hold the zone, then
 * generates output for that zone, and snapshots every editor's text and zone states before any
 * edit. All edits run inside one command-manager group on the programming-machine editor. Each
 * editor's changes are registered as a read-only-zone command built from the before and after
 * snapshots, followed by a project command.
 */
using Encryptor;
using GongSolutions.Wpf.DragDrop;
using ISOTextEditor;
using ISOTextEditor.Commands;
using ISOTextEditor.Data;
using ISOTextEditor.Elements;
using MahApps.Metro.IconPacks;
using ISOTextEditor.Search;
using System.Windows.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using TISIS.Keyboard.Common;
using Obnotec.TISIS.BitmapGenerator;
using Obnotec.TISIS.CAM.Bridge;
using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.CAM.Commands;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.CAM.ToolManager.Description;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Launcher;
using Obnotec.TISIS.Present;
using Obnotec.TISIS.Properties;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Settings;
using Obnotec.TISIS.Utils;
using Obnotec.TISIS.WinUIMessageBox;
using Obnotec.TISIS.Communication;
using LanbeNor.Client.Request.DataBase.Element;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.CWUControl;
using Obnotec.TISIS.WorkstationStatus;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>
        ///             The try insert from mastercam swiss  project .
        /// </summary>
        /// <returns>
        ///     The <see cref="Task" />.
        /// </returns>
        private async Task TryInsertFromMastercamSwissProject(ComplexOperationEventArgs requestArgs)
        {
            var zone = requestArgs.Zone;
            var editorZoneGroups = new Dictionary<ProgramEditor, TextZoneGroup>();
            if (zone == null)
            {
                return;
            }

            // Maps each editor to its first zone group containing the zone, so the keys are
            // exactly the editors that already show this zone.
            foreach (var editor in CAMEditorPanel.Editors)
            {
                var foundedTextZone = editor.TextZoneGroups.FirstOrDefault(x => x.TextZones.Contains(zone));
                if (foundedTextZone != null)
                {
                    editorZoneGroups.Add(editor, foundedTextZone);
                }
            }

            // The first programming-machine editor anchors insertion and the command group;
            // without one, nothing is changed.
            var currentEditor = CAMEditorPanel.Editors.FirstOrDefault(x => x.Type == EditorType.ProgrammingMachineEditor);
            if (currentEditor == null)
            {
                return;
            }

            var camProject = (CurrentDocument as CAMProjectDocument)?.CAMProject;
            if (camProject == null)
            {
                return;
            }

            var programName = camProject.ProgramName;
            // The third argument is true when the integer read from the resource reader is
            // nonzero.
            var sourceName = CAMProjectManager.Instance.GetSourceName(camProject, "", Singletons.ResourceReader.ReadInt32(55060) != 0);
            MastercamSwissOutput output = null;

            // Any generation failure returns before editors or command history are touched.
            try
            {
                output = await GenerateOutputAsync(camProject, new List<TextZone> { zone });
            }
            catch (Exception)
            {
                return;
            }

            var originalTexts = new Dictionary<int, string>();
            var originalZoneStates = new Dictionary<int, IList<TextZoneState>>();

            // The snapshot is keyed by channel id and taken before any edit. It feeds both the
            // block writers and the before-state of the undo commands.
            foreach (var editor in CAMEditorPanel.Editors)
            {
                originalTexts.Add(editor.Channel.Id, editor.TextDocument.Text);
                originalZoneStates.Add(editor.Channel.Id, editor.GetTextZoneStates());
            }

            // Every command executed below joins this group, and the finally block closes it even
            // if an insertion throws.
            currentEditor.Channel.CommandManager.BeginGroup();
            try
            {

            if (output != null)
            {
                // These are lazy queries, evaluated again on each enumeration. For example, if
                // output has channels 1 and 2 and the zone sits in the editors of channels 2 and
                // 3, then intersected is {2}, except is {1} (new channels), except2 is {3}, and
                // combined is {2, 1, 3}.
                var channelIds = output.Channels.Select(x => x.ChannelId);
                var outputEditors = CAMEditorPanel.Editors.Where(x => channelIds.Contains(x.Channel.Id));

                var intersected = outputEditors.Intersect(editorZoneGroups.Keys);
                var except = outputEditors.Except(editorZoneGroups.Keys);
                var newChannels = except.Select(x => x.Channel.Id);
                var except2 = editorZoneGroups.Keys.Except(outputEditors);
                var combined = intersected.Union(except).Union(except2);

                foreach (var editor in combined)
                {
                    editor.Document.BeginUpdate();
                }

                foreach (var request in BuildInsertionRequests(output, currentEditor, newChannels))
                {
                    int? operationNumber = null;
                    if (request.HasOperationNumber)
                    {
                        // The operation number is the first resource integer plus the operation id
                        // times the second. With 100 and 10, operation id 3 gives 130.
                        operationNumber = Singletons.ResourceReader.ReadInt32(55080) + request.Operation.Id * Singletons.ResourceReader.ReadInt32(55084);
                    }

                    WriteOperationBlock(request.Operation, request.Editor, request.InsertionPoint.Line, request.Location, operationNumber, newChannels, originalTexts[request.Editor.Channel.Id]);
                }

                // Editors that had the zone and received output get zones rebuilt from the output.
                // Editors that had the zone but received none only have their zones synced.
                foreach (var editor in intersected)
                {
                    ApplyOperationZones(output, editor, editorZoneGroups, originalTexts);
                }

                foreach (var editor in except2)
                {
                    SyncEditorZones(editor, editorZoneGroups, originalTexts);
                }

                var operation = output.Channels.FirstOrDefault()?.Operations.FirstOrDefault();
                // When generation produced a different operation id, every group carrying that id
                // is relabelled with the zone's operation id.
                if (operation != null && zone.Group.OperationId != operation.Id)
                {
                    foreach (var group in CAMEditorPanel.Editors.SelectMany(x => x.TextZoneGroups).Where(x => x.OperationId == operation.Id))
                    {
                        group.OperationId = zone.Group.OperationId;
                    }
                }

                // Updates must end here so that the commands below read each editor's final
                // Document.Text.
                using (new TemporarySuspendHelper(currentEditor.Channel.CommandManager))
                {
                    foreach (var editor in combined)
                    {
                        editor.Document.EndUpdate();
                    }
                }

                foreach (var editor in CAMEditorPanel.Editors)
                {
                    // Records before and after text and zone states per channel, then makes the
                    // new text the editor's reference text.
                    ISOTextEditorReadOnlyZoneCommand command = new ISOTextEditorReadOnlyZoneCommand(editor, originalTexts[editor.Channel.Id], editor.Document.Text,
                        originalZoneStates[editor.Channel.Id], editor.GetTextZoneStates());
                    editor.Channel.CommandManager.Execute(command);
                    editor.SetReferenceText(editor.Document.Text);
                }

                // Uses the program and source names read before generation.
                var machineCommand = new CAMProjectCommand(camProject, programName, sourceName);
                currentEditor.Channel.CommandManager.Execute(machineCommand);
            }

            // Zones are refreshed even when output is null.
            foreach (var editor in CAMEditorPanel.Editors)
            {
                editor.RefreshZones();
            }

            // The earlier null check already returned unless CurrentDocument is a
            // CAMProjectDocument, so this cast succeeds.
            var camDocument = (CAMProjectDocument)CurrentDocument;
            camDocument?.SetModified();

            }
            finally
            {
                currentEditor.Channel.CommandManager.EndGroup();
            }
        }
    }
}
