/*
 * A TextBox subclass that loads its XAML markup in the constructor and adds one string dependency
 * property, DefaultText, so the value can be set from styles, bindings or markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls
{
    /// <summary>
    /// Logique d'interaction pour AdvTextBox.xaml
    /// </summary>
    public partial class AdvTextBox : TextBox
    {
        #region FIELDS

        /// <summary>
        /// Registered with an empty-string default and no metadata options, so changing the value
        /// does not by itself re-measure or re-render the control.
        /// </summary>
        public static readonly DependencyProperty DefaultTextProperty = DependencyProperty.Register("DefaultText", typeof(string), typeof(AdvTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));

        #endregion

        #region CONSTRUCTORS

        public AdvTextBox()
        {
            this.InitializeComponent();
        }

        #endregion

        #region PROPERTIES

        public string DefaultText
        {
            get => (string)this.GetValue(DefaultTextProperty);
            set => this.SetValue(DefaultTextProperty, value);
        }

        #endregion
    }
}
