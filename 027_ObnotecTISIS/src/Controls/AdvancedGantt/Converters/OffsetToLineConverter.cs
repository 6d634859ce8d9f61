using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ISOTextEditor;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// Converter binding a program editor and a line number to retrieve the text offset
    /// of that line.
    /// </summary>
    public class OffsetToLineConverter : IMultiValueConverter
    {
        #region Converter Members

        #region IMultiValueConverter Members

        /// <summary>
        /// Method which converts a ProgramEditor and a current line to the offset of that line, as text
        /// </summary>
        /// <param name="values">
        /// [0] : ProgramEditor
        /// [1] : Current line
        /// </param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The fallback here is the integer 0, while the success path returns a string.
            foreach (object item in values)
            {
                if (item == DependencyProperty.UnsetValue)
                {
                    return 0;
                }
            }

            try
            {
                ProgramEditor lProgramEditor = (ProgramEditor)values[0];
                int lCurrentLine = (int)values[1];

                // Line numbers are 1-based, and the line's start offset is returned, so line
                // 1 gives 0.
                int lOffset = lProgramEditor.Document.GetLineByNumber(lCurrentLine).Offset;

                // Returned as text for display, e.g. offset 41 gives "41".
                return lOffset.ToString();
            }
            catch (Exception)
            {
                // An out-of-range line number or a null editor lands here and returns 0.
                return 0;
            }
        }

        /// <summary>
        /// Conversion back is not supported
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion IMultiValueConverter Members

        #endregion Converter Members
    }
}
