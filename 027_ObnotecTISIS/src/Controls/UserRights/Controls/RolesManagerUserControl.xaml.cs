using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;
using TISIS.Localization;
using TISIS.Localization.Controls;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Roles;

namespace Obnotec.TISIS.Controls.UserRights.Controls
{
    /// <summary>
    /// Zobrazuje rozhranie pre správu rolí užívateľa.
    /// </summary>
    public partial class RolesManagerUserControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Vráti alebo nastaví entitu užívateľa.
        /// </summary>
        public RightsOwner RightsOwner
        {
            // The property is registered under the name "RightsOwner" while its field is called
            // UserProperty, so bindings must use "RightsOwner".
            get { return (RightsOwner)GetValue(UserProperty); }
            set { SetValue(UserProperty, value); }
        }

        /// <summary>
        /// Identifikuje UserDependencyProperty dependency property.
        /// </summary>
        public static readonly DependencyProperty UserProperty
            = DependencyProperty.Register("RightsOwner", typeof(RightsOwner), typeof(RolesManagerUserControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, UserPropertyChangedCallback));

        /// <summary>
        /// Vráti alebo nastaví roly.
        /// </summary>
        public ObservableCollection<Role> Roles
        {
            get { return mRoles; }
            set
            {
                // Setting Roles replaces the whole collection, which happens on every owner
                // change, so any reference held to the old collection goes stale.
                mRoles = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Uchováva roly.
        /// </summary>
        private ObservableCollection<Role> mRoles = new ObservableCollection<Role>();

        #endregion

        #region Constructors

        /// <summary>
        /// Inicializuje instanciu triedy <see cref="RolesManagerUserControl"/>.
        /// </summary>
        public RolesManagerUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Metóda je volaná pre každú zmenu užívateľa.
        /// </summary>
        /// <param name="_DependencyObject">Objekt, ktorý je závislý.</param>
        /// <param name="_DependencyPropertyChangedEventArgs">Argumenty.</param>
        private static void UserPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (_DependencyObject is RolesManagerUserControl rolesManagerUserControl)
            {
                // Roles is a copy of the owner's UserRoles, not a view of it, so every later add
                // or remove has to update both RightsOwner and Roles.
                rolesManagerUserControl.Roles = new ObservableCollection<Role>(rolesManagerUserControl.RightsOwner.UserRoles.ToList());
            }
        }

        /// <summary>
        /// Pridá novú rolu.
        /// </summary>
        /// <param name="sender">Objekt, z ktorého metóda bola volaná.</param>
        /// <param name="e">Argumenty udalosti.</param>
        private void AddRoleButton_Click(object sender, RoutedEventArgs e)
        {
            var roleSelectionWindow = new RoleSelectionWindow(RightsOwner);
            bool? isWindowOpened = roleSelectionWindow.ShowDialog();

            // ShowDialog returns false or null when the dialog is cancelled or closed, so the
            // selection is applied only on true.
            if (isWindowOpened == true)
            {
                foreach (var role in roleSelectionWindow.SelectedRoles)
                {
                    // AddRole runs for every selected role, including ones whose name is already
                    // shown in Roles.
                    RightsOwner.AddRole(role);
                    // Duplicates are detected by Name, not by reference, so a separately created
                    // Role with the same name is not listed twice.
                    if (Roles.FirstOrDefault(r => r.Name == role.Name) == null)
                    {
                        Roles.Add(role);
                    }
                }
            }
        }

        /// <summary>
        /// Zmaže rolu.
        /// </summary>
        /// <param name="_Sender">Objekt, z ktorého metóda bola volaná.</param>
        /// <param name="e">Argumenty udalosti.</param>
        private void DeleteRoleButton_Click(object _Sender, RoutedEventArgs e)
        {
            var result = MessageBox.Show(LocalizationManager.GetString("DeleteMessage"), LocalizationManager.GetString("Delete_"),
                MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                // Inside the item template, the button's DataContext is the Role of that list row.
                Role currentRole = ((Button)_Sender).DataContext as Role;
                if (currentRole != null)
                {
                    // Both collections are updated here because Roles was copied from UserRoles
                    // when the owner was set.
                    RightsOwner.UserRoles.Remove(currentRole);
                    bool isRemoved = Roles.Remove(currentRole);
                }
            }
        }

        #endregion

        #region Property Changed

        /// <summary>
        /// Je udalosť, ktorá je volaná v prípade, že sa hodnota vlastnosti zmení.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Je volaný v prípade zmeny hodnoty vlastnosti.
        /// </summary>
        /// <param name="_PropertyName">Názov vlastnosti.</param>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            // Copying the handler to a local first means an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }
            propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
