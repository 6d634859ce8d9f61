/*
 * Provides a toolbar control whose buttons pass clipboard, normalize and find-and-replace actions
 * to a RawISOEditionMainView supplied through a dependency property. The host sets MainViewModel,
 * Document and RawISOEditionMain, for example by binding. Each click handler reads
 * RawISOEditionMain at click time, so that property must be assigned before any button is used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.RawISOEditorView
{
  /// <summary>
  /// Interaction logic for RawISOEditionMenuBar.xaml
  /// </summary>
  public partial class RawISOEditionMenuBar : UserControl
  {
    #region Constructor

    public RawISOEditionMenuBar()
    {
      InitializeComponent();
      // Making the control its own DataContext lets bindings in its XAML resolve directly against
      // these dependency properties, and it replaces any DataContext inherited from the parent.
      DataContext = this;
    }
    #endregion

    #region Properties

    #region MainViewModel

    public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(RawISOEditionMenuBar), new FrameworkPropertyMetadata(default(MainViewModel)));

    public MainViewModel MainViewModel
    {
      get => (MainViewModel)GetValue(MainViewModelProperty);
      set => SetValue(MainViewModelProperty, value);
    }
    #endregion

    #region Document

    public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document", typeof(RawISOEditorDocument), typeof(RawISOEditionMenuBar), new FrameworkPropertyMetadata(default(RawISOEditorDocument)));

    public RawISOEditorDocument Document
    {
      get => (RawISOEditorDocument)GetValue(DocumentProperty);
      set => SetValue(DocumentProperty, value);
    }
    #endregion

    #region RawISOEditionMainView

    /// <summary>
    /// The registered name matches the CLR property RawISOEditionMain rather than the field name,
    /// and XAML bindings and setters use that registered name.
    /// </summary>
    public static readonly DependencyProperty RawISOEditionMainViewProperty = DependencyProperty.Register("RawISOEditionMain", typeof(RawISOEditionMainView), typeof(RawISOEditionMenuBar), new FrameworkPropertyMetadata(default(RawISOEditionMainView)));

    public RawISOEditionMainView RawISOEditionMain
    {
      get => (RawISOEditionMainView)GetValue(RawISOEditionMainViewProperty);
      set => SetValue(RawISOEditionMainViewProperty, value);
    }
    #endregion

    #endregion

    #region private methods

    #region public events
    #region ButtonCopy_OnClick
    /// <summary>
    /// The clipboard handlers act on the main view's inner editor, so they work on whatever
    /// selection that editor currently holds.
    /// </summary>
    private void ButtonCopy_OnClick(object _Sender, RoutedEventArgs _E)
    {
      RawISOEditionMain.editor.Copy();
    }
    #endregion
    #region ButtonCut_OnClick
    private void ButtonCut_OnClick(object _Sender, RoutedEventArgs _E)
    {
      RawISOEditionMain.editor.Cut();
    }
    #endregion
    #region ButtonPaste_OnClick
    private void ButtonPaste_OnClick(object _Sender, RoutedEventArgs _E)
    {
      RawISOEditionMain.editor.Paste();
    }
    #endregion
    #region ButtonNormalize_OnClick
    private void ButtonNormalize_OnClick(object _Sender, RoutedEventArgs _E)
    {
      RawISOEditionMain.Normalize();
    }
    #endregion
    #region ButtonFindAndReplace_OnClick
    private void ButtonFindAndReplace_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // The application's main window is passed along, rather than this control or the window that
      // contains it.
      RawISOEditionMain.ShowFindAndReplace(Application.Current.MainWindow);
    }
    #endregion

    #endregion
    #endregion
  }
}
