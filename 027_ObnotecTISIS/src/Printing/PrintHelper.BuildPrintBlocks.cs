/*
 * Builds the printable tool catalog as a list of WPF flow-document blocks: a translated section
 * header followed by a section that, when the index table option is on, holds one wide table. That
 * table has one equal-width column per catalog entry, a heading row naming each entry by its
 * Index, and a content row in which each cell nests a one-column table with a row per tool. Used
 * tools fill their row with a bordered grid showing the article number, the tool ID and a grid of
 * geometry values. Only the block list is returned; placing it in a document and printing are left
 * to the caller.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        /// <summary>
        /// The returned list always has two blocks, the header container and the section, because
        /// the section is added before it is filled; when IndexTable is false the section stays
        /// empty. currentProgram is only read for HasYAxis, which decides whether each geometry's Y
        /// value is shown.
        /// </summary>
        private static List<Block> BuildPrintBlocks(ProgramDocumentBase currentProgram, IEnumerable<ToolCatalog> catalogList, PrintConfiguration printItemList)
        {
            // One opaque black brush and one 1-unit thickness are created once and shared by the
            // outer border of every used tool, instead of being built for each tool.
            var borderBrush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            var borderThickness = new Thickness(1);

            var blocks = new List<Block>();
            // The header is added first so it prints above the section that follows it.
            blocks.Add(new BlockUIContainer(CreateSectionHeader(LocalizationMainForm.GetTranslation("PrintToolCatalog", true))));
            var section = new Section();
            blocks.Add(section);

            if (printItemList.IndexTable)
            {
                // The index table has one row group with two rows: row171 takes the heading cells
                // and row172 the tool-list cells. Columns are added inside the loop, so an empty
                // catalogList yields a table with no columns and two empty rows.
                var figuresTableIndex = new Table();
                section.Blocks.Add(figuresTableIndex);
                var group5 = new TableRowGroup();
                figuresTableIndex.RowGroups.Add(group5);
                var row171 = new TableRow();
                group5.Rows.Add(row171);
                var row172 = new TableRow();
                group5.Rows.Add(row172);

                // Each catalog entry adds exactly one column, one heading cell and one content
                // cell, which keeps both rows aligned with the columns. For example, three entries
                // give three star columns, each one third of the table width.
                foreach (var parameterConfig in catalogList)
                {
                    var figuresColumnHeader = new TableColumn();
                    figuresColumnHeader.Width = new GridLength(1, GridUnitType.Star);
                    figuresTableIndex.Columns.Add(figuresColumnHeader);

                    var textBlock = new TextBlock();
                    textBlock.FontSize = 14;
                    textBlock.FontWeight = FontWeights.Bold;
                    textBlock.Foreground = new SolidColorBrush(Colors.White);
                    textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                    // Headings use white bold text on a fixed opaque colour so each group label
                    // stands out from the black-on-white tool content below it.
                    textBlock.Background = new SolidColorBrush(Color.FromArgb(255, 43, 145, 175));
                    textBlock.FontFamily = new FontFamily("Segoe UI");
                    textBlock.Padding = new Thickness(2, 2, 2, 2);
                    // The heading joins the translated group label and the entry's Index with a
                    // space; if the translation returned "Group" and Index were 4, the text would
                    // read "Group 4".
                    textBlock.Text = string.Format("{0} {1}", LocalizationMainForm.GetTranslation("PrintToolGroup", false), parameterConfig.Index);

                    var cellCol4 = new TableCell(new BlockUIContainer(textBlock));
                    row171.Cells.Add(cellCol4);

                    // The nested table has zero margin and one star column, so its rows fill the
                    // full width of the outer content cell.
                    var figuresTableIndexTemp = new Table { Margin = new Thickness(0) };
                    var group6 = new TableRowGroup();
                    figuresTableIndexTemp.RowGroups.Add(group6);
                    var col5 = new TableColumn { Width = new GridLength(1, GridUnitType.Star) };
                    figuresTableIndexTemp.Columns.Add(col5);

                    // The nested table is a Block, so it can go straight into the TableCell
                    // without a BlockUIContainer.
                    var cellCol5 = new TableCell(figuresTableIndexTemp);
                    row172.Cells.Add(cellCol5);
                    var articleList = parameterConfig.Articles;
                    // Articles and then their tools are flattened in enumeration order, giving one
                    // row in group6 per tool across all articles of this entry.
                    foreach (var articleConfig in articleList)
                    {
                        var toolList = articleConfig.Tools;
                        foreach (var tool in toolList)
                        {
                            // The row is added for every tool before the IsUsed check, so a tool
                            // that is not used still takes a row, but that row gets no cells.
                            var row181 = new TableRow();
                            group6.Rows.Add(row181);

                            // Only used tools get a visible entry; everything below builds it and
                            // places it in the single cell of row181.
                            if (tool.IsUsed)
                            {
                                var border2 = new Border();
                                border2.BorderBrush = borderBrush;
                                border2.BorderThickness = borderThickness;
                                // The right margin of 20 is wider than the other sides, leaving
                                // extra space between the tool box and the cell's right edge.
                                border2.Margin = new Thickness(5, 5, 20, 5);

                                // The tool grid has three columns: two Auto columns for the
                                // article number and the tool ID, then a star column that gives
                                // the geometry box all remaining width.
                                var gridFigurePart = new Grid();
                                var columnDefinitionf2 = gridFigurePart.ColumnDefinitions;

                                var columnDefiniition1f2 = new ColumnDefinition();
                                columnDefiniition1f2.Width = GridLength.Auto;

                                columnDefinitionf2.Add(columnDefiniition1f2);
                                var columnDefiniition2f2 = new ColumnDefinition();
                                columnDefiniition2f2.Width = GridLength.Auto;

                                columnDefinitionf2.Add(columnDefiniition2f2);

                                var columnDefiniition3f2 = new ColumnDefinition();
                                columnDefiniition3f2.Width = new GridLength(1, GridUnitType.Star);

                                columnDefinitionf2.Add(columnDefiniition3f2);

                                TextBlock childCtrl_2f2;
                                // The article number is shown only when it is non-zero. When it is
                                // zero, column 0 has no child and, being Auto, shrinks to zero
                                // width, so the tool ID moves to the left edge.
                                if (articleConfig.Number != 0)
                                {
                                    childCtrl_2f2 = new TextBlock();
                                    childCtrl_2f2.FontSize = 12;
                                    childCtrl_2f2.Margin = new Thickness(2, 2, 2, 2);
                                    childCtrl_2f2.FontWeight = FontWeights.Bold;
                                    childCtrl_2f2.FontFamily = new FontFamily("Segoe UI");
                                    childCtrl_2f2.Foreground = new SolidColorBrush(Colors.Black);
                                    childCtrl_2f2.Text = string.Format("{0}", articleConfig.Number);
                                    childCtrl_2f2.HorizontalAlignment = HorizontalAlignment.Center;
                                    childCtrl_2f2.VerticalAlignment = VerticalAlignment.Center;
                                    childCtrl_2f2.TextAlignment = TextAlignment.Center;
                                    childCtrl_2f2.SetValue(Grid.RowProperty, 0);
                                    childCtrl_2f2.SetValue(Grid.ColumnProperty, 0);
                                    gridFigurePart.Children.Add(childCtrl_2f2);
                                }
                                // Reusing the variable does not remove the earlier TextBlock,
                                // because that one is already in gridFigurePart.Children; this new
                                // one holds the tool ID in column 1.
                                childCtrl_2f2 = new TextBlock();
                                childCtrl_2f2.FontSize = 12;
                                childCtrl_2f2.Margin = new Thickness(2, 2, 2, 2);
                                childCtrl_2f2.FontWeight = FontWeights.Bold;
                                childCtrl_2f2.FontFamily = new FontFamily("Segoe UI");
                                childCtrl_2f2.Foreground = new SolidColorBrush(Colors.Black);
                                childCtrl_2f2.Text = string.Format("{0}", tool.ID);
                                childCtrl_2f2.HorizontalAlignment = HorizontalAlignment.Center;
                                childCtrl_2f2.VerticalAlignment = VerticalAlignment.Center;
                                childCtrl_2f2.TextAlignment = TextAlignment.Center;
                                childCtrl_2f2.SetValue(Grid.RowProperty, 0);
                                childCtrl_2f2.SetValue(Grid.ColumnProperty, 1);
                                gridFigurePart.Children.Add(childCtrl_2f2);

                                // The white box holding the geometry values sits in the star
                                // column and stretches across it horizontally, while staying
                                // centred vertically next to the number and ID.
                                var figureBorder = new Border();
                                figureBorder.Margin = new Thickness(2, 2, 2, 2);
                                figureBorder.BorderThickness = new Thickness(1);
                                figureBorder.SetValue(Grid.RowProperty, 0);
                                figureBorder.SetValue(Grid.ColumnProperty, 2);
                                figureBorder.Background = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                                figureBorder.HorizontalAlignment = HorizontalAlignment.Stretch;
                                figureBorder.VerticalAlignment = VerticalAlignment.Center;

                                // The geometry grid always has seven Auto columns, whether or not
                                // Y is shown; columns with no children collapse to zero width.
                                var geometryGrid = new Grid();
                                for (var columnIndex = 0; columnIndex < 7; columnIndex++)
                                {
                                    var geometryColumn = new ColumnDefinition();
                                    geometryColumn.Width = GridLength.Auto;
                                    geometryGrid.ColumnDefinitions.Add(geometryColumn);
                                }
                                geometryGrid.Margin = new Thickness(3);
                                var geoList = tool.Geometries;

                                // Each geometry adds two grid rows. The first, in bold, holds
                                // Number, X, Z and Radius in columns 0 to 3, plus Y in column 4
                                // when present. The second, in normal weight, holds Length, Angle
                                // and Comment. Each cell's row is RowDefinitions.Count - 1 read
                                // just after its row is added; for the third geometry that gives
                                // rows 4 and 5.
                                foreach (var geom in geoList)
                                {
                                    geometryGrid.RowDefinitions.Add(new RowDefinition());
                                    var childCtrl_16f2 = new TextBlock();
                                    childCtrl_16f2.FontSize = 12;
                                    childCtrl_16f2.FontWeight = FontWeights.Bold;
                                    childCtrl_16f2.Foreground = new SolidColorBrush(Colors.Black);
                                    // string.Format with "{0}" turns the value into text, and a
                                    // null value becomes an empty string rather than an error.
                                    childCtrl_16f2.Text = string.Format("{0}", geom.Number);
                                    childCtrl_16f2.FontFamily = new FontFamily("Segoe UI");
                                    childCtrl_16f2.SetValue(Grid.RowProperty, geometryGrid.RowDefinitions.Count - 1);
                                    childCtrl_16f2.SetValue(Grid.ColumnProperty, 0);
                                    geometryGrid.Children.Add(childCtrl_16f2);

                                    var childCtrl_17f2 = new TextBlock();
                                    childCtrl_17f2.FontSize = 12;
                                    childCtrl_17f2.FontWeight = FontWeights.Bold;
                                    childCtrl_17f2.Foreground = new SolidColorBrush(Colors.Black);
                                    childCtrl_17f2.Text = string.Format("{0}", geom.X);
                                    childCtrl_17f2.Margin = new Thickness(2, 2, 2, 2);
                                    childCtrl_17f2.FontFamily = new FontFamily("Segoe UI");
                                    childCtrl_17f2.SetValue(Grid.RowProperty, geometryGrid.RowDefinitions.Count - 1);
                                    childCtrl_17f2.SetValue(Grid.ColumnProperty, 1);
                                    geometryGrid.Children.Add(childCtrl_17f2);

                                    var childCtrl_16f2b = new TextBlock();
                                    childCtrl_16f2b.FontSize = 12;
                                    childCtrl_16f2b.FontWeight = FontWeights.Bold;
                                    childCtrl_16f2b.Foreground = new SolidColorBrush(Colors.Black);
                                    childCtrl_16f2b.Text = string.Format("{0}", geom.Z);
                                    childCtrl_16f2b.Margin = new Thickness(2, 2, 2, 2);
                                    childCtrl_16f2b.FontFamily = new FontFamily("Segoe UI");
                                    childCtrl_16f2b.SetValue(Grid.RowProperty, geometryGrid.RowDefinitions.Count - 1);
                                    childCtrl_16f2b.SetValue(Grid.ColumnProperty, 2);
                                    geometryGrid.Children.Add(childCtrl_16f2b);

                                    var childCtrl_17f2b = new TextBlock();
                                    childCtrl_17f2b.FontSize = 12;
                                    childCtrl_17f2b.FontWeight = FontWeights.Bold;
                                    childCtrl_17f2b.Foreground = new SolidColorBrush(Colors.Black);
                                    childCtrl_17f2b.FontFamily = new FontFamily("Segoe UI");
                                    childCtrl_17f2b.Text = string.Format("{0}", geom.Radius);
                                    childCtrl_17f2b.Margin = new Thickness(2, 2, 2, 2);
                                    childCtrl_17f2b.SetValue(Grid.RowProperty, geometryGrid.RowDefinitions.Count - 1);
                                    childCtrl_17f2b.SetValue(Grid.ColumnProperty, 3);
                                    geometryGrid.Children.Add(childCtrl_17f2b);

                                    // Y gets column 4 only when the program has a Y axis;
                                    // otherwise that column stays empty and collapses, so the
                                    // Comment span below still works.
                                    if (currentProgram.HasYAxis)
                                    {
                                        var childCtrl_17f2c = new TextBlock();
                                        childCtrl_17f2c.FontSize = 12;
                                        childCtrl_17f2c.FontWeight = FontWeights.Bold;
                                        childCtrl_17f2c.Foreground = new SolidColorBrush(Colors.Black);
                                        childCtrl_17f2c.FontFamily = new FontFamily("Segoe UI");
                                        childCtrl_17f2c.Text = string.Format("{0}", geom.Y);
                                        childCtrl_17f2c.Margin = new Thickness(2, 2, 2, 2);
                                        childCtrl_17f2c.SetValue(Grid.RowProperty, geometryGrid.RowDefinitions.Count - 1);
                                        childCtrl_17f2c.SetValue(Grid.ColumnProperty, 4);
                                        geometryGrid.Children.Add(childCtrl_17f2c);
                                    }

                                    // The second row of each geometry starts here; adding it
                                    // before the next three cells makes Count - 1 point at it
                                    // instead of at the bold row above.
                                    geometryGrid.RowDefinitions.Add(new RowDefinition());
                                    var childCtrl_17f2d = new TextBlock();
                                    childCtrl_17f2d.FontSize = 12;
                                    childCtrl_17f2d.FontWeight = FontWeights.Normal;
                                    childCtrl_17f2d.Foreground = new SolidColorBrush(Colors.Black);
                                    childCtrl_17f2d.FontFamily = new FontFamily("Segoe UI");
                                    childCtrl_17f2d.Text = string.Format("{0}", geom.Length);
                                    childCtrl_17f2d.Margin = new Thickness(2, 2, 2, 2);
                                    childCtrl_17f2d.SetValue(Grid.RowProperty, geometryGrid.RowDefinitions.Count - 1);
                                    childCtrl_17f2d.SetValue(Grid.ColumnProperty, 0);
                                    geometryGrid.Children.Add(childCtrl_17f2d);

                                    var childCtrl_17f2e = new TextBlock();
                                    childCtrl_17f2e.FontSize = 12;
                                    childCtrl_17f2e.FontWeight = FontWeights.Normal;
                                    childCtrl_17f2e.Foreground = new SolidColorBrush(Colors.Black);
                                    childCtrl_17f2e.FontFamily = new FontFamily("Segoe UI");
                                    childCtrl_17f2e.Text = string.Format("{0}", geom.Angle);
                                    childCtrl_17f2e.Margin = new Thickness(2, 2, 2, 2);
                                    childCtrl_17f2e.SetValue(Grid.RowProperty, geometryGrid.RowDefinitions.Count - 1);
                                    childCtrl_17f2e.SetValue(Grid.ColumnProperty, 1);
                                    geometryGrid.Children.Add(childCtrl_17f2e);

                                    var childCtrl_17f2f = new TextBlock();
                                    childCtrl_17f2f.FontSize = 12;
                                    childCtrl_17f2f.FontWeight = FontWeights.Normal;
                                    childCtrl_17f2f.Foreground = new SolidColorBrush(Colors.Black);
                                    childCtrl_17f2f.FontFamily = new FontFamily("Segoe UI");
                                    childCtrl_17f2f.Text = string.Format("{0}", geom.Comment);
                                    // Wrapping lets long comments run onto more lines inside the
                                    // spanned columns, and the ellipsis trimming shortens text
                                    // that still does not fit.
                                    childCtrl_17f2f.TextWrapping = TextWrapping.Wrap;
                                    childCtrl_17f2f.TextTrimming = TextTrimming.CharacterEllipsis;
                                    childCtrl_17f2f.Margin = new Thickness(2, 2, 2, 2);
                                    childCtrl_17f2f.SetValue(Grid.RowProperty, geometryGrid.RowDefinitions.Count - 1);
                                    childCtrl_17f2f.SetValue(Grid.ColumnProperty, 2);
                                    // The span is the column count minus 2, which is 7 - 2 = 5
                                    // here, so the comment covers columns 2 through 6, under Z,
                                    // Radius, Y and the two spare columns. If the column count in
                                    // the loop above changes, this span changes with it.
                                    childCtrl_17f2f.SetValue(Grid.ColumnSpanProperty, geometryGrid.ColumnDefinitions.Count - 2);
                                    geometryGrid.Children.Add(childCtrl_17f2f);
                                }

                                // The pieces are nested from the inside out: the geometry grid
                                // goes into the white border, that border into column 2 of the
                                // tool grid, and the tool grid into the outer black border.
                                figureBorder.Child = geometryGrid;
                                gridFigurePart.Children.Add(figureBorder);
                                border2.Child = gridFigurePart;

                                // A TableCell only holds Blocks, so the outer border, which is a
                                // UIElement, is wrapped in a BlockUIContainer before it goes into
                                // the tool's row.
                                var cell3f2 = new TableCell(new BlockUIContainer(border2));
                                row181.Cells.Add(cell3f2);
                            }
                        }
                    }
                }
            }
            // The list is returned even when no tool is used or the catalog is empty, so the
            // caller always gets at least the header and the section.
            return blocks;
        }
    }
}
