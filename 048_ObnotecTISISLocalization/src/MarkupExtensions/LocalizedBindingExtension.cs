/*
 * Builds an ordinary WPF Binding from the properties set in XAML and attaches it directly to the
 * target dependency property. ProvideValue defers by returning itself when Path is empty or the
 * target is a template placeholder. It throws when the target is not a dependency property on a
 * dependency object. The converter culture falls back to the current thread culture when none is
 * given.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Obnotec.TISIS.Localization.MarkupExtensions
{
    public class LocalizedBindingExtension : MarkupExtension
    {
        public LocalizedBindingExtension() { }
        
        public LocalizedBindingExtension(PropertyPath _Path)
            : this()
        {
            Path = _Path;
        }

        public IValueConverter Converter { get; set; }

        public object ConverterParamter { get; set; }

        public string ElementName { get; set; }

        public RelativeSource RelativeSource { get; set; }

        public object Source { get; set; }

        public bool ValidatesOnDataErrors { get; set; }

        public bool ValidatesOnExceptions { get; set; }

        [ConstructorArgument("path")]
        public PropertyPath Path { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // This is a hard cast, so a service of another type throws InvalidCastException
            // instead of yielding null.
            var provideValueTarget = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            if (null != provideValueTarget)
            {
                // With no path the extension returns itself, so WPF calls it again on the real
                // target.
                if (string.IsNullOrWhiteSpace(this.Path?.Path))
                {
                    return this;
                }
                var targetObject = provideValueTarget.TargetObject as DependencyObject;
                var targetProperty = provideValueTarget.TargetProperty as DependencyProperty;
                // Inside a template the target is a shared placeholder; return the extension so
                // WPF calls it again on the real target.
                if (provideValueTarget.TargetObject?.GetType().FullName == "System.Windows.SharedDp")
                {
                    return this;
                }
                if (null == targetProperty || null == targetObject)
                {
                    // The message comes from the localized format
                    // Res.PropertyTargetIsOnlySupported, filled with the property as argument 0
                    // and the object as argument 1.
                    throw new Exception(
                        string.Format(Res.Get(Res.PropertyTargetIsOnlySupported),
                        provideValueTarget.TargetProperty,
                        provideValueTarget.TargetObject));
                }

                var binding = new Binding();

                binding.ConverterParameter = this.ConverterParamter;
                // The culture is read when the binding is built, so a later change of thread
                // culture does not reach this binding.
                if (this.ConverterCulture == null)
                {
                    binding.ConverterCulture = Thread.CurrentThread.CurrentCulture;
                }
                else
                {
                    binding.ConverterCulture = this.ConverterCulture;
                }
                binding.Converter = this.Converter;
                binding.ValidatesOnExceptions = this.ValidatesOnExceptions != false;

                // Only members that were set are copied, so unset ones keep the Binding defaults.
                if (this.Path != null)
                    binding.Path = this.Path;
                if (this.ElementName != null)
                    binding.ElementName = this.ElementName;
                if (this.RelativeSource != null)
                    binding.RelativeSource = this.RelativeSource;
                if (this.Source != null)
                    binding.Source = this.Source;
                // Validation flags are only turned on here, never forced off.
                if (this.ValidatesOnDataErrors != false)
                    binding.ValidatesOnDataErrors = true;
                if (this.ValidatesOnExceptions != false)
                    binding.ValidatesOnExceptions = true;

                // The binding is attached here rather than returned, and the resulting expression
                // becomes the extension's value.
                return BindingOperations.SetBinding(targetObject, targetProperty, binding);
            }
            // Without an IProvideValueTarget service there is no target to bind, so the result is
            // null.
            return null;
        }

        private bool _AllowNotTranslated;
        public bool AllowNotTranslated
        {
            get { return _AllowNotTranslated; }
            set { _AllowNotTranslated = value; }
        }

        /// <summary>
        /// The converter lets XAML give the culture as an IETF language tag such as en-US.
        /// </summary>
        [TypeConverter(typeof(CultureInfoIetfLanguageTagConverter))]
        public CultureInfo ConverterCulture { get; set; }
    }
}
