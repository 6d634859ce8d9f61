/*
 * Ribbon tab code-behind for part screens: it holds the active document and main view model as
 * bindable dependency properties and handles two buttons. Each handler first checks an
 * operator-rights option for the current connection and, if the option is absent, shows a
 * localized rights dialog and stops. The edit button then opens the active part-info view's
 * edit-input dialog. The fill button requires a document with a part and forwards to the constant
 * control's import dialog.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using TISIS.Localization;
using Obnotec.TISIS.Extension;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Controls.Ribbon
{
  /// <summary>
  /// Logique d'interaction pour PartInfoTabItem.xaml
  /// </summary>
  public partial class PartInfoTabItem
  {

    /// <summary>
    /// Defaults to null, and AffectsMeasure makes a new value invalidate the tab's measure pass;
    /// this model is also the owner of the rights-denied dialogs.
    /// </summary>
    public static readonly DependencyProperty MainViewModelProperty =
      DependencyProperty.Register("MainViewModel", typeof(MainViewModel),
        typeof(PartInfoTabItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public static readonly DependencyProperty DocumentProperty =
      DependencyProperty.Register("Document", typeof(Document.ProgramDocumentBase),
        typeof(PartInfoTabItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure));

    public MainViewModel MainViewModel
    {
      get { return (MainViewModel)GetValue(MainViewModelProperty); }
      set { SetValue(MainViewModelProperty, value); }
    }

    public Document.ProgramDocumentBase Document
    {
      get { return (Document.ProgramDocumentBase)GetValue(DocumentProperty); }
      set { SetValue(DocumentProperty, value); }
    }

    public PartInfoTabItem()
    {
      InitializeComponent();
    }

    private void ButtonEditInputDialog_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!Right.RightManagerAccess.IsExistingOption(DataAccess.ConnectionId, EnumApplicationOption.Scheda_Edit_ListeQuote_pulsante))
      {
        MainViewModelHelper.OpenMessageDialog(MainViewModel,
          Local.GetValue("operator_rights.msg_box_3"),
          Local.GetValue("operator_rights"),
          Local.GetValue("operator_rights.01"),
          MsgBoxResult.OK);
        return;
      }

      // Reached only when the list-quote edit right exists; the active view is converted to a
      // PartInfoView so its profile manager can open the dialog.
      Document.ActiveView.ConvertTo<Views.PartInfoView.PartInfoView>()
        .DynamicControlProfileManager.ShowEditInputDialog(false);
    }

    private void ButtonFillVariable_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!Right.RightManagerAccess.IsExistingOption(DataAccess.ConnectionId, EnumApplicationOption.Scheda_Edit_ListeVariabili_pulsante))
      {
        MainViewModelHelper.OpenMessageDialog(MainViewModel,
          Local.GetValue("operator_rights.msg_box_3"),
          Local.GetValue("operator_rights"),
          Local.GetValue("operator_rights.01"),
          MsgBoxResult.OK);
        return;
      }

      // An error box appears when the document is not a DataManiPuDocument or has no part.
      // Otherwise every cast in the chain below is null-conditional, so a different active view or
      // tree content makes the click do nothing.
      if (!(((Document as DataManiPuDocument)
        ?.Part)!=null))
      {
        MessageBox.Show(Local.GetValue("constant_incompatibility_with_a_young_age"),
                        "",
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
      }
      else
      {
        (
          ((Document as DataManiPuDocument)
            ?.ActiveView as Views.PartVariableView.PartVariableMainView)
          ?.treeView.ContentView as
            Controls.PartVariable.MachinePartConstant.MachinePartConstantControl)
          ?.ShowImportDialog();
      }
    }
  }
}
