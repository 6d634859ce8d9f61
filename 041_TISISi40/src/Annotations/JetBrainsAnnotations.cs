using System;

// ReSharper disable InheritdocConsiderUsage

#pragma warning disable 1591

namespace TISIS.i40.Annotations
{
  /// <summary>
  /// Indicates that the marked method is assertion method, i.e. it halts the control flow if one of the conditions is satisfied.
  /// To set the condition, mark one of the parameters with <see cref="AssertionConditionAttribute"/> attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class AssertionMethodAttribute : Attribute
  {
  }
  /// <summary>
  /// Indicates the condition parameter of the assertion method.
  /// The method itself should be marked by <see cref="AssertionMethodAttribute"/> attribute.
  /// The mandatory argument of the attribute is the assertion type.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AssertionConditionAttribute : Attribute
  {
    /// <summary>
    /// The condition type tells code analysis which value of the marked parameter makes the
    /// assertion method stop the control flow.
    /// </summary>
    public AssertionConditionAttribute(AssertionConditionType conditionType) {
      ConditionType = conditionType;
    }

    /// <summary>
    /// Gets the condition type.
    /// </summary>
    public AssertionConditionType ConditionType { get; private set; }
  }

  /// <summary>
  /// Indicates that the marked method never returns.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  [Obsolete("Use [ContractAnnotation('=> halt')] instead")]
  public sealed class TerminatesProgramAttribute : Attribute
  {
  }

  /// <summary>
  /// The attribute is used to specify that a method that enumerates its parameter items is used as an enumerable tunnel.
  /// Using this attribute allows to turn off the "Possible multiple enumeration of IEnumerable" analysis
  /// for the specified parameter within the using method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class LinqTunnelAttribute : Attribute
  {
  }

  /// <summary>
  /// Marks a parameter the method does not enumerate, so passing an IEnumerable to it does not
  /// count as an enumeration in the "possible multiple enumeration" analysis.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class NoEnumerationAttribute : Attribute
  {
  }

  /// <summary>
  /// Marks a method without observable side effects, so code analysis can warn when its return
  /// value is ignored.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class PureAttribute : Attribute
  { }

  /// <summary>
  /// Marks a method whose body serves as a source template in the editor rather than as code that
  /// is meant to be called.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class SourceTemplateAttribute : Attribute
  { }

  /// <summary>
  /// AllowMultiple lets one template carry a separate macro for each of its parameters.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter, AllowMultiple = true)]
  public sealed class MacroAttribute : Attribute
  {
    /// <summary>
    /// Expression that computes the value offered for the template parameter.
    /// </summary>
    public string Expression { get; set; }
    /// <summary>
    /// Controls whether and in which order the template parameter becomes editable after expansion.
    /// </summary>
    public int Editable { get; set; }
      
    /// <summary>
    /// Names the template parameter this macro applies to when the attribute sits on the method
    /// rather than on the parameter.
    /// </summary>
    public string Target { get; set; }
  }
    
  /// <summary>
  /// Assembly-level and AllowMultiple, so several location patterns can be registered side by side.
  /// The format string uses the same placeholder scheme as the MVC view engine's location formats.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcAreaMasterLocationFormatAttribute : Attribute
  {
    /// <summary>
    /// The format is stored as given; analysis reads it from the attribute argument.
    /// </summary>
    public AspMvcAreaMasterLocationFormatAttribute(string format)
    {
      Format = format;
    }

    public string Format { get; private set; }
  }
  
  /// <summary>
  /// Same pattern as the area master format, but for partial views inside areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcAreaPartialViewLocationFormatAttribute : Attribute
  {
    public AspMvcAreaPartialViewLocationFormatAttribute(string format)
    {
      Format = format;
    }

    public string Format { get; private set; }
  }
  
  /// <summary>
  /// Same pattern as the area master format, but for full views inside areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcAreaViewLocationFormatAttribute : Attribute
  {
    public AspMvcAreaViewLocationFormatAttribute(string format)
    {
      Format = format;
    }

    public string Format { get; private set; }
  }

  /// <summary>
  /// Location pattern for master pages outside areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcMasterLocationFormatAttribute : Attribute
  {
    public AspMvcMasterLocationFormatAttribute(string format)
    {
      Format = format;
    }

    public string Format { get; private set; }
  }

  /// <summary>
  /// Location pattern for partial views outside areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcPartialViewLocationFormatAttribute : Attribute
  {
    public AspMvcPartialViewLocationFormatAttribute(string format)
    {
      Format = format;
    }

    public string Format { get; private set; }
  }
  
  /// <summary>
  /// Location pattern for full views outside areas.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class AspMvcViewLocationFormatAttribute : Attribute
  {
    public AspMvcViewLocationFormatAttribute(string format)
    {
      Format = format;
    }

    public string Format { get; private set; }
  }
  
  /// <summary>
  /// Marks a parameter that holds an MVC master page name, so the name can be resolved and checked.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcMasterAttribute : Attribute
  {
  }
  
  /// <summary>
  /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
  /// is an MVC model type. If applied to a method, the MVC model type name is calculated
  /// implicitly from the context. Use this attribute for custom wrappers similar to
  /// <c>System.Web.Mvc.ControllerBase.View(String, Object)</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcModelTypeAttribute : Attribute
  {
  }
  
  /// <summary>
  /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
  /// is an MVC partial view. If applied to a method, the MVC partial view name is calculated
  /// implicitly from the context. Use this attribute for custom wrappers similar to
  /// <c>System.Web.Mvc.Html.RenderPartialExtensions.RenderPartial(HtmlHelper, String)</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcPartialViewAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Allows disabling all inspections for MVC views within a class or a method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
  public sealed class AspMvcSupressViewErrorAttribute : Attribute
  {
  }
  
  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC display template.
  /// Use this attribute for custom wrappers similar to
  /// <c>System.Web.Mvc.Html.DisplayExtensions.DisplayForModel(HtmlHelper, String)</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcDisplayTemplateAttribute : Attribute
  {
  }
  
  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC editor template.
  /// Use this attribute for custom wrappers similar to
  /// <c>System.Web.Mvc.Html.EditorExtensions.EditorForModel(HtmlHelper, String)</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcEditorTemplateAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. Indicates that a parameter is an MVC template.
  /// Use this attribute for custom wrappers similar to
  /// <c>System.ComponentModel.DataAnnotations.UIHintAttribute(System.String)</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class AspMvcTemplateAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. If applied to a parameter, indicates that the parameter
  /// is an MVC view. If applied to a method, the MVC view name is calculated implicitly
  /// from the context. Use this attribute for custom wrappers similar to
  /// <c>System.Web.Mvc.Controller.View(Object)</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class AspMvcViewAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET MVC attribute. When applied to a parameter of an attribute,
  /// indicates that this parameter is an MVC action name.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter)]
  public sealed class AspMvcActionSelectorAttribute : Attribute
  {
  }
  
  /// <summary>
  /// Indicates how method, constructor invocation, property access
  /// over collection type affects content of the collection.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor)]
  public sealed class CollectionAccessAttribute : Attribute {

    /// <summary>
    /// The access type states whether the call reads, modifies or creates the collection content.
    /// Analysis uses it to judge whether a collection is ever filled or read.
    /// </summary>
    public CollectionAccessAttribute(CollectionAccessType collectionAccessType) {
      CollectionAccessType = collectionAccessType;
    }

    /// <summary>
    /// Gets value indicating what is the ways used to access the collection.
    /// </summary>
    public CollectionAccessType CollectionAccessType { get; private set; }
  }

  /// <summary>
  /// Indicates that a parameter is a regular expression pattern.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class RegexPatternAttribute : Attribute
  {
    /// <summary>
    /// Has no arguments. Only its presence on a parameter matters.
    /// </summary>
    public RegexPatternAttribute()
    {
    }
  }

  /// <summary>
  /// Prevents the Member Reordering feature from tossing members of the marked class.
  /// </summary>
  /// <remarks>
  /// The attribute must be mentioned in your member reordering patterns.
  /// </remarks>
  [AttributeUsage(AttributeTargets.All)]
  public sealed class NoReorder : Attribute
  {
  }

  /// <summary>
  /// XAML attribute. Indicates the type that has ItemsSource property and should be treated 
  /// as ItemsControl-derived type to enable inner items DataContext type resolve.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class XamlItemsControlAttribute : Attribute
  {
  }

  /// <summary>
  /// XAML attribute. Indicates the property of some ItemsControl-derived type, that
  /// is used to bind the item with ItemsControl. 
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class XamlItemBindingOfItemsControlAttribute : Attribute
  {
  }

  /// <summary>
  /// Declares which child tag maps to which control type. AllowMultiple lets one control declare
  /// several child tags.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class AspChildControlTypeAttribute : Attribute
  {
    /// <summary>
    /// Both values are fixed at construction through private setters, as in the other attribute
    /// classes here.
    /// </summary>
    public AspChildControlTypeAttribute(string tagName, Type controlType)
    {
      TagName = tagName;
      ControlType = controlType;
    }

    public string TagName { get; private set; }
    public Type ControlType { get; private set; }
  }

  /// <summary>
  /// ASP.NET attribute. Indicates that a method or property is an ASP.NET data field.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class AspDataFieldAttribute : Attribute
  {
  }

  /// <summary>
  /// ASP.NET attribute. Indicates that a method or property is an ASP.NET data field list.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
  public sealed class AspDataFieldsAttribute : Attribute
  {
  }

  /// <summary>
  /// Marks a property whose value names a method, so that method can be resolved.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class AspMethodPropertyAttribute : Attribute
  {
  }

  /// <summary>
  /// Names an attribute the marked ASP.NET control requires. AllowMultiple allows one entry per
  /// required attribute.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class AspRequiredAttributeAttribute : Attribute
  {
    public AspRequiredAttributeAttribute([NotNull] string attribute)
    {
      Attribute = attribute;
    }

    public string Attribute { get; private set; }
  }

  /// <summary>
  /// Marks a property whose value names a type.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class AspTypePropertyAttribute : Attribute
  {
    public bool CreateConstructorReferences { get; private set; }

    /// <summary>
    /// The flag tells analysis whether the type reference also counts as a use of that type's
    /// constructors.
    /// </summary>
    public AspTypePropertyAttribute(bool createConstructorReferences)
    {
      CreateConstructorReferences = createConstructorReferences;
    }
  }

  /// <summary>
  /// Razor attribute. Indicates that a parameter or a method is a Razor section.
  /// Use this attribute for custom wrappers similar to
  /// <c>System.Web.WebPages.WebPageBase.RenderSection(String)</c>.
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Method)]
  public sealed class RazorSectionAttribute : Attribute
  {
  }

  /// <summary>
  /// Declares a namespace that Razor views treat as imported. AllowMultiple allows one entry per
  /// namespace.
  /// </summary>
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class RazorImportNamespaceAttribute : Attribute
  {
    public RazorImportNamespaceAttribute(string name)
    {
      Name = name;
    }

    public string Name { get; private set; }
  }

  /// <summary>
  /// Marks a method as a common Razor helper.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorHelperCommonAttribute : Attribute
  {
  }

  /// <summary>
  /// Marks a property that holds a Razor layout.
  /// </summary>
  [AttributeUsage(AttributeTargets.Property)]
  public sealed class RazorLayoutAttribute : Attribute
  {
  }

  /// <summary>
  /// Razor attribute. Indicates that a method is a Razor write literal method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorWriteLiteralMethodAttribute : Attribute
  {
  }

  /// <summary>
  /// Razor attribute. Indicates that a method is a Razor write method.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class RazorWriteMethodAttribute : Attribute
  {
  }

  /// <summary>
  /// Razor attribute. Indicates that a method is a Razor write method parameter
  /// </summary>
  [AttributeUsage(AttributeTargets.Parameter)]
  public sealed class RazorWriteMethodParameterAttribute : Attribute
  {
  }
}

#pragma warning restore 1591
