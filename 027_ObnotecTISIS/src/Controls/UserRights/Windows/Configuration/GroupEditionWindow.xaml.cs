/*
 * Runs a WPF dialog that creates or edits a user group. The constructor works on a copy (or a
 * fresh group with a new Guid), fills a type selector with three group types and preselects one.
 * Each selection change rebuilds the editor control for the chosen type over Group and, for new
 * groups, swaps Group for an instance of that type. OK checks the editor's required fields and
 * warns about missing roles before closing with DialogResult true; Cancel closes with false.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using MeldeRix.Extensions;
using Obnotec.TISIS.Controls.UserRights.Controls.Groups;
using Obnotec.TISIS.Localization;
using TISIS.UserRights.Data.Groups;

namespace Obnotec.TISIS.Controls.UserRights.Windows.Configuration
{
	/// <summary>
	/// Interaction logic for GroupEditionWindow.xaml
	/// </summary>
	public partial class GroupEditionWindow : INotifyPropertyChanged
    {
        #region Fields

        private UserControl cContent;
        private Group cGroupEdited;
        private readonly EditionMode cMode;
        /// <summary>
        /// Pairs each selectable group type with its localized label; Item1 is what the selection
        /// handler and the edit-mode preselection compare against.
        /// </summary>
        private ObservableCollection<Tuple<Type, string>> cCmbContent;
        private Tuple<Type, string> cCmbSelected;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Constructor of <see cref="GroupEditionWindow"/>
        /// </summary>
        /// <param name="_Mode"><see cref="EditionMode"/></param>
        /// <param name="_GroupEdited"><see cref="Group"/> to edit if <see cref="EditionMode"/> is <see cref="EditionMode.editGroup"/></param>
        public GroupEditionWindow(EditionMode _Mode, Group _GroupEdited = null)
        {
            this.InitializeComponent();
            this.cMode = _Mode;

            if (_GroupEdited != null)
            {
                // The window edits the object Clone returns, not the instance the caller passed
                // in.
                this.Group = _GroupEdited.Clone();
            }
            else
            {
                this.Group = new Group();
                // A new group gets its identity here; later type switches in the selection handler
                // carry this Id over.
                this.Group.Id = Guid.NewGuid();
            }

            var contentCollection = new ObservableCollection<Tuple<Type, string>>();
            contentCollection.Add(new Tuple<Type, string>(typeof(TISISGroup), TISISResources.UserGroup));
            contentCollection.Add(new Tuple<Type, string>(typeof(WindowsLocalGroup), TISISResources.DomainUserGroup));
            contentCollection.Add(new Tuple<Type, string>(typeof(WindowsDomainGroup), TISISResources.ADGroup));

            this.CmbContent = contentCollection;

            // Selection and content are assigned before DataContext, because CmbSelectedItem
            // raises no change notification and bindings only see these values once DataContext is
            // set.
            if (this.cMode == EditionMode.newGroup)
            {
                this.CmbSelectedItem = this.CmbContent.FirstOrDefault();
            }
            else
            {
                // Matches on the exact runtime type, so a group whose type is none of the three
                // listed leaves nothing selected. In edit mode with no group passed, the lookup
                // compares against null and also finds nothing.
                var _selectedItem = this.CmbContent.FirstOrDefault(x => x.Item1 == _GroupEdited?.GetType());

                if (_selectedItem != null)
                {
                    this.CmbSelectedItem = _selectedItem;
                }
            }

            this.DataContext = this;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Get or set the <see cref="Group"/>
        /// </summary>
        public Group Group
        {
            get { return this.cGroupEdited; }
            set { this.cGroupEdited = value; }
        }

        /// <summary>
        /// Get if the group type selector is enabled or disabled
        /// </summary>
        public bool IsCBEnabled
        {
            // Locks the type selector in edit mode, so an existing group keeps its type.
            get { return this.cMode == EditionMode.newGroup; }
        }

        /// <summary>
        /// Get or set the current <see cref="UserControl"/>
        /// </summary>
        public UserControl CurrentContent
        {
            get { return this.cContent; }
            set
            {
                this.cContent = value;
                // CurrentContent is the only property that notifies, so the displayed editor
                // follows each replacement.
                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Get or set the content of the group type selector
        /// </summary>
        public ObservableCollection<Tuple<Type, string>> CmbContent
        {
            get { return this.cCmbContent; }
            private set { this.cCmbContent = value; }
        }

        /// <summary>
        /// Get or set the selected element in the group type selector
        /// </summary>
        public Tuple<Type, string> CmbSelectedItem
        {
            get
            {
                return this.cCmbSelected;
            }
            set
            {
                this.cCmbSelected = value;
            }
        }

        #endregion Properties

        #region EventHandler

        /// <summary>
        /// Event handler for <see cref="PropertyChanged"/>
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion EventHandler

        #region Ctors

        /// <summary>
        /// Edition mode of the window.
        /// </summary>
        public enum EditionMode
        {
            /// <summary>
            /// Create a new group.
            /// </summary>
            newGroup = 0,
            /// <summary>
            /// Edit a given group.
            /// </summary>
            editGroup,
            /// <summary>
            /// These aliases share the numeric values of newGroup and editGroup, so any of them
            /// compares equal to the matching base member.
            /// </summary>
            GROUP_CREATION = newGroup,
            GROUP_MODIFICATION = editGroup,
            New = newGroup,
            Modify = editGroup,
        }

        #endregion Ctors

        #region EventHandler

        /// <summary>
        /// <see cref="PropertyChanged">PropertyChanged</see> event handler.
        /// </summary>
        /// <param name="_PropertyName">Name of the changed property.</param>
        /// <remarks>
        /// This method is automatically called whenever a property of this class is changed.
        /// </remarks>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion EventHandler

        #region Mehods

        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Validation only runs when the current editor implements IGroupControl; null or other
            // content skips it.
            if (this.CurrentContent is IGroupControl)
            {
                if (!(this.CurrentContent as IGroupControl).Check())
                {
                    MessageBox.Show(TISISResources.AtLeastOneRequiredField, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // A group without roles needs explicit confirmation; answering No leaves the window
            // open for further edits.
            if (this.Group.Roles.IsEmpty())
            {
                if (MessageBox.Show(TISISResources.GroupWithoutRoles, "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.DialogResult = true;
                    this.Close();
                    return;
                }
            }
            else
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        private void Selector_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            // The same pattern repeats for each of the three types. In new mode, a Group of a
            // different type is replaced by a fresh instance that keeps only Id and Description.
            // For example, a new plain Group with Id G becomes a TISISGroup with Id G when that
            // entry is chosen. Switching to WindowsLocalGroup yields another object with Id G, and
            // fields typed into the previous editor are dropped. In edit mode the existing Group
            // is kept as is.
            if (this.CmbSelectedItem.Item1 == typeof(TISISGroup))
            {
                if (this.Group.GetType() != typeof(TISISGroup) && this.cMode == EditionMode.newGroup)
                {
                    var groupContainer = new TISISGroup();
                    groupContainer.Id = this.Group.Id;
                    groupContainer.Description = this.Group.Description;

                    this.Group = groupContainer;
                }

                // A new editor is built on every change so that it is bound to the current Group
                // object, which may just have been replaced.
                this.CurrentContent = new TisisGroupControl(this.Group);
            }
            else if (this.CmbSelectedItem.Item1 == typeof(WindowsLocalGroup))
            {
                if (this.Group.GetType() != typeof(WindowsLocalGroup) && this.cMode == EditionMode.newGroup)
                {
                    var groupContainer = new WindowsLocalGroup();
                    groupContainer.Id = this.Group.Id;
                    groupContainer.Description = this.Group.Description;
                    this.Group = groupContainer;
                }

                // Same step as above: the local Windows group editor is created over the current
                // Group.
                this.CurrentContent = new WindowsLocalGroupControl(this.Group);
            }
            else if (this.CmbSelectedItem.Item1 == typeof(WindowsDomainGroup))
            {
                if (this.Group.GetType() != typeof(WindowsDomainGroup) && this.cMode == EditionMode.newGroup)
                {
                    var groupContainer = new WindowsDomainGroup();
                    groupContainer.Id = this.Group.Id;
                    groupContainer.Description = this.Group.Description;
                    this.Group = groupContainer;
                }

                // Same step for the domain group editor; no editor is built when the selected type
                // matches none of the three branches.
                this.CurrentContent = new WindowsDomainGroupControl(this.Group);
            }
        }
        #endregion Mehods
    }
}
