// Tests of the main program's shell (027/049): recent files and the licence key. The settings load WPF types
// and the application rights read packed texts, so neither runs here.
// The program's assembly repeats some class names of other parts, so it is referenced under an alias.
extern alias MainProgram;

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Threading.Tasks;
using MainProgram::Obnotec.TISIS.Controls.ResourceGraph;
using MainProgram::Obnotec.TISIS.License;
using MainProgram::Obnotec.TISIS.MRU;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using TISIS.ExtendedOption;
using TISIS.ExtendedOption.Data;
using TISIS.Generator.Data;
using Xunit;
using System.Xml.Serialization;
using MainProgram::Obnotec.TISIS.Services.FileSystemWatcher;
using MainProgram::Obnotec.TISIS.Views.Tools.Light;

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
        public void Licence_WithoutLicenceFile_OrWithAKeyThatDoesNotDecode_IsRefused()
        {
            // The licence cache lies under %ALLUSERSPROFILE%: here an empty folder, so no licence file is in it.
            string lFolder = Directory.CreateTempSubdirectory().FullName;
            string lProfile = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
            Environment.SetEnvironmentVariable("ALLUSERSPROFILE", lFolder + Path.DirectorySeparatorChar);
            try
            {
                Assert.False(LicenseManager.CheckLicence());

                // The lite key a product key is first compared with is a hidden constant here, so the manager refuses by throwing.
                EnumLicenseCheckResult? lResult = null;
                Record.Exception(() => lResult = LicenseManager.EnterProductKey("AAAA-BBBB-CCCC-DDDD"));

                Assert.NotEqual(EnumLicenseCheckResult.VALID, lResult);
                Assert.False(LicenseManager.IsLicenseValid);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ALLUSERSPROFILE", lProfile);
                Directory.Delete(lFolder, true);
            }
        }

        [Fact]
        public void SpindleAxisPoints_FallingAcrossAWholeNumber_DrawTheWrap()
        {
            // A spindle axis without observations is scaled by 0.5: 4.6 and 3.0 plot as 2.3 and 1.5,
            // so the fall crosses 2 at time 13.75, between times 10 and 20. The axis's and the movement's
            // constructors read packed defaults, which the graph does not use.
            Axis lAxis = (Axis)RuntimeHelpers.GetUninitializedObject(typeof(Axis));
            lAxis.Type = EnumAxisType.SpindleAxis;
            Movement lMovement = (Movement)RuntimeHelpers.GetUninitializedObject(typeof(LinearMovement));
            List<AxisPosition> lPositions = new List<AxisPosition>
            {
                new AxisPosition { Time = 10, Value = 4.6, Movement = lMovement },
                new AxisPosition { Time = 20, Value = 3.0, Movement = lMovement },
            };

            var lPoints = ResourceGraphTools.PrepareSpindleAxisPoints(
                new KeyValuePair<Axis, List<AxisPosition>>(lAxis, lPositions)).ToList();

            Assert.Equal(4, lPoints.Count);
            Assert.Equal(13.75, lPoints[1].Time, 6);
            Assert.Equal(0, lPoints[1].Value);
            Assert.Equal(13.75, lPoints[2].Time, 6);
            Assert.Equal(1, lPoints[2].Value);
        }

        // The recent-files store keeps only the paths: the part read for an entry is not written with it.
        [Fact]
        public void MruStore_WithAPartReadForAnEntry_SavesAndReadsBackOnlyThePath()
        {
            MRUStore store = new MRUStore();
            MRUFile file = new MRUFile { FilePath = "part.pto" };
            file.SetPartFile(new Obnotec.DNCLib.Part.Data.PartFile());
            store.Files.Add(file);
            XmlSerializer serializer = new XmlSerializer(typeof(MRUStore));
            StringWriter writer = new StringWriter();

            serializer.Serialize(writer, store);
            MRUStore read = (MRUStore)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.DoesNotContain("PartFile", writer.ToString());
            Assert.Equal("part.pto", Assert.Single(read.Files).FilePath);
        }

        [Fact]
        public void PackageWatcher_WithoutObservingFolder_StartsWithoutError()
        {
            TspkFileWatcherService lService = new TspkFileWatcherService();

            lService.Start();
            lService.Stop();
        }

        [Fact]
        public void GeometryLight_CommentClearedThenSetAgain_IsRecordedAndUndone()
        {
            var manager = new Obnotec.TISIS.CommandManager.CommandManager();
            var geometry = new GeometryLight { Comment = "old" };
            geometry.CommandManager = manager;

            geometry.Comment = null;
            geometry.Comment = "new";

            Assert.Equal("new", geometry.Comment);
            manager.Undo();
            Assert.Null(geometry.Comment);
        }

        [Fact]
        public void NCFeature_ControllerInMemoryMode_IsNotInEditMode()
        {
            // The FOCAS stand-in (stubs/FocasCnc) answers on 127.0.0.1:8193 and reports memory mode (aut 1). The feature's
            // field defaults read packed numbers, so it is made without its constructor.
            Assert.Equal(0, MainProgram::Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.cnc_allclibhndl3("127.0.0.1", 8193, 10, out ushort lHandle));
            var lFeature = (MainProgram::Obnotec.TISIS.Services.Focas.Features.ProgramListFeature)RuntimeHelpers.GetUninitializedObject(
                typeof(MainProgram::Obnotec.TISIS.Services.Focas.Features.ProgramListFeature));
            lFeature.Handle = lHandle;
            try
            {
                MethodInfo lCheck = typeof(MainProgram::Obnotec.TISIS.Services.Focas.Features.NCControllerFeatureBase)
                    .GetMethod("CheckModeEdit", BindingFlags.NonPublic | BindingFlags.Instance);

                Assert.False((bool)lCheck.Invoke(lFeature, null));
            }
            finally
            {
                MainProgram::Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper.cnc_freelibhndl(lHandle);
            }
        }
    }

    /// <summary>
    /// The main program's start (049's App) as far as it runs without WPF: 027's InitMachines and InitLanguages. Both
    /// fill static state (067's catalogue, 048's languages), so they run in a load context of their own, which finds
    /// the assemblies beside the tests and the plug-ins of the Machines folder, but not the ISO creator (053): the
    /// program does not ship it, while the tests reference it.
    /// </summary>
    public class MainProgramStartTests
    {
        private sealed class ProgramLoadContext : AssemblyLoadContext
        {
            protected override Assembly Load(AssemblyName _Name)
            {
                if (_Name.Name == "ISOCreator")
                {
                    throw new FileNotFoundException("The main program does not ship the ISO creator.", _Name.Name + ".dll");
                }
                string lFile = new[] { AppContext.BaseDirectory, Path.Combine(AppContext.BaseDirectory, "Machines") }
                    .Select(_Folder => Path.Combine(_Folder, _Name.Name + ".dll")).FirstOrDefault(File.Exists);
                return lFile == null ? null : LoadFromAssemblyPath(lFile);
            }
        }

        [Fact]
        public void Start_ComposesEveryShippedMachinePlugin_WithoutTheISOCreator_AndFindsItsLanguage()
        {
            ProgramLoadContext lContext = new ProgramLoadContext();
            Type lViewModelType = lContext.LoadFromAssemblyName(new AssemblyName("Obnotec.TISIS")).GetType("Obnotec.TISIS.MainViewModel", true);
            // The constructor reads hidden constants; the two steps use none of the view model's fields.
            object lViewModel = RuntimeHelpers.GetUninitializedObject(lViewModelType);

            lViewModelType.GetMethod("InitMachines").Invoke(lViewModel, null);
            lViewModelType.GetMethod("InitLanguages").Invoke(lViewModel, null);

            // Each plug-in of the Machines folder (the 31 the solution builds) gives its machines, composed in this context.
            Type lDatabase = lContext.LoadFromAssemblyName(new AssemblyName("Obnotec.TISIS.Database")).GetType("Obnotec.TISIS.Database.DatabaseManager", true);
            object lCatalogue = lDatabase.GetField("_MachineContainerAll", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            object[] lMachines = ((IEnumerable)lCatalogue.GetType().GetProperty("Machines").GetValue(lCatalogue)).Cast<object>().ToArray();
            string lMachinesFolder = Path.Combine(AppContext.BaseDirectory, "Machines");
            string[] lPlugins = Directory.GetFiles(lMachinesFolder, "*.dll").Select(Path.GetFileNameWithoutExtension).Order().ToArray();
            Assert.Equal(31, lPlugins.Length);
            Assert.Equal(lPlugins, lMachines.Select(_Machine => _Machine.GetType().Assembly.GetName().Name).Distinct().Order());
            Assert.All(lMachines, _Machine => Assert.Same(lContext, AssemblyLoadContext.GetLoadContext(_Machine.GetType().Assembly)));

            // The DT38 base machine derives from none, so the catalogue narrowed to it ends its ancestor walks and comes
            // to the merge of the machine's data, where its axes read a packed constant (a throwing reader here).
            MethodInfo lInit = lDatabase.GetMethod("InitMachineContainer");
            ParameterInfo[] lParameters = lInit.GetParameters();
            object[] lArguments = { lMachinesFolder, Enum.Parse(lParameters[1].ParameterType, "SwissDT38_5_Base"),
                Enum.Parse(lParameters[2].ParameterType, "Unknown"), Enum.Parse(lParameters[3].ParameterType, "IsoOutput") };
            Task lNarrowing = Task.Run(() => lInit.Invoke(null, lArguments));
            Assert.Equal(0, Task.WaitAny(new[] { lNarrowing }, TimeSpan.FromSeconds(30)));
            Assert.IsType<NotSupportedException>(lNarrowing.Exception.InnerException.InnerException);
            object lMachine = Assert.Single(((IEnumerable)lDatabase.GetProperty("Machines").GetValue(null)).Cast<object>());
            Assert.Equal("SwissDT38_5_Base", lMachine.GetType().Name);

            // A new user's settings hold LCID 0: the start falls back to the shipped English language.
            Type lLocalization = lContext.LoadFromAssemblyName(new AssemblyName("Obnotec.TISIS.Localization")).GetType("Obnotec.TISIS.Localization.LocalizationManager", true);
            object lLanguage = lLocalization.GetMethod("GetLanguageFromLCID").Invoke(null, new object[] { 0 });
            Assert.Equal(9, lLanguage.GetType().GetProperty("LCID").GetValue(lLanguage));
        }

        [Fact]
        public void ExtendedOptions_TheStartReadsTheOptionFilesOfItsFolder_AHandWrittenOneGrantsNothing()
        {
            string lFolder = Directory.CreateTempSubdirectory().FullName;
            try
            {
                // No folder yet, or no option file in it: nothing to warn about at start.
                Assert.Null(OptionManager.InstanceOf.Initialize(Path.Combine(lFolder, "Tisis")));
                Assert.Null(OptionManager.InstanceOf.Initialize(lFolder));

                // The files' key is a hidden constant here: an option file in plain text is invalid and grants nothing.
                File.WriteAllText(Path.Combine(lFolder, "options" + OptionManager.FILE_EXTENSION),
                    "<OptionFile><Options><EnumExtendedOption>S31_SWISSNANO7</EnumExtendedOption></Options></OptionFile>");
                Assert.Equal("ExtendedOptionFileInvalid", OptionManager.InstanceOf.Initialize(lFolder));
                Assert.False(OptionManager.InstanceOf.IsOptionActivated(EnumExtendedOption.S31_SWISSNANO7));
            }
            finally
            {
                Directory.Delete(lFolder, true);
            }
        }
    }
}
