using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using ArticleEditor.Authorization;
using ArticleEditor.Model.ToolSystem;
using ArticleEditor.ViewModels;
using ArticleEditor.ViewModels.ToolSystem;
using Obnotec.TISIS.Authorization;
using Obnotec.TISIS.Authorization.Utils;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package.Model;
using Xunit;
using EditorSettings = ArticleEditor.Properties.Settings;

namespace TISIS.Tests
{
    /// <summary>
    /// The article editor (019): its roles and permissions, the settings' role choice, the CSV
    /// export, the translation of article texts and the selection of fixation points in the tool
    /// system view. (Articles themselves cannot be built yet: every SupportPackage reads the hidden
    /// package constants, and DNCLib's .thp parser its hidden translation table.)
    /// </summary>
    public class ArticleEditorTests
    {
        /// <summary>A fixation point as the tool system view sees it: only its selection.</summary>
        private class FixationPoint : IToolSystemSelectable
        {
            private bool m_Selected;

            public event PropertyChangedEventHandler PropertyChanged;

            public bool Selected
            {
                get { return m_Selected; }
                set
                {
                    m_Selected = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
                }
            }

            public bool HasErrors => false;
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tisis-019-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>The start's registration: the editor's roles and permissions, nothing granted.</summary>
        private static void RegisterRolesAndPermissions()
        {
            AuthorizationUtils.AddRoles(typeof(EnumRoles));
            AuthorizationUtils.AddPermissions(typeof(EnumPermissions));
        }

        [Fact]
        public void Start_RegistersEveryRoleAndPermissionOfTheEditor_AndGrantsNothing()
        {
            RegisterRolesAndPermissions();

            foreach (string role in Enum.GetNames(typeof(EnumRoles)))
            {
                AuthorizationManager.SetCurrentRoleFromString(role);
                Assert.Equal(role, AuthorizationManager.CurrentCurrentRole.Name);
                foreach (string permission in Enum.GetNames(typeof(EnumPermissions)))
                {
                    Assert.False(AuthorizationManager.IsGranted(role, permission));
                }
            }
        }

        [Fact]
        public void Settings_WithoutTheChangeRolePermission_DoNotOfferTheRole()
        {
            RegisterRolesAndPermissions();
            string folder = NewFolder();
            EditorSettings.Default.UserTspkDirectory = folder;
            EditorSettings.Default.Role = EnumRoles.MechanicalEngineer;
            AuthorizationManager.SetCurrentRoleFromString(EnumRoles.MechanicalEngineer.ToString());

            var settings = new SettingsWindowMainViewModel();

            Assert.False(settings.ShowRole);
            Assert.Equal(EnumRoles.MechanicalEngineer, settings.Role);
            Assert.Equal(folder, settings.UserTspkDirectory);
            Assert.False(settings.HasErrors);
        }

        [Fact]
        public void CsvExport_WritesTheHeaderRow_OneFieldPerLine()
        {
            var editor = new MainViewModel();
            string file = Path.Combine(NewFolder(), "articles.csv");

            editor.ExportToolHolderInCsv(new List<SupportPackage>(), file);

            string[] lines = File.ReadAllText(file).Split('\n');
            // 19 header fields, the row's closing "" and the empty rest after the last line break.
            Assert.Equal(21, lines.Length);
            Assert.Equal("\"\"", lines[19]);
            Assert.Equal("", lines[20]);
        }

        [Fact]
        public void Translation_ShowsEveryTextOfTheStringInEachLanguageFile()
        {
            var german = new LanguageFile { LCID = 7 };
            german.Strings.Add(new LocalizedString { Name = "$tls:l7579 holder", Value = "Halter" });
            german.Strings.Add(new LocalizedString { Name = "other", Value = "Anderes" });
            var english = new LanguageFile { LCID = 9 };
            english.Strings.Add(new LocalizedString { Name = "$tls:l7579 holder", Value = "Holder" });
            var french = new LanguageFile { LCID = 12 };
            french.Strings.Add(new LocalizedString { Name = "other", Value = "Autre" });

            var translation = new TranslationWindowMainViewModel(new List<LanguageFile> { german, english, french }, "$tls:l7579 holder", "Name");

            Assert.Equal(new[] { "Halter", "Holder" }, translation.LocalizedStringViewModels.Select(e => e.LocalizedString.Value));
            Assert.Same(english, translation.LocalizedStringViewModels[1].LanguageFile);
        }

        [Fact]
        public void ToolHolders_FollowTheSupportPackageCollectionLastSet_AndNoLongerTheOneBefore()
        {
            var holders = new ToolHoldersViewModel();
            // one null entry each (a SupportPackage cannot be built here), so that a removal reaches the handler
            var first = new ObservableTrackableCollection<SupportPackage>(new SupportPackage[] { null });
            var second = new ObservableTrackableCollection<SupportPackage>(new SupportPackage[] { null });
            holders.SupportPackages = first;
            holders.SupportPackages = second;
            var changes = new List<string>();
            holders.PropertyChanged += (_Sender, _E) => changes.Add(_E.PropertyName);

            first.RemoveAll();
            Assert.Empty(changes);
            // a removal drops the package's holder and sorts the holders anew
            second.RemoveAll();
            Assert.Equal(new[] { nameof(ToolHoldersViewModel.ToolHolderViewModels) }, changes);
        }

        [Fact]
        public void ToolSystem_FollowsTheSelectedFixationPoint_AndADeselectedOneClearsOnlyItself()
        {
            var container = new ToolSystemGroupsContainerViewModel();
            var first = new FixationPoint();
            var second = new FixationPoint();
            var firstRectangle = new ToolSystemRectangleViewModel(0, 0, 10, 10, "1", first, container);
            new ToolSystemRectangleViewModel(10, 0, 10, 10, "2", second, container);

            first.Selected = true;
            Assert.Same(firstRectangle, container.SelectedToolSystemRectangleViewModel);
            Assert.True(firstRectangle.Selected);

            second.Selected = false;
            Assert.Same(firstRectangle, container.SelectedToolSystemRectangleViewModel);

            first.Selected = false;
            Assert.Null(container.SelectedToolSystemRectangleViewModel);
        }
    }
}
