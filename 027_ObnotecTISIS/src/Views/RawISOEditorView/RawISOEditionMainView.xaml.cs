/*
 * Keeps an AvalonEdit editor in sync with the CommandText of a RawISOEditorDocument, and serves
 * find, replace, count and ISO-code normalization to a find/replace dialog. Initialize builds a
 * TextDocument from CommandText and subscribes to its UpdateFinished event, to the document's
 * changes and to the editor settings, so Document must be set before Initialize is called. Each
 * edit stamps LastChangeTime and, if no tracking task is running, starts one on a background
 * thread. That task waits until edits pause for ANALYSE_TIMEOUT milliseconds, then copies the
 * editor text back into CommandText on the UI thread. The search methods share mSearchStart and
 * mSearchedOffset, which they set from the caret and then move to each match.
 */
#region Using Directives

using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;

using ISOTextEditor.Highlighting;
using ISOTextEditor.Settings;

using MahApps.Metro.Controls;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using Obnotec.TISIS.Document;

#endregion Using Directives

namespace Obnotec.TISIS.Views.RawISOEditorView
{
	/// <summary>
	/// Logique d'interaction pour RawISOEditionMainView.xaml
	/// </summary>
	public partial class RawISOEditionMainView : UserControl, IView, IDisposable, INotifyPropertyChanged
	{
		#region Attributs privés

		//
		private const int ANALYSE_TIMEOUT = 800;

		//
		private RawISOEditorDocument mDocument;

		//
		private MainViewModel mMainViewModel;

		//
		private bool mVisibleInMainMenu = false;

		private bool mIsSelected = false;

		//  
		private RawISOFindAndReplaceDialog mFindReplace;

		//  
		private ISOHighlighter mHighlighter;

		/// <summary>
		/// Column of the search start within its line; FindNext and FindPrevious rebuild it from
		/// the caret on each call and then set it to the column of the match.
		/// </summary>
		private int mSearchStart;

		/// <summary>
		/// Despite its name, this holds a line number, the line of the caret or of the last match,
		/// and is paired with mSearchStart to rebuild an offset.
		/// </summary>
		private int mSearchedOffset;

		//
		private string mLastFind = "";

		//
		private TextDocument mTextDocument;

		//  
		private Task mChangeTask;

		//  
		private DateTime mLastChangeTime;

		#endregion Attributs privés

		#region Constructors

		//
		public RawISOEditionMainView()
		{
			InitializeComponent();
			// The XAML binds to this control's own properties, such as Document and TextDocument,
			// so the control is its own binding source.
			DataContext = this;
		}

		#endregion Constructors

		#region Public Properties

		//
		public MainViewModel MainViewModel
		{
			get
			{
				return mMainViewModel;
			}
			set
			{
				mMainViewModel = value;
				// Le XAML ne reçoit pas de notification quand c'est une property qui change, il faut informer manuellement
				OnPropertyChanged(nameof(Document));
			}
		}

		public RawISOEditorDocument Document
		{
			get
			{
				return mDocument;
			}
			set
			{
				// Initialize reads this value, so it must be set first; if it is still null then,
				// no TextDocument is created and edits are never copied back.
				mDocument = value;
				OnPropertyChanged(nameof(Document));
			}
		}

		//
		public TextDocument TextDocument
		{
			get
			{
				return mTextDocument;
			}
			set
			{
				mTextDocument = value;
				OnPropertyChanged(nameof(TextDocument));
			}
		}

		//  
		public Task ChangeTrackingTask
		{
			get
			{
				return mChangeTask;
			}
			set
			{
				// Null means no tracking task is running: TextDocument_UpdateFinished starts a
				// task only while this is null, and ChecktValueInText sets it back to null once
				// the copy is queued.
				mChangeTask = value;
			}
		}

		//  
		public DateTime LastChangeTime
		{
			get
			{
				return mLastChangeTime;
			}
			set
			{
				mLastChangeTime = value;
			}
		}

		#endregion Public Properties

		#region Public Events

		//
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion Public Events

		#region Public Methods

		//
		public void Dispose()
		{
			// Needs Initialize to have run with a non-null Document, because MainViewModel and
			// TextDocument are dereferenced here; a fresh delegate still unsubscribes, since
			// delegates compare by target and method.
			MainViewModel.Settings.Edition.TextEditorSettings.PropertyChanged -= new PropertyChangedEventHandler(TextEditor_PropertyChanged);
			MainViewModel.Settings.Edition.PropertyChanged -= new PropertyChangedEventHandler(Edition_PropertyChanged);
			TextDocument.UpdateFinished -= new EventHandler(TextDocument_UpdateFinished);
		}

		#endregion Public Methods

		#region IView Members

		//
		public string Label
		{
			get
			{
				return "CommandEdition";
			}
		}

		//
		public UserControl View
		{
			get
			{
				return this;
			}
		}

		//
		public UserControl MenuBar
		{
			get
			{
				// Each read builds a new menu bar wired to the same view model, document and view,
				// so callers get a new instance every time.
				RawISOEditionMenuBar lMainMenu = new RawISOEditionMenuBar();
				lMainMenu.MainViewModel = mMainViewModel;
				lMainMenu.Document = Document;
				lMainMenu.View = this;
				return lMainMenu;
			}
		}

		//
		public void Show()
		{
		}

		//
		public void Hide()
		{
			CloseFindDialog();
		}

		//
		public ImageSource Image
		{
			get
			{
				BitmapImage lIcon = new BitmapImage();
				lIcon.BeginInit();
				lIcon.UriSource = new Uri("pack://application:,,,/TISIS.Base;component/Resources/Images/RawEdition_Small.png");
				lIcon.EndInit();
				return lIcon;
			}
		}

		public ImageSource ImageSelected
		{
			get
			{
				BitmapImage lIcon = new BitmapImage();
				lIcon.BeginInit();
				lIcon.UriSource = new Uri("pack://application:,,,/TISIS.Base;component/Resources/Images/RawEdition_White_Small.png");
				lIcon.EndInit();
				return lIcon;
			}
		}

		public EnumViewAlignment Alignment
		{
			get
			{
				return EnumViewAlignment.DOCUMENTS;
			}
		}

		public bool VisibleInMainMenu
		{
			get
			{
				return mVisibleInMainMenu;
			}
			set
			{
				mVisibleInMainMenu = value;
				OnPropertyChanged(nameof(VisibleInMainMenu));
			}
		}

		//
		public void Initialize(MainViewModel _MainViewModel)
		{
			// Must come first, because every later line reads MainViewModel.Settings.
			MainViewModel = _MainViewModel;
			MainViewModel.Settings.Edition.PropertyChanged += new PropertyChangedEventHandler(Edition_PropertyChanged);

			if (Document != null)
			{
				TextDocument = new TextDocument(Document.CommandText);
				TextDocument.UpdateFinished += new EventHandler(TextDocument_UpdateFinished);
				Document.PropertyChanged += new PropertyChangedEventHandler(Document_PropertyChanged);
			}

			// Le surlignage se fait avec des ISOHighlighter
			mHighlighter = new ISOHighlighter(MainViewModel.Settings.Edition.TextEditorSettings);
			// Registers the highlighter globally under the name "serene" for the ".cs" extension;
			// the editor uses it directly on the next line.
			HighlightingManager.Instance.RegisterHighlighting("serene", new string[] { ".cs" }, mHighlighter);

			editor.SyntaxHighlighting = mHighlighter;
			// The highlighter's settings object is the same TextEditorSettings instance, so any
			// change to it reapplies fonts, colours and highlighting.
			mHighlighter.Settings.PropertyChanged += new PropertyChangedEventHandler(TextEditor_PropertyChanged);
			ApplySettingsToTextEditor();
		}

		private void Document_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			if (_E.PropertyName == nameof(RawISOEditorDocument.RawReplaceMode))
			{
				// The handler is detached while the text is reloaded, so the reload does not stamp
				// an edit or start a task that copies the text back; the caret offset is saved and
				// restored around the reload.
				TextDocument.UpdateFinished -= new EventHandler(TextDocument_UpdateFinished);
				int lA = editor.CaretOffset;
				TextDocument.Text = Document.CommandText;
				editor.CaretOffset = lA;
				TextDocument.UpdateFinished += new EventHandler(TextDocument_UpdateFinished);
			}
		}

		//
		private void TextDocument_UpdateFinished(object sender, EventArgs e)
		{
			if (Document != null)
			{
				// Debounce example: edits at 0, 300 and 600 ms keep moving this stamp, so the
				// running task polls until about 1400 ms, 800 ms after the last edit, and then
				// copies once.
				LastChangeTime = DateTime.Now;
				if (mChangeTask == null)
				{
					mChangeTask = new Task(ChecktValueInText);
					mChangeTask.Start();
				}
			}
		}

		//
		private void Edition_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			// Only a change to "SyntaxHighlighting" swaps in a new settings object, so the change
			// handler is moved from the old object to the new one before the settings are
			// reapplied.
			if (_E.PropertyName == "SyntaxHighlighting")
			{
				// On change les paramètres de l'ISOHighlighter

				mHighlighter.Settings.PropertyChanged -= new PropertyChangedEventHandler(TextEditor_PropertyChanged);
				mHighlighter.Settings = MainViewModel.Settings.Edition.TextEditorSettings;
				mHighlighter.Settings.PropertyChanged += new PropertyChangedEventHandler(TextEditor_PropertyChanged);
				ApplySettingsToTextEditor();
			}
		}

		//
		private void ApplySettingsToTextEditor()
		{
			TextEditorSettings lSettings = MainViewModel.Settings.Edition.TextEditorSettings;
			editor.Background = new SolidColorBrush(lSettings.BackgroundColor);

			// On réaffecte le surlignage pour forcer sa mise à jour
			IHighlightingDefinition lHighlighting = editor.SyntaxHighlighting;
			editor.SyntaxHighlighting = null;
			editor.SyntaxHighlighting = lHighlighting;

			editor.FontFamily = new FontFamily(lSettings.FontFamily);
			editor.FontSize = lSettings.FontSize;
			editor.FontWeight = (lSettings.BoldFont) ? FontWeights.Bold : FontWeights.Regular;
			// The selection colour always comes from the system colours, not from the user's
			// editor settings.
			editor.TextArea.SelectionBrush = SystemColors.HighlightBrush;
			editor.TextArea.TextView.Redraw(DispatcherPriority.Background);
		}

		//
		private void TextEditor_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			ApplySettingsToTextEditor();
		}

		#endregion IView Members

		#region IViewContainer Members

		//
		public bool IsChildExpanded
		{
			get
			{
				return false;
			}
		}

		//
		public bool IsSelected
		{
			get
			{
				return mIsSelected;
			}
			set
			{
				mIsSelected = value;
				OnPropertyChanged(nameof(IsSelected));
			}
		}

		public ObservableCollection<IView> SubViews
		{
			get
			{
				// No sub-views: each read returns a new empty collection.
				return new ObservableCollection<IView>();
			}
		}

		public bool IsClosable
		{
			get
			{
				return false;
			}
		}

		//
		public bool Close()
		{
			return false;
		}

		//
		public WindowCommands LeftWindowCommands
		{
			get
			{
				return new WindowCommands();
			}
		}

		//
		public WindowCommands RightWindowCommands
		{
			get
			{
				return new WindowCommands();
			}
		}

		//
		public FlyoutsControl Flyouts
		{
			get
			{
				return new FlyoutsControl();
			}
		}

		public Brush MainMenuSelectedColor
		{
			get
			{
				// Copies the accent colour into a new brush; if the resource is missing or is not
				// a SolidColorBrush, the "as" gives null and reading Color throws.
				return new System.Windows.Media.SolidColorBrush((Application.Current.Resources["AccentColorBrush4"] as System.Windows.Media.SolidColorBrush).Color);
			}
		}

		public Brush MainMenuColor
		{
			get
			{
				return new System.Windows.Media.SolidColorBrush((Application.Current.Resources["AccentColorBrush"] as System.Windows.Media.SolidColorBrush).Color);
			}
		}

		public void ProcessKeyboardShortcut(KeyEventArgs _EventArgs)
		{
			// Avec Ctrl+F, on appelle le dialogue de recherche au premier plan
			if (Keyboard.Modifiers == ModifierKeys.Control)
			{
				if (_EventArgs.Key == Key.F)
				{
					ShowFindDialog(Application.Current.MainWindow);
				}
			}
		}

		#endregion IViewContainer Members

		#region IISOEditionView

		//
		public void CloseFindDialog()
		{
			if (mFindReplace != null)
			{
				// The dialog is only hidden, but ShowFindDialog creates a new one whenever the
				// current one is not visible.
				if (mFindReplace.IsVisible)
				{
					mFindReplace.Hide();
				}
			}
		}

		//
		public string LastFindString
		{
			get
			{
				return mLastFind;
			}
		}

		//
		public bool FindNext(string _ToFind, bool _CaseSensitive = false, bool _WholeWord = true)
		{
			mLastFind = _ToFind;
			// AvalonEdit columns start at 1, so this gives caret − length + 1: with a match
			// selected at 22..25 and the caret at 25 on a line starting at 20, searching "G01"
			// gives column 4, offset 23, and the search skips the match just found.
			mSearchStart = editor.CaretOffset - editor.Document.GetLineByOffset(editor.CaretOffset).Offset + 2 - _ToFind.Length;

			mSearchedOffset = editor.Document.GetLineByOffset(editor.CaretOffset).LineNumber;

			int lFoundStart = 0;
			int lFoundLineNumber = 0;
			bool lFound = false;
			int lSearchOffset = 0;

			if (mSearchedOffset >= editor.Document.TextLength)
			{
				return false;
			}

			lSearchOffset = editor.Document.GetOffset(mSearchedOffset, mSearchStart);
			StringComparison lStringComparison = _CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
			int lFoundOffset = -1;
			if (_WholeWord)
			{
				RegexOptions lOptions = RegexOptions.None;
				if (!_CaseSensitive)
				{
					lOptions = RegexOptions.IgnoreCase;
				}
				// \b on both sides means the term must not touch other word characters; in this
				// mode case is handled by the regex option, not by lStringComparison.
				Regex lFindRegEx = new Regex(@"\b" + Regex.Escape(_ToFind) + @"\b", lOptions);
				// Matches from lSearchOffset onwards; the first match is the nearest one after the
				// start point.
				var lMatchesWholeWord = lFindRegEx.Matches(editor.Document.Text, lSearchOffset);
				if (lMatchesWholeWord.Count > 0)
				{
					lFoundOffset = lMatchesWholeWord[0].Index;
				}
			}
			else
			{
				// A plain substring search with current-culture rules, so it may match inside
				// longer words.
				lFoundOffset = editor.Document.Text.IndexOf(_ToFind, lSearchOffset, lStringComparison);
			}

			if (lFoundOffset != -1)
			{
				var lFoundLine = editor.Document.GetLineByOffset(lFoundOffset);
				if (lFoundLine != null)
				{
					lFoundStart = lFoundOffset;
					lFoundLineNumber = lFoundLine.LineNumber;
				}
			}
			if (editor != null && lFoundOffset != -1)
			{
				try
				{
					// A failure to move the caret line is swallowed; Select then places the
					// selection and caret on the match anyway.
					editor.TextArea.Caret.Line = lFoundLineNumber;
				}
				catch (Exception)
				{
				}
				// AvalonEdit's Select puts the caret at the end of the selection, so the next
				// FindNext continues after this match.
				editor.Select(lFoundStart, _ToFind.Length);
				editor.ScrollToLine(lFoundLineNumber);
				mSearchStart = lFoundStart - editor.Document.GetLineByNumber(lFoundLineNumber).Offset;
				mSearchedOffset = lFoundLineNumber;
				lFound = true;
			}
			return lFound;
		}

		public bool FindPrevious(string _ToFind, bool _CaseSensitive = false, bool _WholeWord = true)
		{
			mLastFind = _ToFind;
			// Unlike FindNext, there is no shift: the column is the caret's own column.
			mSearchStart = editor.CaretOffset - editor.Document.GetLineByOffset(editor.CaretOffset).Offset;

			mSearchedOffset = editor.Document.GetLineByOffset(editor.CaretOffset).LineNumber;

			int lFoundStart = 0;
			int lFoundLineNumber = 0;
			bool lFound = false;
			int lSearchOffset = 0;

			lSearchOffset = editor.Document.GetOffset(mSearchedOffset, mSearchStart) - 1;
			// With the caret at offset 0, the start would be −1, so it is clamped to the start of
			// the text.
			if (lSearchOffset == -1)
			{
				lSearchOffset = 0;
			}

			StringComparison lStringComparison = _CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
			int lFoundOffset = -1;
			if (_WholeWord)
			{
				RegexOptions lOptions = RegexOptions.None;
				if (!_CaseSensitive)
				{
					lOptions = RegexOptions.IgnoreCase;
				}
				Regex lFindRegEx = new Regex(@"\b" + Regex.Escape(_ToFind) + @"\b", lOptions);
				// Only the text before lSearchOffset is scanned, and the last match found is the
				// nearest one before the caret.
				var lMatchesWholeWord = lFindRegEx.Matches(editor.Document.Text.Substring(0, lSearchOffset));
				if (lMatchesWholeWord.Count > 0)
				{
					lFoundOffset = lMatchesWholeWord[lMatchesWholeWord.Count - 1].Index;
				}
			}
			else
			{
				lFoundOffset = editor.Document.Text.LastIndexOf(_ToFind, lSearchOffset, lStringComparison);
			}

			if (lFoundOffset != -1)
			{
				var lFoundLine = editor.Document.GetLineByOffset(lFoundOffset);
				if (lFoundLine != null)
				{
					lFoundStart = lFoundOffset;
					lFoundLineNumber = lFoundLine.LineNumber;
				}
			}
			if (editor != null && lFoundOffset != -1)
			{
				try
				{
					editor.TextArea.Caret.Line = lFoundLineNumber;
				}
				catch (Exception)
				{
				}
				editor.Select(lFoundStart, _ToFind.Length);
				editor.ScrollToLine(lFoundLineNumber);
				mSearchStart = lFoundStart - editor.Document.GetLineByNumber(lFoundLineNumber).Offset;
				mSearchedOffset = lFoundLineNumber;
				lFound = true;
			}
			return lFound;
		}

		//
		public bool Replace(string _ToFind, string _ReplaceText, bool _CaseSensitive = false, bool _WholeWord = false)
		{
			// Remplace le texte sélectionné s'il correspond bien au texte cherché, puis on cherche le suivant
			if (editor != null)
			{
				// && binds tighter than ||, so this reads as (not case-sensitive and equal
				// ignoring case) or exactly equal; the selection is replaced only when it is the
				// searched text.
				if (!_CaseSensitive && editor.SelectedText.ToUpper() == _ToFind.ToUpper() || editor.SelectedText == _ToFind)
				{
					// On commence par capturer la position de la sélection
					int lI = editor.SelectionStart;
					// On l'efface avant d'insérer le texte de remplacement à la même position
					editor.Document.Remove(lI, editor.SelectionLength);
					editor.Document.Insert(lI, _ReplaceText);
				}
			}
			// The search runs even when nothing was replaced, so a first call selects the first
			// match and the next call replaces it.
			return FindNext(_ToFind, _CaseSensitive, _WholeWord);
		}

		//
		public int ReplaceAll(string _ToFind, string _ReplaceText, bool _CaseSensitive = false, bool _WholeWord = false)
		{
			int lCount = 0;

			// The whole loop is one undo transaction, and BeginUpdate holds back UpdateFinished
			// until EndUpdate, so the timed copy sees one change.
			Document.UndoRedoManager.BeginTransaction();
			editor.Document.BeginUpdate();

			// On met le caret tout au début
			editor.CaretOffset = 0;
			// Each call that returns true has selected a match, and the next call replaces it; the
			// loop stops when FindNext finds no more, and lCount counts the successful calls.
			while (Replace(_ToFind, _ReplaceText, _CaseSensitive, _WholeWord))
			{
				lCount++;
			}

			// The result is pushed into the document at once instead of waiting for the timed
			// copy.
			Document.CommandText = editor.Document.Text;
			editor.Document.EndUpdate();
			Document.UndoRedoManager.EndTransaction();
			return lCount;
		}

		//
		public int FindCount(string _ToFind, bool _CaseSensitive = false, bool _WholeWord = false)
		{
			RegexOptions lOptions;
			if (_CaseSensitive)
			{
				lOptions = RegexOptions.None;
			}
			else
			{
				lOptions = RegexOptions.IgnoreCase;
			}

			Regex lFindRegEx;
			if (!_WholeWord)
			{
				lFindRegEx = new Regex(Regex.Escape(_ToFind), lOptions);
			}
			else
			{
				lFindRegEx = new Regex(@"\b" + Regex.Escape(_ToFind) + @"\b", lOptions);
			}

			int lResults = 0;
			// Counts over the whole text, whatever the caret position; regex matches do not
			// overlap, so "aa" in "aaa" counts once.
			foreach (Match lItem in lFindRegEx.Matches(editor.Document.Text))
			{
				lResults += 1;
			}

			return lResults;
		}

		//
		public void ShowFindDialog(Window _Owner)
		{
			// A hidden dialog is dropped and replaced by a new one; a visible one is only brought
			// to the front.
			if (mFindReplace == null || !mFindReplace.IsVisible)
			{
				mFindReplace = new RawISOFindAndReplaceDialog(this);
				mFindReplace.Owner = _Owner;
				mFindReplace.Show();
			}
			else
			{
				mFindReplace.Activate();
			}
		}

		//
		public void NormalizeISOCode()
		{
			// One pass over a copy of the text: outside quoted comments, digits and letters are
			// uppercased, ')' is removed and '*' is inserted before a letter, digit, '*' or '"'
			// that follows any other character; the caret offset moves with each insert or remove
			// before it.
			int lTmpOffset = editor.CaretOffset;
			StringBuilder lSB = new StringBuilder(editor.Document.Text);
			bool lInComment = false;
			for (int lI = 0; lI < lSB.Length; lI++)
			{
				char lC = lSB[lI];
				if (!lInComment)
				{
					if ((lC >= '0' && lC <= '9') || (lC >= 'a' && lC <= 'z') || (lC == '*' || lC == '"'))
					{
						lSB[lI] = char.ToUpper(lC);
						if (lI != 0)
						{
							char lPrec = lSB[lI - 1];
							if (!((lPrec >= 'A' && lPrec <= 'Z') ||
								(lPrec >= '0' && lPrec <= '9') ||
								(lPrec == '*') ||
								(lPrec == '.') ||
								(lPrec == '=') ||
								(lPrec == '!') ||
								(lPrec == '-') ||
								(lPrec == '+')))
							{
								// Example: "g1 x2" becomes "G1 *X2", since 'x' follows a space;
								// the 'X' shifted to lI+1 is then already uppercase and is left
								// alone.
								var lInsert = lSB.Insert(lI, '*');
								if (lI < lTmpOffset)
								{
									lTmpOffset += 1;
								}
							}
						}
					}
					else if (lC == ')')
					{
						var lRemove = lSB.Remove(lI, 1);
						if (lI < lTmpOffset)
						{
							lTmpOffset -= 1;
						}
						// Steps back so that the character moved into lI by the removal is
						// examined on the next pass.
						lI -= 1;
					}
				}
				// The comment state uses lC, the character as it was before any edit: any '"'
				// opens a comment, and only ';' or a newline ends it.
				if (lC == ';')
				{
					lInComment = false;
				}
				else if (lC == '"')
				{
					lInComment = true;
				}
				else if (lInComment && lC == '\n')
				{
					// A comment still open at a newline gets a closing '"' before the newline; the
					// newline, now at lI+1, is visited next with the comment already closed.
					var lInsert = lSB.Insert(lI, '"');
					if (lI < lTmpOffset)
					{
						lTmpOffset += 1;
					}
					lInComment = false;
				}
			}

			// Replacing the whole text raises UpdateFinished, so the normalized text reaches the
			// document through the timed copy.
			editor.Document.Text = lSB.ToString();
			editor.CaretOffset = lTmpOffset;
		}

		public bool IsLiteView
		{
			get
			{
				return false;
			}
		}

		public UserControl ViewControlContext
		{
			get
			{
				return null;
			}
		}

		#region INotifyPropertyChanged Members

		//
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Returns early when nothing is subscribed; CallerMemberName fills in the calling
			// property's name when none is given.
			if (PropertyChanged == null)
			{
				return;
			}

			PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion INotifyPropertyChanged Members

		#endregion IISOEditionView

		#region TimedAnalyse

		/// <summary>
		/// Attend la fin de la saisie puis recopie le texte dans le document
		/// </summary>
		private void ChecktValueInText()
		{
			// Runs on a thread-pool thread and polls every 200 ms, so the copy happens between 800
			// and about 1000 ms after the last edit.
			while ((DateTime.Now - LastChangeTime).TotalMilliseconds < ANALYSE_TIMEOUT)
			{
				Thread.Sleep(200);
			}

			// TextDocument belongs to the UI thread, so the copy is queued there at
			// ApplicationIdle priority, behind input and rendering.
			var lResult = Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
			{
				Document.CommandText = TextDocument.Text;
			}));
			// Cleared before the queued copy runs, so an edit made after this point starts a new
			// task rather than being lost.
			ChangeTrackingTask = null;
		}

		#endregion TimedAnalyse
	}
}
