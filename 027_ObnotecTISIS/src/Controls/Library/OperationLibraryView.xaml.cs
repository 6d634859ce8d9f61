/*
 * Clears the search box; the SearchText setter then leaves search mode and restores the group
 * selected before the search.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Library.Data;

namespace Obnotec.TISIS.Controls.Library
{
    public partial class OperationLibraryView
    {
        private void ButtonDeleteSearchText_OnClick(object _Sender, RoutedEventArgs _E)
        {
            SearchText = "";
        }
    }
}
