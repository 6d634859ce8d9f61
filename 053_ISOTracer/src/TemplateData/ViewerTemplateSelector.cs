using ISOTracer.Controls.Background;
using ISOTracer.Data.Background;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ISOTracer.TemplateData;

/// <summary>
/// The viewer template selector.
/// </summary>
public class ViewerTemplateSelector : DataTemplateSelector
{
    #region Fields

    #endregion

    #region Constructors and Destructors

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the image template.
    /// </summary>
    public DataTemplate ImageTemplate
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the Pdf Viewer template.
    /// </summary>
    public DataTemplate PdfViewerTemplate
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the default template.
    /// </summary>
    public DataTemplate DefaultTemplate
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the empty template.
    /// </summary>
    public DataTemplate EmptyTemplate
    {
        get;
        set;
    }

    /// <summary>
    /// Gets or sets the Dxf Viewer template.
    /// </summary>
    public DataTemplate DxfViewerTemplate
    {
        get;
        set;
    }
    #endregion

    #region 

    #endregion

    #region Methods

    /// <summary>
    /// Unknown and Web share the default template; any item that is not a BackgroundPlacement, or
    /// an enum value outside the listed cases, falls through to EmptyTemplate.
    /// </summary>
    public override DataTemplate SelectTemplate(object _Item, DependencyObject _Container)
    {
        BackgroundPlacement backgroundPlacement = _Item as BackgroundPlacement;

        if (backgroundPlacement != null)
        {
            switch (backgroundPlacement.BackgroundType)
            {
                case EnumBackgroundType.Image:
                    return ImageTemplate;

                case EnumBackgroundType.Pdf:
                    return PdfViewerTemplate;

                case EnumBackgroundType.Dxf:
                    return DxfViewerTemplate;

                case EnumBackgroundType.Unknown:
                case EnumBackgroundType.Web:
                    return DefaultTemplate;
            }
        }

        return EmptyTemplate;
    }

    #endregion
}
