/*
 * Implements a find-and-replace window that searches the text editors of a program document and
 * binds its own properties as its data context. Find next, find previous and replace first try the
 * selected program from the current caret. On a miss they either wrap within that program,
 * restarting from the start or the end, or, with AllPrograms, walk the document's programs in a
 * cycle until they are back at the selected one, switching the selection to a program with a
 * match. Replace all and count add up results over every program or over the current editor
 * collection. All searches share pProgramEditorColletcion, and message boxes report misses and
 * totals.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ISOTextEditor;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.Search
{
	public partial class FindAndReplaceDialog : TISISWindow, INotifyPropertyChanged
	{
		#region PRIVATE VARIABLES
		
		/// <summary>
		/// Editor collection of the selected program's first block, which every search goes
		/// through; a wrap within a program reassigns it to the collection of its first editor.
		/// </summary>
		private ISOProgramEditor pProgramEditorColletcion;
		private string _FindText;
		private bool _CaseSensitive;
		private string _ReplaceText;
		private bool _WholeWord;
		private bool _AllPrograms;
		private ProgramDocumentBase _Document;
		private Program _Program;
		private bool _AllChannels;

		#endregion

		#region PUBLIC PROPERTIES

		/// <summary>
		/// True only when the document holds two or more programs; it raises no change
		/// notification, so a binding to it does not update later.
		/// </summary>
		public bool ManyPrograms
		{
			get { return _Document.Programs.Count > 1; }
		}

		public string FindText
		{
			get { return _FindText; }
			// Besides its own change, it raises "IsEnabled" so that bindings to that name are read
			// again; the other option setters do the same.
			set
			{
				_FindText = value;
				OnPropertyChanged();
				OnPropertyChanged("IsEnabled");
			}
		}

		public bool AllPrograms
		{
			get { return _AllPrograms; }
			// Turning AllPrograms on forces AllChannels on, matching the cross-program searches,
			// which always pass true for the channel scope; turning it off leaves AllChannels as
			// it is.
			set
			{
				_AllPrograms = value;
				if (_AllPrograms)
					AllChannels = true;
				OnPropertyChanged("IsEnabled");
			}
		}

		public bool CaseSensitive
		{
			get { return _CaseSensitive; }
			set { 
				_CaseSensitive = value;
				OnPropertyChanged("IsEnabled");
			}
		}

		public bool WholeWord
		{
			get { return _WholeWord; }
			set
			{
				_WholeWord = value;
				OnPropertyChanged("IsEnabled");
			}
		}

		public bool AllChannels
		{
			get { return _AllChannels; }
			set { 
				_AllChannels = value;
				OnPropertyChanged();
				OnPropertyChanged("IsEnabled");
			}
		}

		public string ReplaceText
		{
			get { return _ReplaceText; }
			set
			{
				_ReplaceText = value;
				OnPropertyChanged("IsEnabled");
			}
		}

		#endregion

		#region CONSTRUCTORS

		public FindAndReplaceDialog(ProgramDocumentBase _Document)
		{
			// The data context and document are set before InitializeComponent, so the bindings
			// created there see this instance; AllChannels therefore starts true.
			DataContext = this;
			this._Document = _Document;
			AllChannels = true;
			InitializeComponent();
			// Requires the selected program to have at least one block.
			pProgramEditorColletcion = this._Document.Selected.CurrentBlockCollection[0].ISOProgramEditor;
			_Program = this._Document.Selected.Program;

			// Seeds the search with the selected text or, when nothing is selected, with the word
			// at the caret.
			FindText = !string.IsNullOrEmpty(pProgramEditorColletcion.CurrentEditor.SelectedText) ? pProgramEditorColletcion.CurrentEditor.SelectedText : pProgramEditorColletcion.CurrentWord;
			ReplaceText = "";
			AllPrograms = false;

			// Runs after InitializeComponent because FindTextBox exists only from then on.
			FindTextBox.Focus();
			FindTextBox.SelectAll();
		}

		#endregion

		#region ON CLICKS

		private void ButtonFindNext_OnClick(object _Sender, RoutedEventArgs _E)
		{
			FindNext();
		}

		/// <summary>
		/// Does nothing while FindText is empty; the first Find continues from the caret in the
		/// selected program.
		/// </summary>
		public void FindNext()
		{
			if (FindText != "")
			{
				if (!pProgramEditorColletcion.Find(FindText, _Document.Selected.CurrentBlockCollection, CaseSensitive, WholeWord, false, AllChannels))
				{
					bool _Found;
					if (AllPrograms)
					{
						// Next program, wrapping to the first: with three programs and the third
						// selected, _Index becomes 3, which is not less than Count, so Programs[0]
						// is used.
						var _Index = _Document.Programs.IndexOf(_Document.Selected) + 1;
						ProgramViewModel _ProgramViewModel = _Document.Programs.Count > _Index ? _Document.Programs[_Index] : _Document.Programs[0];
						// Carets go to offset 0 so the other program is searched from its top.
						foreach (ProgramEditor programEditor in _ProgramViewModel.CurrentBlockCollection)
							programEditor.Editor.CaretOffset = 0;
						// Stops at the first program with a match, or on returning to the selected
						// one; with a single program the body never runs.
						while (_ProgramViewModel != _Document.Selected)
						{
							if (pProgramEditorColletcion.Find(FindText, _ProgramViewModel.CurrentBlockCollection[0].Editor, _ProgramViewModel.CurrentBlockCollection, CaseSensitive, WholeWord, false, true))
								break;
							_Index = _Index + 1;
							if (_Index > _Document.Programs.Count - 1)
								_Index = 0;
							_ProgramViewModel = _Document.Programs[_Index];
							foreach (ProgramEditor programEditor in _ProgramViewModel.CurrentBlockCollection)
								programEditor.Editor.CaretOffset = 0;
						}
						// Leaving the loop on another program means a match was found there, so
						// that program is selected to show it.
						if (_ProgramViewModel != _Document.Selected)
						{
							_Document.Selected = _ProgramViewModel;
							_Found = true;
						}
						else
						{
							// Every other program missed, so the selected program is searched
							// again from its top to catch matches above the original caret.
							foreach (ProgramEditor programEditor in pProgramEditorColletcion.Editors)
								programEditor.Editor.CaretOffset = 0;
							_Found = pProgramEditorColletcion.Find(FindText, _ProgramViewModel.CurrentBlockCollection[0].Editor, _ProgramViewModel.CurrentBlockCollection, CaseSensitive, WholeWord, false, true);
						}
					}
					else
					{
						// Wraps within the current program: carets are reset to 0 and the search
						// restarts from the first editor.
						pProgramEditorColletcion = pProgramEditorColletcion.Editors[0].ISOProgramEditor;
						foreach (ProgramEditor programEditor in pProgramEditorColletcion.Editors)
							programEditor.Editor.CaretOffset = 0;
						_Found = pProgramEditorColletcion.Find(FindText, pProgramEditorColletcion.Editors[0].Editor, pProgramEditorColletcion.Editors, CaseSensitive, WholeWord, false, AllChannels);
					}
					if (!_Found)
					{
						MessageBoxResult okInfo = MessageBox.Show(this, AppNameExt.NamedAccordingSettings(Obnotec.TISIS.Base.ObnotecBase.TINotFoundID, true), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}
				}
			}
		}

		/// <summary>
		/// Mirrors FindNext, walking backwards and starting searches from the end of the text.
		/// </summary>
		private void ButtonFindPrevious_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if (FindText != "")
			{
				if (!pProgramEditorColletcion.FindPrevious(FindText, pProgramEditorColletcion.Editors, CaseSensitive, WholeWord, false, AllChannels))
				{
					bool _Found;
					if (AllPrograms)
					{
						// Previous program, wrapping to the last: if the first is selected, _Index
						// is -1 and Programs[Count - 1] is used.
						var _Index = _Document.Programs.IndexOf(_Document.Selected) - 1;
						ProgramViewModel _ProgramViewModel = _Index >= 0 ? _Document.Programs[_Index] : _Document.Programs[_Document.Programs.Count - 1];
						// The search starts in the editor with the longest text; First picks the
						// earliest editor of that length.
						int _MaxLength = _ProgramViewModel.CurrentBlockCollection.Max(editor => editor.Text.Length);
						foreach (ProgramEditor programEditor in _ProgramViewModel.CurrentBlockCollection)
							programEditor.Editor.CaretOffset = programEditor.Text.Length - 1;
						while (_ProgramViewModel != _Document.Selected)
						{
							if (pProgramEditorColletcion.FindPrevious(FindText, _ProgramViewModel.CurrentBlockCollection.First(editor => editor.Text.Length == _MaxLength).Editor, _ProgramViewModel.CurrentBlockCollection, CaseSensitive, WholeWord, false, true))
								break;
							_Index = _Index - 1;
							if (_Index < 0)
								_Index = _Document.Programs.Count - 1;
							_ProgramViewModel = _Document.Programs[_Index];
							_MaxLength = _ProgramViewModel.CurrentBlockCollection.Max(editor => editor.Text.Length);
							foreach (ProgramEditor programEditor in _ProgramViewModel.CurrentBlockCollection)
								programEditor.Editor.CaretOffset = programEditor.Text.Length - 1;
						}
						// After the loop, the landing program (the matching one, or the selected
						// one after a full cycle) is searched again from its end, and _Found comes
						// from that last search.
						if (_ProgramViewModel != _Document.Selected)
							_Document.Selected = _ProgramViewModel;
						_MaxLength = _ProgramViewModel.CurrentBlockCollection.Max(editor => editor.Text.Length);
						foreach (ProgramEditor programEditor in _ProgramViewModel.CurrentBlockCollection)
							programEditor.Editor.CaretOffset = programEditor.Text.Length - 1;
						_Found = pProgramEditorColletcion.FindPrevious(FindText, _ProgramViewModel.CurrentBlockCollection.First(editor => editor.Text.Length == _MaxLength).Editor, _ProgramViewModel.CurrentBlockCollection, CaseSensitive, WholeWord, false, true);
					}
					else
					{
						// The longest length is measured before the collection is reassigned and
						// is then looked up in the new collection's editors.
						int _MaxLength = pProgramEditorColletcion.Editors.Max(editor => editor.Text.Length);
						pProgramEditorColletcion = pProgramEditorColletcion.Editors[0].ISOProgramEditor;
						foreach (ProgramEditor programEditor in pProgramEditorColletcion.Editors)
							programEditor.Editor.CaretOffset = programEditor.Text.Length - 1;
						_Found = pProgramEditorColletcion.FindPrevious(FindText, pProgramEditorColletcion.Editors.First(editor => editor.Text.Length == _MaxLength).Editor, pProgramEditorColletcion.Editors, CaseSensitive, WholeWord, false, AllChannels);
					}
					if (!_Found)
					{
						MessageBox.Show(this, AppNameExt.NamedAccordingSettings(Obnotec.TISIS.Base.ObnotecBase.TINotFoundID, true), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}
				}
			}
		}

		private void ButtonReplace_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// flag is passed by reference through every Replace call of this click.
			bool flag = false;
			if (FindText != "")
			{
				if (!pProgramEditorColletcion.Replace(FindText, ReplaceText, pProgramEditorColletcion.Editors, ref flag, CaseSensitive, WholeWord, AllChannels))
				{
					bool _Replaced = false;
					if (AllPrograms)
					{
						// Same cyclic walk as FindNext, starting at the next program with carets
						// at 0.
						var _Index = _Document.Programs.IndexOf(_Document.Selected) + 1;
						ProgramViewModel _ProgramViewModel = _Document.Programs.Count > _Index ? _Document.Programs[_Index] : _Document.Programs[0];
						foreach (ProgramEditor programEditor in _ProgramViewModel.CurrentBlockCollection)
							programEditor.Editor.CaretOffset = 0;
						while (_ProgramViewModel != _Document.Selected)
						{
							// The first program where a replacement succeeds becomes the selected
							// program and ends the walk.
							if (pProgramEditorColletcion.Replace(FindText, ReplaceText, _ProgramViewModel.CurrentBlockCollection[0].Editor, _ProgramViewModel.CurrentBlockCollection, ref flag, CaseSensitive, WholeWord, true))
							{
								_Document.Selected = _ProgramViewModel;
								_Replaced = true;
								break;
							}
							_Index = _Index + 1;
							if (_Index > _Document.Programs.Count - 1)
								_Index = 0;
							_ProgramViewModel = _Document.Programs[_Index];
							foreach (ProgramEditor programEditor in _ProgramViewModel.CurrentBlockCollection)
								programEditor.Editor.CaretOffset = 0;
						}
						// No other program matched, so carets are reset and the replacement is
						// retried from the top of the program the walk ended on.
						if (!_Replaced)
						{
							foreach (ProgramEditor programEditor in pProgramEditorColletcion.Editors)
								programEditor.Editor.CaretOffset = 0;
							_Replaced = pProgramEditorColletcion.Replace(FindText, ReplaceText, _ProgramViewModel.CurrentBlockCollection[0].Editor, pProgramEditorColletcion.Editors, ref flag, CaseSensitive, WholeWord, true);
						}
					}
					else
					{
						pProgramEditorColletcion = pProgramEditorColletcion.Editors[0].ISOProgramEditor;
						foreach (ProgramEditor programEditor in pProgramEditorColletcion.Editors)
							programEditor.Editor.CaretOffset = 0;
						_Replaced = pProgramEditorColletcion.Replace(FindText, ReplaceText, pProgramEditorColletcion.Editors, ref flag, CaseSensitive, WholeWord, AllChannels);
					}
					if (!_Replaced)
					{
						MessageBox.Show(this, AppNameExt.NamedAccordingSettings(Obnotec.TISIS.Base.ObnotecBase.TINotFoundID, true), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}
				}
			}
		}

		private void ButtonReplaceAll_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if (FindText != "")
			{
				var _Index = 0;
				if (AllPrograms)
				{
					// Groups every replacement across all programs on the document's undo stack so
					// that they undo as one step.
					_Document.TextDocument.UndoStack.StartUndoGroup();
					foreach (ProgramViewModel program in _Document.Programs)
					{
						foreach (ProgramEditor programEditor in program.CurrentBlockCollection)
						{
							// Each editor replaces through its own ISOProgramEditor, and the
							// returned counts are added into _Index.
							_Index += programEditor.ISOProgramEditor.ReplaceAll(FindText, ReplaceText, programEditor, CaseSensitive, WholeWord);
						}
					}
					_Document.TextDocument.UndoStack.EndUndoGroup();
				}
				else
				{
					// Only the current program is changed here, with the channel scope taken from
					// AllChannels.
					_Index = pProgramEditorColletcion.ReplaceAll(FindText, ReplaceText, pProgramEditorColletcion.Editors, CaseSensitive, WholeWord, AllChannels);
				}
				if (_Index == 0)
				{
					MessageBox.Show(this, AppNameExt.NamedAccordingSettings(Obnotec.TISIS.Base.ObnotecBase.TINotFoundID, true), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
					return;
				}
				// Shows the localized text followed by the total, for example the text, a space
				// and "4".
				MessageBoxResult okwarn = MessageBox.Show(this, string.Concat(AppNameExt.NamedAccordingSettings(Obnotec.TISIS.Localization.Mltple.Default.Text, true), " ", _Index.ToString()), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
			}
		}


		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Copies the handler first, so an unsubscribe between the null check and the call
			// cannot cause a null call.
			PropertyChangedEventHandler _handler = PropertyChanged;
			if (_handler == null)
				return;
			_handler.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		private void FindAndReplaceDialog_OnKeyDown(object _Sender, KeyEventArgs _E)
		{
			// Escape closes the dialog without further action.
			if (_E.Key == Key.Escape)
				Close();
		}

		private void ButtonFindCount_OnClick(object _Sender, RoutedEventArgs _E)
		{
			var _Count = 0;
			if (AllPrograms)
			{
				foreach (ProgramViewModel program in _Document.Programs)
				{
					// Each program is counted across all channels, whatever AllChannels says.
					_Count += pProgramEditorColletcion.FindCount(FindText, program.CurrentBlockCollection, CaseSensitive, WholeWord, true);
				}
			}
			else
			{
				// Counts only within the current editor collection, limited by AllChannels.
				_Count = pProgramEditorColletcion.FindCount(FindText, pProgramEditorColletcion.Editors, CaseSensitive, WholeWord, AllChannels);
			}
			if (_Count == 0)
			{
				MessageBoxResult okNotFound = MessageBox.Show(this, AppNameExt.NamedAccordingSettings(Obnotec.TISIS.Base.ObnotecBase.TINotFoundID, true), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
				return;
			}
			MessageBoxResult okInfo = MessageBox.Show(this, string.Concat(AppNameExt.NamedAccordingSettings(Obnotec.TISIS.Localization.S8F43.Default.Text, true), " ", _Count.ToString()), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}

		#endregion

		private void FindTextBox_OnKeyDown(object _Sender, KeyEventArgs _E)
		{
			// Return in the find box runs a search and moves focus to the Find Next button.
			if (_E.Key == Key.Return)
			{
				FindNext();
				FindNextButton.Focus();
			}
		}

		private void FindAndReplaceDialog_OnPreviewKeyDown(object _Sender, KeyEventArgs _E)
		{
			// The window-level preview sees Return before any child control, so Return runs
			// FindNext from anywhere in the dialog.
			if (_E.Key == Key.Return)
			{
				FindNext();
				bool isFocused = FindNextButton.Focus();
				// Marking the key handled stops the bubbling KeyDown, so the find box's own Return
				// handler does not run a second search for the same press.
				_E.Handled = true;
			}
		}
	}
}
