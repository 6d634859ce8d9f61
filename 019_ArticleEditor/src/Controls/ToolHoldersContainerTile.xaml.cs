/*
 * Adds a new support package built for the current machine's type and subtype. Its package type is
 * set from the user's creation permissions. The package is then tracked with the selected holder's
 * command manager, added to the tool holders list, and its holder view model is selected.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ArticleEditor.Authorization;
using ArticleEditor.Model;
using ArticleEditor.ViewModels;
using Obnotec.TISIS.Authorization;
using Obnotec.TISIS.Package.Model;


namespace ArticleEditor.Controls
{
  public partial class ToolHoldersContainerTile : UserControl
  {
    #region Ctor / Dtor / Finalizer
    public ToolHoldersContainerTile()
    {
      InitializeComponent();
    }
    #endregion


    #region Event handler
    private void addArticleButton_Click(object sender, RoutedEventArgs e)
    {
      MainViewModel mainViewModel = (Application.Current as App).MainViewModel;
      var machineType = mainViewModel.Machine.DncLibMachineType;
      var machineSubType = mainViewModel.Machine.MachineSubtype;
      var supportPackage = SupportPackageHelper.CreateSupportPackage(machineType, machineSubType);
      // Without CreateObnotecSupport, the package and its info package become Customer. Both type
      // fields are always set together.
      if(!AuthorizationManager.IsGranted(EnumPermissions.CreateObnotecSupport.ToString()))
      {
        supportPackage.TspkType           = EnumTspkType.Customer;
        supportPackage.InfoPackage.TspkType = EnumTspkType.Customer;
      }

      // This check runs after the first one, so a user lacking both permissions ends up with
      // Obnotec.
      if(!AuthorizationManager.IsGranted(EnumPermissions.CreateCustomerSupport.ToString()))
      {
        supportPackage.TspkType           = EnumTspkType.Obnotec;
        supportPackage.InfoPackage.TspkType = EnumTspkType.Obnotec;
      }

      // The command manager is taken from the currently selected holder. If any link in that chain
      // is null, null is passed.
      supportPackage.InitializeTrackable(mainViewModel?.ToolHoldersViewModel?.SelectedToolHolderViewModel?.CommandManager);


      #region TISIS-2374
      var toolSystem = this.ToolHoldersContainer.DataContext as ToolHoldersViewModel;
      toolSystem?.SupportPackages.Add(supportPackage);
      // The holder view model for the new package is matched by reference, so only that exact
      // package instance counts. If no match exists, the list selection becomes null.
      var toolHolderViewModel = toolSystem?.ToolHolderViewModels.FirstOrDefault(_E => ReferenceEquals(_E.SupportPackage, supportPackage));
      this.ToolHoldersContainer.ToolHoldersListBox.SelectedItem = toolHolderViewModel;
      #endregion
    }
    #endregion
  }
}
