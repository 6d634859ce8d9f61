using System;

namespace TISIS.i40.Annotations
{
    /// <summary>
    /// Indicates that the value of the marked element could be <c>null</c> sometimes, so the check for <c>null</c> is
    /// necessary before its usage
    /// </summary>
    /// <example>
    /// [CanBeNull] public object Test() { return null; }
    /// public void UseTest() {
    /// var p = Test();
    /// var s = p.ToString(); // Warning: Possible 'System.NullReferenceException'
    /// } 
    /// </example>
    [AttributeUsage( AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate )]
    public sealed class CanBeNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the value of the marked element could never be <c>null</c>
    /// </summary>
    /// <example>
    /// [NotNull] public object Foo() {
    /// return null; // Warning: Possible 'null' assignment
    /// }
    /// </example>
    [AttributeUsage( AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.Delegate )]
    public sealed class NotNullAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that the marked method builds string by format pattern and (optional) arguments.
    /// Parameter, which contains format string, should be given in constructor. The format string
    /// should be in <see cref="string.Format(string,object[])"/> -like form
    /// </summary>
    /// <example>
    /// [StringFormatMethod("message")]
    /// public void ShowError(string message, params object[] args) { /* do something */ }
    /// public void Foo() {
    /// ShowError("Failed: {0}"); // Warning: Non-existing argument in format string
    /// }
    /// </example>
    [AttributeUsage( AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Delegate )]
    public sealed class StringFormatMethodAttribute : Attribute
    {
        /// <param name="formatParameterName">
        /// Specifies which parameter of an annotated method should be treated as format-string
        /// </param>
        public StringFormatMethodAttribute( string formatParameterName )
        {
            // Stored as given and never checked against the annotated method's parameter names. In
            // the example, "message" names ShowError's format parameter.
            FormatParameterName = formatParameterName;
        }

        public string FormatParameterName { get; private set; }
    }

    /// <summary>
    /// For a parameter that is expected to be one of the limited set of values.
    /// Specify fields of which type should be used as values for this parameter.
    /// </summary>
    [AttributeUsage( AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Parameter )]
    public sealed class ValueProviderAttribute : Attribute
    {
        public ValueProviderAttribute( string name )
        {
            Name = name;
        }

        /// <summary>
        /// [NotNull] here resolves to the annotation attribute in this namespace, not to the
        /// validation attribute of the same name.
        /// </summary>
        [NotNull]
        public string Name { get; private set; }
    }

    /// <summary>
    /// Indicates that a parameter is an input parameter of a format string (e.g. MessageBox.Show)
    /// </summary>
    [AttributeUsage( AttributeTargets.Parameter )]
    public sealed class InvokerParameterNameAttribute : Attribute
    {
    }

    /// <summary>
    /// Indicates that a method is localizable method
    /// </summary>
    [AttributeUsage( AttributeTargets.All )]
    public sealed class LocalizationRequiredAttribute : Attribute
    {
        /// <summary>
        /// The parameterless form means localization is required.
        /// </summary>
        public LocalizationRequiredAttribute() : this( true )
        {
        }

        public LocalizationRequiredAttribute( bool required )
        {
            Required = required;
        }

        /// <summary>
        /// False marks an element as explicitly not needing localization.
        /// </summary>
        public bool Required { get; private set; }
    }

    /// <summary>
    /// Indicates that the marked type cannot be applied equality operator.
    /// </summary>
    [AttributeUsage( AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface )]
    public sealed class CannotApplyEqualityOperatorAttribute : Attribute
    {
    }

    /// <summary>
    /// When applied to a target attribute, specifies a requirement for any type which is marked with
    /// target attribute to implement or inherit specific type
    /// </summary>
    /// <example>
    /// [BaseTypeRequired(typeof(IComponent)] // Specify requirement
    /// public class ComponentAttribute : Attribute { }
    /// [Component] // ComponentAttribute requires implementing IComponent interface
    /// public class MyComponent : IComponent { }
    /// </example>
    [AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
    [BaseTypeRequired( typeof( Attribute ) )]
    public sealed class BaseTypeRequiredAttribute : Attribute
    {
        /// <summary>
        /// The class carries [BaseTypeRequired(typeof(Attribute))] itself, marking that types
        /// annotated with it are attributes. [NotNull] is only an analysis hint: a null baseType is
        /// stored without a check.
        /// </summary>
        public BaseTypeRequiredAttribute( [NotNull] Type baseType )
        {
            BaseType = baseType;
        }

        [NotNull]
        public Type BaseType { get; private set; }
    }

    /// <summary>
    /// Indicates that IEnumerable, passed as parameter, is not enumerated
    /// </summary>
    [AttributeUsage( AttributeTargets.Parameter )]
    public sealed class InstantHandleAttribute : Attribute
    {
    }
}
