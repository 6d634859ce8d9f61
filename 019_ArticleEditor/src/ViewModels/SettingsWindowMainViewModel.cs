using System.Collections.Generic;
using System.IO;
using System.Linq;

using Obnotec.TISIS.Authorization;

using ArticleEditor.Authorization;
using ArticleEditor.Properties;
using ArticleEditor.Validation;

namespace ArticleEditor.ViewModels
{
#pragma warning disable CS0169
    /// <summary>
    /// Edits the user's settings on a working copy; nothing reaches Settings.Default until Save is
    /// called.
    /// </summary>
    public class SettingsWindowMainViewModel : ViewModelBase
    {
        private string title;

        private string tspkDirectory;

        private int languageLcid;

        private EnumRoles role;

        private bool showRole;


        public SettingsWindowMainViewModel(string _Title = "")
        {
            Title = _Title;
            // Load runs after Title is set. ShowRole is set last, so whether role editing is shown
            // depends only on the current permission check.
            Load();

            ShowRole = AuthorizationManager.IsGranted(EnumPermissions.ChangeRole.ToString());
        }


        /// <summary>
        /// Overwrites any unsaved edits with the stored values. The directory setter also
        /// revalidates the loaded path.
        /// </summary>
        public void Load()
        {
            UserTspkDirectory = Settings.Default.UserTspkDirectory;
            LanguageLcid = Settings.Default.CurrentLcid;
            Role = Settings.Default.Role;
        }


        public void Save()
        {
            // GetFullPath turns a relative entry into an absolute one, so the stored folder does
            // not depend on the working directory. It throws on an empty or malformed path.
            Settings.Default.UserTspkDirectory = Path.GetFullPath(UserTspkDirectory);
            Settings.Default.CurrentLcid = LanguageLcid;
            Settings.Default.Role = Role;

            // Fields assigned above stay in memory only until this call persists them.
            Settings.Default.Save();
        }


        #region VIEW PROPERTIES
        /// <summary>
        /// Gets the available languages.
        /// </summary>
        public IEnumerable<int> AvailableLanguages => new List<int>
        {
            7, 9, 10, 12, 16, 30724
        };


        /// <summary>
        /// Lists every value the role enum declares, in declaration order.
        /// </summary>
        public IEnumerable<EnumRoles> AvailableRoles => ((EnumRoles[])System.Enum.GetValues(typeof(EnumRoles))).Cast<EnumRoles>();


        [ExistingDirectory]
        public string UserTspkDirectory
        {
            get => tspkDirectory;
            set
            {
                tspkDirectory = value;
                PerformPropertyChangeWithoutCommand(nameof(UserTspkDirectory));
                // Notification comes before validation, so the bound value updates even when the
                // path fails the existing-directory check.
                ValidateProperty(value, nameof(UserTspkDirectory));
            }
        }


        public int LanguageLcid
        {
            get => languageLcid;
            set
            {
                languageLcid = value;
                PerformPropertyChangeWithoutCommand(nameof(LanguageLcid));
            }
        }


        public string Title
        {
            get => title;
            set
            {
                title = value;
                PerformPropertyChangeWithoutCommand(nameof(Title));
            }
        }


        public EnumRoles Role
        {
            get => role;
            set
            {
                role = value;
                PerformPropertyChangeWithoutCommand(nameof(Role));
            }
        }


        public bool ShowRole
        {
            get => showRole;
            set
            {
                showRole = value;
                PerformPropertyChangeWithoutCommand(nameof(ShowRole));
            }
        }
        #endregion
    }
#pragma warning restore CS0169
}
