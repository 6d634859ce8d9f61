/*
 * Chooses how a step object is displayed: a SingleStep gets SingleStepTemplate and a MultiStep
 * gets MultiStepTemplate, both set from outside through the properties.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ISOTracer.Data.Settings;
using ISOTracer.Data.Types;
using Obnotec.TISIS.Common.Controls.Windows;

namespace ISOTracer.Steps;

internal class StepViewDataTemplateSelector : DataTemplateSelector
{
    #region 

    #endregion

    #region Constructors and Destructors

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the SingleStepTemplate.
    /// </summary>
    public DataTemplate SingleStepTemplate
    {
        get;
        set;
    }
    
    /// <summary>
    /// Gets or sets the MultiStepTemplate.
    /// </summary>
    public DataTemplate MultiStepTemplate
    {
        get;
        set;
    }
    #endregion

    #region Methods

    /// <summary>
    /// The tests look only at the runtime class, so a SingleStep with a null View still gets
    /// SingleStepTemplate.
    /// </summary>
    public override DataTemplate SelectTemplate(object _Item, DependencyObject _Container)
    {
        if(_Item is ISOTracer.Steps.SingleStep)
        {
            return SingleStepTemplate;
        }
        if (_Item is ISOTracer.Steps.MultiStep)
        {
            return MultiStepTemplate;
        }

        // Any other item, including null, is left to the base DataTemplateSelector.
        return base.SelectTemplate(_Item, _Container);
    }

    #endregion
}
