// The edition menu bar opens the popup with formatted content (a text block
// with line breaks) and reads the choice as MessageBoxResult.
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Common.Windows
{
    public partial class PopupWindow
    {
        /// <summary>A popup showing the text of the text block (its inlines, line breaks included).</summary>
        public PopupWindow(TextBlock _Content, string _Title, MessageBoxButton _Buttons, MessageBoxImage _Icon, bool _ShowCloseButton)
            : this(_Content?.Text ?? string.Empty, _Title, _Buttons, _Icon, _ShowCloseButton)
        {
        }

        /// <summary>The button the user chose (<see cref="Result"/>).</summary>
        public MessageBoxResult MessageBoxResult => Result;
    }
}
