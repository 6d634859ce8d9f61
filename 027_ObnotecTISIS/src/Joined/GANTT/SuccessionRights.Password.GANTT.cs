using System;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Right;
using TISIS.UserRights.Data;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    internal static partial class UserRightsService
    {
        /// <summary>The rights of the logged-on user.</summary>
        public static UserRightsManager.CurrentUserRightsView CurrentUserAccessLevel => UserRightsManager.Current;
    }

    /// <summary>
    /// The password window asked for when the logged-on user lacks an option's right: another user logs on
    /// for the one command. The command is allowed only when the user's password checks against the stored
    /// users and the option is granted; cancelling or anything else refuses it.
    /// </summary>
    internal sealed class ExtendedAccessRightsService
    {
        public static ExtendedAccessRightsService Instance { get; } = new ExtendedAccessRightsService();

        private ExtendedAccessRightsService()
        {
        }

        /// <summary>Shows the window (texts looked up by their keys) and reports whether the command may run.</summary>
        public bool ShowPasswordWindowLocalized(DependencyObject _Owner, string _UserName, UserRightsManager.CurrentUserRightsView _AccessLevel, EnumApplicationOption _Option, string _GroupKey, string _OptionKey, string _CommandName)
        {
            Window owner = _Owner == null ? null : Window.GetWindow(_Owner);
            var userBox = new TextBox { Text = _UserName ?? string.Empty, Margin = new Thickness(4) };
            var passwordBox = new PasswordBox { Margin = new Thickness(4) };
            var okButton = new Button { Content = "OK", IsDefault = true, Margin = new Thickness(4), MinWidth = 75 };
            var cancelButton = new Button { Content = "Cancel", IsCancel = true, Margin = new Thickness(4), MinWidth = 75 };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(okButton);
            buttons.Children.Add(cancelButton);
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(new TextBlock { Text = LocalizationManager.GetLocalizedString(_GroupKey, true) + " - " + LocalizationManager.GetLocalizedString(_OptionKey, true), Margin = new Thickness(4) });
            panel.Children.Add(userBox);
            panel.Children.Add(passwordBox);
            panel.Children.Add(buttons);
            var window = new Window
            {
                Title = _CommandName,
                Content = panel,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner,
                Owner = owner
            };
            okButton.Click += (_Sender, _E) => window.DialogResult = true;
            if (window.ShowDialog() != true)
            {
                return false;
            }
            return UserRightsManager.InstanceOf().DoLogIn(owner, userBox.Text, passwordBox.Password)
                && UserRightsManagementService.UserHasRightsForOption(userBox.Text, _Option);
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string CMD_NEW_PROGRAM_NAME { get { throw new NotSupportedException("Resource text CMD_NEW_PROGRAM_NAME is not available."); } }
    }
}
