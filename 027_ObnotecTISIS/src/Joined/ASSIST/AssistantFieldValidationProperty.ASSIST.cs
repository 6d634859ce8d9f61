// What the field validation rule (ISOAssistantFieldValidationRule) reads on its validation property: the converter
// of the bound value, the element validated against, the check run on (source value, typed value), and the
// source value. Written as dependency properties like the class's own.
using System;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    public partial class AssistantFieldValidationProperty
    {
        public static readonly DependencyProperty ValidationConverterProperty = DependencyProperty.Register(
            nameof(ValidationConverter),
            typeof(IValueConverter),
            typeof(AssistantFieldValidationProperty),
            new FrameworkPropertyMetadata(default(IValueConverter), FrameworkPropertyMetadataOptions.None));

        public static readonly DependencyProperty ValidationTargetElementProperty = DependencyProperty.Register(
            nameof(ValidationTargetElement),
            typeof(object),
            typeof(AssistantFieldValidationProperty),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        public static readonly DependencyProperty ValidationTargetElementEvaluationProperty = DependencyProperty.Register(
            nameof(ValidationTargetElementEvaluation),
            typeof(Func<object, object, bool>),
            typeof(AssistantFieldValidationProperty),
            new FrameworkPropertyMetadata(default(Func<object, object, bool>), FrameworkPropertyMetadataOptions.None));

        public static readonly DependencyProperty ValidationSourceValueProperty = DependencyProperty.Register(
            nameof(ValidationSourceValue),
            typeof(object),
            typeof(AssistantFieldValidationProperty),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        /// <summary>Converts the bound value before it is checked.</summary>
        public IValueConverter ValidationConverter
        {
            get => (IValueConverter)GetValue(ValidationConverterProperty);
            set => SetValue(ValidationConverterProperty, value);
        }

        /// <summary>The element the value is validated against.</summary>
        public object ValidationTargetElement
        {
            get => GetValue(ValidationTargetElementProperty);
            set => SetValue(ValidationTargetElementProperty, value);
        }

        /// <summary>The check run on (source value, typed value).</summary>
        public Func<object, object, bool> ValidationTargetElementEvaluation
        {
            get => (Func<object, object, bool>)GetValue(ValidationTargetElementEvaluationProperty);
            set => SetValue(ValidationTargetElementEvaluationProperty, value);
        }

        /// <summary>The source value passed first to the check.</summary>
        public object ValidationSourceValue
        {
            get => GetValue(ValidationSourceValueProperty);
            set => SetValue(ValidationSourceValueProperty, value);
        }
    }
}
