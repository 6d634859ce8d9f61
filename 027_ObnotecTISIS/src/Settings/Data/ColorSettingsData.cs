using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Obnotec.TISIS.Settings.Data
{
    /// <summary>
    /// Elementos que pueden cambiar de color.
    /// </summary>
    public partial class ColorSettingsData : DependencyObject
    {
        // The color
        /// <summary>
        /// La propiedad de dependencia del color.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.RegisterAttached(nameof(Color),
                                                                                    typeof(Color), typeof(ColorSettingsData),
                                                                                    new FrameworkPropertyMetadata(default(Color), FrameworkPropertyMetadataOptions.None));

        // The bold
        /// <summary>
        /// La propiedad de dependencia de la negrita.
        /// </summary>
        public static readonly DependencyProperty IsBoldProperty = DependencyProperty.RegisterAttached(nameof(IsBold),
                                                                                    typeof(bool?), typeof(ColorSettingsData),
                                                                                    new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));

        // Label
        /// <summary>
        /// Obtiene la etiqueta del parametro.
        /// </summary>
        public string Label { get; }
        
        /// <summary>
        /// Obtiene o establece el color del parametro.
        /// </summary>
        public Color Color
        {
            // The value is read from the dependency property rather than a field, so bindings set
            // through Create are what this getter returns.
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Obtiene o establece la propiedad de negrita del parametro.
        /// </summary>
        public bool? IsBold
        {
            get { return (bool?)GetValue(IsBoldProperty); }
            set { SetValue(IsBoldProperty, value); }
        }

        /// <summary>
        /// Constructor privado.
        /// </summary>
        /// <param name="_Label">La etiqueta del parametro.</param>
        private ColorSettingsData(string _Label)
        {
            Label = _Label;
            // IsBold is set to null here, overriding the registered default of false, so an entry
            // created only with a color binding reads as having no bold setting rather than as not
            // bold.
            SetValue(IsBoldProperty, null);
        }

        /// <summary>
        /// Constructor privado.
        /// </summary>
        /// <param name="_Label">La etiqueta del parametro.</param>
        /// <param name="_Color">El color.</param>
        /// <param name="_IsBold">La propiedad Bold.</param>
        private ColorSettingsData(string _Label, Color _Color, bool _IsBold)
        {
            Label = _Label;
            // Values set here are local values; a later SetBinding on the same property replaces
            // them.
            SetValue(ColorProperty, _Color);
            SetValue(IsBoldProperty, _IsBold);
        }

        /// <summary>
        /// Crea los datos unifoes de color.
        /// </summary>
        /// <param name="_Label">La etiqueta del parametro.</param>
        /// <param name="_Binding">El binding del color.</param>
        public static ColorSettingsData Create(string _Label, Binding _Binding)
        {
            ColorSettingsData data = new ColorSettingsData(_Label);
            // The binding is applied after construction, so the bound source value replaces any
            // color set before it; the returned expression is not used.
            BindingExpressionBase expressionBase = BindingOperations.SetBinding(data, ColorProperty, _Binding);
            return data;
        }


        /// <summary>
        /// Crea los datos unifoes de color.
        /// </summary>
        /// <param name="_Label">La etiqueta del parametro.</param>
        /// <param name="_ColorBinding">El binding del color.</param>
        /// <param name="_BoldBinding">El binding de la propiedad Bold.</param>
        public static ColorSettingsData Create(string _Label, Binding _ColorBinding, Binding _BoldBinding)
        {
            // The color binding is attached first through the single-binding overload, which also
            // leaves IsBold null until the bold binding below sets it.
            ColorSettingsData data = Create(_Label, _ColorBinding);
            // Once this binding is set, the null placed by the constructor is replaced by whatever
            // the bold source provides.
            BindingOperations.SetBinding(data, IsBoldProperty, _BoldBinding);
            return data;
        }
    }
}
