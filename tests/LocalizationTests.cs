using System;
using System.IO;
using System.Linq;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// Localization engine (048): language files read from a folder, text looked up by key in the
    /// current language. LocalizationManager is static, so these tests share one loaded folder.
    /// </summary>
    [Collection("LocalizationManager")]
    public class LocalizationTests
    {
        private static readonly object _Lock = new object();
        private static bool _Loaded;

        public LocalizationTests()
        {
            lock (_Lock)
            {
                if (_Loaded)
                {
                    return;
                }
                string dir = Path.Combine(Path.GetTempPath(), "tisis-048-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(dir, "fr"));
                File.WriteAllText(Path.Combine(dir, "a_en.xml"),
                    "<Language LCID=\"9\"><Strings><String Name=\"Hello\" Value=\"Hello\" />" +
                    "<String Name=\"Empty\" Value=\"\" /></Strings></Language>");
                File.WriteAllText(Path.Combine(dir, "fr", "a_fr.xml"),
                    "<Language LCID=\"12\"><Strings><String Name=\"Hello\" Value=\"Bonjour\" /></Strings></Language>");
                // Second file of the same language: the key already loaded keeps its first value.
                File.WriteAllText(Path.Combine(dir, "fr", "b_fr.xml"),
                    "<Language LCID=\"12\"><Strings><String Name=\"Hello\" Value=\"Salut\" />" +
                    "<String Name=\"Bye\" Value=\"Au revoir\" /></Strings></Language>");
                File.WriteAllText(Path.Combine(dir, "other.xml"), "<Settings LCID=\"7\" />");
                LocalizationManager.AddLanguageFilesRecursive(dir);
                _Loaded = true;
            }
        }

        [Fact]
        public void LocalizedLookup_UsesTheCurrentLanguage()
        {
            LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(12);

            Assert.Equal("Bonjour", LocalizationManager.GetLocalizedString("Hello"));
            Assert.Equal("Au revoir", LocalizationManager.GetLocalizedString("Bye", false));

            LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(9);
            Assert.Equal("Hello", LocalizationManager.GetLocalizedString("Hello"));
        }

        [Theory]
        [InlineData("Missing", false, "")]
        [InlineData("Missing", true, "Missing")]
        [InlineData("Empty", false, "")]
        [InlineData("Empty", true, "Empty")]
        public void UntranslatedKey_GivesTheKeyOnlyWhenAllowed(string _Key, bool _Allow, string _Expected)
        {
            LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(9);

            Assert.Equal(_Expected, LocalizationManager.GetLocalizedString(_Key, _Allow));
        }

        [Theory]
        [InlineData(12, 12)]    // loaded
        [InlineData(1036, 12)]  // fr-FR: same neutral culture
        [InlineData(1033, 9)]   // en-US
        [InlineData(1031, 9)]   // German is not loaded: English
        public void GetLanguageFromLCID_FallsBackToASupportedLanguage(int _Lcid, int _Expected)
        {
            Assert.Equal(_Expected, LocalizationManager.GetLanguageFromLCID(_Lcid).LCID);
        }

        [Fact]
        public void LoadedFolder_GivesOneLanguagePerLcid_AndSkipsOtherXml()
        {
            Assert.Single(LocalizationManager.Languages, _L => _L.LCID == 12);
            Assert.DoesNotContain(LocalizationManager.Languages, _L => _L.LCID == 7);
        }

        [Fact]
        public void SettingAnotherLanguage_RaisesLanguageChanged()
        {
            LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(9);
            int raised = 0;
            EventHandler<EventArgs> handler = (_S, _E) => raised++;
            LocalizationManager.LanguageChanged += handler;
            try
            {
                LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(12);
                LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(12);
            }
            finally
            {
                LocalizationManager.LanguageChanged -= handler;
            }

            Assert.Equal(1, raised);
        }
    }
}
