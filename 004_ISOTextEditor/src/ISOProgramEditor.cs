/*
 * Keeps edits across every open program editor together as one undoable command group, and adds or
 * removes "%...)" comment markers on program lines. BeginModification opens the group on the first
 * editor's command manager, hooks each document's events and starts a bulk update. EndModification
 * must follow it: it writes each document's text back into its program data, records one
 * content-change command per editor, unhooks the events, ends the updates and closes the group.
 * CommentTextLine and UncommentTextLine walk '\r'-separated text and track each line's document
 * offset. isReadOnlyLine uses that offset to skip lines that fall in a read-only text zone.
 */
using DNC;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Rendering;
using ISIS.ISOAnalyzer.Data;
using ISOTextEditor.Compiler;
using ISOTextEditor.Data;
using ISOTextEditor.ISOTextEditorList;
using ISOTextEditor.ISOTextEditorList.Actions;
using ISOTextEditor.Utils;
using Loc;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TISIS.Common;
using TISIS.CommandManager;
using TISIS.Common.XML;
using TISIS.ISOAnalyzer;
using Obnotec.EventLogger;
using ContentChangedCommand = ISOTextEditor.Commands.ISOTextEditorCommand;
using System.Windows.Markup;

namespace ISOTextEditor
{
	public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable, IComponentConnector, IStyleConnector
	{
		private void BeginModification()
		{
			// The group belongs only to the first editor's command manager, so the commands that
			// EndModification adds for every editor undo as one step.
			this.OwnerTabs.ProgramEditors.First<ProgramEditor>().ProgramData.CommandManager.BeginCommandGroup();
			foreach (ProgramEditor programEditor2 in this.OwnerTabs.ProgramEditors)
			{
				programEditor2.TextEditorBlock.Document.Changed += this.Document_Changed;
				programEditor2.TextEditorBlock.Document.UpdateFinished += this.Document_UpdateFinished;
				programEditor2.TextEditorBlock.Document.BeginUpdate();
			}
		}

		private void EndModification()
		{
			foreach (ProgramEditor programEditor in this.OwnerTabs.ProgramEditors)
			{
				string oldContent = programEditor.ProgramData.Content;
				// Suspending keeps the Content assignment from being recorded on its own, since
				// the explicit command below already carries both the old and new text.
				programEditor.ProgramData.CommandManager.Suspend();
				programEditor.ProgramData.Content = programEditor.TextEditorBlock.Document.Text;
				programEditor.ISOContent = programEditor.ProgramData.Content;
				programEditor.ProgramData.CommandManager.Resume();
				programEditor.ProgramData.CommandManager.AddCommand(new ContentChangedCommand(programEditor, oldContent, programEditor.ProgramData.Content));
				programEditor.TextEditorBlock.Document.UpdateFinished -= this.Document_UpdateFinished;
				programEditor.TextEditorBlock.Document.Changed -= this.Document_Changed;
			}
			// Raised once for all editors, before any document leaves its update.
			this.OnEditorsChanged(null);
			foreach (ProgramEditor programEditor3 in this.OwnerTabs.ProgramEditors)
			{
				programEditor3.TextEditorBlock.Document.EndUpdate();
			}
			// Closes the group opened in BeginModification, so the two calls must always be
			// paired.
			this.OwnerTabs.ProgramEditors.First<ProgramEditor>().ProgramData.CommandManager.EndCommandGroup();
		}

		public string CommentTextLine(string _Text, ProgramEditor _ProgramEditor, int _StartOffset)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int num = _StartOffset;
			string[] array = _Text.Split(new char[]
			{
				'\r'
			});
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				// Lines already holding a '%', lines without "/O" and read-only lines are copied
				// unchanged.
				if (Regex.IsMatch(text, "%") || !Regex.IsMatch(text, "/O") || this.isReadOnlyLine(_ProgramEditor, num))
				{
					stringBuilder.Append(text);
				}
				else if (Regex.IsMatch(text, "\\?"))
				{
					stringBuilder.Append("%");
					stringBuilder.Append(text);
				}
				else
				{
					// For example, "N10/O G1" becomes "%N10/O G1)".
					stringBuilder.Append("%");
					stringBuilder.Append(text);
					stringBuilder.Append(")");
				}
				// Adding 1 covers the '\r' removed by Split, so num stays at the document offset
				// where the next line starts.
				num += text.Length + 1;
				stringBuilder.Append("\r");
			}
			// Drops the '\r' appended after the last line; empty input yields one empty element
			// and so returns "".
			return stringBuilder.ToString().Substring(0, stringBuilder.Length - 1);
		}

		public string UncommentTextLine(string _Text, ProgramEditor _ProgramEditor, int _StartOffset)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int num = _StartOffset;
			string[] array = _Text.Split(new char[]
			{
				'\r'
			});
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				// The lazy pattern captures the text between the first '%' and the first ')' after
				// it.
				if (Regex.IsMatch(text, "%") && Regex.IsMatch(text, "%(.*?)\\)") && !this.isReadOnlyLine(_ProgramEditor, num))
				{
					Match match = Regex.Match(text, "%(.*?)\\)");
					if (match.Success)
					{
						// Only the captured text is kept, so anything before the '%' or after the
						// ')' is lost.
						stringBuilder.Append(match.Groups[1].ToString());
						if (Regex.IsMatch(text, "\\?"))
						{
							stringBuilder.Append(")");
						}
					}
					else
					{
						stringBuilder.Append(text);
					}
				}
				else
				{
					stringBuilder.Append(text);
				}
				num += text.Length + 1;
				stringBuilder.Append("\r");
			}
			return stringBuilder.ToString().Substring(0, stringBuilder.Length - 1);
		}

		private bool isReadOnlyLine(ProgramEditor _ProgramEditor, int _Offset)
		{
			bool result = false;
			TextZone textZone = null;
			DocumentLine documentLine = _ProgramEditor.TextEditorBlock.Document.GetLineByOffset(_Offset); //get the line
			if (documentLine != null)
			{
				// The zone is looked up through the owner editor by the line's text, not by its
				// position.
				textZone = this.OwnerTabs.OwnerProgramEditor.GetTextZone(_ProgramEditor, _ProgramEditor.StringContent.Document.GetText(documentLine));
				if (textZone != null && textZone.ReadOnly)
				{
					result = true;
				}
			}
			return result;
		}
	}
}
