// The main program's part-info and part-variable views set an item's
// caption and visibility under these names; joined to Header and Visibility.
using System.Windows;

namespace Obnotec.TISIS.Common.Controls.TreeViewControl
{
    public partial class TreeViewControlItem
    {
        /// <summary>The item's caption (<see cref="Header"/>).</summary>
        public string DisplayName
        {
            get { return this.Header; }
            set { this.Header = value; }
        }

        /// <summary>Whether the item is shown (<see cref="Visibility"/> Visible, else Collapsed).</summary>
        public bool Visible
        {
            get { return this.Visibility == Visibility.Visible; }
            set { this.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }
    }
}
