using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Localization.Data;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package;
using Obnotec.TISIS.Package.Model;
using TISIS.TspkManager;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// Tool-support packages (081) and their managers (030), on packages and support files the
    /// tests write into a temp folder.
    /// </summary>
    public class PackageTests
    {
        /// <summary>
        /// Every SupportPackage builds an InfoPackage, whose defaults come from PackageResources: its
        /// constants are not in the source and its stand-in throws, so no package can be built,
        /// saved or opened until they are there.
        /// </summary>

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "tisis-package-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static SupportPackage NewPackage(int _SupportNumber, EnumMachineType _MachineType, EnumMachineSubtype _Subtype, int _Version)
        {
            SupportPackage package = new SupportPackage();
            package.Info.Name = "Package " + _SupportNumber;
            package.Info.SupportNumber = _SupportNumber;
            package.Info.MachineSubType = _Subtype;
            package.Info.VersionNumber = _Version;
            package.ToolSupports.Add(new ToolSupport { SupportNumber = _SupportNumber, Description = "Holder " + _SupportNumber, MachineType = _MachineType });
            package.LanguageFiles = new ObservableTrackableCollection<LanguageFile>();
            return package;
        }

        [Fact]
        public void PackagesInDirectory_OpensTheTspkFilesTheArticleEditorSaves_AndAMissingFolderGivesNone()
        {
            Assert.Empty(PackageManager.GetSupportPackagesInDirectory(Path.Combine(NewFolder(), "missing")));

            string folder = NewFolder();
            File.WriteAllText(Path.Combine(folder, "Support_2.tspkg"), "not a package");
            File.WriteAllText(Path.Combine(folder, "Support_3.xml"), "not a package");
            Assert.Empty(PackageManager.GetSupportPackagesInDirectory(folder));

            // The article editor saves "<user dir>\<subtype>\Support_N.tspk": such a file is opened
            // (no package can be built here, see above, so this one is no package and opening it fails).
            Directory.CreateDirectory(Path.Combine(folder, "SwissNano"));
            File.WriteAllText(Path.Combine(folder, "SwissNano", "Support_1.tspk"), "not a package");
            Assert.ThrowsAny<Exception>(() => PackageManager.GetSupportPackagesInDirectory(folder));
        }

        [Fact]
        public void MissingTspkFolders_GiveAnEmptyResult()
        {
            string folder = NewFolder();
            TspkManagerResult result = global::TISIS.TspkManager.TspkManager.InitializeToolSupport(Path.Combine(folder, "a"), Path.Combine(folder, "b"));

            Assert.Empty(result.MachineToolSupports);
            Assert.Empty(result.MachineSubTypes);
        }

        private static ArticlePhysicalSupportFile NewSupportFile(int _ArticleNumber, int _Identifier, int _Position)
        {
            PhysicalSupport support = new PhysicalSupport { MachineType = EnumMachineType.SWISSNANO, MachineSubtype = EnumMachineSubtype.SwissNano, MachineId = 77, ArticleNumber = _ArticleNumber, Identifier = _Identifier };
            support.Positions.Add(new PhysicalSupportPosition { Number = _Position });
            return new ArticlePhysicalSupportFile { PhysicalSupport = support };
        }

        [Fact]
        public void SavedSupportFile_IsFoundInItsFolder_AndBrokenOrNestedFilesAreLeftOut()
        {
            string folder = NewFolder();
            string file = Path.Combine(folder, "5_2_77.tspkm");
            Assert.True(TspkmManager.Save(NewSupportFile(5, 2, 7), file));
            File.WriteAllText(Path.Combine(folder, "broken.tspkm"), "<nope");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            Assert.True(TspkmManager.Save(NewSupportFile(6, 2, 7), Path.Combine(folder, "sub", "6_2_77.tspkm")));

            ArticlePhysicalSupportFile found = Assert.Single(TspkmManager.GetPhysicalSupportsFile(folder));

            Assert.Equal(file, found.Path);
            Assert.Equal(5, found.PhysicalSupport.ArticleNumber);
            Assert.Equal(77u, found.PhysicalSupport.MachineId);
            Assert.Equal(7, Assert.Single(found.PhysicalSupport.Positions).Number);
        }

        [Fact]
        public void ImportedSupports_SkipEmptyNamesAndFilesWithoutSupport()
        {
            string folder = NewFolder();
            string good = Path.Combine(folder, "5_2_77.tspkm");
            string empty = Path.Combine(folder, "empty.tspkm");
            TspkmManager.Save(NewSupportFile(5, 2, 7), good);
            TspkmManager.Save(new ArticlePhysicalSupportFile(), empty);

            List<PhysicalSupport> imported = TspkmManager.ImportPhysicalSupportToMachine(new[] { "", good, empty, Path.Combine(folder, "missing.tspkm") }, 77);

            Assert.Equal(5, Assert.Single(imported).ArticleNumber);
        }

        [Theory]
        [InlineData(false, 7, true)]
        [InlineData(true, 7, false)]
        [InlineData(false, 8, false)]
        public void SupportToolExists_ByTheArticlesIdentifierAndPosition(bool _IsPto, int _Position, bool _Exists)
        {
            // The support has identifier 2; the article's PTO identifier is 9.
            ToolArticle article = new ToolArticle { Number = 5, Position = _Position, PhysicalArticleIdentifier = 2, PhysicalSupportIdentifierPTO = 9 };

            Assert.Equal(_Exists, TspkmManager.IsPhysicalSupportToolExist(article, new[] { NewSupportFile(5, 2, 7) }, _IsPto));
        }

        [Fact]
        public void ImportedSupport_IsBoundToTheTargetMachine()
        {
            string lFolder = Path.Combine(Path.GetTempPath(), "tisis-mends-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lFolder);
            string lFile = Path.Combine(lFolder, "5_2_77.tspkm");
            PhysicalSupport lSupport = new PhysicalSupport { MachineType = EnumMachineType.SWISSNANO, MachineSubtype = EnumMachineSubtype.SwissNano, MachineId = 77, ArticleNumber = 5, Identifier = 2 };
            Assert.True(TspkmManager.Save(new ArticlePhysicalSupportFile { PhysicalSupport = lSupport }, lFile));

            PhysicalSupport lImported = TspkmManager.ImportPhysicalSupportToMachine(lFile, 9);

            Assert.Equal(9u, lImported.MachineId);
        }
    }
}
