/*
 * Draws a narrow strip beside the editor text and marks the lines where the analysis result
 * contains parallel machine actions. OnRender fills the strip with Brush and rebuilds the anchor
 * list when the editor's Result is a different object from the last one processed. It then paints
 * a band in EnergyOptimizationColor for each anchor whose line is currently laid out. Repaints are
 * triggered by Result changes, settings changes and visual-line changes. The editor and settings
 * subscriptions are attached on Loaded and removed on Unloaded or Dispose.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Data;
using ISOTextEditor.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace ISOTextEditor.Margins
{
   public class EnergyOptimizationMargin : AbstractMargin
   {
      #region Constructor
      public EnergyOptimizationMargin()
      {
         // ActualWidth is 0 before the first layout pass, so this margin measures zero wide and
         // OnRender draws nothing. This constructor also leaves the editor and settings unset and
         // hooks no Loaded or Unloaded handlers.
         MarginWidth = base.ActualWidth;
         Brush = Brushes.White;
      }

      public EnergyOptimizationMargin(Double _Width, SolidColorBrush _Brush, ProgramEditor _ProgramEditor, TextEditorSettings _Settings)
      {
         MarginWidth = _Width;
         Brush = _Brush;
         m_ProgramEditor = _ProgramEditor;
         m_TextEditorSettings = _Settings;
         EnergyOptimizationColor = m_TextEditorSettings.EnergyOptimization;

         // Handlers on the editor and settings are attached only while the margin is loaded, so an
         // unloaded margin receives no change notifications.
         Loaded += EnergyOptimizationMargin_Loaded;
         Unloaded += EnergyOptimizationMargin_Unloaded;

         // High contrast overrides the width argument: 3.5 when the background brush is black,
         // otherwise 2.5.
         if (System.Windows.SystemParameters.HighContrast == true)
         {
            MarginWidth = Brush.Color == Colors.Black ? 3.5 : 2.5;
         }
      }

      #endregion Constructor

      #region Public Properties

      public System.Windows.Media.Color EnergyOptimizationColor { get; set; }

      public Double MarginWidth { get; set; }

      public System.Windows.Media.SolidColorBrush Brush { get; set; }

      #endregion Public Properties

      #region Control Events

      private void EnergyOptimizationMargin_Loaded(Object _Sender, RoutedEventArgs _E)
      {
         m_ProgramEditor.PropertyChanged += m_ProgramEditor_PropertyChanged;
         m_TextEditorSettings.PropertyChanged += TextEditorSettings_PropertyChanged;
      }

      private void EnergyOptimizationMargin_Unloaded(Object _Sender, RoutedEventArgs _E)
      {
         m_ProgramEditor.PropertyChanged -= m_ProgramEditor_PropertyChanged;
         m_TextEditorSettings.PropertyChanged -= TextEditorSettings_PropertyChanged;
      }

      /// <summary>
      /// A width change only requests a repaint, and OnRender uses the new MarginWidth for both the
      /// background and the bands.
      /// </summary>
      private void TextEditorSettings_PropertyChanged(Object _Sender, PropertyChangedEventArgs _E)
      {
         if (_E.PropertyName == "EnergyOptimization")
         {
            EnergyOptimizationColor = (_Sender as TextEditorSettings).EnergyOptimization;
            InvalidateVisual();
         }
         else if (_E.PropertyName == "HighContrastValue")
         {
            MarginWidth = ((_Sender as TextEditorSettings).HighContrastValue == true) ? 3.5 : 2.5;
            InvalidateVisual();
         }
      }

      /// <summary>
      /// Only a repaint is requested here, because OnRender notices the new Result object and
      /// rebuilds the anchors itself.
      /// </summary>
      private void m_ProgramEditor_PropertyChanged(Object _Sender, PropertyChangedEventArgs _E)
      {
         if (_E.PropertyName == "Result")
         {
            InvalidateVisual();
         }
      }

      #endregion Control Events

      #region Protected Methods

      protected override HitTestResult HitTestCore(PointHitTestParameters _HitTestParameters)
      {
         // accept clicks even when clicking on the background
         return new PointHitTestResult(this, _HitTestParameters.HitPoint);
      }

      /// <summary>
      /// Only the width is requested; the height comes from the margin's arranged size.
      /// </summary>
      protected override Size MeasureOverride(Size _AvailableSize)
      {
         return new Size(MarginWidth, 0);
      }

      #endregion Protected Methods

      #region Private Methods

      /// <summary>
      /// Each output block yields at most one anchor. A parallel movement is preferred, and
      /// otherwise the first ParallelMachineActions group that qualifies is used. Any exception
      /// ends the scan silently and keeps the anchors found so far, and m_LastResult is still set,
      /// so the same result is not scanned again.
      /// </summary>
      private void UpdateLinesAnchors(IsoAnalyzerResult _Result)
      {
         m_Anchors.Clear();

         // This returns before m_LastResult is assigned, so while Result stays null each render
         // repeats this clear.
         if (_Result == null)
         {
            return;
         }

         try
         {
            foreach (var item in _Result.OutputBlocks)
            {
               Boolean exit = false;

               foreach (var movement in item.OfType<Movement>())
               {
                  if (movement.IsThisMovementParallel)
                  {
                     var lineNumber = _Result.GetActionNumberLine(movement.MachineAction);

                     m_Anchors.Add(Document.CreateAnchor(lineNumber));

                     exit = true;
                     break;
                  }
               }

               if (exit == false)
               {
                  foreach (var secondaryActions in item.OfType<ParallelMachineActions>())
                  {
                     // A group qualifies if any of its actions is not a Movement, or is a Movement
                     // flagged as parallel.
                     if (secondaryActions.Any(m => !(m is Movement) || (m is Movement m1 && m1.IsThisMovementParallel)))
                     {
                        var lineNumber = _Result.GetActionNumberLine(secondaryActions.MachineAction);

                        m_Anchors.Add(Document.CreateAnchor(lineNumber));
                        break;
                     }
                  }
               }
            }
         }
         catch (Exception)
         { }

         m_LastResult = _Result;
      }

      protected override void OnRender(DrawingContext _DrawingContext)
      {
         if (MarginWidth > 0)
         {
            base.OnRender(_DrawingContext);

            _DrawingContext.DrawRectangle(Brush, null, new Rect(0, 0, MarginWidth, RenderSize.Height));

            // This is a reference comparison, so anchors are rebuilt only when Result is replaced
            // by another object.
            if (m_LastResult != m_ProgramEditor.Result)
            {
               UpdateLinesAnchors(m_ProgramEditor.Result);
            }

            foreach (var anchor in m_Anchors)
            {
               if (!anchor.IsDeleted)
               {
                  // Anchors on any line up to the document's last line are marked.
                  if (anchor.Line <= Document.LineCount)
                  {
                     var line = Document.GetLineByNumber(anchor.Line);
                     var visualLine = TextView.GetVisualLine(line.LineNumber);

                     if (visualLine != null)
                     {
                        // Y is the middle of the line's first visual row in document coordinates,
                        // and subtracting VerticalOffset converts it to margin coordinates. For
                        // example, y 100 and offset 40 give a 16-high rect at 60, which Inflate
                        // grows to span 55 to 81.
                        var y = visualLine.GetVisualPosition(0, VisualYPosition.LineMiddle).Y;
                        Rect rect = new Rect(0, y - TextView.VerticalOffset, MarginWidth, 16);
                        rect.Inflate(0, 5);

                        _DrawingContext.DrawRectangle(new SolidColorBrush(EnergyOptimizationColor), null, rect);
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// The VisualLinesChanged subscription follows the current TextView, so scrolling or
      /// re-layout moves the bands with the text.
      /// </summary>
      protected override void OnTextViewChanged(TextView _OldTextView, TextView _NewTextView)
      {
         if (_OldTextView != null)
         {
            _OldTextView.VisualLinesChanged -= TextView_VisualLinesChanged;
         }

         base.OnTextViewChanged(_OldTextView, _NewTextView);

         if (_NewTextView != null)
         {
            _NewTextView.VisualLinesChanged += TextView_VisualLinesChanged;
         }

         InvalidateVisual();
      }

      private void TextView_VisualLinesChanged(Object _Sender, EventArgs _E)
      {
         InvalidateVisual();
      }

      #endregion Private Methods

      #region IDisposable Members

      /// <summary>
      /// Every subscription is detached here, so the margin holds no handlers on the editor or
      /// settings afterwards even if Unloaded never ran.
      /// </summary>
      public void Dispose()
      {
         if (TextView != null)
         {
            TextView.VisualLinesChanged -= TextView_VisualLinesChanged;
         }

         Loaded -= EnergyOptimizationMargin_Loaded;
         Unloaded -= EnergyOptimizationMargin_Unloaded;
         m_ProgramEditor.PropertyChanged -= m_ProgramEditor_PropertyChanged;
         m_TextEditorSettings.PropertyChanged -= TextEditorSettings_PropertyChanged;
      }

      #endregion IDisposable Members

      #region Members

      private ProgramEditor m_ProgramEditor;
      private TextEditorSettings m_TextEditorSettings;
      private IsoAnalyzerResult m_LastResult;
      
      /// <summary>
      /// Cleared and refilled as a whole by UpdateLinesAnchors and read only by OnRender.
      /// </summary>
      private List<TextAnchor> m_Anchors = new List<TextAnchor>();

      #endregion Members
   }
}
