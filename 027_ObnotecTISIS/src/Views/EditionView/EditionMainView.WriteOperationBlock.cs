/*
 * Inserts a CAM operation's formatted details, header and notes into a program editor's document
 * as tagged text zones grouped under the operation name, and later refreshes those zones from new
 * output. WriteOperationBlock finds an insertion offset from a reference line, can wrap the block
 * in "SIMULATION BLOCKED" marker lines, and writes each non-blank section followed by "\r\n". Each
 * section starts where the previous one ended, and the zones it creates are registered as a group.
 * ApplyOperationZones finds that group again by editor and zone tag, and rewrites only the zones
 * whose IsUnchanged is true. Document edits run inside TemporarySuspendHelper scopes on the
 * editor's command manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.AdvancedGantt;
using Obnotec.TISIS.Controls.CAM;

namespace Obnotec.TISIS.Views.EditionView
{
	/// <summary>
	/// Main user control view for editing content a program.
	/// </summary>
	public partial class EditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged, IEditionView
	{
		/// <summary>
		/// startLineRef is a line number passed to GetLineByNumber. Offsets build on each other:
		/// with a start offset of 100, no prefix and details "ABC", the details zone covers
		/// 100–102, its line break goes at 103, and the header begins at 105.
		/// </summary>
		private void WriteOperationBlock(MastercamSwissOutputOperation mastercamOperation, ProgramEditor programEditor, int startLineRef, EnumInsertionLocation insertAt, int? insertAfterLine, 
            IEnumerable<int> excludedLines, string header)
		{
			DocumentLine documentLine = programEditor.Document.GetLineByNumber(startLineRef);
			bool lineIsEmpty = documentLine.Length == 0;
			bool addSeparator = true;

			// Walks past any run of empty lines after the reference line. If there are none,
			// lastLine stays the reference line itself.
			DocumentLine lastLine = documentLine;
			while (lastLine.NextLine != null && lastLine.NextLine.Length == 0)
			{
				lastLine = lastLine.NextLine;
			}

			// No separator is added when the first non-empty line after the blanks parses to a
			// non-empty block and lastLine is not locked.
			if (lastLine.NextLine != null)
			{
				DocumentLine nextLine = lastLine.NextLine;
				string nextLineText = programEditor.Document.GetText(nextLine.Offset, nextLine.Length);
				if (!Document.Parser.ParseLine(nextLineText).Block.IsEmpty)
				{
					if (!programEditor.LockedLines.Contains(lastLine.LineNumber))
					{
						addSeparator = false;
					}
				}
			}

			int offset;
			// End inserts on the line after the reference line. Any other location inserts at the
			// start of the reference line, pushing it down.
			if (insertAt == EnumInsertionLocation.End)
			{
				offset = documentLine.EndOffset;
				if (!lineIsEmpty)
				{
					// Skips past the line's "\r\n" so text starts on the following line, e.g. a
					// 10-character line at offset 0 gives offset 12. A last line without a line
					// break gets one first.
					if (documentLine.DelimiterLength == 0)
					{
						using (new TemporarySuspendHelper(programEditor.Data.CommandManager))
						{
							programEditor.Document.Insert(offset, "\r\n");
						}
						offset += 2;
					}
					else
					{
						offset += documentLine.DelimiterLength;
					}
				}
			}
			else
			{
				offset = documentLine.Offset;
			}

			var prefix = new StringBuilder();
			// The opening marker carries insertAfterLine and the closing marker carries
			// insertAfterLine + 1. When there is more than one editor, the excluded line numbers
			// are sorted and joined with no separator, so {5, 3} gives "35".
			if (insertAfterLine.HasValue)
			{
				prefix.Append(string.Format("(SIMULATION BLOCKED {0})", insertAfterLine));
				if (EditorContainer.Editors.Count() > 1)
				{
					prefix.Append("CRITICAL CADINTERFACE PB = " + string.Join("", excludedLines.OrderBy(line => line)));
				}
				prefix.Append("\r\n");
				using (new TemporarySuspendHelper(programEditor.Data.CommandManager))
				{
					programEditor.Document.Insert(offset, prefix.ToString());
				}
			}

			// prefix.Length is zero when no marker was written, so the details then start at
			// offset.
			int detailsOffset = offset + prefix.Length;
			string headerG74Pd12 = FormatOperationDetails(mastercamOperation);
			TextZone textZoneG74Pd12 = null;
			if (!string.IsNullOrWhiteSpace(headerG74Pd12))
			{
				// The tags "G74P12", "G103P13" and "G103P14" are the keys ApplyOperationZones uses
				// to find these zones, so the two methods must use the same strings.
				textZoneG74Pd12 = programEditor.InsertTextZone(headerG74Pd12, detailsOffset, "G74P12", true, false);
				using (new TemporarySuspendHelper(programEditor.Data.CommandManager))
				{
					programEditor.Document.Insert(detailsOffset + headerG74Pd12.Length, "\r\n");
				}
			}

			// Moves past the details text and its two-character "\r\n" to where the header begins.
			int headerOffset = detailsOffset + headerG74Pd12.Length;
			if (headerG74Pd12.Length > 0)
			{
				headerOffset += 2;
			}

			string headerG73 = FormatOperationHeader(mastercamOperation);
			TextZone textZoneG73 = null;
			if (!string.IsNullOrWhiteSpace(headerG73))
			{
				textZoneG73 = programEditor.InsertTextZone(headerG73, headerOffset, "G103P13", true, false);
				using (new TemporarySuspendHelper(programEditor.Data.CommandManager))
				{
					programEditor.Document.Insert(headerOffset + headerG73.Length, "\r\n");
				}
			}

			int notesOffset = headerOffset + headerG73.Length;
			if (headerG73.Length > 0)
			{
				notesOffset += 2;
			}

			string headerG105 = FormatOperationNotes(mastercamOperation);
			TextZone textZoneG105 = null;
			if (!string.IsNullOrWhiteSpace(headerG105))
			{
				textZoneG105 = programEditor.InsertTextZone(headerG105, notesOffset, "G103P14", true, false);
				using (new TemporarySuspendHelper(programEditor.Data.CommandManager))
				{
					programEditor.Document.Insert(notesOffset + headerG105.Length, "\r\n");
				}
			}

			// The notes text and its trailing "\r\n" are counted only when notes are non-blank,
			// since nothing is inserted otherwise.
			int endOffset = notesOffset;
			if (!string.IsNullOrWhiteSpace(headerG105))
			{
				endOffset += headerG105.Length + 2;
			}
			// Without markers, a blank separator line is added only when addSeparator allows it.
			// With markers, the closing marker line is written instead.
			if (!insertAfterLine.HasValue)
			{
				if (addSeparator)
				{
					using (new TemporarySuspendHelper(programEditor.Data.CommandManager))
					{
						programEditor.Document.Insert(endOffset, "\r\n");
					}
				}
			}
			else
			{
				var suffix = new StringBuilder();
				suffix.Append(string.Format("(SIMULATION BLOCKED {0})", insertAfterLine.Value + 1));
				if (EditorContainer.Editors.Count() > 1)
				{
					suffix.Append("CRITICAL CADINTERFACE PB = " + string.Join("", excludedLines.OrderBy(line => line)));
				}
				suffix.Append("\r\n");
				using (new TemporarySuspendHelper(programEditor.Data.CommandManager))
				{
					programEditor.Document.Insert(endOffset, suffix.ToString());
				}
			}

			// Leaves the caret at the end of the header text, just before its line break.
			programEditor.Caret.Offset = headerOffset + headerG73.Length;

			// The group holds only the zones that were actually created, in document order, and
			// shares the editor's command manager.
			var zoneGroup = new TextZoneGroup();
			zoneGroup.CommandManager = programEditor.Data.CommandManager;
			zoneGroup.Name = mastercamOperation.Name;
			if (textZoneG74Pd12 != null)
			{
				zoneGroup.Children.Add(textZoneG74Pd12);
			}
			if (textZoneG73 != null)
			{
				zoneGroup.Children.Add(textZoneG73);
			}
			if (textZoneG105 != null)
			{
				zoneGroup.Children.Add(textZoneG105);
			}
			using (new TemporarySuspendHelper(programEditor.Data.CommandManager))
			{
				programEditor.AddTextZoneGroup(zoneGroup);
			}
		}

		/// <summary>
		/// Looks up this editor's stored zone group and takes the first operation of the channel
		/// whose name matches the editor's default channel, ignoring case.
		/// </summary>
		private void ApplyOperationZones(MastercamSwissOutput mastercamOutput, ProgramEditor programEditor, IDictionary<ProgramEditor, TextZoneGroup> zoneGroupsByEditor, IDictionary<int, string> prefixesByProcedure)
		{
			// The IDictionary indexer throws if the editor has no entry. A null entry means no
			// group was recorded, so the method does nothing.
			TextZoneGroup textZoneGroup = zoneGroupsByEditor[programEditor];
			if (textZoneGroup == null)
			{
				return;
			}
			MastercamSwissOutputChannel mastercamSwissOutputChannel = mastercamOutput.Channels.FirstOrDefault((MastercamSwissOutputChannel channel) => 
				string.Equals(channel.Name, programEditor.Display.DefaultChannelName, StringComparison.OrdinalIgnoreCase));
			MastercamSwissOutputOperation firstOperation = (mastercamSwissOutputChannel == null) ? null : mastercamSwissOutputChannel.Operations.FirstOrDefault();
			MastercamSwissOutputOperation mastercamSwissOutputOperation = firstOperation;
			if (mastercamSwissOutputOperation == null)
			{
				return;
			}
			string text = FormatOperationDetails(mastercamSwissOutputOperation);
			string text2 = FormatOperationHeader(mastercamSwissOutputOperation);
			string text3 = FormatOperationNotes(mastercamSwissOutputOperation);
			TextZone textZone = textZoneGroup.GetChild("G74P12");
			// A zone is rewritten only when it exists and IsUnchanged is true. Any other zone
			// keeps its current text.
			if (textZone != null && textZone.IsUnchanged)
			{
				programEditor.ReplaceValueForLineAt(textZone, text);
			}
			TextZone textZone2 = textZoneGroup.GetChild("G103P13");
			if (textZone2 != null)
			{
				if (textZone2.IsUnchanged)
				{
					programEditor.ReplaceValueForLineAt(textZone2, text2);
				}
			}
			TextZone textZone3 = textZoneGroup.GetChild("G103P14");
			if (textZone3 != null)
			{
				if (textZone3.IsUnchanged)
				{
					programEditor.ReplaceValueForLineAt(textZone3, text3);
				}
			}
		}
	}
}
