/*
 * Ribbon tab code-behind that exposes the document, the main view model and the succession view as
 * dependency properties for XAML binding, and sends the Arrange button to the succession view's
 * drawing model. The click reads only SuccessionMainView, so that property must be set for the
 * button to act.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using TISIS.Localization;
using Obnotec.TISIS.Config;
using Obnotec.TISIS.Database.Definition;
using Obnotec.TISIS.Extension;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.SuccessionView;

namespace Obnotec.TISIS.Controls.Ribbon
{
  /// <summary>
  /// Logique d'interaction pour SuccessionTabItem.xaml
  /// </summary>
  public partial class SuccessionTabItem
  {
    /// <summary>
    /// This property and MainViewModelProperty default to null and use AffectsMeasure, so rebinding
    /// either one invalidates the tab's measure pass.
    /// </summary>
    public static readonly DependencyProperty DocumentProperty =
      DependencyProperty.Register("Document", typeof(Document.ProgramDocumentBase),
        typeof(SuccessionTabItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public static readonly DependencyProperty MainViewModelProperty =
      DependencyProperty.Register("MainViewModel", typeof(MainViewModel),
        typeof(SuccessionTabItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

    /// <summary>
    /// Registered without AffectsMeasure, so assigning a new view triggers no layout pass of this
    /// tab.
    /// </summary>
    public static readonly DependencyProperty
      SuccessionMainViewProperty = DependencyProperty.Register("SuccessionMainView", typeof(SuccessionMainView),
        typeof(SuccessionTabItem), new FrameworkPropertyMetadata(null));

    public Document.ProgramDocumentBase Document
    {
      get { return (Document.ProgramDocumentBase)GetValue(DocumentProperty); }
      set { SetValue(DocumentProperty, value); }
    }

    public MainViewModel MainViewModel
    {
      get { return (MainViewModel)GetValue(MainViewModelProperty); }
      set { SetValue(MainViewModelProperty, value); }
    }

    public SuccessionMainView SuccessionMainView
    {
      get { return (SuccessionMainView)GetValue(SuccessionMainViewProperty); }
      set { SetValue(SuccessionMainViewProperty, value); }
    }

    public SuccessionTabItem()
    {
      InitializeComponent();
    }

    private void ArrangeOnClick(object _Sender, RoutedEventArgs _E)
    {
      // Both null-conditional steps make the click a silent no-op when no view is bound or it has
      // no drawing model.
      SuccessionMainView?.DrawingViewModel?.Arrange(false);
    }
  }
}
