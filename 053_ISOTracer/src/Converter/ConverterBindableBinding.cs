/*
 * Markup extension that wraps one Binding in a MultiBinding so a format string can be set through
 * StringFormatBinding, then hands back the MultiBinding's provided value.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace ISOTracer.Converter
{
    internal class ConverterBindableBinding : MarkupExtension
    {
        public Binding Binding { get; set; }
        public string StringFormatBinding { get; set; }

        public override object ProvideValue(IServiceProvider _ServiceProvider)
        {
            MultiBinding multi = new MultiBinding();

            multi.Bindings.Add(Binding);
            multi.StringFormat = StringFormatBinding;

            return multi.ProvideValue(_ServiceProvider);
        }
    }
}
