/*
 * Turns an article catalog document into a printable WPF FlowDocument. CreateFlowDocumentForFile
 * sets the document font, and CreateFlowBlocks walks catalog, generic article, physical article,
 * position and tool in that order, wrapping one Grid per printed row in a BlockUIContainer. The
 * configuration's ShowDetails flag chooses between a detailed layout (header, tool rows and
 * position rows) and one summary block per physical article. The row builders share two helpers,
 * CreatePart for a position's label and CreateTool for a tool's status strip. Sizes, margins,
 * alignments, grid indices and loop bounds are all read from ResourceReader, and texts and the
 * font name from StringResources.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Singletons;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.Converters;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Printing
{
    /// <summary>
    /// Stateless: every call builds new WPF elements and keeps nothing between calls, so separate
    /// documents share no visual objects.
    /// </summary>
    public static class PrintSupportHelper
    {
        /// <summary>
        /// Entry point; the returned FlowDocument owns all the blocks, which keep the order in
        /// which CreateFlowBlocks produced them.
        /// </summary>
        public static FlowDocument CreateFlowDocumentForFile(ArticleCatalogDocument _Document, PrintSupportConfiguration _Configuration)
        {
            FlowDocument flowDocument = new FlowDocument();
            
            // The same interned font name is applied again on each TextBlock below, so the printed
            // text uses this family even where an element sets its own font explicitly.
            flowDocument.FontFamily = new FontFamily(StringResources.ReadInternedString(40034));
            flowDocument.FontSize = ResourceReader.ReadDouble(16740);
            // AddRange appends in list order, so the printed order is exactly the catalog
            // traversal order of CreateFlowBlocks.
            flowDocument.Blocks.AddRange(CreateFlowBlocks(_Document, _Configuration));

            return flowDocument;
        }

        /// <summary>
        /// Builds the flat, ordered block list. Each UIElement is wrapped in a BlockUIContainer
        /// because a FlowDocument can only hold Blocks, not arbitrary controls.
        /// </summary>
        private static List<Block> CreateFlowBlocks(ArticleCatalogDocument document, PrintSupportConfiguration configuration)
        {
            var list = new List<Block>();
            // The typed foreach casts each catalog child to GenericToolArticle; a child of another
            // type would throw InvalidCastException here.
            foreach (GenericToolArticle genericToolArticle in document.Catalog.Children)
            {
                // The output is produced per physical article, but the header and summary blocks
                // below are built from the enclosing generic article. For example, a generic
                // article with two physical children yields two identical summary blocks when
                // ShowDetails is off.
                foreach (PhysicalToolArticle physicalToolArticle in genericToolArticle.Children)
                {
                    // Detailed mode emits a header, then tool rows for the first position, then
                    // for each position a position row followed by its tool rows.
                    if (configuration.ShowDetails)
                    {
                        list.Add(new BlockUIContainer(CreatePhysicalToolHeaderBlock(genericToolArticle)));
                        // Only the first position of this physical article feeds these tool rows;
                        // a physical article with no positions skips straight to the position
                        // loop.
                        var firstOrDefault = physicalToolArticle.Children.FirstOrDefault();
                        if (firstOrDefault != null)
                        {
                            // Start index and step both come from ResourceReader, so which of the
                            // first position's tools get a row depends on those resource values.
                            for (int i = ResourceReader.ReadInt32(16748); i < firstOrDefault.Children.Count; i += ResourceReader.ReadInt32(16752))
                            {
                                var toolImage = firstOrDefault.Children[i];
                                list.Add(new BlockUIContainer(CreateToolImageBlock(toolImage)));
                            }
                        }

                        // Position loop with resource-driven start and step; each visited position
                        // adds one position row and then the rows for its tools.
                        for (int j = ResourceReader.ReadInt32(16756); j < physicalToolArticle.Children.Count; j += ResourceReader.ReadInt32(16772))
                        {
                            Position position = physicalToolArticle.Children[j];
                            // The tool count is compared with a resource threshold. The resulting
                            // flag only selects which of two resource values becomes the position
                            // row's top border thickness.
                            bool hasTools = position.Children.Count > ResourceReader.ReadInt32(16760);
                            list.Add(new BlockUIContainer(CreatePositionBlock(position, hasTools)));
                            // Inner tool loop uses its own resource start and step, independent of
                            // the loop over the first position's tools above.
                            for (int k = ResourceReader.ReadInt32(16764); k < position.Children.Count; k += ResourceReader.ReadInt32(16768))
                            {
                                Tool tool = position.Children[k];
                                list.Add(new BlockUIContainer(CreateToolImageBlock(tool)));
                            }
                        }
                    }
                    else
                    {
                        // Summary mode: a single bordered block with image, article number and
                        // description, with no per-position or per-tool rows.
                        list.Add(new BlockUIContainer(CreatePhysicalToolBlock(genericToolArticle)));
                    }
                }
            }
            // Empty catalogs or articles without children produce an empty list, which leaves the
            // FlowDocument with no blocks.
            return list;
        }

        /// <summary>
        /// Lays out one position row: a frame border, the position label from CreatePart, and the
        /// first tool's strip from CreateTool when the position has any tools.
        /// </summary>
        private static UIElement CreatePositionBlock(Position position, bool hasTools)
        {
            // num is the top border thickness; the int read here is widened to double when passed
            // to Thickness.
            var num = ResourceReader.ReadInt32(16776);
            if (hasTools)
            {
                num = ResourceReader.ReadInt32(16780);
            }
            // Four columns; the third one takes its GridUnitType from a resource, so whether it is
            // fixed or star-sized is decided by that value.
            Grid grid = new Grid();
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(ResourceReader.ReadDouble(16784))
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(ResourceReader.ReadDouble(16792))
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(ResourceReader.ReadDouble(16800), (GridUnitType)ResourceReader.ReadInt32(16808))
            });
            grid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(ResourceReader.ReadDouble(16812))
            });
            // Thickness arguments are left, top, right, bottom, each read separately.
            grid.Margin = new Thickness(ResourceReader.ReadDouble(16820), ResourceReader.ReadDouble(16828), ResourceReader.ReadDouble(16836), ResourceReader.ReadDouble(16844));
            var border = new Border();
            // Only the top side uses num, so the hasTools flag changes the thickness of the rule
            // drawn above this row and nothing else.
            border.BorderThickness = new Thickness(ResourceReader.ReadDouble(16852), num, ResourceReader.ReadDouble(16860), ResourceReader.ReadDouble(16868));
            border.BorderBrush = new SolidColorBrush(Colors.Black);
            // This grid declares no RowDefinitions, so WPF places every child in its single
            // implicit row whatever row index is set.
            Grid.SetRow(border, ResourceReader.ReadInt32(16876));
            Grid.SetColumn(border, ResourceReader.ReadInt32(16880));
            Grid.SetColumnSpan(border, ResourceReader.ReadInt32(16884));
            // The border is added before the texts, so with equal z-index the label and tool strip
            // render on top of it.
            grid.Children.Add(border);
            // value is reused below for the tool element; each is positioned with attached
            // properties before it is added.
            var value = CreatePart(position);
            Grid.SetRow(value, ResourceReader.ReadInt32(16888));
            Grid.SetColumn(value, ResourceReader.ReadInt32(16892));
            grid.Children.Add(value);
            // A position without tools shows only its label; no empty tool strip is created.
            var firstTool = position.Children.FirstOrDefault();
            if (firstTool != null)
            {
                value = CreateTool(firstTool);
                Grid.SetRow(value, ResourceReader.ReadInt32(16896));
                Grid.SetColumn(value, ResourceReader.ReadInt32(16900));
                grid.Children.Add(value);
            }
            return grid;
        }

        /// <summary>
        /// Wraps one CreateTool strip in a four-column grid so tool rows line up with the column
        /// layout of the position rows.
        /// </summary>
        private static UIElement CreateToolImageBlock(Tool tool)
        {
            // Column widths mirror CreatePositionBlock's structure, including a third column whose
            // unit type is read from a resource.
            Grid grid = new Grid
            {
                ColumnDefinitions = 
                {
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(16904))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(16912))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(16920), (GridUnitType)ResourceReader.ReadInt32(16928))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(16932))
                    }
                }
            };
            grid.Margin = new Thickness(ResourceReader.ReadDouble(16940), ResourceReader.ReadDouble(16948), ResourceReader.ReadDouble(16956), ResourceReader.ReadDouble(16964));
            // Only the tool strip is placed here; the other columns stay empty and act as spacing.
            var toolElement = CreateTool(tool);
            Grid.SetColumn(toolElement, ResourceReader.ReadInt32(16972));
            grid.Children.Add(toolElement);
            return grid;
        }

        /// <summary>
        /// Summary row for ShowDetails off: a framed grid with the article image in one column and
        /// the black article-number band and the description in another.
        /// </summary>
        private static UIElement CreatePhysicalToolBlock(GenericToolArticle article)
        {
            // Two rows: the first has a fixed resource height and the second sizes to its content
            // (Auto).
            Grid grid = new Grid
            {
                ColumnDefinitions = 
                {
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(16976))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(16984))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(16992), (GridUnitType)ResourceReader.ReadInt32(17000))
                    }
                },
                RowDefinitions = 
                {
                    new RowDefinition
                    {
                        Height = new GridLength(ResourceReader.ReadDouble(17004))
                    },
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    }
                },
                Margin = new Thickness(ResourceReader.ReadDouble(17012))
            };
            // Outer frame; its column and row spans come from resources so it can cover the whole
            // grid.
            Border border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17020)),
                BorderBrush = new SolidColorBrush(Colors.Black)
            };
            Grid.SetColumnSpan(border, ResourceReader.ReadInt32(17028));
            Grid.SetRowSpan(border, ResourceReader.ReadInt32(17032));
            grid.Children.Add(border);
            // A new converter is created per block; Convert is called directly with null parameter
            // and culture instead of through a binding.
            var converter = new ArticleNumberToImageConverter();
            // The explicit cast to BitmapImage throws InvalidCastException if the converter
            // returns another ImageSource type; a null result passes and leaves the image empty.
            Image image = new Image
            {
                Source = (BitmapImage)converter.Convert(article.ArticleNumber, typeof(BitmapImage), null, null),
                Width = ResourceReader.ReadDouble(17036),
                Margin = new Thickness(ResourceReader.ReadDouble(17044)),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17052),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17056)
            };
            // No row is set, so the image sits in row 0 unless a row span or index is set
            // elsewhere.
            Grid.SetColumn(image, ResourceReader.ReadInt32(17060));
            grid.Children.Add(image);
            // Filled black border, added before the article text, so it forms the dark background
            // band behind it.
            border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17064)),
                BorderBrush = new SolidColorBrush(Colors.Black),
                Background = new SolidColorBrush(Colors.Black)
            };
            Grid.SetColumn(border, ResourceReader.ReadInt32(17072));
            grid.Children.Add(border);
            // White-on-black article number; the format string from StringResources receives
            // ArticleNumber as its only argument.
            TextBlock articleText = new TextBlock
            {
                FontSize = ResourceReader.ReadDouble(17076),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17084),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17088),
                Text = string.Format(StringResources.ReadInternedString(40727), article.ArticleNumber),
                Background = new SolidColorBrush(Colors.Black),
                Foreground = new SolidColorBrush(Colors.White)
            };
            Grid.SetColumn(articleText, ResourceReader.ReadInt32(17092));
            grid.Children.Add(articleText);
            // Description text; a null Description simply leaves this TextBlock empty.
            TextBlock descriptionText = new TextBlock
            {
                FontSize = ResourceReader.ReadDouble(17096),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17104),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17108),
                Text = article.Description,
                Margin = new Thickness(ResourceReader.ReadDouble(17112), ResourceReader.ReadDouble(17120), ResourceReader.ReadDouble(17128), ResourceReader.ReadDouble(17136))
            };
            Grid.SetColumn(descriptionText, ResourceReader.ReadInt32(17144));
            grid.Children.Add(descriptionText);
            return grid;
        }

        /// <summary>
        /// Header for a physical article in detailed mode: image, a grey bar, the black
        /// article-number band, the description, and a sample part and tool row taken from the
        /// generic article's first physical article and its first position.
        /// </summary>
        private static UIElement CreatePhysicalToolHeaderBlock(GenericToolArticle article)
        {
            // Four columns like the position and tool rows, plus two fixed-height rows read from
            // resources.
            Grid grid = new Grid
            {
                ColumnDefinitions = 
                {
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17148))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17156))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17164), (GridUnitType)ResourceReader.ReadInt32(17172))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17176))
                    }
                },
                RowDefinitions = 
                {
                    new RowDefinition
                    {
                        Height = new GridLength(ResourceReader.ReadDouble(17184))
                    },
                    new RowDefinition
                    {
                        Height = new GridLength(ResourceReader.ReadDouble(17192))
                    }
                },
                Margin = new Thickness(ResourceReader.ReadDouble(17200), ResourceReader.ReadDouble(17208), ResourceReader.ReadDouble(17216), ResourceReader.ReadDouble(17224))
            };
            // Converter instance used only for this header's image.
            var converter = new ArticleNumberToImageConverter();
            Border border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17232)),
                BorderBrush = new SolidColorBrush(Colors.Black)
            };
            // The border is configured here but added after the image, so it draws over the
            // image's edges.
            Grid.SetRowSpan(border, ResourceReader.ReadInt32(17240));
            Grid.SetColumn(border, ResourceReader.ReadInt32(17244));
            Image image = new Image
            {
                Source = (BitmapImage)converter.Convert(article.ArticleNumber, typeof(BitmapImage), null, null),
                Width = ResourceReader.ReadDouble(17248),
                Margin = new Thickness(ResourceReader.ReadDouble(17256)),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17264),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17268)
            };
            Grid.SetColumn(image, ResourceReader.ReadInt32(17272));
            Grid.SetRowSpan(image, ResourceReader.ReadInt32(17276));
            grid.Children.Add(image);
            // Adding the frame after the image puts it above the image in rendering order;
            // swapping these two adds would let the image cover the frame.
            grid.Children.Add(border);
            // Light grey bar with per-side thickness; its row, column and span are resource
            // driven.
            border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17280), ResourceReader.ReadDouble(17288), ResourceReader.ReadDouble(17296), ResourceReader.ReadDouble(17304)),
                BorderBrush = new SolidColorBrush(Colors.Black),
                Background = new SolidColorBrush(Colors.LightGray)
            };
            Grid.SetRow(border, ResourceReader.ReadInt32(17312));
            Grid.SetColumn(border, ResourceReader.ReadInt32(17316));
            Grid.SetColumnSpan(border, ResourceReader.ReadInt32(17320));
            grid.Children.Add(border);
            // Black fill placed under the article number, which is added next and therefore drawn
            // above it.
            border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17324)),
                BorderBrush = new SolidColorBrush(Colors.Black),
                Background = new SolidColorBrush(Colors.Black)
            };
            Grid.SetRow(border, ResourceReader.ReadInt32(17332));
            Grid.SetColumn(border, ResourceReader.ReadInt32(17336));
            grid.Children.Add(border);
            // Same format string and colours as the summary block's article number, so both
            // layouts show the number identically.
            TextBlock articleText = new TextBlock
            {
                FontSize = ResourceReader.ReadDouble(17340),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17348),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17352),
                Text = string.Format(StringResources.ReadInternedString(40727), article.ArticleNumber),
                Background = new SolidColorBrush(Colors.Black),
                Foreground = new SolidColorBrush(Colors.White)
            };
            Grid.SetColumn(articleText, ResourceReader.ReadInt32(17356));
            Grid.SetRow(articleText, ResourceReader.ReadInt32(17360));
            grid.Children.Add(articleText);
            // Description spans several columns through a resource span value, unlike the
            // single-column description of the summary block.
            TextBlock descriptionText = new TextBlock
            {
                FontSize = ResourceReader.ReadDouble(17364),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17372),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17376),
                Text = article.Description,
                Margin = new Thickness(ResourceReader.ReadDouble(17380), ResourceReader.ReadDouble(17388), ResourceReader.ReadDouble(17396), ResourceReader.ReadDouble(17404))
            };
            Grid.SetColumn(descriptionText, ResourceReader.ReadInt32(17412));
            Grid.SetColumnSpan(descriptionText, ResourceReader.ReadInt32(17416));
            Grid.SetRow(descriptionText, ResourceReader.ReadInt32(17420));
            grid.Children.Add(descriptionText);
            // Border drawn around the row that holds the sample part and tool.
            border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17424), ResourceReader.ReadDouble(17432), ResourceReader.ReadDouble(17440), ResourceReader.ReadDouble(17448)),
                BorderBrush = new SolidColorBrush(Colors.Black)
            };
            Grid.SetRow(border, ResourceReader.ReadInt32(17456));
            Grid.SetColumn(border, ResourceReader.ReadInt32(17460));
            Grid.SetColumnSpan(border, ResourceReader.ReadInt32(17464));
            grid.Children.Add(border);
            // The header shows data from the generic article's first physical article, not
            // necessarily the one whose loop iteration added this header.
            var physicalToolArticle = article.Children.FirstOrDefault();
            if (physicalToolArticle != null)
            {
                // Each level is checked for null, so missing physical articles, positions or tools
                // just leave the lower row partly empty instead of failing.
                var position = physicalToolArticle.Children.FirstOrDefault();
                if (position != null)
                {
                    var element = CreatePart(position);
                    Grid.SetRow(element, ResourceReader.ReadInt32(17468));
                    Grid.SetColumn(element, ResourceReader.ReadInt32(17472));
                    grid.Children.Add(element);
                    // Only the first tool of that first position is shown in the header.
                    var tool = position.Children.FirstOrDefault();
                    if (tool != null)
                    {
                        element = CreateTool(tool);
                        Grid.SetRow(element, ResourceReader.ReadInt32(17476));
                        Grid.SetColumn(element, ResourceReader.ReadInt32(17480));
                        grid.Children.Add(element);
                    }
                }
            }
            return grid;
        }

        /// <summary>
        /// Two-column label for a position: a translated title followed by the position's name.
        /// </summary>
        private static UIElement CreatePart(Position position)
        {
            Grid grid = new Grid
            {
                ColumnDefinitions = 
                {
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17484))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17492))
                    }
                }
            };
            // The title key is passed to TranslationSupport together with a flag obtained by
            // comparing a resource int with zero.
            TextBlock titleText = new TextBlock
            {
                Text = Obnotec.TISIS.Supports.TranslationSupport.GetTranslation(StringResources.ReadInternedString(41264), ResourceReader.ReadInt32(17500) != 0),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(17504),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17512),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17516)
            };
            Grid.SetColumn(titleText, ResourceReader.ReadInt32(17520));
            grid.Children.Add(titleText);
            // The name comes from the Extensions.GetName helper applied to the position and is
            // inserted through a format string.
            TextBlock nameText = new TextBlock
            {
                Text = string.Format(StringResources.ReadInternedString(41309), Obnotec.TISIS.SupportLibrary.Extensions.GetName(position)),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(17524),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17532),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17536),
                Margin = new Thickness(ResourceReader.ReadDouble(17540), ResourceReader.ReadDouble(17548), ResourceReader.ReadDouble(17556), ResourceReader.ReadDouble(17564))
            };
            Grid.SetColumn(nameText, ResourceReader.ReadInt32(17572));
            grid.Children.Add(nameText);
            return grid;
        }

        /// <summary>
        /// Builds the eight-column status strip for one tool: article text, description, and three
        /// label/value pairs for cooling, presetting and adjustment status.
        /// </summary>
        private static UIElement CreateTool(Tool tool)
        {
            // All eight widths are fixed resource values; no column is star-sized, so the strip's
            // width does not adapt to the page.
            Grid grid = new Grid
            {
                ColumnDefinitions = 
                {
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17576))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17584))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17592))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17600))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17608))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17616))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17624))
                    },
                    new ColumnDefinition
                    {
                        Width = new GridLength(ResourceReader.ReadDouble(17632))
                    }
                }
            };
            
            // WhiteSmoke-filled border behind the article text; it is added before the text so the
            // text renders above it.
            Border border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17640), ResourceReader.ReadDouble(17648), ResourceReader.ReadDouble(17656), ResourceReader.ReadDouble(17664))
            };
            border.BorderBrush = new SolidColorBrush(Colors.Black);
            border.Background = new SolidColorBrush(Colors.WhiteSmoke);
            Grid.SetColumn(border, ResourceReader.ReadInt32(17672));
            grid.Children.Add(border);
            
            // tool.Article is inserted through a resource format string; a null Article gives an
            // empty value in the text.
            var textBlock = new TextBlock
            {
                Text = string.Format(StringResources.ReadInternedString(21186), tool.Article),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(17676),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17684),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17688),
                Foreground = new SolidColorBrush(Colors.Black)
            };
            Grid.SetColumn(textBlock, ResourceReader.ReadInt32(17692));
            grid.Children.Add(textBlock);

            // Each border/text pair that follows uses its own resource column, and in the later
            // pairs a resource column span, so the frames can span a label and its value.
            border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17696), ResourceReader.ReadDouble(17704), ResourceReader.ReadDouble(17712), ResourceReader.ReadDouble(17720))
            };
            border.BorderBrush = new SolidColorBrush(Colors.Black);
            Grid.SetColumn(border, ResourceReader.ReadInt32(17728));
            grid.Children.Add(border);
            // Description column; the format string is separate from the article one above.
            textBlock = new TextBlock
            {
                Text = string.Format(StringResources.ReadInternedString(41320), tool.Description),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(17732),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17740),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17744)
            };
            Grid.SetColumn(textBlock, ResourceReader.ReadInt32(17748));
            grid.Children.Add(textBlock);

            // Frame around the cooling label and value; its span is read from a resource.
            border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17752), ResourceReader.ReadDouble(17760), ResourceReader.ReadDouble(17768), ResourceReader.ReadDouble(17776))
            };
            border.BorderBrush = new SolidColorBrush(Colors.Black);
            Grid.SetColumn(border, ResourceReader.ReadInt32(17784));
            Grid.SetColumnSpan(border, ResourceReader.ReadInt32(17788));
            grid.Children.Add(border);
            // Static label text for the first status; no formatting is applied.
            textBlock = new TextBlock
            {
                Text = StringResources.ReadInternedString(21842),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(17792),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17800),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17804)
            };
            Grid.SetColumn(textBlock, ResourceReader.ReadInt32(17808));
            grid.Children.Add(textBlock);
            // tool.PhysicalTool is dereferenced for each status, so a tool without a PhysicalTool
            // throws NullReferenceException here.
            textBlock = new TextBlock
            {
                Text = string.Format(StringResources.ReadInternedString(41329), tool.PhysicalTool.CoolingStatus),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(17812),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17820),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17824),
                Margin = new Thickness(ResourceReader.ReadDouble(17828), ResourceReader.ReadDouble(17836), ResourceReader.ReadDouble(17844), ResourceReader.ReadDouble(17852))
            };
            Grid.SetColumn(textBlock, ResourceReader.ReadInt32(17860));
            grid.Children.Add(textBlock);

            // Frame for the presetting pair, laid out the same way as the cooling pair.
            border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17864), ResourceReader.ReadDouble(17872), ResourceReader.ReadDouble(17880), ResourceReader.ReadDouble(17888))
            };
            border.BorderBrush = new SolidColorBrush(Colors.Black);
            Grid.SetColumn(border, ResourceReader.ReadInt32(17896));
            Grid.SetColumnSpan(border, ResourceReader.ReadInt32(17900));
            grid.Children.Add(border);
            textBlock = new TextBlock
            {
                Text = StringResources.ReadInternedString(21845),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(17904),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17912),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17916)
            };
            Grid.SetColumn(textBlock, ResourceReader.ReadInt32(17920));
            grid.Children.Add(textBlock);
            // The same format string as the cooling value, so all three status values print in one
            // style.
            textBlock = new TextBlock
            {
                Text = string.Format(StringResources.ReadInternedString(41329), tool.PhysicalTool.PresettingStatus),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(17924),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(17932),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(17936),
                Margin = new Thickness(ResourceReader.ReadDouble(17940), ResourceReader.ReadDouble(17948), ResourceReader.ReadDouble(17956), ResourceReader.ReadDouble(17964))
            };
            Grid.SetColumn(textBlock, ResourceReader.ReadInt32(17972));
            grid.Children.Add(textBlock);

            // Frame for the adjustment pair, the last border of the strip.
            border = new Border
            {
                BorderThickness = new Thickness(ResourceReader.ReadDouble(17976), ResourceReader.ReadDouble(17984), ResourceReader.ReadDouble(17992), ResourceReader.ReadDouble(18000))
            };
            border.BorderBrush = new SolidColorBrush(Colors.Black);
            Grid.SetColumn(border, ResourceReader.ReadInt32(18008));
            Grid.SetColumnSpan(border, ResourceReader.ReadInt32(18012));
            grid.Children.Add(border);
            textBlock = new TextBlock
            {
                Text = StringResources.ReadInternedString(21848),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(18016),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(18024),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(18028)
            };
            Grid.SetColumn(textBlock, ResourceReader.ReadInt32(18032));
            grid.Children.Add(textBlock);
            // Adjustment status uses the shared status format string, like the cooling and
            // presetting values.
            textBlock = new TextBlock
            {
                Text = string.Format(StringResources.ReadInternedString(41329), tool.PhysicalTool.AdjustmentStatus),
                FontFamily = new FontFamily(StringResources.ReadInternedString(40034)),
                FontSize = ResourceReader.ReadDouble(18036),
                HorizontalAlignment = (HorizontalAlignment)ResourceReader.ReadInt32(18044),
                VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(18048),
                Margin = new Thickness(ResourceReader.ReadDouble(18052), ResourceReader.ReadDouble(18060), ResourceReader.ReadDouble(18068), ResourceReader.ReadDouble(18076))
            };
            Grid.SetColumn(textBlock, ResourceReader.ReadInt32(18084));
            grid.Children.Add(textBlock);

            // The caller positions this grid; CreatePositionBlock, CreateToolImageBlock and
            // CreatePhysicalToolHeaderBlock each set its row and column.
            return grid;
        }
    }
}
