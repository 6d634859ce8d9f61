using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.TISIS.Common.EULA;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Common.ReleaseNote;
using Obnotec.TISIS.Common.ReleaseNote.Data;
using Obnotec.TISIS.Common.Settings;
using Obnotec.TISIS.Common.Utils;
using Obnotec.TISIS.Common.Utils.Extensions;
using Obnotec.TISIS.Library.Data;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// TISIS.Common (060) path configuration: PathConfig.xml in the current folder, default
    /// folders with the custom variables %ApplicationData%, %LocalAppData% and the user folder.
    /// PathManager is one instance per process, so these tests share it (and run apart from the main
    /// program's, whose files it places).
    /// </summary>
    [Collection("PathManager")]
    public class PathManagerTests
    {
        private static readonly string CommonData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

        [Fact]
        public void DefaultFoldersResolveTheCustomVariablesAndAreWrittenToPathConfig()
        {
            PathManager manager = PathManager.InstanceOf;

            Assert.Equal(CommonData + @"\CC Elmerix\Tisis\Profiles", manager[EnumConfigurationPath.PROFILES_FOLDER]);
            // A placeholder that is no "%...%" variable comes back as it is.
            Assert.Equal(@"[InstallLocation]\Ressources", manager[EnumConfigurationPath.RESOURCES_FOLDER]);
            Assert.Contains("PROFILES_FOLDER", File.ReadAllText("PathConfig.xml"));
        }

        [Fact]
        public void TheUserFolderVariableNamesTheUsersFolder()
        {
            PathManager.InstanceOf.SetCustomEnvVariables(PathManager.USERFOLDER_VARIABLE, "User42");

            Assert.Equal(CommonData + @"\CC Elmerix\Tisis\Profiles\User_User42",
                PathManager.InstanceOf[EnumConfigurationPath.USER_CONFIGURATION_FOLDER]);
        }

        [Theory]
        [InlineData("no variable", "no variable")]
        [InlineData(@"%NotDefinedAnywhere%\x", @"\x")]
        [InlineData("a%bc%d", "ad")]
        public void UnknownOrShortVariablesAreDropped(string _Path, string _Expected)
        {
            Assert.Equal(_Expected, PathManager.InstanceOf.ExpandCustomEnvironmentVariables(_Path));
        }

        [Fact]
        public void AFolderWithoutAnEntryIsAnError()
        {
            Assert.Throws<KeyNotFoundException>(() => PathManager.InstanceOf[EnumConfigurationPath.UserSettings]);
        }
    }

    /// <summary>
    /// AES file encryption of TISIS.Common (060): zero padding, key of 16/24/32 and vector of 16
    /// characters.
    /// </summary>
    public class CommonFileEncryptorTests
    {
        private const string Key = "0123456789abcdef0123456789abcdef";
        private const string Iv = "fedcba9876543210";

        [Fact]
        public void EncryptedTextReadsBackWithTheSameKey()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".enc");
            try
            {
                FileEncryptor.WriteAllEncryptedText(Key, Iv, path, "Réglage G54 X1.5");
                Assert.DoesNotContain("G54", File.ReadAllText(path));
                // Zero padding comes back as trailing NUL characters.
                Assert.Equal("Réglage G54 X1.5", FileEncryptor.ReadAllEncryptedText(Key, Iv, path).TrimEnd('\0'));
                Assert.NotEqual("Réglage G54 X1.5", FileEncryptor.ReadAllEncryptedText("another key 16ch", Iv, path).TrimEnd('\0'));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("short key", "fedcba9876543210")]
        [InlineData("0123456789abcdef", "short iv")]
        public void AKeyOrVectorOfTheWrongLengthIsRejected(string _Key, string _Iv)
        {
            Assert.Throws<ArgumentException>(() => FileEncryptor.WriteAllEncryptedText(_Key, _Iv, "unused.enc", "text"));
            Assert.Throws<ArgumentException>(() => FileEncryptor.ReadAllEncryptedText(_Key, _Iv, "unused.enc"));
        }

        [Fact]
        public void AMissingFileIsReported()
        {
            Assert.Throws<FileNotFoundException>(() => FileEncryptor.ReadAllEncryptedText(Key, Iv, Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".enc")));
        }
    }

    public class CommonCryptoUtilsTests
    {
        [Theory]
        [InlineData("abcdef", 3, "abc")]
        [InlineData("abcdef", 0, "abcdef")]
        [InlineData("abcdef", 6, "abcdef")]
        [InlineData("abcdef", 99, "abcdef")]
        public void TheLimitHashesOnlyTheFirstCharacters(string _Text, int _Limit, string _Hashed)
        {
            string sum = CryptoUtils.GetMD5Sum(_Text, _Limit);

            Assert.Equal(CryptoUtils.GetMD5Sum(_Hashed), sum);
            Assert.True(sum.All(char.IsDigit));
        }
    }

    /// <summary>
    /// Release notes and licence agreements are read once, from the "ReleaseNote" and "EULA"
    /// folders beside TISIS.Common.dll; each test fills its folder before the first read.
    /// </summary>
    public class ReleaseNoteAndEulaTests
    {
        private static readonly string AssemblyFolder = Path.GetDirectoryName(typeof(EULAManager).Assembly.Location);

        private static string Note(string _Text) =>
            "<ReleaseNote><NewFeatures><Feature><LocalizedTexts LCID=\"9036\" Text=\"" + _Text + "\" /></Feature></NewFeatures></ReleaseNote>";

        [Fact]
        public void OnlyNotesNewerThanTheLastVersionAreReturnedNewestFirst()
        {
            string folder = Path.Combine(AssemblyFolder, "ReleaseNote");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "1.0.6.notes.xml"), Note("old"));
            File.WriteAllText(Path.Combine(folder, "1.0.7.notes.xml"), Note("same"));
            File.WriteAllText(Path.Combine(folder, "1.0.8.notes.xml"), Note("newer"));
            File.WriteAllText(Path.Combine(folder, "1.1.0.notes.xml"), Note("newest"));
            // A file whose name is no version, and a file that is no release note, are skipped.
            File.WriteAllText(Path.Combine(folder, "readme.notes.xml"), Note("unnamed"));
            File.WriteAllText(Path.Combine(folder, "1.2.0.notes.xml"), "<ReleaseNote><NewFeatures>");

            List<ReleaseNote> notes = ReleaseNoteManager.GetNewReleaseNote(new Version(1, 0, 7));

            Assert.Equal(new[] { new Version(1, 1, 0), new Version(1, 0, 8) }, notes.Select(_N => _N.Version));
            Assert.Equal(4, ReleaseNoteManager.ReleaseNotes.Count);
        }

        [Fact]
        public void AnEntryFallsBackToItsDefaultTextWhenTheCultureHasNone()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = CultureInfo.GetCultureInfo("de-CH");
                ReleaseNoteEntry entry = new ReleaseNoteEntry();
                entry.LocalizedTexts.Add(new ReleaseString { LCID = 9036, Text = "default" });
                entry.LocalizedTexts.Add(new ReleaseString { LCID = CultureInfo.GetCultureInfo("de-CH").LCID, Text = "  " });
                Assert.Equal("default", entry.Text);

                entry.LocalizedTexts[1].Text = "Deutsch";
                Assert.Equal("Deutsch", entry.Text);

                Assert.Equal("", new ReleaseNoteEntry().Text);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TheNewestAgreementOfTheLanguageIsFoundElseTheDefaultLanguage()
        {
            string folder = Path.Combine(AssemblyFolder, "EULA");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(Path.Combine(folder, "de-CH"));
            Directory.CreateDirectory(Path.Combine(folder, "fr-CH"));
            File.WriteAllText(Path.Combine(folder, "de-CH", "2020.eula.txt"), "de");
            string older = Path.Combine(folder, "fr-CH", "2019.eula.txt");
            string newer = Path.Combine(folder, "fr-CH", "2021.eula.txt");
            File.WriteAllText(older, "fr old");
            File.WriteAllText(newer, "fr new");
            File.SetLastWriteTime(older, new DateTime(2019, 1, 1));
            File.SetLastWriteTime(newer, new DateTime(2021, 1, 1));

            Assert.Equal(Path.Combine(folder, "de-CH", "2020.eula.txt"), EULAManager.GetEULAByLcid(CultureInfo.GetCultureInfo("de-CH").LCID));
            Assert.Equal(newer, EULAManager.GetEULAByLcid(CultureInfo.GetCultureInfo("en-US").LCID));
            Assert.Equal(CultureInfo.GetCultureInfo("fr-CH").LCID, EULAManager.DefaultLcid);
        }
    }

    /// <summary>
    /// Library items of TISIS.Common (060): tags looked up by name, XML form, copies.
    /// </summary>
    public class LibraryItemTests
    {
        [Fact]
        public void TagsAreFoundByNameAndAddedWhenMissing()
        {
            TagCollection tags = new TagCollection();
            Assert.Equal("", tags[LibraryItem.LIBRARY_ITEM_TAG_UNIT]);

            tags[LibraryItem.LIBRARY_ITEM_TAG_UNIT] = "mm";
            tags[LibraryItem.LIBRARY_ITEM_TAG_UNIT] = "inch";
            tags.Add(new LibraryTag { Name = LibraryItem.LIBRARY_ITEM_TAG_UNIT, Value = "second" });

            Assert.Equal("inch", tags[LibraryItem.LIBRARY_ITEM_TAG_UNIT]);
            Assert.Equal(2, tags.Count);
        }

        [Fact]
        public void AnItemReadsBackFromXmlWithoutItsFileData()
        {
            LibraryItem item = new LibraryItem { Title = "Facing", Type = EnumLibraryElementType.ToolArticle, FileName = "a.xml", Content = "<x/>" };
            item.Tags["MACHINE_TYPE"] = "SWISSNANO";
            XmlSerializer serializer = new XmlSerializer(typeof(LibraryItem));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, item);

            LibraryItem read = (LibraryItem)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal("Facing", read.Title);
            Assert.Equal(EnumLibraryElementType.ToolArticle, read.Type);
            Assert.Equal("<x/>", read.Content);
            Assert.Equal("SWISSNANO", read.Tags["MACHINE_TYPE"]);
            Assert.Null(read.FileName);
        }

        [Fact]
        public void ACopyHasItsOwnTagsAndElement()
        {
            LibraryOperation operation = new LibraryOperation { Name = "Drill" };
            operation.UsedTools.Add(new LibraryUsedTool { ToolNumber = 3 });
            LibraryItem item = new LibraryItem { Title = "Op", Element = operation };
            item.Tags["UNIT"] = "mm";

            LibraryItem copy = (LibraryItem)item.Clone();
            copy.Tags["UNIT"] = "inch";
            ((LibraryOperation)copy.Element).UsedTools.Clear();

            Assert.Equal("Op", copy.Title);
            Assert.Equal("mm", item.Tags["UNIT"]);
            Assert.Single(operation.UsedTools);
            Assert.NotSame(item.Element, copy.Element);
        }

        // An edited copy of a library item must not notify the listeners of the item it was copied from.
        [Fact]
        public void LibraryItemCopy_DoesNotNotifyTheListenersOfTheOriginal()
        {
            LibraryItem item = new LibraryItem { Title = "Op" };
            List<string> changes = new List<string>();
            item.PropertyChanged += (sender, e) => changes.Add(e.PropertyName);

            LibraryItem copy = (LibraryItem)item.Clone();
            copy.Title = "Op 2";

            Assert.Empty(changes);
        }
    }

    public class CommonSettingsAndTextTests
    {
        private sealed class OneSetting : SettingBase
        {
            private int _Value;

            public int Value
            {
                get { return _Value; }
                set { int old = _Value; _Value = value; OnPropertyChanged(nameof(Value), old); }
            }

            public override void ResetDefault() { Value = 0; }
            public override object Clone() { return MemberwiseClone(); }
            public override void UpgradeVersion(int _CurrentVersion, int _NewVersion) { }
        }

        [Fact]
        public void RollBackRestoresTheValueFromBeforeTheUpdate()
        {
            OneSetting setting = new OneSetting { Value = 1 };
            setting.BeginUpdate();
            setting.Value = 2;
            setting.Value = 3;
            setting.RollBack();
            Assert.Equal(1, setting.Value);

            setting.BeginUpdate();
            setting.Value = 4;
            setting.Commit();
            Assert.Equal(4, setting.Value);
        }

        [Theory]
        [InlineData("Crème brûlée à l'île", "Creme brulee a l'ile")]
        [InlineData("plain", "plain")]
        public void DiacriticsAreRemoved(string _Text, string _Expected)
        {
            Assert.Equal(_Expected, _Text.RemoveDiacritics());
        }
    }
}
