/*
 * Code-behind for a list of tool holders. Deleting asks for confirmation in a MahApps dialog on
 * the main window; if the user confirms, the holder's support package is removed from the list's
 * view model. Changing the selection points the main window's article data grid at the chosen
 * holder and toggles its views. It then re-sorts the holders and tries to focus the selected item.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using ArticleEditor.Controls.Dialogs;
using ArticleEditor.Model;
using ArticleEditor.ViewModels;
using ArticleEditor.Windows;
using MahApps.Metro.Controls.Dialogs;
using Obnotec.DNCLib;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Package.Model;


namespace ArticleEditor.Controls
{
  public partial class ToolHoldersContainer : UserControl
  {
    #region Ctor / Dtor / Finalizer
    public ToolHoldersContainer()
    {
      InitializeComponent();
    }
    #endregion


    #region Event handler

    /// <summary>
    /// The clicked button's DataContext identifies the holder to delete. The removal happens only
    /// when the control's own DataContext is a ToolHoldersViewModel.
    /// </summary>
    private async void DeleteArticleButton_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if(_Sender is Button button && button.DataContext is ToolHolderViewModel toolHolderViewModel)
      {
        var mainWindow = Application.Current.MainWindow as MainWindow;
        var metroDialogSettings = new MetroDialogSettings();
        var dlg = new ConfirmationDialog(mainWindow, metroDialogSettings);

        dlg.Title = LocalizationManager.GetLocalizedString("ConfirmDeleteArticle");
        dlg.CancelButtonText = LocalizationManager.GetLocalizedString("Cancel");
        dlg.ConfirmButtonText = LocalizationManager.GetLocalizedString("Yes");
        // The localized text is a format string, and the holder's Number fills its first
        // placeholder.
        dlg.ConfirmationMessage = string.Format(LocalizationManager.GetLocalizedString("ConfirmArticleDeleteText"), toolHolderViewModel.Number);


        // The dialog is shown first, and only then is IsConfirmed awaited for the user's answer.
        await mainWindow.ShowMetroDialogAsync(dlg, metroDialogSettings);
        if(await dlg.IsConfirmed() && DataContext is ToolHoldersViewModel toolHoldersViewModel)
        {
          // The holder is removed through its SupportPackage in the SupportPackages collection,
          // not by removing the holder view model itself.
          toolHoldersViewModel.SupportPackages.Remove(toolHolderViewModel.SupportPackage);
        }
      }
    }
    #endregion

    private void ArticlesListBox_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
    {
      var lstBx = _Sender as ListBox;
      var selectedToolHolder = lstBx?.SelectedItem as ToolHolderViewModel;
      var mainWindow = Application.Current.MainWindow as MainWindow;
      if(selectedToolHolder != null)
      {
        // Clearing the rectangle selection resets the holder's tool system selection before the
        // holder is shown.
        selectedToolHolder.ToolSystemGroupsContainerViewModel.SelectedToolSystemRectangleViewModel = null;
        mainWindow.ArticleContainerTabItem.ArticlesContainer.ArticleDataGrid.DataContext = selectedToolHolder;
        mainWindow.ArticleContainerTabItem.ShowToolHolderView();
        // The fixation point view is hidden in both branches, so a selection change never leaves
        // it open.
        mainWindow.ArticleContainerTabItem.HideToolHolderFixationPointView();
      }
      else
      {
        mainWindow.ArticleContainerTabItem.HideToolHolderView();
        mainWindow.ArticleContainerTabItem.HideToolHolderFixationPointView();
      }

      (DataContext as ToolHoldersViewModel)?.SortToolHolderViewModels();

      // UpdateLayout makes sure the item container exists before it is fetched. With no selection,
      // the container is null and the cast call throws; that exception, like any other here, is
      // swallowed.
      try
      {
        lstBx.UpdateLayout();
        ((ListBoxItem)lstBx.ItemContainerGenerator.ContainerFromItem(lstBx.SelectedItem)).Focus();
      }
      catch(Exception)
      {}
    }
  }
}
