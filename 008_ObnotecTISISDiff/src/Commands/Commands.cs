/*
 * Declares two routed UI commands, ReplaceLeftToRight and ReplaceRightToLeft, owned by Commands,
 * each using one string as both its display text and its name.
 */
using System.Windows.Input;

namespace Obnotec.TISISDiff.Commands
{
    public static class Commands
    {
        public static readonly RoutedUICommand ReplaceLeftToRight = new RoutedUICommand("ReplaceLeftToRight", "ReplaceLeftToRight", typeof(Commands));


        public static readonly RoutedUICommand ReplaceRightToLeft = new RoutedUICommand("ReplaceRightToLeft", "ReplaceRightToLeft", typeof(Commands));
    }
}
