/*
 * Manages the life cycle of the AvalonEdit editors held in ProgramEditors. When one loads, the
 * ScrollViewer and ScrollBar in its template are found and stored on the matching ProgramEditor,
 * and its scroll events go to this control. When it unloads, that scroll handler is detached.
 * EditorDispose tears an editor down by disposing the margins the display flags enable, clearing
 * every left margin and detaching the caret and GotFocus handlers. Load, unload and focus each
 * call SynchronizationEditor; the file also holds an empty-line removal pass, the Gantt mode
 * switch and a thread-safe breakpoint click event.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Margins;
using Singletons;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace ISOTextEditor
{
  public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Deletes zero-length lines in place, skipping an index when the caret anchor of this document
    /// sits on the line at that index plus either of two offsets. Loop start, step and both offsets
    /// are read from EmbeddedIntReader; note that Lines is a zero-based list while TextAnchor.Line
    /// is one-based.
    /// </summary>
    private void RemoveEmptyLines(TextDocument _Document, TextAnchor _CaretAnchor)
    {
      // lineCount is read only once, so it has to be kept in step by hand whenever a line is
      // removed.
      for (int lineCount = _Document.LineCount, index = EmbeddedIntReader.ReadInt32(840); index < lineCount; index += EmbeddedIntReader.ReadInt32(860))
      {
        // An anchor from another document has line numbers unrelated to this one, so the skip test
        // only applies to anchors of _Document.
        if (_CaretAnchor != null && _CaretAnchor.Document == _Document)
        {
          if (_CaretAnchor.Line == index + EmbeddedIntReader.ReadInt32(844))
            continue;
          if (_CaretAnchor.Line == index + EmbeddedIntReader.ReadInt32(848))
            continue;
        }
        if (_Document.Lines[index].Length == 0)
        {
          // TotalLength includes the line delimiter, so the whole line disappears and every later
          // line moves up one index.
          _Document.Remove(_Document.Lines[index].Offset, _Document.Lines[index].TotalLength);
          // Count and index are both adjusted after each removal, because the document has shrunk
          // and the line after the removed one now sits at this index.
          lineCount -= EmbeddedIntReader.ReadInt32(852);
          index -= EmbeddedIntReader.ReadInt32(856);
        }
      }
    }

    #region Events

    /// <summary>
    /// Matches the sender against ProgramEditors through EditorLoadContext.IsEditor; a sender that
    /// is not a TextEditor leaves the context's editor null. Dependency properties are registered
    /// before any template lookup, and SynchronizationEditor runs at the end even when no match or
    /// no ScrollViewer is found.
    /// </summary>
    private void Editor_OnLoaded(object _Sender, RoutedEventArgs _E)
    {
      EditorLoadContext context = new EditorLoadContext();
      context.editor = _Sender as TextEditor;
      ProgramEditor programEditor = this.ProgramEditors.FirstOrDefault<ProgramEditor>(new Func<ProgramEditor, bool>(context.IsEditor));
      this.RegisterDependencyProperties();
      // The scroll viewer is looked up inside the editor template; a sender not found in
      // ProgramEditors, or a template without one, leaves it null.
      ScrollViewer descendant = programEditor != null ? FindDescendant<ScrollViewer>(programEditor.PartTextEditor) : null;
      if (descendant != null)
      {
        Binding data = new Binding("ISOProgramEditor");
        data.Source = programEditor;
        descendant.SetBinding(ScrollViewer.VerticalScrollBarVisibilityProperty, data);
        descendant.VerticalScrollBarVisibility = (ScrollBarVisibility) EmbeddedIntReader.ReadInt32(864);
      }
      // The first ScrollBar found under the ScrollViewer is what gets stored as
      // MyHorizontalScrollBar; it is looked up only when a ScrollViewer exists.
      ScrollBar descendant1 = descendant != null ? FindDescendant<ScrollBar>(descendant) : null;
      // References are stored and ScrollChanged subscribed only when both the ProgramEditor and
      // its ScrollViewer were found; Editor_OnUnLoaded removes the same handler, so a second load
      // without an unload would subscribe it twice.
      if (programEditor != null && descendant != null)
      {
        programEditor.MyScrollViewer = descendant;
        programEditor.MyHorizontalScrollBar = descendant1;
        programEditor.MyParentEditor = context.editor;
        this.CheckBoxHighlightLine(context.editor);
        descendant.ScrollChanged += new ScrollChangedEventHandler(this.scrollViewer_ScrollChanged);
      }
      this.SynchronizationEditor();
    }

    /// <summary>
    /// Margins of each type are disposed according to the display flags as they stand when this
    /// runs, while ErrorMargin instances are disposed regardless; a null editor does nothing.
    /// </summary>
    private void EditorDispose(TextEditor _Editor)
    {
      if (_Editor == null)
        return;
      // Clears all background renderers of the view, not only ones this control added.
      _Editor.TextArea.TextView.BackgroundRenderers.Clear();
      IEnumerator<TimeMargin> enumerator1;
      if (this.DisplayMargins)
      {
        enumerator1 = _Editor.TextArea.LeftMargins.Where<UIElement>(a => a is TimeMargin).Cast<TimeMargin>().GetEnumerator();
        try
        {
          while (enumerator1.MoveNext())
          {
            TimeMargin current = enumerator1.Current;
            // Handlers are detached before Dispose so the margin's events no longer hold this
            // control's delegates.
            current.ExportProgramTime -= this.OperationCompletedHandler;
            current.MarginLineClicked -= this.OperationHandler;
            current.Dispose();
          }
        }
        finally
        {
          if (enumerator1 != null)
            enumerator1.Dispose();
        }
      }
      IEnumerator<BreakPointMargin> enumerator2;
      // Breakpoint margins are unsubscribed and disposed only when both DisplaySuspensionLines and
      // MarginsVisibility are set.
      if (this.DisplaySuspensionLines && this.MarginsVisibility)
      {
        enumerator2 = _Editor.TextArea.LeftMargins.Where<UIElement>(a => a is BreakPointMargin).Cast<BreakPointMargin>().GetEnumerator();
        try
        {
          while (enumerator2.MoveNext())
          {
            BreakPointMargin current = enumerator2.Current;
            current.MarginLineClicked -= this.MarginLineClickedHandler;
            current.Dispose();
          }
        }
        finally
        {
          if (enumerator2 != null)
            enumerator2.Dispose();
        }
      }
      IEnumerator<RestartLineMargin> enumerator3;
      if (this.DisplayAssociatedLines)
      {
        enumerator3 = _Editor.TextArea.LeftMargins.Where<UIElement>(a => a is RestartLineMargin).Cast<RestartLineMargin>().GetEnumerator();
        try
        {
          while (enumerator3.MoveNext())
            enumerator3.Current.Dispose();
        }
        finally
        {
          if (enumerator3 != null)
            enumerator3.Dispose();
        }
      }
      IEnumerator<EnergyOptimizationMargin> enumerator4;
      if (this.DisplayOptimizationLines)
      {
        enumerator4 = _Editor.TextArea.LeftMargins.Where<UIElement>(a => a is EnergyOptimizationMargin).Cast<EnergyOptimizationMargin>().GetEnumerator();
        try
        {
          while (enumerator4.MoveNext())
            enumerator4.Current.Dispose();
        }
        finally
        {
          if (enumerator4 != null)
            enumerator4.Dispose();
        }
      }
      IEnumerator<WorkingFeedMargin> enumerator5;
      if (this.DisplayCurrentOperation)
      {
        enumerator5 = _Editor.TextArea.LeftMargins.Where<UIElement>(a => a is WorkingFeedMargin).Cast<WorkingFeedMargin>().GetEnumerator();
        try
        {
          while (enumerator5.MoveNext())
            enumerator5.Current.Dispose();
        }
        finally
        {
          if (enumerator5 != null)
            enumerator5.Dispose();
        }
      }
      IEnumerator<ErrorMargin> enumerator6 = _Editor.TextArea.LeftMargins.Where<UIElement>(a => a is ErrorMargin).Cast<ErrorMargin>().GetEnumerator();
      try
      {
        while (enumerator6.MoveNext())
          enumerator6.Current.Dispose();
      }
      finally
      {
        if (enumerator6 != null)
          enumerator6.Dispose();
      }
      // The margins are copied to a list first, since removing from LeftMargins while enumerating
      // it directly would invalidate the enumerator; every left margin is removed, including ones
      // not disposed above.
      List<UIElement>.Enumerator enumerator7 = _Editor.TextArea.LeftMargins.ToList<UIElement>().GetEnumerator();
      try
      {
        while (enumerator7.MoveNext())
        {
          UIElement current = enumerator7.Current;
          _Editor.TextArea.LeftMargins.Remove(current);
        }
      }
      finally
      {
        enumerator7.Dispose();
      }
      // Removing a handler that was never added leaves the event unchanged, so these lines are
      // harmless for editors never wired up.
      _Editor.TextArea.Caret.PositionChanged -= new EventHandler(this.Caret_PositionChanged);
      _Editor.GotFocus -= new RoutedEventHandler(this.editor_GotFocus);
    }

    /// <summary>
    /// Unlike Editor_OnLoaded, a sender that is not a TextEditor ends the method at once, so
    /// SynchronizationEditor is skipped.
    /// </summary>
    private void Editor_OnUnLoaded(object _Sender, RoutedEventArgs _E)
    {
      EditorMatcher context = new EditorMatcher();
      context.editor = _Sender as TextEditor;
      if (context.editor == null)
        return;
      ProgramEditor programEditor = this.ProgramEditors.FirstOrDefault<ProgramEditor>(new Func<ProgramEditor, bool>(context.IsMatchingEditor));
      if (programEditor != null)
      {
        ScrollViewer descendant = FindDescendant<ScrollViewer>(programEditor.PartTextEditor);
        if (descendant != null)
        {
          Binding data = new Binding("ISOProgramEditor");
          data.Source = programEditor;
          descendant.SetBinding(ScrollViewer.VerticalScrollBarVisibilityProperty, data);
          // The visibility set on unload comes from a different EmbeddedIntReader slot than the
          // one used on load.
          descendant.VerticalScrollBarVisibility = (ScrollBarVisibility) EmbeddedIntReader.ReadInt32(952);
          // Detaches the handler added in Editor_OnLoaded so a reloaded editor does not receive
          // ScrollChanged twice.
          descendant.ScrollChanged -= new ScrollChangedEventHandler(this.scrollViewer_ScrollChanged);
        }
      }
      this.SynchronizationEditor();
    }
    #endregion

    /// <summary>
    /// SynchronizationEditor runs with the sender as TextEditor before any check; the highlight is
    /// then placed at the caret offset of the focused editor.
    /// </summary>
    private void editor_GotFocus(object sender, RoutedEventArgs e)
    {
      this.SynchronizationEditor(sender as TextEditor);
      TextEditor textEditor = (TextEditor) sender;
      if (textEditor == null)
        return;
      textEditor.SetHighlight(textEditor.CaretOffset);
    }

    /// <summary>
    /// Setting false clears the Lines of every ProgramEditor and invalidates one text view layer so
    /// each editor redraws without them; setting true only stores the flag. PropertyChanged is
    /// raised on every set, even when the value is unchanged.
    /// </summary>
    public bool IsInGanttMode
    {
      get
      {
        return this.m_IsInGanttMode;
      }
      set
      {
        this.m_IsInGanttMode = value;
        if (!value)
        {
          IEnumerator<ProgramEditor> enumerator = this.m_ProgramEditors.GetEnumerator();
          try
          {
            while (enumerator.MoveNext())
            {
              ProgramEditor current = enumerator.Current;
              current.Lines.Clear();
              current.PartTextEditor.TextArea.TextView.InvalidateLayer((KnownLayer) EmbeddedIntReader.ReadInt32(956));
            }
          }
          finally
          {
            if (enumerator != null)
              enumerator.Dispose();
          }
        }
        this.NotifyPropertyChanged("IsInGanttMode");
      }
    }

    /// <summary>
    /// Each accessor reads the current delegate, builds a combined or reduced copy and stores it
    /// with Interlocked.CompareExchange only if the field still holds what was read; if another
    /// thread changed it meanwhile, the loop retries with the new value. The delegate kept in
    /// MarginLineClickedHandler is what EditorDispose detaches from each BreakPointMargin.
    /// </summary>
    public event EventHandler<MarginLineClickedEventArgs> BreakPointMarginLineClicked
    {
      add
      {
        EventHandler<MarginLineClickedEventArgs> current = this.MarginLineClickedHandler;
        EventHandler<MarginLineClickedEventArgs> previous;
        do
        {
          previous = current;
          EventHandler<MarginLineClickedEventArgs> combined = (EventHandler<MarginLineClickedEventArgs>) Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref this.MarginLineClickedHandler, combined, previous);
        }
        while (current != previous);
      }
      remove
      {
        EventHandler<MarginLineClickedEventArgs> current = this.MarginLineClickedHandler;
        EventHandler<MarginLineClickedEventArgs> previous;
        do
        {
          previous = current;
          // Delegate.Remove drops the last occurrence of value in the invocation list; removing
          // one that was never added leaves the list as it was.
          EventHandler<MarginLineClickedEventArgs> remaining = (EventHandler<MarginLineClickedEventArgs>) Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref this.MarginLineClickedHandler, remaining, previous);
        }
        while (current != previous);
      }
    }
  }
}
