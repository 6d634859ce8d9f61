/*
 * Code-behind for a drop-down that picks a quadrant number. Clicking a button parses its content
 * as an integer into the two-way-bindable SelectedQuadrant and then closes the drop-down. The open
 * state is a plain field, not a dependency property, so bindings learn of changes through
 * PropertyChanged. Losing focus also closes the drop-down.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls
{
    public partial class ToolQuadrantSelector : INotifyPropertyChanged
    {
        private bool _isDropDownOpen;

        public ToolQuadrantSelector()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty SelectedQuadrantProperty = DependencyProperty.Register(
            nameof(SelectedQuadrant), typeof(int), typeof(ToolQuadrantSelector),
            new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public int SelectedQuadrant
        {
            get { return (int)GetValue(SelectedQuadrantProperty); }
            set { SetValue(SelectedQuadrantProperty, value); }
        }

        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            // Raises PropertyChanged on every set, even when the value is the same.
            set { _isDropDownOpen = value; OnPropertyChanged(); }
        }

        private void ButtonQuadrant_OnClick(object sender, RoutedEventArgs e)
        {
            // The button's content must be integer text: "3" sets SelectedQuadrant to 3.
            // Non-numeric text makes Convert.ToInt32 throw before the drop-down closes.
            var content = (sender as Button)?.Content.ToString();
            SelectedQuadrant = Convert.ToInt32(content, CultureInfo.InvariantCulture);
            IsDropDownOpen = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CompareExchange with equal values reads the delegate atomically. The handler is then
            // invoked from a local copy, so a concurrent unsubscribe cannot null it between the
            // check and the call.
            var handler = Interlocked.CompareExchange(ref PropertyChanged, null, null);
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void ToolQuadrantSelector_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Any focus loss closes the drop-down, whatever the reason.
            IsDropDownOpen = false;
        }
    }
}
