/*
 * Holds three values that describe one validated assistant field: a function parameter, the
 * function (`IFunction`) it belongs to, and a property name. Each value is a dependency property,
 * so it can be set from XAML or a binding. Each defaults to null and has no change callback, so
 * the object only stores what is set and reacts to nothing.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Windows;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    public partial class AssistantFieldValidationProperty : DependencyObject
    {

        #region Public add-on properties

        /// <summary>
        /// Backing dependency properties, registered once per type. Reading a value that was never
        /// set returns the null default, so consumers must handle an empty entry.
        /// </summary>
        public static readonly DependencyProperty FunctionParameterProperty = DependencyProperty.Register(
            nameof(FunctionParameter),
            typeof(FunctionParameter),
            typeof(AssistantFieldValidationProperty),
            new FrameworkPropertyMetadata(default(FunctionParameter), FrameworkPropertyMetadataOptions.None));

        public static readonly DependencyProperty FunctionProperty = DependencyProperty.Register(
            nameof(Function),
            typeof(IFunction),
            typeof(AssistantFieldValidationProperty),
            new FrameworkPropertyMetadata(default(IFunction), FrameworkPropertyMetadataOptions.None));

        public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register(
            nameof(PropertyName),
            typeof(string),
            typeof(AssistantFieldValidationProperty),
            new FrameworkPropertyMetadata(default(string), FrameworkPropertyMetadataOptions.None));

        #endregion
        #region Public properties
        public FunctionParameter FunctionParameter
        {
            get => (FunctionParameter)GetValue(FunctionParameterProperty);
            set => SetValue(FunctionParameterProperty, value);
        }

        /// <summary>
        /// The CLR wrappers only cast `GetValue` and forward to `SetValue`. A binding that writes
        /// through the dependency property skips these wrappers, so no logic belongs here.
        /// </summary>
        public IFunction Function
        {
            get => (IFunction)GetValue(FunctionProperty);
            set => SetValue(FunctionProperty, value);
        }

        public string PropertyName
        {
            get => (string)GetValue(PropertyNameProperty);
            set => SetValue(PropertyNameProperty, value);
        }
        #endregion
    }
}
