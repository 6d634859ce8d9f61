/*
 * A WPF user control that lists the rights owners that can still be added to the owner held in its
 * DataContext, and passes the user's choice back to an enclosing ChildrenSelectionWindow. It
 * builds the candidate list from every owner that the UserRightsManager returns. It then removes
 * the DataContext owner itself, matched by ToString, and, when the DataContext is a Group, that
 * group's current members. The list is rebuilt on construction and whenever the RightsOwner
 * dependency property changes. Add and Cancel set the window's DialogResult and close it, and Add
 * first hands over the selected owners.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Accounts;
using TISIS.UserRights.Data.Groups;

namespace Obnotec.TISIS.Controls.UserRights.Controls
{
  /// <summary>
  /// Interaction logic for ListRightOwnerControl.xaml
  /// </summary>
  public partial class ListRightOwnerControl : UserControl, INotifyPropertyChanged
  {
    private ObservableCollection<RightsOwner> _eligibleRightOwners;
    private bool _hasSelectedMembers;
    private UserRightsManager _urManager;

    public ListRightOwnerControl( )
    {
      // The manager is assigned first because GetEligibleCollection on the next line calls it.
      URManager = new UserRightsManager( );
      EligibleRightOwners = GetEligibleCollection( );
      InitializeComponent( );
    }

    /// <summary>
    /// Registered under the name "RightsOwner" and two-way by default. Any change to it rebuilds
    /// EligibleRightOwners through the callback.
    /// </summary>
    public static readonly DependencyProperty UserProperty = DependencyProperty.Register(
      "RightsOwner", typeof( RightsOwner ), typeof( ListRightOwnerControl ),
      new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                                     OwnerPropertyChangedCallback ) );

    private static void OwnerPropertyChangedCallback( DependencyObject    _DependencyObject,
                                                      DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs )
    {
      if ( _DependencyObject is ListRightOwnerControl lroc )
        lroc.EligibleRightOwners = lroc.GetEligibleCollection( );
    }

    private ObservableCollection<RightsOwner> GetEligibleCollection( )
    {
      ObservableCollection<RightsOwner> eligibleRightOwners
        = new ObservableCollection<RightsOwner>( URManager.GetAllRightsOwners( ) );

      try
      {
        // When DataContext is null, ToString throws and the empty catch skips the self-removal, so
        // every owner stays in the list.
        RightsOwner teRightsOwner = eligibleRightOwners.FirstOrDefault( _RO => _RO.ToString( ) == DataContext.ToString( ) );
        eligibleRightOwners.Remove( teRightsOwner );
      }
      catch ( Exception ) { }

      // Only a Group context drops its existing members, and Contains depends on how RightsOwner
      // defines equality.
      Group group = DataContext as Group;
      if ( group != null )
        foreach ( RightsOwner member in group.Members )
          if ( eligibleRightOwners.Contains( member ) )
            eligibleRightOwners.Remove( member );

      return eligibleRightOwners;
    }

    #region Public properties

    public RightsOwner RightsOwner
    {
      get { return (RightsOwner) GetValue( UserProperty ); }
      set { SetValue( UserProperty, value ); }
    }

    public ObservableCollection<RightsOwner> EligibleRightOwners
    {
      get { return _eligibleRightOwners; }
      set
      {
        _eligibleRightOwners = value;
        // Replacing the whole collection raises PropertyChanged so that bound views pick up the
        // new list instance.
        OnPropertyChanged( );
      }
    }

    public bool HasSelectedMembers
    {
      get { return _hasSelectedMembers; }
      set
      {
        _hasSelectedMembers = value;
        OnPropertyChanged( );
      }
    }

    public UserRightsManager URManager
    {
      get { return _urManager; }
      set { _urManager = value; }
    }
    #endregion

    #region Event handlers

    private void Cancel_OnClick( object _Sender, RoutedEventArgs _E )
    {
      // The search starts from the logical parent. When no ChildrenSelectionWindow is found, the
      // click does nothing.
      var parentWindow = (ChildrenSelectionWindow) LogicalTreeHelper.GetParent( this ).FindParent( typeof( ChildrenSelectionWindow ) );
      if ( parentWindow != null )
      {
        parentWindow.DialogResult = false;
        parentWindow.Close( );
      }
    }

    private void Add_OnClick( object _Sender, RoutedEventArgs _E )
    {
      var parentWindow = (ChildrenSelectionWindow)LogicalTreeHelper.GetParent( this ).FindParent( typeof( ChildrenSelectionWindow ) );
      var children = new List<RightsOwner>();
      // Selected items that are not RightsOwner are skipped. An empty selection still produces an
      // empty list, and the dialog result is true.
      foreach (var item in membersListView.SelectedItems)
      {
        var rightsOwner = item as RightsOwner;
        if (rightsOwner != null)
        {
          children.Add(rightsOwner);
        }
      }
      if (parentWindow != null)
      {
          parentWindow.SelectedGroup = children;
          parentWindow.DialogResult = true;
          parentWindow.Close();
      }
    }

    #endregion

    #region INotifyPropertyChanged members

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged( [CallerMemberName] string _PropertyName = null ) 
    {
      // The handler is copied to a local so that an unsubscribe between the null check and the
      // call cannot cause a null invocation.
      PropertyChangedEventHandler handler = PropertyChanged;
      if ( handler == null )
        return;

      handler( this, new PropertyChangedEventArgs( _PropertyName ) );
    }
    #endregion

    private void Members_OnSelectionChanged( object _Sender, SelectionChangedEventArgs _E )
    {
      // HasSelectedMembers raises change notification, so bindings can react whenever the
      // selection moves between empty and non-empty.
      if ( _Sender is ListView lvMembers )
        HasSelectedMembers = ( lvMembers.SelectedItems.Count > 0 );
    }
  }
}
