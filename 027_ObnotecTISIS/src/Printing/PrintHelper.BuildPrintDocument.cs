/*
 * Builds a WPF flow-document section that prints several program editors side by side, one row per
 * line number. A title block comes first. It is followed by a header grid with one group of
 * columns per editor. The method then walks a display interval, which starts as 1 up to the
 * longest document's line count. For each line number it builds a bordered grid row in which every
 * editor that has that line adds a separator, optional machining-time and part-parameter cells,
 * and the line's text. PrintConfiguration flags decide which optional columns appear. The
 * per-editor time-column printers and grouped action lines decide how those cells are colored and
 * labeled.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;
using ISOTextEditor;
using ISOTextEditor.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        //====================================================================================
        private static Block BuildPrintDocument(IEnumerable<ProgramEditor> visibleEditors, PrintConfiguration printConfiguration, Dictionary<ProgramEditor, List<TimeColumnPrinter>> programEditorTimeColumnPrinter)
        {
            //=================
            var editors = visibleEditors.ToList();
            // An empty editor list is rejected here, so the later calls to First and
            // FirstOrDefault on the editors always find an element.
            if (editors.Count == 0)
                throw new Exception("No visible ProgramEditor");
            //=================
            var section = new Section();
            //=================
            section.BreakPageBefore = true;
            //=================
            if (printConfiguration.FillLineOnMultilingualPage)
            {
                // With FillLineOnMultilingualPage set, the title is the shared multilingual header
                // resource. Otherwise it is a labeled panel showing the first editor's program
                // name.
                section.Blocks.Add(new BlockUIContainer(CreateSectionHeader(PrintingResources.MultilingualHeader)));
            }
            else
            {
                // This reads the first item of visibleEditors itself rather than the materialized
                // list, so the sequence is enumerated a second time here.
                section.Blocks.Add(new BlockUIContainer(CreateLabeledPanel(visibleEditors.First().ProgramViewModel.Program.Name)));
            }
            //=================
            var column = 0;
            //=================
            var headerBorder = new Border
            {
                BorderBrush = new SolidColorBrush(Colors.Black),
                BorderThickness = new Thickness(1)
            };
            // An opaque white background keeps the header readable regardless of what lies behind
            // it on the printed page.
            var mainGrid = new Grid
            {
                Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255))
            };
            // Reserves a leading auto-width column that mirrors the line-number column of the
            // rows. Nothing is placed in it in the header, and the running column index starts at
            // 1 instead of 0.
            if (printConfiguration.LineNumbersDisplayed)
            {
                mainGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) });
                column += 1;
            }
            // The outer border draws a one-unit black frame around the whole header grid.
            headerBorder.Child = mainGrid;
            //=================
            var maximumLineCount = 0;
            //=================
            foreach (var programEditor in editors)
            {
                //=================
                mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto }); //programEditor
                //=================
                var groupBox = new Border
                {
                    BorderBrush = new SolidColorBrush(Colors.Black),
                    BorderThickness = new Thickness(1, 0, 0, 0)
                };
                // A border with only a left edge marks where this editor's group of columns
                // begins. It is placed at the current index, which is then advanced.
                Grid.SetColumn(groupBox, column);
                Grid.SetRow(groupBox, 0);
                mainGrid.Children.Add(groupBox);
                column += 1;
                //=================
                if (printConfiguration.PrintEstimatedMachiningTime)
                {
                    // Placeholder column matching the estimated-time cell that each row adds for
                    // this editor. The header leaves it empty and only advances the index.
                    mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    column += 1;
                }
                if (printConfiguration.PartParameterDisplayed)
                {
                    // Part parameters take two columns, as in the rows, so two empty columns are
                    // reserved and the index advances twice.
                    mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    column += 1;
                    mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    column += 1;
                }
                //=================
                mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });//editor header
                //=================
                var headerText = string.Format("{0}:{1}({2})",
                                               PrintingResources.Page,
                                               programEditor.ProgramViewModel.Channel,
                                               programEditor.Part.Programs.First().Name,
                                               programEditor.Part.Programs.First().Description);
                // The header text is the Page resource, a colon, the editor's channel, and the
                // name of the part's first program in parentheses. It sits in the last column of
                // the editor's group.
                var processEditorHeader = new TextBlock
                {
                    Text = headerText,
                    Margin = new Thickness(10, 0, 10, 0),
                    Foreground = Brushes.Black,
                };
                // Placing the text at the current index and then advancing keeps the next editor's
                // separator directly to its right.
                Grid.SetColumn(processEditorHeader, column);
                Grid.SetRow(processEditorHeader, 0);
                mainGrid.Children.Add(processEditorHeader);
                column += 1;
                //=================
                if (maximumLineCount < programEditor.TextArea.Document.LineCount)
                {
                    // Tracking the longest document makes the row loop cover every line of every
                    // editor. For example, with editors of 40 and 55 lines the interval becomes 1
                    // to 55.
                    maximumLineCount = programEditor.TextArea.Document.LineCount;
                }
            }
            //=================
            section.Blocks.Add(new BlockUIContainer(headerBorder));
            //=================
            var displayLineInterval = new StartEndDisplayLinePrinter(1, maximumLineCount);
            //=================
            if (printConfiguration.IsMultilingual)
            {
                if (printConfiguration.FillLineOnMultilingualPage)
                {
                    // The first editor and the interval object are handed on only for multilingual
                    // printing with line filling. This happens before the loop, which reads
                    // StartDisplayLine and EndDisplayLine from the same object.
                    AddStartEndDisplayLines(editors.FirstOrDefault(), displayLineInterval);
                }
            }
            //=================
            var fillPageWithEditorTimeColumnPrinter = new Dictionary<ProgramEditor, List<int>>();
            // The dictionary starts empty, so when part parameters are off the lookups in the row
            // loop find nothing and no cell is highlighted.
            if (printConfiguration.PartParameterDisplayed)
            {
                // Maps each editor to the document line numbers whose part-parameter cell is
                // highlighted in the rows below.
                fillPageWithEditorTimeColumnPrinter = GroupActionLinesByEditor(editors);
            }
            //=================
            for (int page = displayLineInterval.StartDisplayLine;
                     page <= displayLineInterval.EndDisplayLine;
                   )
            {
                //=================
                column = 0;
                // Each line number gets its own border and grid, so the rows are independent grids
                // stacked vertically rather than rows of one grid.
                var pageBorder = new Border();
                var pageGrid = new Grid();
                pageBorder.Child = pageGrid;
                pageBorder.BorderBrush = new SolidColorBrush(Colors.Black);
                // Every row except the last omits its bottom edge, so stacked rows share a single
                // dividing line. For an interval ending at 5, rows 1 to 4 get (1,1,1,0) and row 5
                // gets a full frame.
                pageBorder.BorderThickness = page < displayLineInterval.EndDisplayLine ?
                                                                    new Thickness(1, 1, 1, 0) :
                                                                    new Thickness(1);
                // Every hundredth line number (100, 200, and so on) gets a tinted row background.
                if (page % 100 == 0)
                {
                    pageBorder.Background = new SolidColorBrush(Color.FromArgb(255, 253, 214, 174));
                }
                // Line numbers use the invariant culture, so the printed digits never carry
                // culture-specific formatting.
                if (printConfiguration.LineNumbersDisplayed)
                {
                    //LineNumberColumn
                    pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    //=================
                    var pageLineNumberView = new TextBlock
                    {
                        TextAlignment = TextAlignment.Right,
                        Text = page.ToString(CultureInfo.InvariantCulture),
                        Margin = new Thickness(2),
                    };
                    // The number sits in column 0, and the index moves on to the first editor's
                    // group.
                    Grid.SetColumn(pageLineNumberView, column);
                    Grid.SetRow(pageLineNumberView, 0);
                    pageGrid.Children.Add(pageLineNumberView);
                    column += 1;
                }
                //=================
                foreach (var editor in editors)
                {
                    // Only editors whose document reaches this line number add cells. A shorter
                    // document adds nothing to later rows, so the following editors' cells start
                    // at lower column indexes in those rows.
                    if (editor.TextArea.Document.LineCount >= page)
                    {
                        // GetLineByNumber is 1-based, so the loop counter serves directly as the
                        // document line number and documentLineNumber equals page.
                        var documentLine = editor.TextArea.Document.GetLineByNumber(page);
                        var line = editor.TextArea.Document.GetText(documentLine);
                        var documentLineNumber = documentLine.LineNumber;
                        //=================
                        pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                        //=================
                        var innerPageBorder = new Border
                        {
                            BorderBrush = new SolidColorBrush(Colors.Black),
                            BorderThickness = new Thickness(1, 0, 0, 0)
                        };
                        // A left-edge-only border separates this editor's cells from the previous
                        // content, as in the header.
                        Grid.SetColumn(innerPageBorder, column);
                        Grid.SetRow(innerPageBorder, 0);
                        pageGrid.Children.Add(innerPageBorder);
                        column += 1;
                        //=================
                        if (printConfiguration.PrintEstimatedMachiningTime)
                        {
                            // Each branch of this nested check adds exactly one column definition,
                            // with or without a cell. The unconditional index increment after it
                            // therefore always lands on the next column.
                            if (programEditorTimeColumnPrinter.Count > 0)
                            {
                                if (programEditorTimeColumnPrinter.ContainsKey(editor))
                                {
                                    if (programEditorTimeColumnPrinter[editor].Count > 0)
                                    {
                                        // Only a printer whose DisplayLine equals the current line
                                        // number produces a cell. If several match, the first one
                                        // is used.
                                        var columnTimePrinter = programEditorTimeColumnPrinter[editor].FirstOrDefault(e => e.DisplayLine == page);
                                        //=================
                                        if (columnTimePrinter != null)
                                        {
                                            // The cell is filled green when the printer's Display
                                            // flag is true and red otherwise.
                                            var foregroundTimeSolidColorBrush = columnTimePrinter.Display ?
                                                    new SolidColorBrush(Color.FromArgb(255, 0, 255, 0)) :
                                                    new SolidColorBrush(Color.FromArgb(255, 255, 0, 0));
                                            //=================
                                            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                                            // Adjacent rows' time cells have no top edge, so
                                            // together they draw one continuous box spanning the
                                            // printer's DisplayLines range.
                                            var estimatedTimeMachinField = new Border
                                            {
                                                Background = foregroundTimeSolidColorBrush,
                                                BorderBrush = new SolidColorBrush(Colors.Black)
                                            };
                                            Grid.SetColumn(estimatedTimeMachinField, column);
                                            Grid.SetRow(estimatedTimeMachinField, 0);
                                            pageGrid.Children.Add(estimatedTimeMachinField);
                                            // A range of a single line gets sides, a bottom and
                                            // the time text in one cell.
                                            if (columnTimePrinter.DisplayLines.StartDisplayLine == columnTimePrinter.DisplayLines.EndDisplayLine)
                                            {
                                                // Sides plus bottom close the one-line box.
                                                estimatedTimeMachinField.BorderThickness = new Thickness(2, 0, 2, 2);
                                                var estimatedTimeMachining = new TextBlock
                                                {
                                                    TextAlignment = TextAlignment.Center,
                                                    VerticalAlignment = VerticalAlignment.Center,
                                                    Text = string.Format(PrintingResources.EstimatedMachiningTimeFormat, columnTimePrinter.EstimatedTime)
                                                };
                                                estimatedTimeMachinField.Child = estimatedTimeMachining;
                                            }
                                            else if (columnTimePrinter.DisplayLines.StartDisplayLine == page)
                                            {
                                                // The first line of a longer range gets only side
                                                // edges and no text, leaving the box open downward.
                                                estimatedTimeMachinField.BorderThickness = new Thickness(2, 0, 2, 0);
                                            }
                                            else if (columnTimePrinter.DisplayLines.StartDisplayLine < page && columnTimePrinter.DisplayLines.EndDisplayLine > page)
                                            {
                                                // Lines strictly inside the range continue the open
                                                // box with side edges only.
                                                estimatedTimeMachinField.BorderThickness = new Thickness(2, 0, 2, 0);
                                            }
                                            else
                                            {
                                                // Every remaining case, which includes the range's
                                                // end line, closes the box with a bottom edge and
                                                // prints the time there. For a range 10 to 12, rows
                                                // 10 and 11 draw only sides, and row 12 draws sides,
                                                // the bottom and the text.
                                                estimatedTimeMachinField.BorderThickness = new Thickness(2, 0, 2, 2);
                                                var estimatedTimeMachining = new TextBlock
                                                {
                                                    TextAlignment = TextAlignment.Center,
                                                    VerticalAlignment = VerticalAlignment.Center,
                                                    Text = string.Format(PrintingResources.EstimatedMachiningTimeFormat, columnTimePrinter.EstimatedTime)
                                                };
                                                estimatedTimeMachinField.Child = estimatedTimeMachining;
                                            }
                                        }
                                        else
                                        {
                                            // No printer matches this line, but a column is still
                                            // added so the column count stays the same as in other
                                            // rows.
                                            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                                        }
                                    }
                                    else
                                    {
                                        pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                                    }
                                }
                                else
                                {
                                    pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                                }
                            }
                            else
                            {
                                pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                            }
                            // Advancing past the time column happens regardless of which branch
                            // ran.
                            column += 1;
                        }
                        if (printConfiguration.PartParameterDisplayed)
                        {
                            //=================
                            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                            // The first part-parameter column stays empty. The colored cell goes
                            // in the second one.
                            column += 1;
                            pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                            //=================
                            var configurationBorder = new Border();
                            Grid.SetColumn(configurationBorder, column);
                            Grid.SetRow(configurationBorder, 0);
                            pageGrid.Children.Add(configurationBorder);
                            //=================
                            //preventive maintenance
                            if (fillPageWithEditorTimeColumnPrinter.Count > 0)
                            {
                                if (fillPageWithEditorTimeColumnPrinter.ContainsKey(editor))
                                {
                                    // The cell is tinted yellow only when this document line
                                    // appears in the editor's grouped action lines.
                                    if (fillPageWithEditorTimeColumnPrinter[editor].Contains(documentLineNumber))
                                    {
                                        configurationBorder.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 0));
                                    }
                                }
                            }
                            // Advances past the second part-parameter column to where the line
                            // text goes.
                            column += 1;
                        }
                        //=================
                        pageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                        // The line text occupies the last column of the editor's group in this
                        // row.
                        var innerPageSingleEditorLineView = new TextBlock();
                        // With syntax coloring, the line is rebuilt from AvalonEdit's highlighter
                        // sections as colored runs. Without it, the plain text is used.
                        if (printConfiguration.SyntaxColorInPrint)
                        {
                            //=================
                            var highlightedInlineBuilder = new HighlightedInlineBuilder(line);
                            //=================
                            var highlighter = editor.TextArea.TextView.GetService(typeof(IHighlighter)) as IHighlighter;
                            //=================
                            if (highlighter != null)
                            {
                                // HighlightLine returns sections with offsets into the whole
                                // document, while the builder works on this line's text alone.
                                var programHighlighter = highlighter.HighlightLine(documentLineNumber);
                                var documentLineOffset = documentLine.Offset;
                                foreach (var sectionList in programHighlighter.Sections)
                                {
                                    // Subtracting the line's start offset converts document
                                    // offsets to line-relative ones. For example, a line starting
                                    // at offset 120 with a section at 125 of length 3 colors
                                    // characters 5 to 7 of the line.
                                    highlightedInlineBuilder.SetHighlighting(sectionList.Offset - documentLineOffset, sectionList.Length, sectionList.Color);
                                }
                            }
                            //=================
                            var runs = highlightedInlineBuilder.CreateRuns();
                            //=================
                            innerPageSingleEditorLineView.Inlines.AddRange(runs);
                        }
                        else
                        {
                            // Without syntax coloring, the raw line text is shown unstyled.
                            innerPageSingleEditorLineView.Text = line;
                        }
                        innerPageSingleEditorLineView.Margin = new Thickness(2);
                        // Wrapping lets the text break over several visual lines inside its cell
                        // when it is constrained.
                        innerPageSingleEditorLineView.TextWrapping = TextWrapping.Wrap;
                        Grid.SetColumn(innerPageSingleEditorLineView, column);
                        Grid.SetRow(innerPageSingleEditorLineView, 0);
                        pageGrid.Children.Add(innerPageSingleEditorLineView);
                        //=================
                        if (editor.MarkedLines.Contains(page - 1))
                        {
                            innerPageSingleEditorLineView.Background = new SolidColorBrush(printConfiguration.ColorScheme.MarkedLineColor);
                        }
                        //=================
                        if (editor.SwitchZones.Any(e => e.ByDisplayLine <= page && (e.EndLineNumber < 0 || page < e.EndLineNumber)))
                        {
                            innerPageSingleEditorLineView.Background = new SolidColorBrush(printConfiguration.ColorScheme.SwitchZoneColor);
                        }
                        // Moves past the text column so the next editor's separator lands in the
                        // following column.
                        column += 1;
                    }
                }
                // Each row is wrapped in its own block, so pagination can break between rows but
                // never inside one.
                section.Blocks.Add(new BlockUIContainer(pageBorder));
                //=================
                page += 1;
            }
            // =================
            return section;
        }
        //====================================================================================
    }
}
