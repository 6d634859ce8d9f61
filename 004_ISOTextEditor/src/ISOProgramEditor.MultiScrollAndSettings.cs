/*
 * Keeps several ProgramEditor panes in step when multi-scroll is on: moving the caret in one pane
 * marks the lines of every other active pane whose timed span overlaps the caret line's span, and
 * scrolling one pane moves every other pane to the same vertical offset. When multi-scroll is off,
 * caret moves only redraw each pane's selection layer, and scrolling is not shared. Settings
 * changes go from Settings_PropertyChanged into ApplySettings, which restyles byte-code view
 * panes, shows or hides the first pane's line-number margin and then calls SetLineTime. Two
 * visual-tree helpers return the first descendant, or all descendants, of a given type.
 */
using ISOTextEditor.Commands;
using ISOTextEditor.Margins;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media;

namespace ISOTextEditor
{
  public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Eventhandler for the caret position changed which is used to mark the lines of the other editors
    /// whose time overlaps the time of the caret line
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Caret_PositionChanged(object sender, EventArgs e)
    {
      if (m_MultiScrollEnabled)
      {
        // First throws if no editor's caret is the sender, so this handler must only be attached
        // to carets of editors held in ProgramEditors.
        ProgramEditor current_editor = ProgramEditors.First(p => sender == p.TextEditor.TextArea.Caret);

        var textLocation = current_editor.TextEditor.Document.GetLocation(current_editor.TextEditor.TextArea.Caret.Offset);
        
        // When the caret line has no recorded time, no marks change, and only the current editor's
        // selection layer is redrawn.
        if (current_editor.LineTimes.ContainsKey(textLocation.Line))
        {
          ProgramEditor.LineTime time = current_editor.LineTimes[textLocation.Line];
          current_editor.MarkedLines.Clear();
          
          // Inactive editors are skipped, so they keep whatever marks they had before.
          var otherTextEditors = ProgramEditors.Where(p => p.IsActive);

          foreach (ProgramEditor program_editor in otherTextEditors)
          {
            if (program_editor == current_editor)
            {
              continue;
            }

            program_editor.MarkedLines.Clear();

            // Lines with zero duration are never marked.
            foreach (KeyValuePair<int, ProgramEditor.LineTime> othertime in program_editor.LineTimes.Where(v => v.Value.Duration != 0.0))
            {
              // A line is marked when its span overlaps the caret line's span: its start falls
              // inside it, or it starts before it and ends at or after its start (ending inside it
              // or covering it).
              if (!(time.StartTime <= othertime.Value.StartTime && time.EndTime >= othertime.Value.StartTime))
              {
                // Example: the caret line runs 2.0 to 3.0. Another line from 1.5 to 2.5 fails the
                // first test, and neither skip applies, so it is marked. A line from 1.0 to 1.8
                // ends before 2.0 and is skipped.
                if (time.StartTime > othertime.Value.EndTime)
                {
                  continue;
                }
                if (othertime.Value.StartTime > time.StartTime)
                {
                  continue;
                }
              }

              program_editor.MarkedLines.Add(othertime.Key);
            }

            // Invalidating the selection layer makes it redraw now that MarkedLines has changed.
            program_editor.TextEditor.TextArea.TextView.InvalidateLayer(KnownLayer.Selection);
          }
        }

        current_editor.TextEditor.TextArea.TextView.InvalidateLayer(KnownLayer.Selection);
      }
      else
      {
        // With multi-scroll off, no marks are changed, but every pane's selection layer is still
        // redrawn.
        foreach (ProgramEditor program_editor in ProgramEditors)
        {
          program_editor.TextEditor.TextArea.TextView.InvalidateLayer(KnownLayer.Selection);
        }
      }

    }

    /// <summary>
    /// Checks all direct children before recursing into each child in turn, and returns the first
    /// match found. Returns null for a null object or for one with no children.
    /// </summary>
    public static T FindDescendant<T>(DependencyObject obj) where T : DependencyObject
    {
      if (obj == null) return default(T);

      int childInt = VisualTreeHelper.GetChildrenCount(obj);
      // Not found so check if the children are the specified type
      if (childInt == 0) return default(T);
      for (int i = 0; i < childInt; ++i)
      {
        DependencyObject child = VisualTreeHelper.GetChild(obj, i);
        if (child is T) return (T)child;
      }

      // Not found so check the children's children
      for (int i = 0; i < childInt; ++i)
      {
        T grandChild = FindDescendant<T>(VisualTreeHelper.GetChild(obj, i));
        if (grandChild != null) return grandChild;
      }

      // Not found
      return default(T);
    }

    /// <summary>
    /// Adds matches among the direct children first, then the matches from each child's subtree in
    /// child order. Never returns null; a null object or a leaf gives an empty list.
    /// </summary>
    public static IEnumerable<T> FindAllDescendant<T>(DependencyObject obj) where T : DependencyObject
    {
      if (obj == null) return new List<T>();

      int childInt = VisualTreeHelper.GetChildrenCount(obj);
      // Not found so check if the children are the specified type
      if (childInt == 0) return new List<T>();
      List<T> descendant = new List<T>();
      for (int i = 0; i < childInt; ++i)
      {
        DependencyObject child = VisualTreeHelper.GetChild(obj, i);
        if (child is T) descendant.Add((T)child);
      }

      // Not found so check the children's children
      for (int i = 0; i < childInt; ++i)
      {
        foreach (T grandChild in FindAllDescendant<T>(VisualTreeHelper.GetChild(obj, i)))
        {

          if (grandChild != null)
            descendant.Add(grandChild);
        }
      }

      return descendant;
    }

    private void scrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
    {
      if (m_MultiScrollEnabled)
      {
        // The cast result is used without a null check, so this handler must only be attached to
        // ScrollViewer instances.
        ScrollViewer a = sender as ScrollViewer;

        foreach (ProgramEditor program_editor in ProgramEditors)
        {
          // Panes that have no ScrollViewer yet are skipped, and the source viewer is left alone.
          if (program_editor.ScrollViewer != null)
          {
            if (program_editor.ScrollViewer != a)
            {
              program_editor.ScrollViewer.ScrollToVerticalOffset(a.VerticalOffset);
            }
          }
        }
      }
    }

    /// <summary>
    /// Handle the changes of the settings object to
    /// immediately apply the changes to the editor
    /// </summary>
    /// <param name="_Sender"></param>
    /// <param name="_E"></param>
    private void Settings_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
    {
      ApplySettings();
    }

    /// <summary>
    /// Setting changed
    /// </summary>
    private void ApplySettings()
    {
      // Styling needs both the editor list and the settings, but SetLineTime at the end runs even
      // when either is null.
      if (m_ProgramEditors != null)
      {
        if (Settings != null)
        {
          // Only byte-code view tabs are restyled here.
          foreach (ProgramEditor program_editor in m_ProgramEditors.Where(e => e.TabType == ProgramEditor.EnumTabType.ByteCodeView))
          {
            if (ThemeDark)
            {
              program_editor.TextEditor.Background = new SolidColorBrush(
                (Color)ColorConverter.ConvertFromString(ISOLanguageDefinition.DARK_THEME_BACKGROUND));
            }
            else
            {
              program_editor.TextEditor.Background = new SolidColorBrush(Settings.BackgroundColor);
            }

            ICSharpCode.AvalonEdit.Highlighting.IHighlightingDefinition definition = program_editor.TextEditor.SyntaxHighlighting;
            // Setting the highlighting to null and then back to the same definition makes the
            // property really change, so the highlighting is applied again; assigning the same
            // value directly would change nothing.
            program_editor.TextEditor.SyntaxHighlighting = null;
            program_editor.TextEditor.SyntaxHighlighting = definition;

            program_editor.TextEditor.FontFamily = new FontFamily(Settings.FontFamily);
            program_editor.TextEditor.FontSize = Settings.FontSize;
            program_editor.TextEditor.FontWeight = Settings.FontBold ? FontWeights.Bold : FontWeights.Normal;
            program_editor.TextEditor.TextArea.SelectionBrush = SystemColors.HighlightBrush;

            // Time margins get the new settings only while line times are shown.
            if (ShowLineTime)
            {
              foreach (TimeMargin timeMargin in program_editor.TextEditor.TextArea.LeftMargins.Where(r => r is TimeMargin).Cast<TimeMargin>())
              {
                timeMargin.ApplySettings(Settings);
              }
            }

            RefreshProgramEditor(program_editor);
          }

          // Only the first pane's line-number margin is toggled.
          ProgramEditor first = ProgramEditors.FirstOrDefault();

          if (first != null)
          {
            if (first.TextEditor != null)
            {
              UIElement lineNumberMargin = first.TextEditor.TextArea.LeftMargins.Where(m => m is LineNumberMargin).FirstOrDefault();
              if (lineNumberMargin != null)
              {
                UIElement r = lineNumberMargin;
                // The margin is hidden whenever multi-scroll is on or the settings turn line
                // numbers off.
                r.Visibility = m_MultiScrollEnabled || !Settings.ShowLineNumbers ? Visibility.Collapsed : Visibility.Visible;
              }
            }
          }
        }
      }

      SetLineTime();
    }
  }
}
