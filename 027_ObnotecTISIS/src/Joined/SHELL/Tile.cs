// Missing base of the home screen's tiles (MachinePlantTile, FavoriteMachinesTile, MRUFilesTile,
// LinksTile, RSSTile), written from its callers: the views read Expanded / IsMinimized and listen to
// MinimizedStateChange to keep each tile's state in the settings.
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.Tiles
{
    public class Tile : UserControl
    {
        public static readonly RoutedEvent MinimizedStateChangeEvent = EventManager.RegisterRoutedEvent(
            nameof(MinimizedStateChange), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Tile));

        public static readonly DependencyProperty ExpandedProperty = DependencyProperty.Register(
            nameof(Expanded), typeof(bool), typeof(Tile), new FrameworkPropertyMetadata(true, OnExpandedChanged));

        /// <summary>
        /// Raised when the tile is minimized or expanded again.
        /// </summary>
        public event RoutedEventHandler MinimizedStateChange
        {
            add { AddHandler(MinimizedStateChangeEvent, value); }
            remove { RemoveHandler(MinimizedStateChangeEvent, value); }
        }

        public bool Expanded
        {
            get { return (bool)GetValue(ExpandedProperty); }
            set { SetValue(ExpandedProperty, value); }
        }

        public bool IsMinimized
        {
            get { return !Expanded; }
            set { Expanded = !value; }
        }

        private static void OnExpandedChanged(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _E)
        {
            Tile tile = (Tile)_DependencyObject;
            tile.RaiseEvent(new RoutedEventArgs(MinimizedStateChangeEvent, tile));
        }
    }
}
