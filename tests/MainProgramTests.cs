// Tests of the main program's shell (027/049): recent files and the licence key. The settings load WPF types
// and the application rights read packed texts, so neither runs here.
// The program's assembly repeats some class names of other parts, so it is referenced under an alias.
extern alias MainProgram;

using System;
using System.IO;
using System.Linq;
using MainProgram::Obnotec.TISIS.License;
using MainProgram::Obnotec.TISIS.MRU;
using Xunit;

namespace TISIS.Tests
{
    // The recent files' folder comes from 060's PathManager, whose user folder PathManagerTests changes.
    [Collection("PathManager")]
    public class MainProgramTests
    {
        [Fact]
        public void RecentFiles_AreSavedAndLoaded_WithoutTheFilesThatAreGone()
        {
            string lFolder = Directory.CreateTempSubdirectory().FullName;
            // A name that no program parser claims: the entry keeps an empty part file.
            string lKept = Path.Combine(lFolder, "O1000.nc");
            File.WriteAllText(lKept, "%\nO1000\nG0 X0 Z0\nM30\n%\n");
            MRUStore lStore = new MRUStore();
            lStore.AddFile(Path.Combine(lFolder, "gone.nc"));
            lStore.AddFile(lKept);
            Assert.Equal(2, lStore.Files.Count);

            try
            {
                MRUManager.SaveMRUStore(lStore);

                Assert.Equal(new[] { lKept }, MRUManager.LoadMRUStore().Files.Select(_File => _File.FilePath));
            }
            finally
            {
                Directory.Delete(lFolder, true);
            }
        }

        [Fact]
        public void ProductKey_ThatDoesNotDecode_IsNotAccepted()
        {
            // The licence cache's folder is a hidden constant here, so the manager refuses by throwing.
            EnumLicenseCheckResult? lResult = null;
            Record.Exception(() => lResult = LicenseManager.EnterProductKey("AAAA-BBBB-CCCC-DDDD"));

            Assert.NotEqual(EnumLicenseCheckResult.VALID, lResult);
        }
    }
}
