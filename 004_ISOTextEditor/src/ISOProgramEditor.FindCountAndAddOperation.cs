/*
 * Counts search hits across program editors while skipping hits on folded lines, and places an
 * operation label in parentheses at the start of the caret's line. FindCount builds one regex from
 * the search options, then scans either every editor in the list or only the one whose text editor
 * is m_SelectedEditor. AddOperationOnCarretLine reads the caret line and stops for a program file
 * header. Otherwise it either inserts a new "(name) config" prefix or moves an existing
 * parenthesised group to the front, then moves the caret and focuses the editor.
 */
#region Using Directives

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOAnalyzerLib;
using ISOAnalyzerLib.Utilities;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
#endregion

namespace ISOTextEditor
{
	public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
	{
		#region Public Methods

		public int FindCount(string _ToFind, System.Collections.Generic.IList<ProgramEditor> _Editors, bool _CaseSensitive = false, bool _WholeWord = false, bool _AllChannels = true)
		{
			RegexOptions RegExOption;

			// Multiline and CultureInvariant are always set; only IgnoreCase depends on the flag.
			if (_CaseSensitive)
			{
				RegExOption = RegexOptions.Multiline | RegexOptions.CultureInvariant;
			}
			else
			{
				RegExOption = RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.CultureInvariant;
			}

			Regex ToFindRegEx;
			if (!_WholeWord)
			{
				// Escaping makes the search text literal, so characters such as '.' or '(' in it
				// match themselves.
				ToFindRegEx = new Regex(Regex.Escape(_ToFind), RegExOption);
			}
			else
			{
				// Whole-word mode puts the character with code TempIndex on both sides of the
				// escaped text, and those two characters become part of every match.
				int TempIndex = 67;

				ToFindRegEx = new Regex(((char)TempIndex).ToString() + Regex.Escape(_ToFind) + ((char)TempIndex).ToString(), RegExOption);
			}

			int Result = 0;

			if(_AllChannels)
			{
				foreach(ProgramEditor Editor in _Editors)
				{
					// Match.Index is a character offset into the whole text; it is mapped to the
					// 1-based document line that holds the hit.
					foreach(Match Occurence in ToFindRegEx.Matches(Editor.ISOProgramTextEditor.Text))
					{
						int Line = Editor.ISOProgramTextEditor.Document.GetLineByOffset(Occurence.Index).LineNumber;

						var IsOpen = false;

						foreach (CollapsedLineSection Section in Editor.ISOProgramTextEditor.TextArea.TextView.CollapsedSections)
						{
							if (Section.Start.LineNumber <= Line)
							{
								if (Section.End.LineNumber >= Line)
								{
									IsOpen = true;
								}
							}
						}

						if(IsOpen == false)
						{
							Result += 1;
						}
					}
				}
			}
			else
			{
				// With no selected editor, or when no entry in _Editors wraps it, the result stays
				// 0.
				if(m_SelectedEditor != null)
				{
                    ProgramEditor SelectedEditor = _Editors.FirstOrDefault(_P => _P.ISOProgramTextEditor == m_SelectedEditor);
					if(SelectedEditor != null)
					{
						foreach(Match Occurence in ToFindRegEx.Matches(SelectedEditor.ISOProgramTextEditor.Text))
						{
							int Line = SelectedEditor.ISOProgramTextEditor.Document.GetLineByOffset(Occurence.Index).LineNumber;

							var IsOpen = false;

							foreach (CollapsedLineSection Section in SelectedEditor.ISOProgramTextEditor.TextArea.TextView.CollapsedSections)
							{
								if (Section.Start.LineNumber <= Line)
								{
									if (Section.End.LineNumber >= Line)
									{
										IsOpen = true;
									}
								}
							}

							if (IsOpen == false)
							{
								Result += 1;
							}
						}
					}
				}
			}

			return Result;
		}

		public void AddOperationOnCarretLine(string _OperationName, string _G920Configuration)
		{
			try
			{
                // get the current line
				DocumentLine CurrentLine = this.ISOProgramTextEditor.Document.GetLineByOffset(this.ISOProgramTextEditor.CaretOffset);

				// GetText on a DocumentLine excludes the line delimiter, so the indexes below are
				// columns within the line.
				string CurrentLineText = this.ISOProgramTextEditor.Document.GetText(CurrentLine);

                ProgramEditor SelectedEditor = this.Editors.FirstOrDefault(e => e.ISOProgramTextEditor == m_SelectedEditor);

                if(SelectedEditor != null)
                {
                    // A program file header leaves the document and the caret unchanged.
                    if(SelectedEditor.ISProgramFileHeader == true)
                    {
                        return;
                    }
                }

                if (!CurrentLineText.Contains(')'))
				{
					var TxtToAdd = "(" + _OperationName + ") " + _G920Configuration;

					this.ISOProgramTextEditor.Document.Insert(CurrentLine.Offset, TxtToAdd);			
				}
				else
				{
					if (CurrentLineText.Contains('(') && CurrentLineText.Contains(')'))
					{
						int OpenPara = CurrentLineText.IndexOf('(');
						int ClosePara = CurrentLineText.IndexOf(')');
						// A line that is just one parenthesised group gets a new label in front
						// instead of being rearranged.
						if ((OpenPara == 0) && (ClosePara == CurrentLineText.Length - 1))
						{
							var TxtToAdd = "(" + _OperationName + ") " + _G920Configuration;
							this.ISOProgramTextEditor.Document.Insert(CurrentLine.Offset, TxtToAdd);
						}
						else
						{
							// Caret column within the line, compared against the bracket columns
							// below.
							int TempCaretOffset = this.ISOProgramTextEditor.CaretOffset - CurrentLine.Offset;

							// Example: "X10 (OP) Y5" with the caret inside "(OP)" becomes "(OP)
							// X10  Y5"; the removal leaves two spaces where the group was.
							if ((ClosePara > TempCaretOffset) && (OpenPara < TempCaretOffset))
							{
								string Prefix = CurrentLineText.Substring(OpenPara, ClosePara - OpenPara + 1) + " ";

								string Suffix = CurrentLineText.Remove(OpenPara, ClosePara - OpenPara + 1);

								this.ISOProgramTextEditor.Document.Replace(CurrentLine.Offset, CurrentLine.Length, Prefix + Suffix);
							}
							else
							{
								var TxtToAdd = "(" + _OperationName + ") " + _G920Configuration;

								this.ISOProgramTextEditor.Document.Insert(CurrentLine.Offset, TxtToAdd);
							}
						}
					}
					else if (CurrentLineText.Contains('('))
					{
						int OpenPara = CurrentLineText.IndexOf('(');
						int ClosePara = CurrentLineText.IndexOf(')');
						int TempCaretOffset = this.ISOProgramTextEditor.CaretOffset - CurrentLine.Offset;

						if ((ClosePara > TempCaretOffset) && (OpenPara < TempCaretOffset))
						{
							string Prefix = CurrentLineText.Substring(OpenPara, ClosePara - OpenPara + 1);

							string Suffix = CurrentLineText.Remove(OpenPara, ClosePara - OpenPara + 1);

							Prefix = Prefix.Insert(0, "(");
							Prefix = Prefix.Insert(Prefix.Length - 1, ")");

							if (!String.IsNullOrWhiteSpace(Suffix))
							{
								Prefix = Prefix + " ";
							}

							this.ISOProgramTextEditor.Document.Replace(CurrentLine.Offset, CurrentLine.Length, Prefix + Suffix);
						}
						else
						{
							var TxtToAdd = "(" + _OperationName + ") " + _G920Configuration;

							this.ISOProgramTextEditor.Document.Insert(CurrentLine.Offset, TxtToAdd);
						}
					}
					else
					{
						// With no '(' on the line, this holds the column of the first ')'.
						int OpenPara = CurrentLineText.IndexOf(')');
						int TempCaretOffset = this.ISOProgramTextEditor.CaretOffset - CurrentLine.Offset;
						// Example: "AB)CD" with the caret at column 4 gives Prefix ")CD" and
						// Suffix "AB". After wrapping and joining, the line becomes "()CD) AB".
						if(OpenPara < TempCaretOffset)
						{
							string Prefix = CurrentLineText.Substring(OpenPara, CurrentLine.Length - OpenPara);

							string Suffix = CurrentLineText.Remove(OpenPara, CurrentLine.Length - OpenPara);

							Prefix = Prefix.Insert(0, "(");
							Prefix = Prefix.Insert(Prefix.Length, ")");

							if (!String.IsNullOrWhiteSpace(Suffix))
							{
								Prefix = Prefix + " ";
							}

							this.ISOProgramTextEditor.Document.Replace(CurrentLine.Offset, CurrentLine.Length, Prefix + Suffix);
						}
						else
						{
							var TxtToAdd = "(" + _OperationName + ") " + _G920Configuration;

							this.ISOProgramTextEditor.Document.Insert(CurrentLine.Offset, TxtToAdd);
						}
					}
				}

				// The caret lands just past a newly inserted label. Example: name "Drill" and
				// config "G920" give "(Drill) G920", which is 12 characters, and the formula gives
				// 3 + 5 + 4 = 12. The same formula runs after the rearranging branches.
				this.ISOProgramTextEditor.CaretOffset = (_OperationName.Length == 0) ? CurrentLine.Offset + 5 : CurrentLine.Offset + 3 + _OperationName.Length + _G920Configuration.Length;

				bool ret = this.ISOProgramTextEditor.Focus();
			}
			catch(System.Exception ex)
			{
				// Exceptions are logged and not rethrown, so the caller gets no signal. Any edit
				// already applied stays in the document.
				Obnotec.EventLogger.Instance.CreateApplicationErrorLogEntry(ex, 565, System.Diagnostics.EventLogEntryType.Error, 0);
			}
		}
		#endregion Public Methods
	}
}
