using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using Ionic.Zip;
using Obnotec.DNCLib;
using Obnotec.TISIS.CAM.Bridge.Configuration;
using Obnotec.TISIS.CAM.Bridge.Launcher;
using Obnotec.TISIS.CAM.Bridge.License;
using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.CAM.Commands;
using Obnotec.TISIS.CAM.Project;
using Obnotec.TISIS.Database;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// CAM projects (005): .syp archives read back by CAMProjectManager, the Mastercam Swiss output
    /// and licence files, the configuration writer and the simulator launcher, on files in a
    /// temporary folder.
    /// </summary>
    public class CamTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "tisis-005-" + Guid.NewGuid().ToString("N"));

        public CamTests()
        {
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        /// <summary>A .syp archive in the layout SaveAs writes: metadata, operation list and preview entries.</summary>
        private string WriteSyp(string _Name, CAMProjectMetadata _Metadata, string _OperationListXml, byte[] _Preview)
        {
            string path = Path.Combine(m_Dir, _Name);
            using (ZipFile zip = new ZipFile())
            {
                MemoryStream metadata = new MemoryStream();
                new XmlSerializer(typeof(CAMProjectMetadata)).Serialize(metadata, _Metadata);
                zip.AddEntry("Metadata.xml", metadata.ToArray());
                zip.AddEntry("OperationList.xml", Encoding.UTF8.GetBytes(_OperationListXml));
                if (_Preview != null)
                    zip.AddEntry("Preview.x3g", _Preview);
                zip.Save(path);
            }
            return path;
        }

        private static string OperationListXml(CAMProjectOperationList _List)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new XmlSerializer(typeof(CAMProjectOperationList)).Serialize(stream, _List);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        [Fact]
        public void SypProject_WrittenAndOpened_GivesBackMetadataOperationsAndPreview()
        {
            CAMProjectOperationList operations = new CAMProjectOperationList();
            CAMProjectOperation operation = new CAMProjectOperation { Channel = 2, Id = 7, Status = EnumOperationStatus.ToEdit };
            operation.OperationSections.Add(new CAMProjectOperationSection { Name = "Roughing", StartLine = 4, EndLine = 9, IsReadOnly = true });
            operations.Operations.Add(operation);
            string path = WriteSyp("part.syp", new CAMProjectMetadata { Name = "Part", Version = 104, MastercamVersion = "2022" },
                OperationListXml(operations), new byte[] { 1, 2, 3 });

            CAMProject project = CAMProjectManager.Default.Open(path);

            Assert.Equal(path, project.Path);
            Assert.Equal("Part", project.Metadata.Name);
            Assert.Equal(104, project.Metadata.Version);
            CAMProjectOperation read = Assert.Single(project.OperationList.Operations);
            Assert.Equal((2, 7, EnumOperationStatus.ToEdit), (read.Channel, read.Id, read.Status));
            CAMProjectOperationSection section = Assert.Single(read.OperationSections);
            Assert.Equal(("Roughing", 4, 9, true), (section.Name, section.StartLine, section.EndLine, section.IsReadOnly));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(project.DNCLibInfosSYPPath));

            CAMProjectManager.Default.Clean(project);
            Assert.False(File.Exists(project.DNCLibInfosSYPPath));
        }

        [Fact]
        public void Open_OldOperationList_MovesOperationAndSspoCodesIntoOneDefaultSection()
        {
            string xml = "<?xml version=\"1.0\"?><CAMProjectOperationList><Operations>"
                + "<Operation Channel=\"1\" Id=\"3\" Operation=\"12\" SSPO=\"5\" />"
                + "<Operation Channel=\"1\" Id=\"4\" Operation=\"x\" />"
                + "</Operations></CAMProjectOperationList>";
            string path = WriteSyp("old.syp", new CAMProjectMetadata(), xml, null);

            CAMProject project = CAMProjectManager.Default.Open(path);

            CAMProjectOperationSection upgraded = Assert.Single(project.OperationList.Operations[0].Sections);
            Assert.Equal(("Default", true, true, 12, 5), (upgraded.ObjectID, upgraded.Enabled, upgraded.Selected, upgraded.Opp_Code, upgraded.SStop_Code));
            // A code that is not a number is dropped; the section is still created.
            CAMProjectOperationSection unparsed = Assert.Single(project.OperationList.Operations[1].Sections);
            Assert.Equal(0, unparsed.Opp_Code);
        }

        [Fact]
        public void Open_FileThatIsNoArchive_GivesNoProjectAndAnUnknownMachine()
        {
            string path = Path.Combine(m_Dir, "broken.syp");
            File.WriteAllText(path, "not a zip");

            Assert.Null(CAMProjectManager.Default.Open(path));
            Assert.Equal(EnumMachineType.UNKNOWN, CAMProjectManager.Default.GetMachineType(path));
        }

        [Fact]
        public void DuplicateSypFile_CopiesAndSwitches_ButRefusesAnExistingTarget()
        {
            string path = WriteSyp("a.syp", new CAMProjectMetadata(), OperationListXml(new CAMProjectOperationList()), null);
            CAMProject project = CAMProjectManager.Default.New();
            project.Path = path;
            string copy = Path.Combine(m_Dir, "b.syp");

            Assert.Equal(copy, CAMProjectManager.Default.DuplicateSypFile(project, copy));
            Assert.Equal(copy, project.Path);
            Assert.True(File.Exists(copy));

            Assert.Null(CAMProjectManager.Default.DuplicateSypFile(project, copy));
            Assert.Equal(copy, project.Path);
        }

        [Fact]
        public void CAMProjectCommand_UndoAndRedo_SwitchTheSypFile()
        {
            CAMProject project = CAMProjectManager.Default.New();
            CAMProjectCommand command = new CAMProjectCommand(project, "old.syp", "new.syp");

            command.Undo();
            Assert.Equal("old.syp", project.Path);
            command.Redo();
            Assert.Equal("new.syp", project.Path);
        }

        [Fact]
        public void OperationList_Clone_SharesNoSectionWithTheSource()
        {
            CAMProjectOperationList list = new CAMProjectOperationList();
            CAMProjectOperation operation = new CAMProjectOperation { Channel = 1, Id = 2 };
            operation.OperationSections.Add(new CAMProjectOperationSection { Name = "A", StartLine = 1, EndLine = 2 });
            list.Operations.Add(operation);

            CAMProjectOperationList copy = (CAMProjectOperationList)list.Clone();
            copy.Operations[0].OperationSections[0].Name = "B";

            Assert.Equal("A", list.Operations[0].OperationSections[0].Name);
            Assert.Equal(2, copy.Operations[0].OperationSections[0].EndLine);
        }

        [Fact]
        public void OutputReader_DecodesTheIdentifiersOfEveryOperation_AndGivesNullWithoutAFile()
        {
            string path = Path.Combine(m_Dir, "output.xml");
            File.WriteAllText(path, "<MASTERCAM_SWISS_OUTPUT_TAG FILE_VERSION=\"1\"><CHANNEL_LIST>"
                + "<CHANNEL NUMBER=\"1\"><OPERATION_LIST><OPERATION ID=\"4\"><IDENTIFIER>a-b-X-c-d-Y</IDENTIFIER></OPERATION></OPERATION_LIST></CHANNEL>"
                + "<CHANNEL NUMBER=\"2\"><OPERATION_LIST><OPERATION ID=\"5\"><IDENTIFIER>nodash</IDENTIFIER><TAP_CYCLE_IDENTIFIER> p - q - T </TAP_CYCLE_IDENTIFIER></OPERATION></OPERATION_LIST></CHANNEL>"
                + "</CHANNEL_LIST></MASTERCAM_SWISS_OUTPUT_TAG>");

            MastercamSwissOutput output = MastercamSwissOutputReader.Read(path);

            Assert.Equal(new[] { 1, 2 }, output.ChannelsResult.Select(c => c.ChannelNumber));
            MastercamSwissOutputOperation first = output.ChannelsResult[0].ChannelOperations.Single();
            MastercamSwissOutputOperation second = output.ChannelsResult[1].ChannelOperations.Single();
            Assert.Equal((4, "XY"), (first.OperationNumber, first.Identifier));
            Assert.Equal(("", "T"), (second.Identifier, second.TapCycleIdentifier));
            Assert.Null(MastercamSwissOutputReader.Read(Path.Combine(m_Dir, "missing.xml")));
        }

        /// <summary>A machine that answers only its Mastercam machine and business family codes.</summary>
        public class MastercamMachine : DispatchProxy
        {
            internal int Id;
            internal int Family;

            protected override object Invoke(MethodInfo _Method, object[] _Args)
            {
                if (_Method.Name == "get_MastercamId") return Id;
                if (_Method.Name == "get_MastercamBusinessFamilyLicense") return Family;
                throw new NotSupportedException(_Method.Name);
            }

            internal static IMachine Create(int _Id, int _Family)
            {
                IMachine machine = DispatchProxy.Create<IMachine, MastercamMachine>();
                MastercamMachine proxy = (MastercamMachine)(object)machine;
                proxy.Id = _Id;
                proxy.Family = _Family;
                return machine;
            }
        }

        [Theory]
        [InlineData(-1, "", "", true)]        // every machine
        [InlineData(0, "-1", "", true)]       // every machine of the list
        [InlineData(0, "10", "", true)]       // the machine itself
        [InlineData(0, "", "20", true)]       // its business family
        [InlineData(0, "11", "21", false)]
        [InlineData(-2, "", "", false)]       // no LICENSE_TYPE attribute
        public void LicenseInfo_AllowsAMachineOnlyByTypeListMachineOrFamily(int _LicenseType, string _Machines, string _Families, bool _Allowed)
        {
            string path = Path.Combine(m_Dir, "licenses.xml");
            string machines = string.Concat(_Machines.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(m => "<MACHINE_LICENSE>" + m + "</MACHINE_LICENSE>"));
            string families = string.Concat(_Families.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(f => "<BUSINESS_FAMILY_LICENSE>" + f + "</BUSINESS_FAMILY_LICENSE>"));
            string type = _LicenseType == -2 ? "" : " LICENSE_TYPE=\"" + _LicenseType + "\"";
            File.WriteAllText(path, "<MASTERCAM_SWISS_LICENSES_INFO" + type + "><MACHINE_LICENSE_LIST>" + machines
                + "</MACHINE_LICENSE_LIST><BUSINESS_FAMILY_LICENSE_LIST>" + families + "</BUSINESS_FAMILY_LICENSE_LIST></MASTERCAM_SWISS_LICENSES_INFO>");

            MastercamSwissLicensesInfo info = MastercamSwissLicenseInfoReader.Read(path);

            Assert.Equal(_Allowed, info.IsLicenseValidForMachine(MastercamMachine.Create(10, 20)));
        }

        [Fact]
        public void LicenseInfoReader_UnreadableFile_GivesNull()
        {
            string path = Path.Combine(m_Dir, "licenses.xml");
            File.WriteAllText(path, "<OTHER/>");

            Assert.Null(MastercamSwissLicenseInfoReader.Read(path));
            Assert.Null(MastercamSwissLicenseInfoReader.Read(Path.Combine(m_Dir, "missing.xml")));
        }

        [Fact]
        public void ConfigWriter_WritesTheConfigWithoutNamespacesOrByteOrderMark()
        {
            MastercamSwissConfig config = new MastercamSwissConfig { FileVersion = "2022.1", Type = "Generic" };
            config.Operations.Add(new MastercamSwissConfigOperation { Id = 3, State = "Remove" });
            config.NCCodeGenerationCustomization.OutputFilepath = @"C:\out.xml";
            string path = Path.Combine(m_Dir, "config.xml");

            new MastercamSwissConfigWriter().Write(config, path);

            byte[] bytes = File.ReadAllBytes(path);
            string text = Encoding.UTF8.GetString(bytes);
            Assert.Equal((byte)'<', bytes[0]);
            Assert.DoesNotContain("xmlns", text);
            Assert.Contains("<MASTERCAM_SWISS_CONFIG FILE_VERSION=\"2022.1\"", text);
            Assert.Contains("<OPERATION ID=\"3\" STATE=\"Remove\" />", text);
            Assert.Contains("OUTPUT_FILEPATH=\"C:\\out.xml\"", text);
        }

        [Fact]
        public void SimulatorLauncher_Run_GivesOneOperationPerChannelAndLeavesNoFile()
        {
            MastercamSwissSimulatorLauncher launcher = new MastercamSwissSimulatorLauncher();

            MastercamSwissOutput output = launcher.Run(new MastercamSwissConfig());

            Assert.Equal(new[] { 1, 2 }, output.ChannelsResult.Select(c => c.ChannelNumber));
            Assert.All(output.ChannelsResult, c => Assert.Equal(c.ChannelNumber, Assert.Single(c.ChannelOperations).ChannelNumber));
            Assert.False(File.Exists(Path.GetFullPath("Obnotec-Logiciels/ISIS/SimuMc/SimuMc/bin/Release/MastercamSimulator.exe")));
        }
    }
}
