/*
 * Four choices of scroll-sync axis: both, one alone, or none.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Common.Behaviors
{
    public enum ScrollSyncType
    {
        Both,
        Horizontal,
        Vertical,
        None
    }

}
