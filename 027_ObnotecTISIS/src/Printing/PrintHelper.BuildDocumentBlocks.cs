/*
 * Builds the printable "Part Program" part of a WPF flow document from a program document, its
 * tool catalogs and a set of print flags. The result is three blocks in order: a section-header
 * container, an optional paragraph of tool-system images, and a section that receives the catalog
 * tables and an optional "Body Data" table. Tool-system views are laid out off-screen and turned
 * into bitmaps. Each loaded tool is drawn as a bordered grid of its type image, name and
 * per-geometry values. That grid is placed next to its article when the article number is 0, or
 * collected into a shared panel that becomes the trailing "Body Data" table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.AddArticle;
using Obnotec.TISIS.Converters;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.Utilities;
using Obnotec.TISIS.Document;
using Geometry = Obnotec.DNCLib.Part.Data.Geometry;
using Paragraph = System.Windows.Documents.Paragraph;

namespace Obnotec.TISIS.Printing {
    public static partial class PrintHelper {
        /// <summary>
        /// Returns the blocks in document order; the Section is added to the list empty and filled
        /// later by reference, so the list's order does not depend on when its contents are built.
        /// Which parts appear is decided only by the flags Magazines, ToolSystems, Tools, Pictures
        /// and Descriptions in printConfiguration.
        /// </summary>
        private static List<Block> BuildDocumentBlocks(TISIS.Document.ProgramDocumentBase programDocument, IEnumerable<ToolCatalog> toolCatalogs, PrintConfiguration printConfiguration) {
            // Shared light-gray brush used for the borders around article images, article
            // descriptions and tools.
            SolidColorBrush brush = new(System.Windows.Media.Color.FromArgb(255, 230, 230, 230));
            // Used as the border thickness of each tool's outer border, not as padding.
            Thickness tstPadding = new(1.5);
            // Read once here; it decides below whether non-movable geometry coordinates are
            // shifted by the tool's orientation position (Absolute) or printed as stored.
            EnumModeDisplayGeometry enumModeDisplayGeometry = programDocument.MachineSettings.Configuration.Display.ModeDisplayGeometry.Mode;
            List<Block> listBlock = new();
            BlockUIContainer blockUIContainer = new(CreateSectionHeader(Translate("Part Program", false)));
            // When the Magazines flag is set, the header starts a new page so the part program
            // does not continue on the same page as earlier output.
            if (printConfiguration.HasFlag(PrintConfiguration.Magazines)) {
                blockUIContainer.BreakPageBefore = true;
            }
            listBlock.Add(blockUIContainer);
            // Tool-system images are only produced when the ToolSystems flag is set; the same flag
            // also forces the following section onto a new page.
            if (printConfiguration.HasFlag(PrintConfiguration.ToolSystems)) {
                // Visibility of system tools and holders is refreshed before any view is rendered,
                // so each bitmap shows the current state.
                programDocument.GetToolSystemToolsVisibility(programDocument.ToolSystemTools.Systems.ToArray());
                programDocument.Machine.GetSystemToolsHoldersVisibility();
                // All tool-system images share this one paragraph as inline elements, so they flow
                // side by side and wrap onto new lines like text.
                Paragraph paragraph = new();
                // Sorted by Type, then ObjectLayer, so the printed order is stable and does not
                // depend on the order of the ToolSystems collection.
                foreach (ToolSystemDisplay toolSystem in programDocument.ToolSystems.OrderBy((ToolSystemDisplay o) => o.Type).ThenBy((ToolSystemDisplay o) => o.ObjectLayer)) {
                    // First() throws when the tool database has no catalogs, so at least one
                    // catalog is required whenever ToolSystems is printed.
                    ToolSystemView toolSystemView = new() {
                        Visibility = Visibility.Visible,
                        MachineSettings = programDocument.MachineSettings,
                        ToolCatalog = programDocument.ToolDatabase.ToolCatalogs.First(),
                        ToolSystem = toolSystem,
                        Document = programDocument
                    };
                    // The view is never placed in a visual tree, so layout has to be forced by
                    // hand: update its content, measure with unlimited space to learn its natural
                    // size, then measure and arrange at exactly that size and flush layout before
                    // rendering; without these steps the bitmap would be rendered from an
                    // unlaid-out control.
                    toolSystemView.Update();
                    toolSystemView.InvalidateMeasure();
                    toolSystemView.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    // The natural size becomes both the layout size and the pixel size of the
                    // bitmap, e.g. a desired size of 400.7 × 260.2 becomes a 400 × 260 bitmap
                    // after the int casts.
                    Size availableSize = new(toolSystemView.DesiredSize.Width, toolSystemView.DesiredSize.Height);
                    toolSystemView.Measure(availableSize);
                    toolSystemView.Arrange(new Rect(availableSize));
                    toolSystemView.UpdateLayout();
                    // 96 DPI makes one device-independent unit equal one pixel, so the bitmap
                    // matches the measured size.
                    RenderTargetBitmap bitmap = new((int)availableSize.Width, (int)availableSize.Height, 96.0, 96.0, PixelFormats.Default);
                    bitmap.Render(toolSystemView);
                    System.Windows.Controls.Image image = new();
                    image.Source = bitmap;
                    // The fixed 180 × 120 box with Uniform stretch scales every image to fit while
                    // keeping its aspect ratio, whatever the view's rendered size.
                    image.Width = 180.0;
                    image.Height = 120.0;
                    image.Stretch = Stretch.Uniform;
                    paragraph.Inlines.Add(new InlineUIContainer(image));
                }
                listBlock.Add(paragraph);
            }
            // Holds the catalog tables and the body-data table; it starts a new page only when
            // tool-system images were printed before it.
            Section section = new();
            if (printConfiguration.HasFlag(PrintConfiguration.ToolSystems)) {
                section.BreakPageBefore = true;
            }
            listBlock.Add(section);
            // Collects the tool borders of every article that has a header (non-zero article
            // number) across all catalogs; it becomes the "Body Data" table at the end when not
            // empty.
            StackPanel bodyDataPanel = new();
            bodyDataPanel.Orientation = Orientation.Vertical;
            bodyDataPanel.Margin = new Thickness(2.0, 2.0, 2.0, 2.0);
            if (printConfiguration.HasFlag(PrintConfiguration.Tools)) {
                // Catalogs are grouped by ArrayExtensions.Split with the argument 3; each group
                // becomes one table with one column per catalog in that group.
                foreach (IEnumerable<ToolCatalog> toolCatalog in ArrayExtensions.Split(toolCatalogs.ToArray(), 3)) {
                    Table catalogTable = new();
                    section.Blocks.Add(catalogTable);
                    TableRowGroup catalogRowGroup = new();
                    catalogTable.RowGroups.Add(catalogRowGroup);
                    // Each catalog table has two rows: a shop-header row with one cell per
                    // catalog, and a row below it whose cells each hold that catalog's nested
                    // article table.
                    TableRow shopHeaderRow = new();
                    catalogRowGroup.Rows.Add(shopHeaderRow);
                    TableRow articleTablesRow = new();
                    catalogRowGroup.Rows.Add(articleTablesRow);
                    foreach (ToolCatalog catalog in toolCatalog) {
                        TableColumn column = new();
                        // Every column gets the same star weight, so the catalogs in a group share
                        // the table width equally whatever the number.
                        column.Width = new System.Windows.GridLength(555, GridUnitType.Star);
                        catalogTable.Columns.Add(column);
                        TextBlock shopHeaderText = new() {
                            FontSize = 7.0,
                            FontWeight = FontWeights.Bold
                        };
                        shopHeaderText.Foreground = new SolidColorBrush(Colors.White);
                        shopHeaderText.HorizontalAlignment = HorizontalAlignment.Center;
                        shopHeaderText.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 90, 90, 90));
                        shopHeaderText.FontFamily = new FontFamily("Arial");
                        shopHeaderText.Padding = new Thickness(4.0);
                        // The header reads the translated "Shop:" label followed by the catalog's
                        // Shop value.
                        shopHeaderText.Text = string.Format("{0} {1}", Translate("Shop:", false), catalog.Shop);
                        TableCell cell = new(new BlockUIContainer(shopHeaderText));
                        shopHeaderRow.Cells.Add(cell);
                        Table articleTable = new();
                        // Set on each catalog pass; it keeps the catalog table from forcing its
                        // own page break.
                        catalogTable.BreakPageBefore = false;
                        articleTable.Padding = new Thickness(2.0);
                        TableRowGroup articleRowGroup = new();
                        articleTable.RowGroups.Add(articleRowGroup);
                        TableColumnCollection columns = articleTable.Columns;
                        TableColumn articleColumn = new() {
                            Width = new System.Windows.GridLength(200, GridUnitType.Star)
                        };
                        columns.Add(articleColumn);
                        // This cell goes into the second row under the matching shop header,
                        // because cells are added to both rows in the same catalog order.
                        TableCell tableCell = new(articleTable);
                        articleTablesRow.Cells.Add(tableCell);
                        foreach (ToolArticle toolArticle in catalog.ToolArticles) {
                            // Starts true for each article; it is cleared only for article number
                            // 0 and then decides where this article's tool borders are placed.
                            bool hasArticleHeader = true;
                            // One row per article in the nested article table, added even when the
                            // article has no loaded tools.
                            TableRow child = new();
                            articleRowGroup.Rows.Add(child);
                            StackPanel articleRowPanel = new() {
                                Orientation = Orientation.Horizontal,
                                Margin = new Thickness(2.0, 0.0, 10.0, 2.0)
                            };
                            // A non-zero article number gets a header of its image and "number
                            // description" text; number 0 gets no header and its tools are shown
                            // inline in the article row instead.
                            if (toolArticle.ArticleNumber != 0) {
                                // Holds the article image and description side by side inside the
                                // article row panel.
                                StackPanel maximumContentHeight = new() {
                                    Orientation = Orientation.Horizontal
                                };
                                ArticleNumberToImageConverter articleNumberToImageConverter = new();
                                Border imageBorder = new() {
                                    BorderBrush = brush,
                                    BorderThickness = new Thickness(1.0)
                                };
                                // The article number is turned into an image by the converter, and
                                // the result is cast to BitmapImage for display at 24 units high.
                                System.Windows.Controls.Image articleImage = new() {
                                    Source = (BitmapImage)articleNumberToImageConverter.Convert(toolArticle.ArticleNumber, typeof(BitmapImage), null, null),
                                    Height = 24.0,
                                    Margin = new Thickness(4.0),
                                    HorizontalAlignment = HorizontalAlignment.Center
                                };
                                imageBorder.Child = articleImage;
                                int imageBorderIndex = maximumContentHeight.Children.Add(imageBorder);
                                Border descriptionBorder = new() {
                                    BorderBrush = brush,
                                    BorderThickness = new Thickness(1.0)
                                };
                                // The text combines the raw article number with the translated
                                // description, e.g. article 1042 with description "Drill" shows
                                // "1042" followed by the translated word.
                                TextBlock articleText = new() {
                                    FontSize = 8.0,
                                    Margin = new Thickness(4.0, 2.0, 4.0, 2.0),
                                    FontWeight = FontWeights.Bold,
                                    Foreground = new SolidColorBrush(Colors.Black),
                                    FontFamily = new FontFamily("Arial"),
                                    VerticalAlignment = VerticalAlignment.Center,
                                    Text = string.Format("{0} {1}", toolArticle.ArticleNumber, Translate(toolArticle.Description, false))
                                };
                                descriptionBorder.Child = articleText;
                                int descriptionBorderIndex = maximumContentHeight.Children.Add(descriptionBorder);
                                int headerIndex = articleRowPanel.Children.Add(maximumContentHeight);
                            }
                            else {
                                hasArticleHeader = false;
                            }
                            // Only loaded tools are printed; the others in the article are
                            // skipped.
                            foreach (Tool tool in toolArticle.Tools) {
                                if (tool.IsLoaded) {
                                    // The tool's orientation position is read once per tool and
                                    // added to the coordinates of movable geometries, and in
                                    // Absolute mode also to non-movable ones.
                                    double toolX = tool.OrientationPosition.X;
                                    double toolY = tool.OrientationPosition.Y;
                                    double toolZ = tool.OrientationPosition.Z;
                                    Border toolBorder = new() {
                                        BorderBrush = brush,
                                        BorderThickness = tstPadding
                                    };
                                    // Tools under an article header get a smaller top margin (2)
                                    // since the header sits above them; headerless tools get 6 on
                                    // top and bottom.
                                    if (toolArticle.ArticleNumber != 0) {
                                        toolBorder.Margin = new Thickness(4.0, 2.0, 4.0, 6.0);
                                    }
                                    else {
                                        toolBorder.Margin = new Thickness(4.0, 6.0, 4.0, 6.0);
                                    }
                                    // Three columns: the type image and the name take their
                                    // natural width, and the only star column, holding the
                                    // geometry table, takes the rest.
                                    Grid grid = new();
                                    grid.ColumnDefinitions.Add(new ColumnDefinition {
                                        Width = new GridLength(1.0, GridUnitType.Auto)
                                    });
                                    grid.ColumnDefinitions.Add(new ColumnDefinition {
                                        Width = new GridLength(1.0, GridUnitType.Auto)
                                    });
                                    grid.ColumnDefinitions.Add(new ColumnDefinition {
                                        Width = new GridLength(0.5, GridUnitType.Star)
                                    });
                                    // The tool type is turned into an image through the converter
                                    // and shown 32 units high, vertically centred next to the
                                    // name.
                                    ToolTypeToImageConverter toolTypeToImageConverter = new();
                                    System.Windows.Controls.Image toolTypeImage = new() {
                                        Source = (BitmapImage)toolTypeToImageConverter.Convert(tool.Type, typeof(BitmapImage), null, null),
                                        Height = 32.0,
                                        Margin = new Thickness(0.0, 1.0, 10.0, 1.0),
                                        VerticalAlignment = VerticalAlignment.Center
                                    };
                                    Grid.SetRow(toolTypeImage, 0);
                                    Grid.SetColumn(toolTypeImage, 0);
                                    grid.Children.Add(toolTypeImage);
                                    TextBlock toolNameText = new() {
                                        FontSize = 8.0,
                                        Margin = new Thickness(0.0, 2.0, 0.0, 2.0),
                                        FontWeight = FontWeights.Bold,
                                        FontFamily = new FontFamily("Arial"),
                                        Foreground = new SolidColorBrush(Colors.Black),
                                        Text = string.Format("{0}", tool.Name),
                                        HorizontalAlignment = HorizontalAlignment.Left,
                                        VerticalAlignment = VerticalAlignment.Center,
                                        TextAlignment = TextAlignment.Left
                                    };
                                    Grid.SetRow(toolNameText, 0);
                                    Grid.SetColumn(toolNameText, 1);
                                    grid.Children.Add(toolNameText);
                                    // Pale background box that holds the per-geometry value table
                                    // in the third column of the tool grid.
                                    Border border = new() {
                                        Margin = new Thickness(0.0, 2.0, 0.0, 2.0),
                                        BorderThickness = new Thickness(1.0)
                                    };
                                    Grid.SetRow(border, 0);
                                    Grid.SetColumn(border, 2);
                                    border.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 245, 245, 245));
                                    border.HorizontalAlignment = HorizontalAlignment.Left;
                                    border.VerticalAlignment = VerticalAlignment.Top;
                                    Grid geometryGrid = new();
                                    // Seven auto-sized columns: name in 0, X/Y/Z in 1–3, C in 4 on
                                    // master machines, and D/L in 1–2 on the row below;
                                    // descriptions span columns 1 to 6.
                                    for (int columnIndex = 0; columnIndex < 7; columnIndex++) {
                                        geometryGrid.ColumnDefinitions.Add(new ColumnDefinition {
                                            Width = GridLength.Auto
                                        });
                                    }
                                    geometryGrid.Margin = new Thickness(2.0);
                                    // Each geometry adds a row up front; its texts are placed by
                                    // RowDefinitions.Count - 1, so every element lands in the row
                                    // added last. With neither Pictures nor Descriptions set, the
                                    // geometry leaves only an empty row.
                                    foreach (Geometry body in tool.Geometries) {
                                        geometryGrid.RowDefinitions.Add(new RowDefinition());
                                        // With Pictures set, each geometry takes two rows: name
                                        // and coordinates, then diameter and length.
                                        if (printConfiguration.HasFlag(PrintConfiguration.Pictures)) {
                                            double x = body.X;
                                            double y = body.Y;
                                            double z = body.Z;
                                            // Movable geometries are shifted by the tool position
                                            // and then passed through the machine's FitPosition
                                            // for each axis, with the axis name and index 0, 1 or
                                            // 2; non-movable geometries are only shifted, never
                                            // fitted, and only in Absolute mode.
                                            if (body.IsMovable) {
                                                x += toolX;
                                                y += toolY;
                                                z += toolZ;
                                                x = programDocument.Machine.FitPosition(tool, x, "X", 0);
                                                y = programDocument.Machine.FitPosition(tool, y, "Y", 1);
                                                z = programDocument.Machine.FitPosition(tool, z, "Z", 2);
                                            }
                                            else if (enumModeDisplayGeometry == EnumModeDisplayGeometry.Absolute) {
                                                x += toolX;
                                                y += toolY;
                                                z += toolZ;
                                            }
                                            TextBlock textBlockName = new() {
                                                FontSize = 6.5,
                                                FontWeight = FontWeights.Bold,
                                                Foreground = new SolidColorBrush(Colors.Black),
                                                Text = string.Format("{0}", body.Name),
                                                FontFamily = new FontFamily("Arial")
                                            };
                                            Grid.SetRow(textBlockName, geometryGrid.RowDefinitions.Count - 1);
                                            Grid.SetColumn(textBlockName, 0);
                                            geometryGrid.Children.Add(textBlockName);
                                            TextBlock textBlockX = new() {
                                                FontSize = 6.5,
                                                FontWeight = FontWeights.Bold,
                                                Foreground = new SolidColorBrush(Colors.Black),
                                                Text = string.Format("X: {0}", Math.Round(x, 3)),
                                                Margin = new Thickness(4.0, 0.0, 4.0, 0.0),
                                                FontFamily = new FontFamily("Arial")
                                            };
                                            Grid.SetRow(textBlockX, geometryGrid.RowDefinitions.Count - 1);
                                            Grid.SetColumn(textBlockX, 1);
                                            geometryGrid.Children.Add(textBlockX);
                                            TextBlock textBlockY = new() {
                                                FontSize = 6.5,
                                                FontWeight = FontWeights.Bold,
                                                Foreground = new SolidColorBrush(Colors.Black),
                                                Text = string.Format("Y: {0}", Math.Round(y, 3)),
                                                Margin = new Thickness(4.0, 0.0, 4.0, 0.0),
                                                FontFamily = new FontFamily("Arial")
                                            };
                                            Grid.SetRow(textBlockY, geometryGrid.RowDefinitions.Count - 1);
                                            Grid.SetColumn(textBlockY, 2);
                                            geometryGrid.Children.Add(textBlockY);
                                            TextBlock textBlockZ = new() {
                                                FontSize = 6.5,
                                                FontWeight = FontWeights.Bold,
                                                Foreground = new SolidColorBrush(Colors.Black),
                                                FontFamily = new FontFamily("Arial"),
                                                Text = string.Format("Z: {0}", Math.Round(z, 3)),
                                                Margin = new Thickness(4.0, 0.0, 4.0, 0.0)
                                            };
                                            Grid.SetRow(textBlockZ, geometryGrid.RowDefinitions.Count - 1);
                                            Grid.SetColumn(textBlockZ, 3);
                                            geometryGrid.Children.Add(textBlockZ);
                                            // The C value appears only for master machines;
                                            // otherwise column 4 stays empty in that row.
                                            if (programDocument.IsMasterMachine) {
                                                TextBlock textBlockC = new() {
                                                    FontSize = 6.5,
                                                    FontWeight = FontWeights.Bold,
                                                    Foreground = new SolidColorBrush(Colors.Black),
                                                    FontFamily = new FontFamily("Arial"),
                                                    Text = string.Format("C: {0}", body.C),
                                                    Margin = new Thickness(4.0, 0.0, 4.0, 0.0)
                                                };
                                                Grid.SetRow(textBlockC, geometryGrid.RowDefinitions.Count - 1);
                                                Grid.SetColumn(textBlockC, 4);
                                                geometryGrid.Children.Add(textBlockC);
                                            }
                                            // Second row of this geometry, holding diameter and
                                            // length under the X and Y columns.
                                            geometryGrid.RowDefinitions.Add(new RowDefinition());
                                            TextBlock textBlockDiameter = new() {
                                                FontSize = 6.5,
                                                FontWeight = FontWeights.Normal,
                                                Foreground = new SolidColorBrush(Colors.Black),
                                                FontFamily = new FontFamily("Arial"),
                                                Text = string.Format("D: {0}", body.Diameter),
                                                Margin = new Thickness(4.0, 0.0, 4.0, 0.0)
                                            };
                                            Grid.SetRow(textBlockDiameter, geometryGrid.RowDefinitions.Count - 1);
                                            Grid.SetColumn(textBlockDiameter, 1);
                                            geometryGrid.Children.Add(textBlockDiameter);
                                            TextBlock textBlockLength = new() {
                                                FontSize = 6.5,
                                                FontWeight = FontWeights.Normal,
                                                Foreground = new SolidColorBrush(Colors.Black),
                                                FontFamily = new FontFamily("Arial"),
                                                Text = string.Format("L: {0}", body.Length),
                                                Margin = new Thickness(4.0, 0.0, 4.0, 0.0)
                                            };
                                            Grid.SetRow(textBlockLength, geometryGrid.RowDefinitions.Count - 1);
                                            Grid.SetColumn(textBlockLength, 2);
                                            geometryGrid.Children.Add(textBlockLength);
                                        }
                                        // The description goes into the last row added for this
                                        // geometry: the diameter/length row when Pictures is set,
                                        // otherwise the geometry's single row.
                                        if (printConfiguration.HasFlag(PrintConfiguration.Descriptions)) {
                                            TextBlock textBlockDescription = new() {
                                                FontSize = 6.5,
                                                FontWeight = FontWeights.Normal,
                                                Foreground = new SolidColorBrush(Colors.Black),
                                                FontFamily = new FontFamily("Arial"),
                                                Text = string.Format("{0}", body.Description),
                                                TextWrapping = TextWrapping.Wrap,
                                                TextTrimming = TextTrimming.CharacterEllipsis,
                                                Margin = new Thickness(4.0, 0.0, 4.0, 0.0)
                                            };
                                            Grid.SetRow(textBlockDescription, geometryGrid.RowDefinitions.Count - 1);
                                            Grid.SetColumn(textBlockDescription, 1);
                                            // The span equals the column count minus one, i.e. 6,
                                            // so the text runs from column 1 to the last column;
                                            // it wraps and is cut with an ellipsis when it does
                                            // not fit.
                                            Grid.SetColumnSpan(textBlockDescription, geometryGrid.ColumnDefinitions.Count - 1);
                                            geometryGrid.Children.Add(textBlockDescription);
                                        }
                                    }
                                    border.Child = geometryGrid;
                                    grid.Children.Add(border);
                                    toolBorder.Child = grid;
                                    // Header articles send their tools to the shared body-data
                                    // panel, so their row shows only the header; headerless
                                    // articles put tools beside each other in the row itself.
                                    if (hasArticleHeader) {
                                        bodyDataPanel.Children.Add(toolBorder);
                                    }
                                    else {
                                        int toolBorderIndex = articleRowPanel.Children.Add(toolBorder);
                                    }
                                }
                            }
                            // Reassigning tableCell only swaps the local reference; the cell
                            // already holding the nested article table stays in articleTablesRow,
                            // and this new cell fills the article's row.
                            tableCell = new TableCell(new BlockUIContainer(articleRowPanel));
                            child.Cells.Add(tableCell);
                        }
                    }
                }
            }
            // The body-data table is built only when at least one tool under a header article was
            // collected, so a print with no such tools gets no empty "Body Data" heading.
            if (bodyDataPanel.Children.Count > 0) {
                TableRowGroup bodyDataRowGroup = new();
                TableRow bodyDataHeaderRow = new();
                bodyDataRowGroup.Rows.Add(bodyDataHeaderRow);
                // Styled the same as the shop headers: bold white 7-point Arial on dark gray.
                TextBlock tb = new() {
                    FontSize = 7.0
                };
                tb.FontWeight = FontWeights.Bold;
                tb.Foreground = new SolidColorBrush(Colors.White);
                tb.HorizontalAlignment = HorizontalAlignment.Center;
                tb.Background = new SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 90, 90, 90));
                tb.FontFamily = new FontFamily("Arial");
                tb.Padding = new Thickness(4.0);
                tb.Text = Translate("Body Data", false);
                TableCell tableCell = new(new BlockUIContainer(tb));
                bodyDataHeaderRow.Cells.Add(tableCell);
                TableRow bodyDataRow = new();
                // The whole panel of collected tool borders sits in a single cell, stacked
                // vertically.
                TableCell bodyDataCell = new(new BlockUIContainer(bodyDataPanel));
                bodyDataRow.Cells.Add(bodyDataCell);
                bodyDataRowGroup.Rows.Add(bodyDataRow);
                Table bodyDataTable = new();
                // Added after all catalog tables, so body data always prints at the end of the
                // section.
                section.Blocks.Add(bodyDataTable);
                bodyDataTable.RowGroups.Add(bodyDataRowGroup);
            }
            // Always holds the header container and the section, plus the image paragraph when
            // ToolSystems is set.
            return listBlock;
        }
    }
}
