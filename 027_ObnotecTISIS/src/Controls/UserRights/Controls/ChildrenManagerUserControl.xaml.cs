/*
 * Lets a user edit the children of a group. Setting the Group dependency property points Children
 * at that group's own Children collection, or at a new empty collection when the group is null.
 * Because the same collection instance is shared, the Delete and Add handlers change the group's
 * children directly rather than a copy. Delete asks a yes/no question first and then removes the
 * row's RightsOwner. Add opens ChildrenSelectionWindow for the current group and appends each
 * selected item when the dialog returns true.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;
using Obnotec.TISIS.Dialog;
using Obnotec.TISIS.Localization;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Groups;

namespace Obnotec.TISIS.Controls.UserRights.Controls
{
  /// <summary>
  /// Classe de l'interface de gestion des enfants d'un groupe.
  /// </summary>
  public partial class ChildrenManagerUserControl : UserControl, INotifyPropertyChanged
  {
    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged( [System.Runtime.CompilerServices.CallerMemberName]String _PropertyName = null )
    {
      // Copying the handler to a local means a subscriber leaving between the null check and the
      // call cannot lead to invoking null.
      PropertyChangedEventHandler eventHandler = PropertyChanged;
      if( eventHandler == null )
        return;
      eventHandler( this , new PropertyChangedEventArgs( _PropertyName ) );
    }

    #endregion // INotifyPropertyChanged Members

    #region Constructors

    ///Constructeur de la fenêtre.
    public ChildrenManagerUserControl()
    {
      InitializeComponent();
    }

    #endregion // Constructors

    #region Properties

    #region User Members

    /// <summary>
    /// This property is registered under the name "User" with type Group. Its default is null, it
    /// binds two-way unless a binding says otherwise, and every change runs
    /// UserPropertyChangedCallback to refresh Children.
    /// </summary>
    public static readonly DependencyProperty UserProperty = DependencyProperty.Register(
      "User"
      , typeof( Group )
      , typeof( ChildrenManagerUserControl )
      , new FrameworkPropertyMetadata( default( RightsOwner )
                                     , FrameworkPropertyMetadataOptions.BindsTwoWayByDefault
                                     , UserPropertyChangedCallback ) );

    #region Children Members

    private ObservableCollection<RightsOwner> mChildren = new ObservableCollection<RightsOwner>();

    public ObservableCollection<RightsOwner> Children
    {
      get { return mChildren; }
      set
      {
        mChildren = value;
        // Raising the event here lets bindings on Children follow each replacement made by the
        // callback.
        OnPropertyChanged( "Children" );
      }
    }
    #endregion // Children Members

    private static void UserPropertyChangedCallback( DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
    {
      var childrenManagerUserControl = _DependencyObject as ChildrenManagerUserControl;
      // A null group gives an empty collection that is tied to no group, so the buttons then edit
      // only that local list.
      if( childrenManagerUserControl != null )
          childrenManagerUserControl.Children = childrenManagerUserControl.Group != null
                                                ? childrenManagerUserControl.Group.Children
                                                : new ObservableCollection<RightsOwner>();
    }

    public Group Group
    {
      get { return ( Group )GetValue( UserProperty ); }
      set { SetValue( UserProperty , value ); }
    }

    #endregion // User Members

    #endregion // Properties

    #region Events Methods

    private void DeleteChildrenButton_Click( Object _Sender, RoutedEventArgs e )
    {
      if( Prompter.Prompt( LocalizationManager.GetString( "RightsManagers_SettingsWindow_DeleteRole_Message" , true )
                         , LocalizationManager.GetString( "RightsManagers_SettingsWindow_DeleteRole_Title" , true )
                         , MessageBoxButton.YesNo
                         , MessageBoxImage.Question ) == MessageBoxResult.Yes )
      {
        // The clicked button's DataContext is taken as the row's RightsOwner; a null one leaves
        // the list unchanged.
        var rightsOwner = ( RightsOwner )((Button) _Sender).DataContext;
        if( rightsOwner != null )
          Children.Remove( rightsOwner );
      }
    }

    private void AddRoleButton_Click( Object sender, RoutedEventArgs e )
    {
      ChildrenSelectionWindow windows = new ChildrenSelectionWindow( Group );
      Boolean? windowResult = windows.ShowDialog();
      // Only an explicit true adds items; false or null leaves Children as it was.
      if( windowResult == true )
      {
        foreach( var item in windows.SelectedItems )
        {
          var rightsOwner = item;
          Children.Add( rightsOwner );
        }
      }
    }

    #endregion Events Methods
  }
}
