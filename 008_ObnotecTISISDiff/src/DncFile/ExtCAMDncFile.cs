/*
 * Backs a DNC file whose read-only zones are stored as operations in a CAMProject.
 * LoadReadOnlyZones turns each operation of a program's channel into a TextZoneGroup, with one
 * anchored TextZone per operation section. SaveReadOnlyZones rebuilds operations from those
 * groups. Save writes the zones back into the project and then saves the project through
 * CAMProjectManager.Default. Project must be set before any of these calls or MachineType is read,
 * since they dereference it; MachineType and PartFile ignore values assigned to them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Writer;
using Obnotec.DNCLib.Part.PTO.Writer;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Common.Project.XmlElement;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.TemplateTranslation;
using Obnotec.TISISCompare;
using Obnotec.TISISDiff.Diff.IsoDiff;
using Obnotec.TISISDiff.Templates;

namespace Obnotec.TISISDiff.DncFile
{
    public class ExtCAMDncFile : ExtDncFileBase
    {
        private CAMProject project;

        public ExtCAMDncFile()
        {
        }

        public override void LoadReadOnlyZones()
        {
            foreach (ExtProgram e in Programs)
            {
                // Operations belong to a program when their Channel equals the program's channel
                // path.
                List<CAMProjectOperation> chs = project.OperationList.Operations.Where(oper => oper.Channel == e.ProgramChannel.Path).ToList();
                // Existing groups are cleared so that loading again does not duplicate them.
                e.ReadOnlyZones.Clear();
                foreach (CAMProjectOperation operation in chs)
                {
                    TextZoneGroup group = new TextZoneGroup();
                    group.Id = operation.Id;
                    // Any status outside the three known values falls back to OPEN; the same
                    // mapping is reversed on save.
                    switch (operation.Status)
                    {
                        case EnumOperationStatus.OPEN:
                            group.Status = EnumReadOnlyZoneStatus.OPEN;
                            break;
                        case EnumOperationStatus.CLOSED:
                            group.Status = EnumReadOnlyZoneStatus.CLOSED;
                            break;
                        case EnumOperationStatus.NEEDS_VALIDATION:
                            group.Status = EnumReadOnlyZoneStatus.NEEDS_VALIDATION;
                            break;
                        default:
                            group.Status = EnumReadOnlyZoneStatus.OPEN;
                            break;
                    }
                    foreach (CAMProjectOperationSection section in operation.OperationSections)
                    {
                        // A null or empty section name is replaced by the default piece name.
                        var name = !String.IsNullOrEmpty(section.Name) ? section.Name : Messages.PIECE_NAME_DEFAULT;
                        // Section lines are 1-based document line numbers. A number outside the
                        // document makes GetLineByNumber throw.
                        DocumentLine startLine = e.IsoEditor.Document.GetLineByNumber(section.StartLine);
                        DocumentLine endLine = e.IsoEditor.Document.GetLineByNumber(section.EndLine);
                        TextZone zone = new TextZone
                        {
                            IsReadOnly = section.IsReadOnly,
                            IsCAMEditable = section.IsCAMEditable,
                            Name = name,
                            AnchorSegment = new AnchorSegment(e.IsoEditor.Document, startLine.Offset, endLine.EndOffset - startLine.Offset)
                        };
                        group.TextZones.Add(zone);
                    }
                    e.ReadOnlyZones.Add(group);
                }
            }
        }

        /// <summary>
        /// Rewrites the project's operations for loaded channels from the editors' zones. Operations whose
        /// channel has no loaded program are kept as they are.
        /// </summary>
        public override void SaveReadOnlyZones()
        {
            // Operations of loaded channels are removed first so each zone becomes exactly one
            // operation, with no duplicates from the load.
            foreach (CAMProjectOperation existing in project.OperationList.Operations.Where(oper => Programs.Any(p => p.ProgramChannel.Path == oper.Channel)).ToList())
                project.OperationList.Operations.Remove(existing);

            // The groups are copied to a list first, so the loop works over a fixed set while
            // operations are added.
            foreach (TextZoneGroup zone in Programs.SelectMany(p => p.ReadOnlyZones).ToList())
            {
                // The owning program is found by list membership; a group held by two programs
                // would be saved under the first one.
                var program = Programs.FirstOrDefault(p => p.ReadOnlyZones.Contains(zone));
                if (program != null)
                {
                    var operation = new CAMProjectOperation
                    {
                        Channel = program.ProgramChannel.Path,
                        Id = zone.Id
                    };
                    switch (zone.Status)
                    {
                        case EnumReadOnlyZoneStatus.OPEN:
                            operation.Status = EnumOperationStatus.OPEN;
                            break;
                        case EnumReadOnlyZoneStatus.CLOSED:
                            operation.Status = EnumOperationStatus.CLOSED;
                            break;
                        case EnumReadOnlyZoneStatus.NEEDS_VALIDATION:
                            operation.Status = EnumOperationStatus.NEEDS_VALIDATION;
                            break;
                        default:
                            operation.Status = EnumOperationStatus.OPEN;
                            break;
                    }
                    foreach (TextZone textZone in zone.TextZones)
                    {
                        // Line numbers are read back from the anchor offsets, which may have moved
                        // with edits since loading.
                        DocumentLine startLine = program.IsoEditor.Document.GetLineByOffset(textZone.AnchorSegment.Offset);
                        DocumentLine endLine = program.IsoEditor.Document.GetLineByOffset(textZone.AnchorSegment.EndOffset);
                        // Empty lines before the zone are subtracted so saved line numbers match
                        // the program as stored. For example, a zone on editor line 12 with 2
                        // empty lines above it is saved as line 10. The end line uses the count of
                        // empty lines above it.
                        int nbEmptyLinesBefore = program.GetEmptyLinesNumberBeforeLine(startLine.LineNumber);
                        int nbEmptyLinesBeforeEnd = program.GetEmptyLinesNumberBeforeLine(endLine.LineNumber);
                        CAMProjectOperationSection section = new CAMProjectOperationSection
                        {
                            StartLine = startLine.LineNumber - nbEmptyLinesBefore,
                            EndLine = endLine.LineNumber - nbEmptyLinesBeforeEnd,
                            IsReadOnly = textZone.IsReadOnly,
                            IsCAMEditable = textZone.IsCAMEditable,
                            Name = textZone.Name
                        };
                        operation.OperationSections.Add(section);
                    }
                    // Rebuilt operations are appended after the kept operations of other channels,
                    // in program and group order.
                    project.OperationList.Operations.Add(operation);
                }
            }
        }

        /// <summary>
        /// The zones must be written into the project before it is saved; in the reverse order the
        /// project would be stored with its old operations.
        /// </summary>
        public override void Save(MainViewModel _MainViewModel = null)
        {
            SaveReadOnlyZones();
            CAMProjectManager.Default.Save(project);
        }

        public CAMProject Project
        {
            get { return project; }
            set { project = value; }
        }

        public override EnumMachineType MachineType
        {
            // The machine type always comes from the project's part file, and the empty setter
            // discards any assigned value.
            get { return project.PartFile.Informations.MachineType; }
            set { }
        }

        public override PartFile PartFile
        {
            // A null Project yields a null PartFile here, while MachineType would throw.
            get { return Project?.PartFile; }
            set { }
        }
    }
}
