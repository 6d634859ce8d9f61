/*
 * Paints background bands behind document lines listed by the owning ProgramEditor, in two
 * colours: one for AddedEmptyLines and one for AddedEmptyLinesWithCodeBetween. Draw runs only
 * while the editor's OnBackgroundRendered is set. It refreshes the cached frozen brushes from the
 * settings, then calls DrawLines once per list. DrawLines groups the visible listed lines into
 * runs of consecutive numbers and fills one full-width rectangle per run, so a run of blank lines
 * shows as one unbroken band.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

using ISOTextEditor.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace ISOTextEditor.Renderers
{
    /// <summary>
    /// Рендерер фона пустых строк, добавленных пользователем
    /// </summary>
    public partial class HighlightAddedEmptyLineBackgroundRenderer : BackgroundRendererBase
    {
        #region Private members

        /// <summary>
        /// Supplies the two line lists that are read on every Draw, and the OnBackgroundRendered
        /// gate.
        /// </summary>
        private ProgramEditor m_ProgramEditor;

        #region Цвет для пустах строк добавленных пользователем

        /// <summary>
        /// Cached colours and brushes; a brush is rebuilt only when its colour changes, so
        /// unchanged settings reuse the same frozen brush across redraws.
        /// </summary>
        private Color m_AddedEmptyLineColor;
        private Color m_AddedEmptyLineWithCodeBetweenColor;
        private Brush m_AddedEmptyLineBrush;
        private Brush m_AddedEmptyLineWithCodeBetweenBrush;

        #endregion Цвет для пустах строк добавленных пользователем

        #endregion Private members

        #region Constructor

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="_ProgramEditor"></param>
        /// <param name="_Settings"></param>
        public HighlightAddedEmptyLineBackgroundRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings)
        : base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;
            // Makes Draw take the added-empty-line colour from
            // TextEditorSettings.GetAddedEmptyLineColor instead of comparing it with m_Settings.
            UpdateRenderer = true;
        }

        #endregion Constructor

        public bool IsMachining { get; set; }

        /// <summary>
        /// Background layer: the bands are painted beneath the text, so the text stays readable.
        /// </summary>
        public override KnownLayer Layer => KnownLayer.Background;

        #region Functions

        /// <summary>
        /// _EmptyLines holds zero-based line numbers (document line number minus one); only lines
        /// that currently have a built visual line are drawn.
        /// </summary>
        private void DrawLines(TextView _TextView,
                                     DrawingContext _DrawingContext,
                                     List<int> _EmptyLines,
                                     Brush _Brush)
        {
            // Builds the visual lines for the current viewport, so that VisualLines matches what
            // is on screen.
            _TextView.EnsureVisualLines();

            List<List<int>> blocks = new List<List<int>>();
            List<int> currentBlock = null;
            // This value is not adjacent to any line; the null check on currentBlock also forces
            // the first match to open a new block.
            int lastLine = -5;

            foreach (var visualLine in _TextView.VisualLines)
            {
                int currentLine = visualLine.FirstDocumentLine.LineNumber - 1;

                if (_EmptyLines.Contains(currentLine))
                {
                    if (currentBlock != null && lastLine == currentLine - 1)
                    {
                        currentBlock.Add(currentLine);
                    }
                    else
                    {
                        currentBlock = new List<int>();
                        currentBlock.Add(currentLine);
                        blocks.Add(currentBlock);
                    }

                    lastLine = currentLine;
                }
            }

            foreach (List<int> block in blocks)
            {
                var startDocumentLine = _TextView.Document.GetLineByNumber(block.First() + 1);
                var endDocumentLine = _TextView.Document.GetLineByNumber(block.Last() + 1);

                var startLTR = _TextView.GetTextViewVisualPosLeftTopRight(startDocumentLine, false);
                int nextLine = 0;
                int increment = 1;
                int first = block.First();

                // When the first line yields no on-screen position, later line numbers are tried
                // one by one until one does. If the document's line count is reached first,
                // startLTR stays empty.
                while (startLTR.Count() == 0)
                {
                    nextLine = first + increment;

                    if (nextLine >= _TextView.Document.LineCount)
                        break;

                    startDocumentLine = _TextView.Document.GetLineByNumber(nextLine);
                    startLTR = _TextView.GetTextViewVisualPosLeftTopRight(startDocumentLine, false);
                    increment++;
                }

                var endLTR = _TextView.GetTextViewVisualPosLeftTopRight(endDocumentLine, false);

                increment = 1;

                var last = block.Last();
                // Same search run backwards for the end line, stopping before line number 1.
                while (endLTR.Count() == 0)
                {
                    nextLine = last - increment;

                    if (nextLine < 1)
                        break;

                    endDocumentLine = _TextView.Document.GetLineByNumber(nextLine);
                    endLTR = _TextView.GetTextViewVisualPosLeftTopRight(endDocumentLine, false);
                    increment++;
                }

                // If either search found nothing, the block is skipped instead of being drawn with
                // a partial rectangle.
                if (startLTR.Count() != 0 && endLTR.Count() != 0)
                {
                    var startLine = startLTR.First();
                    var top = startLine.Top;

                    var endLTRLast = endLTR.Last();
                    // The height runs from the top of the first start position to the bottom of
                    // the last end position, so one rectangle covers the whole run.
                    var height = endLTRLast.Bottom - top;

                    // The rectangle starts at x = 0 and takes the view's full width, so the band
                    // covers the whole row and not just the text.
                    var rect = new Rect(0,
                                        top,
                                        _TextView.ActualWidth,
                                        height);

                    _DrawingContext.DrawRectangle(_Brush,
                                                  null,
                                                  rect);
                }
            }
        }

        /// <summary>
        /// Отрисовка фона
        /// </summary>
        /// <param name="textView"></param>
        /// <param name="drawingContext"></param>
        public override void Draw(TextView textView,
                                  DrawingContext drawingContext)
        {
            // Nothing is painted until the editor has a handler on OnBackgroundRendered.
            if (m_ProgramEditor.OnBackgroundRendered != null)
            {
                if (UpdateRenderer)
                {
                    m_AddedEmptyLineColor = TextEditorSettings.GetAddedEmptyLineColor();
                    m_AddedEmptyLineBrush = m_AddedEmptyLineColor.ToBrush();
                    // Freezing makes the brush immutable, so WPF does not have to track changes to
                    // it while it is reused in the drawing.
                    m_AddedEmptyLineBrush.Freeze();
                }

                // Otherwise the colour is compared with m_Settings on every draw, and the brush is
                // rebuilt only when the colour differs.
                if (!UpdateRenderer)
                {
                    if (!m_AddedEmptyLineColor.Equals(m_Settings.CreateAddedEmptyLineColor()))
                    {
                        m_AddedEmptyLineColor = m_Settings.CreateAddedEmptyLineColor();
                        m_AddedEmptyLineBrush = m_AddedEmptyLineColor.ToBrush();
                        m_AddedEmptyLineBrush.Freeze();
                    }
                }

                // The with-code-between colour is always compared with m_Settings, whatever the
                // value of UpdateRenderer.
                if (!m_AddedEmptyLineWithCodeBetweenColor.Equals(m_Settings.CreateEmptyLineWithCodeBetweenColor()))
                {
                    m_AddedEmptyLineWithCodeBetweenColor = m_Settings.CreateEmptyLineWithCodeBetweenColor();
                    m_AddedEmptyLineWithCodeBetweenBrush = m_AddedEmptyLineWithCodeBetweenColor.ToBrush();
                    m_AddedEmptyLineWithCodeBetweenBrush.Freeze();
                }

                // Plain added blank lines are drawn first, then the with-code-between lines; a
                // line in both lists gets the second band painted over the first.
                DrawLines(textView,
                          drawingContext,
                          m_ProgramEditor.AddedEmptyLines,
                          m_AddedEmptyLineBrush);

                DrawLines(textView,
                          drawingContext,
                          m_ProgramEditor.AddedEmptyLinesWithCodeBetween,
                          m_AddedEmptyLineWithCodeBetweenBrush);
            }
        }

        #endregion Functions
    }
}
