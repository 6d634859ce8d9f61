/*
 * A StackPanel-based toggle control that exposes, as dependency properties, separate content for
 * its checked and unchecked states, a label and an IsChecked flag. Routed checked and unchecked
 * notifications handled in the code-behind are raised again as plain Checked and Unchecked events.
 * Those events carry EventArgs.Empty, with this control as sender.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ISOTracer.Controls.ToggleButton
{
   /// <summary>
   /// Logica di interazione per CustomToggleButton.xaml
   /// </summary>
   public partial class CustomToggleButton : StackPanel
   {
      #region Public Properties

      /// <summary>
      /// Plain CLR properties with a default of 40, not dependency properties, so they can be set
      /// as values but cannot be binding targets.
      /// </summary>
      public double ButtonWidth
      {
         get;
         set;
      } = 40;

      public double ButtonHeight
      {
         get;
         set;
      } = 40;

      #endregion

      #region public Dependency Properties

      public static readonly DependencyProperty ContentCheckedProperty =
         DependencyProperty.Register("ContentChecked", typeof(object), typeof(CustomToggleButton));

      public object ContentChecked
      {
         get => GetValue(ContentCheckedProperty);
         set => SetValue(ContentCheckedProperty, value);
      }

      public static readonly DependencyProperty ContentUncheckedProperty =
         DependencyProperty.Register("ContentUnchecked", typeof(object), typeof(CustomToggleButton));

      public object ContentUnchecked
      {
         get => GetValue(ContentUncheckedProperty);
         set => SetValue(ContentUncheckedProperty, value);
      }

      public static readonly DependencyProperty LabelProperty =
         DependencyProperty.Register("Label", typeof(string), typeof(CustomToggleButton));

      public string Label
      {
         get => (string)GetValue(LabelProperty);
         set => SetValue(LabelProperty, value);
      }

      /// <summary>
      /// A binding on IsChecked without an explicit Mode is two-way, so toggling writes back to the
      /// bound source; the default is false.
      /// </summary>
      public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
         "IsChecked", typeof(bool), typeof(CustomToggleButton),
         new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

      public bool IsChecked
      {
         get => (bool)GetValue(IsCheckedProperty);
         set => SetValue(IsCheckedProperty, value);
      }

      #endregion

      public CustomToggleButton()
      {
         InitializeComponent();
      }

      #region Events

      public event EventHandler Checked;
      public event EventHandler Unchecked;

      /// <summary>
      /// Passes the routed notification on as the plain Checked event via OnChecked, which derived
      /// classes can override.
      /// </summary>
      private void ToggleButtonOnChecked(object _Sender, RoutedEventArgs _E)
      {
         this.OnChecked();
      }

      /// <summary>
      /// Same relay for the unchecked state, through OnUnchecked.
      /// </summary>
      private void ToggleButtonOnUnchecked(object _Sender, RoutedEventArgs _E)
      {
         this.OnUnchecked();
      }

      #endregion

      #region Protected functions onEvents

      protected virtual void OnChecked()
      {
         this.Checked?.Invoke(this, EventArgs.Empty);
      }

      protected virtual void OnUnchecked()
      {
         this.Unchecked?.Invoke(this, EventArgs.Empty);
      }

      #endregion
   }
}
