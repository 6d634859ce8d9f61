/*
 * Builds the part-information section of a printed document as a WPF grid wrapped in a
 * flow-document block. BuildPartBlock creates a three-column grid, then calls AddLabeledGridRow
 * once per field, so rows appear in call order. Each call appends a row and fills it with a
 * background border, an upper-cased localized label and a value string. CreateSectionHeader is
 * independent of the grid and returns a horizontal panel holding a heading text and a separator
 * line.
 */
#region StyleCop
#pragma warning disable SA1516
#pragma warning disable SA1513
#pragma warning disable SA1512
#pragma warning disable SA1517
#pragma warning disable SA1501
#pragma warning disable SA1503
#pragma warning disable SA1119
#pragma warning disable SA1116
#pragma warning disable SA1507
#endregion

using System;
using System.Globalization;
using System.Printing;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISOTranslation;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Converters;
using Obnotec.TISIS.Converters;
using Obnotec.ObnotecLogger;

namespace Obnotec.TISIS.Printing
{
    /// <summary>
    /// Class with helper methods for printing.
    /// </summary>
    public static partial class PrintHelper
    {
         #region Methods

        #region Private Methods

        /// <summary>
        /// Gets the the layout info for prepare mode printing.
        /// </summary>
        /// <param name="partInf">Part information data.</param>
        /// <param name="printConfig">Print configuration.</param>
        /// <param name="partTime">Part time.</param>
        /// <param name="minimized">Uset to epxlain if prepare mode print shoule be a minimized documetn.</param>
        /// <returns>Return the layout info.</returns>
        private static Block BuildPartBlock(PartInfos partInf, PrintConfiguration printConfig, double partTime, bool minimized = false)
        {
            // The three columns are added in order to the same ColumnDefinitions collection, so
            // they get indexes 0, 1 and 2, which AddLabeledGridRow relies on for label, value and
            // border span. The label column uses a default GridLength, the value column sizes to
            // its content, and the third column is fixed at 240 pixels.
            var infosGrid = new Grid();
            infosGrid.HorizontalAlignment = HorizontalAlignment.Stretch;
            var firstColumnDefinitions = infosGrid.ColumnDefinitions;
            var firstColumn = new ColumnDefinition();
            var firstColumnWidth = new GridLength();
            firstColumn.Width = firstColumnWidth;
            firstColumnDefinitions.Add(firstColumn);
            var secondColumnDefinitions = infosGrid.ColumnDefinitions;
            var secondColumn = new ColumnDefinition();
            var secondColumnWidth = new GridLength(1, GridUnitType.Auto);
            secondColumn.Width = secondColumnWidth;
            secondColumnDefinitions.Add(secondColumn);
            var thirdColumnDefinitions = infosGrid.ColumnDefinitions;
            var thirdColumn = new ColumnDefinition();
            var thirdColumnWidth = new GridLength(240, GridUnitType.Pixel);
            thirdColumn.Width = thirdColumnWidth;
            thirdColumnDefinitions.Add(thirdColumn);

            // Every label comes from LibraryStringsHelper.GetUiString, given the resource and
            // fallback lambdas, and is upper-cased with the current culture, so case mapping
            // follows the user's locale.
            AddLabeledGridRow(infosGrid, LibraryStringsHelper.GetUiString(Resources.t_PartName, () => Strings.Resources.t_PartName, () => Strings.ResourcesFactory.GetString).ToUpper(CultureInfo.CurrentCulture), partInf.PartName);
            AddLabeledGridRow(infosGrid, LibraryStringsHelper.GetUiString(Resources.t_Revision, () => Strings.Resources.t_Revision, () => Strings.ResourcesFactory.GetString).ToUpper(CultureInfo.CurrentCulture), partInf.PartRevision);
            AddLabeledGridRow(infosGrid, LibraryStringsHelper.GetUiString(Resources.t_Machine, () => Strings.Resources.t_Machine, () => Strings.ResourcesFactory.GetString).ToUpper(CultureInfo.CurrentCulture), partInf.MachineType.ToString());
            AddLabeledGridRow(infosGrid, LibraryStringsHelper.GetUiString(Resources.t_MachineSubType, () => Strings.Resources.t_MachineSubType, () => Strings.ResourcesFactory.GetString).ToUpper(CultureInfo.CurrentCulture), partInf.MachineSubtype.ToString());

            // The machine-name row converts the subtype when one is set and otherwise the machine
            // type. For example, with subtype ncMachineNone the converter receives
            // partInf.MachineType. Convert gets null for target type, parameter and culture, and
            // its result is turned into text with ToString.
            var machineNameConverter = new MachineTypeToMachineNameConverter();
            if (partInf.MachineSubtype != EnumMachineSubtype.ncMachineNone)
            {
                AddLabeledGridRow(infosGrid, LibraryStringsHelper.GetUiString(Resources.t_MachineName, () => Strings.Resources.t_MachineName, () => Strings.ResourcesFactory.GetString).ToUpper(CultureInfo.CurrentCulture), machineNameConverter.Convert(partInf.MachineSubtype, null, null, null).ToString());
            }
            else
            {
                AddLabeledGridRow(infosGrid, LibraryStringsHelper.GetUiString(Resources.t_MachineName, () => Strings.Resources.t_MachineName, () => Strings.ResourcesFactory.GetString).ToUpper(CultureInfo.CurrentCulture), machineNameConverter.Convert(partInf.MachineType, null, null, null).ToString());
            }

            // Diameter is passed straight through as the value text, with no formatting applied
            // here.
            AddLabeledGridRow(infosGrid, LibraryStringsHelper.GetUiString(Resources.t_PartConfigurationDiameter, () => Strings.Resources.t_PartConfigurationDiameter, () => Strings.ResourcesFactory.GetString).ToUpper(CultureInfo.CurrentCulture), partInf.Diameter);

            // A minimized print stops after the six rows above. Otherwise a seventh row with the
            // average part time is added.
            if (!minimized)
            {
                var minutesConverter = new PartTimeToPartByMinutesConverter();
                var hoursConverter = new PartTimeToPartByHourConverter();
                // The unboxing casts require both converters to return boxed doubles; any other
                // return type throws InvalidCastException.
                var partTimeMinutes = (double)minutesConverter.Convert(partTime, null, null, null);
                var partTimeHours = (double)hoursConverter.Convert(partTime, null, null, null);
                // The raw part time is shown with default formatting and an "s" suffix, while the
                // derived values use three decimals. For example, a minutes value of 1.5 and an
                // hours value of 0.025 print as "(1.500min, 0.025h)".
                string partTimeText = $"{partTime}s ({partTimeMinutes:0.000}min, {partTimeHours:0.000}h)";
                AddLabeledGridRow(infosGrid, LibraryStringsHelper.GetUiString(Resources.t_OrigAvgPartTime, () => Strings.Resources.t_OrigAvgPartTime, () => Strings.ResourcesFactory.GetString).ToUpper(CultureInfo.CurrentCulture), partTimeText);
            }

            // Wrapping the grid in a BlockUIContainer lets this UI element sit among the blocks of
            // a flow document.
            return new BlockUIContainer(infosGrid);
        }

        /// <summary>
        /// Adds a leble with information for a certain information (a line or 2 with a label and a value).
        /// </summary>
        /// <param name="infosGrid"> The grid where the text has to be added.</param>
        /// <param name="lineLabelText">label text.</param>
        /// <param name="lineValueText">the value text.</param>
        private static void AddLabeledGridRow(Grid infosGrid, string lineLabelText, string lineValueText)
        {
            // The new row is appended before any element is placed, so RowDefinitions.Count - 1 is
            // that row's index. The border, label and value all use this index and therefore share
            // the row.
            var rowDefinition = new RowDefinition();
            var rowDefinitions = infosGrid.RowDefinitions;
            rowDefinitions.Add(rowDefinition);
            var rowBorder = new Border();
            rowBorder.SetValue(Grid.ColumnProperty, 0);
            // The border spans all three columns, so it covers the fixed 240-pixel column as well
            // as the label and value columns.
            rowBorder.SetValue(Grid.ColumnSpanProperty, 3);
            rowBorder.SetValue(Grid.RowProperty, infosGrid.RowDefinitions.Count - 1);
            rowBorder.BorderBrush = new SolidColorBrush(Colors.Black);
            rowBorder.Padding = new Thickness(5, 5, 5, 5);
            // The border is added to Children before the two text blocks, so it is drawn beneath
            // them.
            var borderIndex = infosGrid.Children.Add(rowBorder);

            var labelTextBlock = new TextBlock();
            labelTextBlock.Text = lineLabelText;
            labelTextBlock.SetValue(Grid.ColumnProperty, 0);
            labelTextBlock.SetValue(Grid.RowProperty, infosGrid.RowDefinitions.Count - 1);
            // Labels use a fixed opaque colour, which sets them apart from the black values.
            labelTextBlock.Foreground = new SolidColorBrush(Color.FromArgb(255, 3, 102, 254));
            // The label's right margin of 15 and the value's left margin of 15 leave a 30-unit gap
            // between the two columns.
            labelTextBlock.Margin = new Thickness(5, 5, 15, 5);
            var labelIndex = infosGrid.Children.Add(labelTextBlock);

            var valueTextBlock = new TextBlock();

            valueTextBlock.Text = lineValueText;
            // The value goes in column 1, which sizes to its content, so long values widen that
            // column rather than wrapping.
            valueTextBlock.SetValue(Grid.ColumnProperty, 1);
            valueTextBlock.SetValue(Grid.RowProperty, infosGrid.RowDefinitions.Count - 1);
            valueTextBlock.Foreground = new SolidColorBrush(Colors.Black);
            valueTextBlock.Margin = new Thickness(15, 5, 5, 5);
            valueTextBlock.FontWeight = FontWeights.Regular;
            infosGrid.Children.Add(valueTextBlock);
        }

        /// <summary>
        /// Add a special spacing text.
        /// </summary>
        /// <param name="spacingText">THe spacing text.</param>
        /// <returns>Return the block of text.</returns>
        private static UIElement CreateSectionHeader(string spacingText)
        {
            // The panel stacks the heading text and then the separator left to right, with a
            // 10-unit margin on the left and top to set the header off from the content above.
            var headerPanel = new StackPanel();
            headerPanel.Orientation = Orientation.Horizontal;
            headerPanel.Margin = new Thickness(10, 10, 5, 5);
            var headerTextBlock = new TextBlock();
            headerTextBlock.FontSize = 11;
            headerTextBlock.FontWeight = FontWeights.Normal;
            headerTextBlock.Foreground = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            headerTextBlock.Text = spacingText;
            headerTextBlock.Margin = new Thickness(5);
            var headerTextIndex = headerPanel.Children.Add(headerTextBlock);

            // The separator is a 1-unit-high black line and is added after the text, so it appears
            // to the right of the heading.
            var separator = new Separator();
            separator.HorizontalAlignment = HorizontalAlignment.Stretch;
            separator.Height = 1;
            separator.Margin = new Thickness(5, 5, 5, 5);
            separator.Background = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
            var separatorIndex = headerPanel.Children.Add(separator);
            return headerPanel;
        }
        #endregion
        #endregion
    }
}
