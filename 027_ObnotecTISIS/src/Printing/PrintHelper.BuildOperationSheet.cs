/*
 * Builds the WPF visual for one operation's printed sheet: a centred, padded Border around a
 * two-column grid whose first row is a header showing the channel number, the operation number
 * and, when present, the operation name. When the configuration includes tools, three things are
 * added. A tool list runs down the left column across rows 1 and 2. The right column of row 1
 * holds comments pulled from the operation content by the supplied regex, and row 2 holds the
 * creation and modification dates. The outer Border is returned.
 */
using System;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Converters;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Extended;
using Obnotec.TISIS.Models;
using Obnotec.TISIS.Views.Dialog;
using ISOTextEditor;
using System.Text.RegularExpressions;
using System.Windows.Media;

namespace Obnotec.TISIS.Printing
{
	public static partial class PrintHelper
	{
		private static Border BuildOperationSheet(ProgramDocumentBase document, ProgramEditor editor, Operation operation, PrintConfiguration configuration,
			Regex matcher)
		{
			Border border = new Border();
			Grid grid = new Grid();
			border.Child = grid;
			border.HorizontalAlignment = HorizontalAlignment.Center;
			border.BorderBrush = new SolidColorBrush(Colors.Black);
			border.Padding = new Thickness(20);
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			// Column 0 sizes itself to the tool list, while column 1 is fixed at 200 pixels and
			// holds the comments and dates.
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200, GridUnitType.Pixel) });

			// Rows creation:
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Pixel) });

			// Top ProgramName
			string programNameContent;
			// With a name, the ProgramPosition format receives three arguments (channel, operation
			// number, name); without one, LinePosition receives only the first two.
			if (!string.IsNullOrEmpty(operation.Name))
			{
				programNameContent = string.Format(NLS.GetString("ProgramPosition", true), editor.Channel.Number, operation.Number, operation.Name);
			}
			else
			{
				programNameContent = string.Format(NLS.GetString("LinePosition", true), editor.Channel.Number, operation.Number);
			}

			Border mainNameBorder = new Border();
			Grid.SetColumn(mainNameBorder, 0);
			// Spanning both columns stretches the header across the full sheet width.
			Grid.SetColumnSpan(mainNameBorder, 2);
			Grid.SetRow(mainNameBorder, 0);
			// The opaque background is chosen by IsMain, so main operations look different from
			// the others on paper.
			mainNameBorder.Background = operation.IsMain ?
				new SolidColorBrush(Color.FromArgb(0xff, 0xf3, 0x3e, 0x21)) :
				new SolidColorBrush(Color.FromArgb(0xff, 0x32, 0x6f, 0xdc));
			mainNameBorder.BorderBrush = Brushes.Black;
			mainNameBorder.Padding = new Thickness(10, 5, 10, 5);
			grid.Children.Add(mainNameBorder);
			TextBlock mainName = new TextBlock(new Run(programNameContent))
			{
				FontWeight = FontWeights.Bold,
				Foreground = new SolidColorBrush(Colors.White),
				TextTrimming = TextTrimming.WordEllipsis,
				Margin = new Thickness(10)
			};
			mainNameBorder.Child = mainName;

			// Comments and dates are built only inside this branch, so with IncludeTools off the
			// sheet holds just the header.
			if (configuration.IncludeTools)
			{
				//Tool prints
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Pixel) });
				Border toolBorder = new Border();
				Grid.SetColumn(toolBorder, 0);
				Grid.SetRow(toolBorder, 1);
				// Spanning rows 1 and 2 lets the tool list run beside both the comment panel and
				// the date box.
				Grid.SetRowSpan(toolBorder, 2);
				toolBorder.BorderBrush = Brushes.Black;
				toolBorder.Padding = new Thickness(10, 5, 10, 5);

				int toolBorderId = grid.Children.Add(toolBorder);
				Grid toolGrid = new Grid();
				toolGrid.Margin = new Thickness(10);
				toolBorder.Child = toolGrid;

				ToolTypeToImageConverter converter = new ToolTypeToImageConverter();
				toolGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Pixel) });
				toolGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Pixel) });

				foreach (Tool tool in operation.Tools)
				{
					// Each tool gets its own 20-pixel row. Its image and number go into the row
					// just added via Count - 1, so the third tool lands in row 2.
					toolGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Pixel) });
					// The converter result is cast directly to BitmapImage, so the converter must
					// return that type for every tool type.
					System.Windows.Media.Imaging.BitmapImage toolImage = (System.Windows.Media.Imaging.BitmapImage)converter.Convert(tool.Type, null, null, null);
					Image img = new Image();
					img.Source = toolImage;
					Grid.SetRow(img, toolGrid.RowDefinitions.Count - 1);
					Grid.SetColumn(img, 0);
					img.VerticalAlignment = VerticalAlignment.Top;
					img.Margin = new Thickness(10);
					int imgId = toolGrid.Children.Add(img);
					TextBlock number = new TextBlock(new Run(string.Format("{0}", tool.Number)));
					Grid.SetRow(number, toolGrid.RowDefinitions.Count - 1);
					Grid.SetColumn(number, 1);
					number.VerticalAlignment = VerticalAlignment.Top;
					number.HorizontalAlignment = HorizontalAlignment.Left;
					number.Margin = new Thickness(10, 10, 20, 10);

					int descriptionId = toolGrid.Children.Add(number);
				}

				//Comments
				StackPanel commentPanel = new StackPanel();
				commentPanel.Orientation = Orientation.Vertical;
				Grid.SetRow(commentPanel, 1);
				Grid.SetColumn(commentPanel, 1);
				commentPanel.Margin = new Thickness(10);
				grid.Children.Add(commentPanel);

				// Comments are added only when a matcher is given and IncludeComments is set;
				// otherwise the panel stays empty but still occupies row 1.
				if (matcher != null)
				{
					if (configuration.IncludeComments)
					{
						foreach (Match commentGroup in matcher.Matches(operation.Content))
						{
							// Group 1 holds the raw comment. Once trimmed, its first and last
							// characters are removed as delimiters and the rest trimmed again, so
							// "( DRILL )" becomes "DRILL".
							string trimmedComment = commentGroup.Groups[1].Value.Trim();
							if (!string.IsNullOrEmpty(trimmedComment))
							{
								trimmedComment = trimmedComment.Substring(1, trimmedComment.Length - 2).Trim();
							}

							// Empty comments and those mentioning Coord_Sys2 or CoordinateSystem
							// are left off the sheet.
							if (!trimmedComment.Contains("Coord_Sys2"))
							{
								if (!trimmedComment.Contains("CoordinateSystem") && !string.IsNullOrEmpty(trimmedComment))
								{
									TextBlock tb = new TextBlock(new Run(trimmedComment));
									// Long comments are cut at a word boundary with an ellipsis
									// rather than overflowing the 200-pixel column.
									tb.TextTrimming = TextTrimming.WordEllipsis;

									int commentLineId = commentPanel.Children.Add(tb);
								}
							}
						}
					}
				}

				// This adds row 2 for the date box; the tool border set up earlier already spans
				// into it.
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Pixel) });
				Border infoBorder = new Border();
				infoBorder.Padding = new Thickness(10, 5, 10, 5);
				infoBorder.BorderBrush = Brushes.Black;
				infoBorder.Margin = new Thickness(10, 5, 10, 5);
				Grid.SetRow(infoBorder, 2);
				Grid.SetColumn(infoBorder, 1);
				int infoBorderId = grid.Children.Add(infoBorder);

				StackPanel infoPanel = new StackPanel();
				infoPanel.Orientation = Orientation.Vertical;
				infoPanel.Margin = new Thickness(10);
				infoBorder.Child = infoPanel;

				// Each date follows a localized label and uses the value's default string form.
				TextBlock createdText = new TextBlock(new Run(string.Format("{0}: {1}", NLS.GetString("Created", true), operation.CreationDate)));
				int createdId = infoPanel.Children.Add(createdText);
				TextBlock modifiedText = new TextBlock(new Run(string.Format("{0}: {1}", NLS.GetString("Modified", true), operation.ModificationDate)));
				int modifiedId = infoPanel.Children.Add(modifiedText);

				// A fourth 30-pixel row is added with no content, leaving blank space below the
				// dates.
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30, GridUnitType.Pixel) });
			}

			return border;
		}
	}
}
