/*
 * Holds the state behind one AvalonEdit editor that shows a program channel, and exposes it
 * through properties that raise PropertyChanged for binding. Assigning TextEditor and
 * ProgramChannel attaches this object's handlers to them, and the previous instance is detached
 * first. Color changes flow from the channel's UIColor, and from additions to or removals from the
 * zone-group collection, into the text zone groups. Analyzer results and the executing line make
 * the text view repaint. Mouse movement over post-processing lines can switch the cursor to a
 * hand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using ISOTextEditor.Data;
using ISOTextEditor.Errors;
using ISOTextEditor.Extensions;
using ISOTextEditor.HighLighters;
using ISOTextEditor.Localization;
using ISOTextEditor.Search;
using ISOTextEditor.Synchronizer.MultiChannel;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Rendering;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.CommandManager;
using ISOSynchronizedStep = Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

namespace ISOTextEditor
{
	public partial class ProgramEditor : INotifyPropertyChanged, IDisposable
	{
		private TextDocument m_Document;
		private int m_CaretOffset;
		private ScrollViewer m_ScrollViewer;
		private ProgramChannel m_ProgramChannel;
		private TextEditor m_TextEditor;
		private bool m_IsEditorVisible;
		private List<int> m_SynchroLines;
		private List<int> m_AddedEmptyLines;
		private string m_LastCheckPoint;
		private Task m_ChangeTrackingTask;
		private DateTime m_LastChangeTime;
		private bool m_IsCollapsed;
		private ObservableCollection<ErrorBase> m_Errors;
		private List<SwitchZone> m_SwitchLines;
		private IsoAnalyzerResult m_IsoAnalyzerResult;
		private List<int> m_AddedEmptyLinesWithCodeBetween;
		private List<int> m_HighlightGanttReticleLines;
		private List<CollapsedLineSection> m_CollapsedLineSections;
		private ObservableTrackableCollection<TextZoneGroup> m_TextZoneGroups;
		private bool m_IsSelected;
		private bool m_IsInitialized;
		private bool m_IsEditable;
		private Brush m_DefaultCaretBrush;
		private FoldingManager m_FoldingManager;
		private List<SynchronizationBase> m_Synchronizations;
		private ObservableCollection<ErrorBase> m_Warnings;
		private ObservableCollection<SynchronizedStep> m_SynchronizedSteps;
		private PartFile m_PartFile;
		private int m_CurrentExecutingLine;
		private ObservableCollection<Tuple<int, bool>> m_Breakpoint;
		private int m_NbActiveBreakpoint;
		private ScrollBarVisibility m_VerticalScrollBarVisibility;
		private RestartPoint m_RestartPoint;
		private bool m_IsPathActive;
		private FindChannelPopup m_FindChannelPopup;
		private PropertyChangedEventHandler propertyChanged;

		/// <summary>
		/// Every collection starts empty rather than null, so bindings and lookups work before any
		/// program data is loaded. The editor starts editable and collapsed.
		/// </summary>
		public ProgramEditor()
		{
			m_IsEditable = true;
			m_IsCollapsed = true;
			PostProcessingLines = new List<ISOSynchronizedStep.PostProcessorData>();
			m_SwitchLines = new List<SwitchZone>();
			m_SynchroLines = new List<int>();
			m_AddedEmptyLines = new List<int>();
			m_AddedEmptyLinesWithCodeBetween = new List<int>();
			m_Errors = new ObservableCollection<ErrorBase>();
			m_Warnings = new ObservableCollection<ErrorBase>();
			m_IsoAnalyzerResult = new IsoAnalyzerResult();
			m_HighlightGanttReticleLines = new List<int>();
			m_CollapsedLineSections = new List<CollapsedLineSection>();
			m_SynchronizedSteps = new ObservableCollection<SynchronizedStep>();
			m_TextZoneGroups = new ObservableTrackableCollection<TextZoneGroup>();
			m_Breakpoint = new ObservableCollection<Tuple<int, bool>>();
			m_VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
			m_LineTimes = new Dictionary<int, LineTime>();
			m_LineClocks = new Dictionary<LineTime, int>();
			((INotifyCollectionChanged)TextZoneGroups).CollectionChanged += TextZoneGroupsOnCollectionChanged;
			m_IsEditorVisible = DefaultIsEditorVisible;
			UpdateDefaultCaretColor();
		}

		/// <summary>
		/// The handler unsubscribes itself while it runs and resubscribes at the end. Collection
		/// changes made during ApplyTextZoneGroupColors therefore do not re-enter it.
		/// </summary>
		private void TextZoneGroupsOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
		{
			((INotifyCollectionChanged)TextZoneGroups).CollectionChanged -= TextZoneGroupsOnCollectionChanged;
			// Only Add and Remove are handled. Reset, Replace and Move leave the colors unchanged.
			// For Remove, the removed groups are stored in the same field before the colors are
			// reapplied.
			if (_NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
			{
				m_AddedTextZoneGroups = _NotifyCollectionChangedEventArgs.NewItems.Cast<TextZoneGroup>().ToList();
				ApplyTextZoneGroupColors();
			}
			else if (_NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Remove)
			{
				m_AddedTextZoneGroups = _NotifyCollectionChangedEventArgs.OldItems.Cast<TextZoneGroup>().ToList();
				ApplyTextZoneGroupColors();
			}

			((INotifyCollectionChanged)TextZoneGroups).CollectionChanged += TextZoneGroupsOnCollectionChanged;
		}

		/// <summary>
		/// Paired with m_LineClocks, which is keyed the other way (LineTime to int). Both are
		/// created empty in the constructor.
		/// </summary>
		private Dictionary<int, LineTime> m_LineTimes;

		/// <summary>
		/// Reacts only to a ProgramChannel sender whose UIColor changed to a non-null value. A
		/// change to null keeps the zone groups' current color.
		/// </summary>
		private void ProgramOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
		{
			if (_Sender is ProgramChannel _Program)
			{
				if ((_PropertyChangedEventArgs.PropertyName == "UIColor") && (_Program.UIColor != null))
				{
					TextZoneGroups.SetColor(_Program.UIColor);
				}
			}
		}

		/// <summary>
		/// The setter raises the change for TextColorizer, not for this property, so bindings
		/// re-read the colorizer. It also repaints the background layer, which is skipped until a
		/// TextEditor is attached.
		/// </summary>
		public IsoAnalyzerResult IsoAnalyzerResult
		{
			get => m_IsoAnalyzerResult;
			set
			{
				m_IsoAnalyzerResult = value;
				OnPropertyChanged(nameof(TextColorizer));

				if (TextEditor != null)
				{
					TextEditor.TextArea.TextView.InvalidateLayer(KnownLayer.Background);
				}
			}
		}

		/// <summary>
		/// The value must not be null, because its IsReadOnly flag is copied into IsReadOnly before
		/// the notification is raised.
		/// </summary>
		public TextDocument Document
		{
			get => m_Document;
			set
			{
				m_Document = value;
				IsReadOnly = m_Document.IsReadOnly;
				OnPropertyChanged();
			}
		}

		public List<ISOSynchronizedStep.PostProcessorData> PostProcessingLines
		{
			get;
			set;
		}

		public ObservableCollection<ErrorBase> Warnings
		{
			get => m_Warnings;
			set
			{
				m_Warnings = value;
				OnPropertyChanged();
			}
		}

		public ObservableCollection<ErrorBase> Errors
		{
			get => m_Errors;
			set
			{
				m_Errors = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Only clearing the flag resets the caret color. Setting it to true leaves the caret brush
		/// as it is.
		/// </summary>
		public bool IsPathActive
		{
			get => m_IsPathActive;
			set
			{
				m_IsPathActive = value;
				if (value == false)
					UpdateDefaultCaretColor();
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Also records the value in m_LastInterrogatedCaretOffset, so both offsets agree after any
		/// assignment.
		/// </summary>
		public int CaretOffset
		{
			get => m_CaretOffset;
			set
			{
				m_CaretOffset = value;
				m_LastInterrogatedCaretOffset = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Redraws and notifies only when the line actually changes. The redraw dereferences
		/// m_TextEditor without a check, so a TextEditor must be assigned before this is set.
		/// </summary>
		public int CurrentExecutingLine
		{
			get => m_CurrentExecutingLine;
			set
			{
				if (m_CurrentExecutingLine != value)
				{
					m_CurrentExecutingLine = value;
					m_TextEditor.TextArea.TextView.Redraw();
					OnPropertyChanged();
				}
			}
		}

		public PartFile PartFile
		{
			get => m_PartFile;
			set
			{
				m_PartFile = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The old channel is detached before the swap so it no longer drives colors. A non-null
		/// UIColor on the new channel is applied at once, because no PropertyChanged event will
		/// arrive for a color it already has.
		/// </summary>
		public ProgramChannel ProgramChannel
		{
			get => m_ProgramChannel;
			set
			{
				if (m_ProgramChannel != null)
				{
					m_ProgramChannel.PropertyChanged -= ProgramOnPropertyChanged;
				}

				m_ProgramChannel = value;
				if (m_ProgramChannel != null)
				{
					m_ProgramChannel.PropertyChanged += ProgramOnPropertyChanged;
					if (m_ProgramChannel.UIColor != null)
					{
						TextZoneGroups.SetColor(m_ProgramChannel.UIColor);
					}
				}
				OnPropertyChanged();
			}
		}

		public ScrollViewer ScrollViewer
		{
			get => m_ScrollViewer;
			set
			{
				m_ScrollViewer = value;
				OnPropertyChanged();
			}
		}

		public ScrollBar ScrollBar
		{
			get;
			set;
		}

		public bool IsScrollViewerScrollBarDisabled
		{
			get;
			set;
		}

		/// <summary>
		/// The same five handlers are removed from the previous editor and added to the new one.
		/// The TextChanged handler is bound to the document the editor holds at the moment of
		/// assignment.
		/// </summary>
		public TextEditor TextEditor
		{
			get => m_TextEditor;
			set
			{
				if (m_TextEditor != null)
				{
					m_TextEditor.TextArea.TextEntering -= TextArea_TextEntering;
					m_TextEditor.TextArea.Caret.PositionChanged -= Caret_PositionChanged;
					m_TextEditor.Document.TextChanged -= DocumentOnTextChanged;
					m_TextEditor.TextArea.TextView.MouseLeftButtonDown -= TextViewOnMouseLeftButtonDown;
					m_TextEditor.TextArea.TextView.MouseMove -= TextViewOnMouseMove;
				}

				m_TextEditor = value;
				if (m_TextEditor != null)
				{
					m_TextEditor.TextArea.TextEntering += TextArea_TextEntering;
					m_TextEditor.TextArea.Caret.PositionChanged += Caret_PositionChanged;
					m_TextEditor.Document.TextChanged += DocumentOnTextChanged;
					m_TextEditor.TextArea.TextView.MouseLeftButtonDown += TextViewOnMouseLeftButtonDown;
					m_TextEditor.TextArea.TextView.MouseMove += TextViewOnMouseMove;
				}
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Scans every entry in PostProcessingLines and is true when any entry has this line
		/// number.
		/// </summary>
		private bool IsPostProcessingLine(int _LineNumber)
		{
			return PostProcessingLines.Any(_P => _P.LineNumber == _LineNumber);
		}

		/// <summary>
		/// GetPosition gives a point relative to the visible area, while GetVisualLineFromVisualTop
		/// expects a document-space Y. Adding VerticalOffset converts between them. For example, a
		/// pointer at Y=20 with the view scrolled by 300 looks up the line at 320.
		/// </summary>
		private void TextViewOnMouseMove(object _Sender, MouseEventArgs _E)
		{
			var _TextView = _Sender as TextView;
			if (_TextView == null)
				return;

			var _Pos = _E.GetPosition(_TextView);
			var _VisualLine = _TextView.GetVisualLineFromVisualTop(_Pos.Y + _TextView.VerticalOffset);
			if (_VisualLine != null)
			{
				if (_VisualLine.FirstDocumentLine != null)
				{
					if (IsPostProcessingLine(_VisualLine.FirstDocumentLine.LineNumber))
					{
						// The hand cursor appears only on a post-processing line for which
						// MarkOrCutZone returns true. The early return keeps it from being cleared
						// below.
						if (_TextView.MarkOrCutZone(_VisualLine.FirstDocumentLine, TextEditor.CaretOffset, _Pos))
						{
							_TextView.Cursor = Cursors.Hand;
							return;
						}
					}
				}
			}

			// In every other case the cursor is reset to null, so the view falls back to its
			// inherited cursor.
			_TextView.Cursor = null;
		}
	}
}
