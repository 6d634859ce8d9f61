/*
 * Picks the editor template for one PropertySettings entry from the runtime type of its Value.
 * Null items, items of any other type and entries whose Value is null go to the base selector;
 * otherwise the checks run in order and the first match wins, ending with NumericTemplate for the
 * listed primitive types and DefaultTemplate for everything else.
 */
using ISOTracer.Data.Settings;
using ISOTracer.Data.Types;
using ISOTracer.Serializable;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace ISOTracer.TemplateData;

/// <summary>
/// The edit object template selector.
/// </summary>
public class EditObjectTemplateSelector : DataTemplateSelector
{
    #region Fields

    #endregion

    #region Constructors and Destructors

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the default template.
    /// </summary>
    public DataTemplate DefaultTemplate
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the numeric template.
    /// </summary>
    public DataTemplate NumericTemplate
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the brush template.
    /// </summary>
    public DataTemplate BrushTemplate
    {
        get;
        set;
    }
    public DataTemplate SerializeBrushTemplate
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the numeric up down template.
    /// </summary>
    public DataTemplate NumericUpDownTemplate
    {
        get;
        set;
    }

    #endregion

    #region 

    #endregion

    #region Methods

    public override DataTemplate SelectTemplate(object _Item, DependencyObject _Container)
    {
        if (_Item == null)
        {
            return base.SelectTemplate(_Item, _Container);
        }

        PropertySettings propertySettings = _Item as PropertySettings;

        if (propertySettings == null || propertySettings.Value == null)
        {
            return base.SelectTemplate(_Item, _Container);
        }

        // Any Brush subclass, e.g. a SolidColorBrush or a gradient, takes the brush editor; the
        // serializable colour wrapper is not a Brush, so it needs its own check below.
        if (propertySettings.Value is Brush)
        {
            return BrushTemplate;
        }

        if (propertySettings.Value is SerializableSolidColorBrush)
        {
            return SerializeBrushTemplate;
        }

        if (propertySettings.Value is NumericUpDownData)
        {
            return NumericUpDownTemplate;
        }

        // The match is on the exact type: a boxed int 5 gets NumericTemplate, but a decimal, uint
        // or enum value gets DefaultTemplate.
        return s_NumericType.Contains(propertySettings.Value.GetType()) ? NumericTemplate : DefaultTemplate;
    }

    private static readonly Type[] s_NumericType = new[]
    {
        typeof(byte),
        typeof(short),
        typeof(int),
        typeof(long),
        typeof(double),
        typeof(float)
    };

    #endregion
}
