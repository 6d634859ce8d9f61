/*
 * Code-behind for the settings dialog, which edits the view model's Settings inside an update
 * transaction. On load it keeps the current Settings object as the original and calls BeginUpdate
 * on it, pushes data contexts into every page of the tree, and hides pages that do not apply. The
 * default and template buttons swap in clones, so the view model may no longer hold the original
 * object. On closing, OK commits only when the original object is still in place; any other close
 * puts the original back and calls RollBack on it.
 */
#region

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using MahApps.Metro.Controls;
using TISIS.UserRights.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Controls.TreeViewControl;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.TISIS.Monitoring.Extranet;
using Obnotec.TISIS.Pilot.Settings;
using Obnotec.TISIS.Service;

#endregion

namespace Obnotec.TISIS.Settings
{
   /// <summary>
   ///    Interaction logic for SettingsWindow.xaml
   /// </summary>
   public partial class SettingsWindow : TISISWindow
   {
      private MainViewModel mMainViewModel;
      /// <summary>
      /// The Settings object that was live when the dialog opened; closing commits it or restores
      /// and rolls it back.
      /// </summary>
      private Configuration.Settings mOriginalSettings;

      public SettingsWindow()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Uses Hidden rather than Collapsed, so the element keeps its layout space while invisible.
      /// </summary>
      public Visibility URVisible => UserRightsManager.InstanceOf().AreUserRightsActive ? Visibility.Visible : Visibility.Hidden;

      private void SettingsWindow_OnLoaded(object _Sender, RoutedEventArgs _E)
      {
         // DataContext must already be a MainViewModel when the window loads, or the next line
         // throws.
         mMainViewModel = DataContext as MainViewModel;

         mOriginalSettings = mMainViewModel.Settings;
         mOriginalSettings.BeginUpdate();

         // Only top-level items are tested here, so the sub-items of the user-rights page get the
         // rights manager too, through the recursion in SetDataContext.
         foreach (TreeViewControlItem item in TreeView.Items)
         {
            if (item.Content.GetType() == typeof(UserRightSettingsView))
            {
               SetDataContext(item, UserRightsManager.InstanceOf());
            }
            else
            {
               SetDataContext(item, mMainViewModel);
            }
         }

         // The extranet page is collapsed unless at least one registered service is a
         // SolroTroExtranetService.
         if (mMainViewModel.Services.Any(_Service => _Service is SolroTroExtranetService) == false)
         {
            ExtranetSettingsItem.Visibility = Visibility.Collapsed;
         }

         var tvi = TreeView.Items.FirstOrDefault(_Item => _Item.Content is UserRightSettingsView);
         if (tvi != null)
         {
            tvi.Visibility = UserRightsManager.InstanceOf().AreUserRightsActive ? Visibility.Visible : Visibility.Hidden;
         }

         // Keeps the user-rights page in step when rights are switched on or off while the dialog
         // is open.
         UserRightsManager.InstanceOf().PropertyChanged += UserRightsManagerOnRightsChanged;
      }

      private void UserRightsManagerOnRightsChanged(object _Sender, PropertyChangedEventArgs _E)
      {
         if (_E.PropertyName == "AreUserRightsActive")
         {
            var tvi = TreeView.Items.FirstOrDefault(_Item => _Item.Content is UserRightSettingsView);
            if (tvi != null)
            {
               tvi.Visibility = UserRightsManager.InstanceOf().AreUserRightsActive ? Visibility.Visible : Visibility.Hidden;
            }
         }
      }

      /// <summary>
      /// Recurses through SubItems so nested pages share the parent's context; each item's Content
      /// must be a Control.
      /// </summary>
      public void SetDataContext(TreeViewControlItem _Item, object _DataContext)
      {
         (_Item.Content as System.Windows.Controls.Control).DataContext = _DataContext;

         foreach (TreeViewControlItem item in _Item.SubItems)
         {
            SetDataContext(item, _DataContext);
         }
      }

      public Configuration.Settings Settings => mOriginalSettings;

      private void SettingsWindow_OnClosed(object _Sender, EventArgs _E)
      {
      }

      private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E)
      {
         DialogResult = true;
         Close();
      }

      private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
      {
         DialogResult = false;
         Close();
      }

      private void ButtonDefault_OnClick(object _Sender, RoutedEventArgs _E)
      {
         // The clone keeps later edits from changing the stored template; with no template named
         // DEFAULT, nothing changes.
         var settings = mMainViewModel.SettingsTemplates.FirstOrDefault(_Settings => _Settings.ConfigurationName == "DEFAULT");
         if (settings != null)
         {
            mMainViewModel.Settings = (Configuration.Settings)settings.Clone();
         }
      }

      private void MenuItemLoadSettingTemplate_Click(object _Sender, RoutedEventArgs _E)
      {
         var settings = (_Sender as FrameworkElement).Tag as Configuration.Settings;
         // The menu item's Tag must hold a template Settings object.
         mMainViewModel.Settings = (Configuration.Settings)settings.Clone();
      }

      private void SettingsWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
      {
         if (_E.Key == Key.Escape)
         {
            DialogResult = false;
            Close();
         }
      }

      private void SplitButton_OnSelectionChanged(object _Sender, System.Windows.Controls.SelectionChangedEventArgs _E)
      {
         var splitButton = _Sender as SplitButton;
         if (splitButton == null)
         {
            return;
         }

         var settings = splitButton.SelectedItem as Configuration.Settings;
         if (settings == null)
         {
            return;
         }

         mMainViewModel.Settings = (Configuration.Settings)settings.Clone();
      }

      private void SettingsWindow_OnClosing(object sender, CancelEventArgs e)
      {
         // DialogResult is true only after OK; Cancel, Escape or closing the window another way
         // takes the rollback branch.
         var settings = (DataContext as MainViewModel).Settings;
         if (DialogResult == true)
         {
            // Ok, so replace the current configuration settings with the new ones

            if (settings == mOriginalSettings)
            {
               // If a template clone replaced the original, this branch neither commits nor rolls
               // back.
               settings.Commit();
            }
         }
         else
         {
            if (settings != mOriginalSettings)
            {
               // The original object goes back into the view model before RollBack undoes its
               // edits.
               mMainViewModel.Settings = mOriginalSettings;
            }
            mOriginalSettings.RollBack();
         }
      }
   }
}
