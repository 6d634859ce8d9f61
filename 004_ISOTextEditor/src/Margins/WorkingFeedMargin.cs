/*
 * Draws a vertical strip beside the editor text and marks each line holding a movement action from
 * the analyzer result with a small rectangle in the working-feed colour. The anchor list is
 * rebuilt lazily: OnRender compares the editor's current Result with the one it last turned into
 * anchors and rebuilds only when the reference differs. Between rebuilds the anchors themselves
 * follow text edits. Redraws are triggered by changes to the editor's Result, to the two settings
 * watched here, and to the text view's visual lines. The editor and settings subscriptions exist
 * only between Loaded and Unloaded.
 */
namespace ISOTextEditor.Margins
{
	using global::ISOTextEditor.Data;
	using global::ISOTextEditor.Settings;
	using ICSharpCode.AvalonEdit.Document;
	using ICSharpCode.AvalonEdit.Editing;
	using ICSharpCode.AvalonEdit.Rendering;
	using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
	using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows;
	using System.Windows.Media;

	public partial class WorkingFeedMargin : AbstractMargin
	{
		#region Public Constructors

		/// <summary>
		/// Sets only the default width and no brush; no editor or settings are attached and no
		/// events are subscribed.
		/// </summary>
		public WorkingFeedMargin()
		{
			MarginWidth = Constants.WorkingFeedMarginWidth;
			Brush = null;
		}

		/// <summary>
		/// _Width stays in effect only until WorkingFeedMarginEnabled changes, after which the
		/// settings handler replaces it with one of the two width constants.
		/// </summary>
		public WorkingFeedMargin(double _Width, SolidColorBrush _Brush, ProgramEditor _ProgramEditor, TextEditorSettings _Settings)
		{
			MarginWidth = _Width;
			Brush = _Brush;
			m_ProgramEditor = _ProgramEditor;
			m_TextEditorSettings = _Settings;
			WorkFeedColor = m_TextEditorSettings.WorkingFeedColor;
			Loaded += new RoutedEventHandler(WorkingFeedMargin_Loaded);
			Unloaded += new RoutedEventHandler(WorkingFeedMargin_Unloaded);
		}

		#endregion Public Constructors

		#region Public Properties

		public Color WorkFeedColor { get; set; }

		public double MarginWidth { get; set; }

		public SolidColorBrush Brush { get; set; }

		#endregion Public Properties

		#region Private Methods

		/// <summary>
		/// Handles one property per event: a colour change stores the new colour, an enable change
		/// switches the width between the enabled and disabled constants, and other properties are
		/// ignored. OnRender draws nothing while the width is not above the disabled constant.
		/// </summary>
		private void m_TextEditorSettings_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			if (_E.PropertyName == nameof(TextEditorSettings.WorkingFeedColor))
			{
				WorkFeedColor = (_Sender as TextEditorSettings).WorkingFeedColor;
				InvalidateVisual();
				return;
			}

			if (_E.PropertyName == nameof(TextEditorSettings.WorkingFeedMarginEnabled))
			{
				MarginWidth = (_Sender as TextEditorSettings).WorkingFeedMarginEnabled ? Constants.WorkingFeedMarginWidth : Constants.WorkingFeedMarginWidthDisabled;
				InvalidateVisual();
			}
		}

		private void m_ProgramEditor_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			if (_E.PropertyName == nameof(ProgramEditor.Result))
			{
				InvalidateVisual();
			}
		}

		/// <summary>
		/// Rebuilds m_Anchors from scratch with one anchor per Movement in every action block, in
		/// block order, so two movements on one line give two anchors drawn on the same spot. A
		/// null result leaves the list empty and is not recorded in m_LastResult.
		/// </summary>
		private void UpdateLinesAnchors(IsoAnalyzerResult _Result)
		{
			m_Anchors.Clear();
			if (_Result == null)
			{
				return;
			}

			// An exception, such as a line number outside the document, ends both loops; anchors
			// added before it stay, and the result is still recorded, so the same result is not
			// rebuilt on later renders.
			try
			{
				foreach (ActionBlock l_Block in _Result.ActionBlocks)
				{
					foreach (Movement l_M in l_Block.Actions.OfType<Movement>())
					{
						if (l_M == null)
						{
							continue;
						}
						int l_LineNumber = l_M.ISO.Info.Line;
						// CreateAnchor takes an offset, so the line number is converted to its
						// line's start offset and the anchor's Line is read back from it.
						m_Anchors.Add(Document.CreateAnchor(Document.GetLineByNumber(l_LineNumber).Offset));
					}
				}
			}
			catch (Exception)
			{
			}
			m_LastResult = _Result;
		}

		/// <summary>
		/// Subscriptions follow the visual tree: they are added on Loaded and removed on Unloaded,
		/// so a margin that is loaded again subscribes again.
		/// </summary>
		private void WorkingFeedMargin_Loaded(object _Sender, RoutedEventArgs _E)
		{
			m_ProgramEditor.PropertyChanged += new PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
			m_TextEditorSettings.PropertyChanged += new PropertyChangedEventHandler(m_TextEditorSettings_PropertyChanged);
		}

		private void WorkingFeedMargin_Unloaded(object _Sender, RoutedEventArgs _E)
		{
			// A new delegate instance still removes the earlier handler because delegate equality
			// compares target and method.
			m_ProgramEditor.PropertyChanged -= new PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
			m_TextEditorSettings.PropertyChanged -= new PropertyChangedEventHandler(m_TextEditorSettings_PropertyChanged);
		}

		#endregion Private Methods

		#region Protected Methods

		/// <summary>
		/// Reports a hit for every point, so mouse input reaches the margin even where nothing is
		/// drawn.
		/// </summary>
		protected override HitTestResult HitTestCore(PointHitTestParameters _HitTestParameters)
		{
			return new PointHitTestResult(this, _HitTestParameters.HitPoint);
		}

		/// <summary>
		/// Requests a fixed width and zero height; the height comes from the space the margin is
		/// arranged in.
		/// </summary>
		protected override Size MeasureOverride(Size _AvailableSize)
		{
			return new Size(MarginWidth, 0.0);
		}

		protected override void OnRender(DrawingContext _DrawingContext)
		{
			if (MarginWidth > Constants.WorkingFeedMarginWidthDisabled)
			{
				//First draw the margin background
				this.DrawBackground(_DrawingContext);

				double l_Height = RenderSize.Height;
				_DrawingContext.DrawRectangle(Brush, null, new Rect(Constants.WorkingFeedMarginRectangleLeft, Constants.WorkingFeedMarginRectangleTop, MarginWidth, l_Height));
				// Compared by reference: a new Result object rebuilds the anchors, while edits
				// under the same Result rely on the anchors moving with the text.
				if (m_LastResult != m_ProgramEditor.Result)
				{
					UpdateLinesAnchors(m_ProgramEditor.Result);
				}

				foreach (TextAnchor l_A in m_Anchors)
				{
					// An anchor whose text was removed, or that points past the last line, gets no
					// marker.
					if (l_A == null || l_A.IsDeleted)
					{
						continue;
					}

					if (l_A.Line > Document.LineCount)
					{
						continue;
					}

					DocumentLine l_Line = Document.GetLineByNumber(l_A.Line);
					// GetVisualLine returns null for lines outside the visible range, so only
					// visible lines get a marker.
					VisualLine l_VisualLine = TextView.GetVisualLine(l_Line.LineNumber);
					if (l_VisualLine == null)
					{
						continue;
					}
					// LineMiddle gives the y of the line's vertical middle in document
					// coordinates, and subtracting VerticalOffset turns it into margin
					// coordinates; a middle at 410 with the view scrolled by 400 is drawn at 10,
					// before the inner offsets are added.
					Point l_YIPoint = l_VisualLine.GetVisualPosition(0, VisualYPosition.LineMiddle);
					double l_PosY = l_YIPoint.Y - TextView.VerticalOffset;
					Rect l_Rect = new Rect(Constants.WorkingFeedMarginInnerX, l_PosY, MarginWidth - Constants.WorkingFeedMarginInnerMaxWidthOffset, Constants.WorkingFeedMarginInnerHeight);
					l_Rect.Offset(Constants.WorkingFeedMarginInnerOffsetX, Constants.WorkingFeedMarginInnerOffsetY);
					_DrawingContext.DrawRectangle(new SolidColorBrush(WorkFeedColor), null, l_Rect);
				}
			}
		}

		/// <summary>
		/// Moves the VisualLinesChanged subscription from the old view to the new one, so scrolling
		/// and re-layout repaint the margin.
		/// </summary>
		protected override void OnTextViewChanged(ICSharpCode.AvalonEdit.Rendering.TextView _OldTextView, ICSharpCode.AvalonEdit.Rendering.TextView _NewTextView)
		{
			if (_OldTextView != null)
			{
				_OldTextView.VisualLinesChanged -= new EventHandler(TextView_VisualLinesChanged);
			}
			base.OnTextViewChanged(_OldTextView, _NewTextView);
			if (_NewTextView != null)
			{
				_NewTextView.VisualLinesChanged += new EventHandler(TextView_VisualLinesChanged);
			}
			InvalidateVisual();
		}

		private void TextView_VisualLinesChanged(object _Sender, EventArgs _E)
		{
			InvalidateVisual();
		}

		/// <summary>
		/// Detaches every handler this class attached, including the editor and settings handlers
		/// even if Unloaded already removed them; removing a handler that is absent has no effect.
		/// </summary>
		public void Dispose()
		{
			if (TextView != null)
			{
				TextView.VisualLinesChanged -= new EventHandler(TextView_VisualLinesChanged);
			}
			Loaded -= new RoutedEventHandler(WorkingFeedMargin_Loaded);
			Unloaded -= new RoutedEventHandler(WorkingFeedMargin_Unloaded);
			m_ProgramEditor.PropertyChanged -= new PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
			m_TextEditorSettings.PropertyChanged -= new PropertyChangedEventHandler(m_TextEditorSettings_PropertyChanged);
		}

		#endregion Protected Methods

		#region Private Fields

		/// <summary>
		/// Result from which m_Anchors was last built, compared by reference in OnRender.
		/// </summary>
		private IsoAnalyzerResult m_LastResult = null;
		private List<TextAnchor> m_Anchors = new List<TextAnchor>();
		private ProgramEditor m_ProgramEditor = null;
		private TextEditorSettings m_TextEditorSettings = null;

		#endregion Private Fields
	}
}
