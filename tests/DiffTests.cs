using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Operation = Obnotec.TISIS.Common.Utils.Operation;
using Obnotec.TISISDiff.Diff.IsoDiff;
using Obnotec.TISISDiff.Diff.IsoDiff.Document;
using Obnotec.TISISDiff.Diff.PartInfoDiff;
using Obnotec.TISISDiff.Diff.IsoDiff.Colorize;
using Obnotec.TISISDiff.DncFile;
using Obnotec.TISISDiff.Views.CanalsView;
using Obnotec.TISIS.CAM.Project;
using ISOTextEditor.Data;
using ICSharpCode.AvalonEdit.Document;
using Xunit;
using CommandManager = Obnotec.TISIS.CommandManager.CommandManager;

namespace TISIS.Tests
{
    /// <summary>
    /// 008 (TISIS Compare): the diff jobs that run without WPF. Programs go through TabIsoCompare
    /// and IsoDiff as the document view drives them (line alignment of the two programs; the
    /// colouring pass, IsoDiff.DiffIso, builds WPF brushes and is not run); part variables and
    /// part information through PartInfo and PartInfoDiff. The tool, geometry and article diff
    /// (CompareArticle/CompareTools/CompareGeometry, ArticleToolsDiff) builds WPF brushes in its
    /// constructors and is not run here.
    /// </summary>
    public class CompareDiffTests
    {
        private static PartFile MakePart(string _IsoCode, params (int Number, string Value)[] _Variables)
        {
            PartFile part = new PartFile();
            Program program = new Program { MainProgram = true };
            program.ProgramChannels.Add(new ProgramChannel { Path = 1, ISOCode = _IsoCode });
            part.Programs.Add(program);
            foreach (var (number, value) in _Variables)
                part.PartVariables.Add(new PartVariableValue { Number = number, Channel = -1, ValueString = value });
            return part;
        }

        /// <summary>The two editors of channel 1 after the program compare has aligned them.</summary>
        private static (IsoEditor Left, IsoEditor Right, IsoDiff Diff) ComparePrograms(PartFile _Left, PartFile _Right)
        {
            TabIsoCompare tab = new TabIsoCompare();
            tab.Programs.Add(new ExtProgram { FileName = "left.dnc", Path = 1, ProgramChannel = _Left.Programs[0].ProgramChannels[0] });
            tab.Programs.Add(new ExtProgram { FileName = "right.dnc", Path = 1, ProgramChannel = _Right.Programs[0].ProgramChannels[0] });
            tab.Initialize(new CommandManager());

            MainIsoEditor main = tab.MainEditor;
            // as MainIsoEditor.Run, without its colouring pass
            main.IsoDiff.UpdateEditors(main.Editors[0], main.Editors[1]);
            main.IsoDiff.InitializeTrackable(main.CommandManager);
            main.IsoDiff.DiffAllTextIso(true);
            return (main.Editors[0], main.Editors[1], main.IsoDiff);
        }

        [Fact]
        public void Programs_ChangedAddedAndRemovedLines_AreAlignedSideBySide()
        {
            PartFile left = MakePart("O1000\nG0 X10\nG1 Z5\nM08\nM30");
            PartFile right = MakePart("O1000\nG0 X12\nG1 Z5\nM30\nM99");

            var (leftEditor, rightEditor, _) = ComparePrograms(left, right);

            // the changed line faces its new form; the removed line (M08) and the added one (M99)
            // face a blank line on the other side
            Assert.Equal(new[] { "O1000", "G0 X10", "G1 Z5", "M08", "M30", "", "" }, leftEditor.Document.Text.Split('\n'));
            Assert.Equal(new[] { "O1000", "G0 X12", "G1 Z5", "", "M30", "M99", "" }, rightEditor.Document.Text.Split('\n'));
            Assert.Equal(rightEditor.IsoProgram.Text, rightEditor.Document.Text);
        }

        [Fact]
        public void Programs_Identical_ReportNoDifference()
        {
            const string code = "O1000\nG0 X10\nG1 Z5\nM30";

            var (leftEditor, rightEditor, diff) = ComparePrograms(MakePart(code), MakePart(code));

            Assert.All(diff.DiffAllText(code, code), d => Assert.Equal(Operation.EQUAL, d.operation));
            Assert.Equal(leftEditor.Document.Text, rightEditor.Document.Text);
            Assert.Equal(code + "\n", leftEditor.Document.Text);
        }

        [Fact]
        public void Programs_LinesTooDifferent_AreNotPairedAsOneChangedLine()
        {
            // more than half of the characters differ: the removed line and the added one go on
            // lines of their own, each facing a blank line
            PartFile left = MakePart("O1000\nG0 X10\nM30");
            PartFile right = MakePart("O1000\n(DRILL)\nM30");

            var (leftEditor, rightEditor, _) = ComparePrograms(left, right);

            Assert.Equal("O1000\nG0 X10\n\nM30\n", leftEditor.Document.Text);
            Assert.Equal("O1000\n\n(DRILL)\nM30\n", rightEditor.Document.Text);
        }

        [Fact]
        public void DiffCell_LineStartingWithASpaceBeforeAComment_GivesItsText()
        {
            // " (DRILL)" splits into an empty code piece followed by a space, then the comment
            DiffIsoItem cell = new DiffIsoItem
            {
                TextLine = new List<Line> { new Line { Text = "", AfterIsSpace = true }, new Line { Text = "(DRILL)\r", IsComment = true } }
            };

            Assert.Equal("    (DRILL)", cell.ToText());
        }

        [Fact]
        public void PreviousDiff_CommentsHidden_FindsTheNearestShownDiff()
        {
            var (leftEditor, _, diff) = ComparePrograms(MakePart("O1000\n(A)\nG0 X10\nM30"), MakePart("O1000\n(B)\nG0 X12\nM30"));
            // line 2 differs in its comment only, which is hidden; line 3 differs in its code
            leftEditor.DiffItems.Clear();
            leftEditor.DiffItems.Add(new DiffIsoItem { LineNumber = 2, AllNotVisible = true });
            leftEditor.DiffItems.Add(new DiffIsoItem { LineNumber = 3 });
            diff.UpdateNbDiff(false);

            Assert.Equal(3, diff.GetPreviousDiff(4, false)?.LineNumber);
        }

        [Fact]
        public void CamProject_SavingZones_KeepsOperationsOfChannelsNotShown()
        {
            CAMProject project = new CAMProject();
            project.OperationList.Operations.Add(new CAMProjectOperation { Channel = 1, Id = 1 });
            project.OperationList.Operations.Add(new CAMProjectOperation { Channel = 2, Id = 2 });
            ExtCAMDncFile file = new ExtCAMDncFile { Project = project };
            // only channel 1 is compared, and its zone was removed
            file.Programs.Add(new ExtProgram { DncFile = file, Path = 1, ProgramChannel = new ProgramChannel { Path = 1 } });

            file.SaveReadOnlyZones();

            Assert.Equal(2, Assert.Single(project.OperationList.Operations).Id);
        }

        [Fact]
        public void CamProject_SavedTwice_WritesEachZoneOnce()
        {
            CAMProject project = new CAMProject();
            ExtCAMDncFile file = new ExtCAMDncFile { Project = project, FileName = "part.syp" };
            ExtProgram program = new ExtProgram { DncFile = file, FileName = "part.syp", Path = 1, ProgramChannel = new ProgramChannel { Path = 1, ISOCode = "O1000\nG0 X10\nG1 Z5\nM30" } };
            // as DocumentView.LoadIsoFile
            Canal canal = new Canal(1);
            canal.AddProgram(program);
            file.Programs.Add(program);
            canal.TabIsoCompare.Initialize(new CommandManager());
            TextDocument document = program.IsoEditor.Document;
            int start = document.GetLineByNumber(2).Offset;
            TextZoneGroup zone = new TextZoneGroup { Id = 5 };
            zone.TextZones.Add(new TextZone { Name = "Roughing", AnchorSegment = new AnchorSegment(document, start, document.GetLineByNumber(3).EndOffset - start) });
            program.ReadOnlyZones.Add(zone);

            // as DocumentView.Save, twice
            canal.GetUpdatePrograms();
            canal.GetUpdatePrograms();
            file.SaveReadOnlyZones();

            CAMProjectOperation operation = Assert.Single(project.OperationList.Operations);
            CAMProjectOperationSection section = Assert.Single(operation.OperationSections);
            Assert.Equal((5, 2, 3), (operation.Id, section.StartLine, section.EndLine));
        }

        [Fact]
        public void DiffAllText_ReportsWholeLines()
        {
            var diffs = new Obnotec.TISISDiff.Compare.Diff().DiffAllText("G0 X10\nG1 Z5\n", "G0 X12\nG1 Z5\n");

            Assert.Equal(new[] { Operation.DELETE, Operation.INSERT, Operation.EQUAL }, diffs.Select(d => d.operation));
            Assert.Equal(new[] { "G0 X10\n", "G0 X12\n", "G1 Z5\n" }, diffs.Select(d => d.text));
        }

        [Theory]
        [InlineData("G0 X10", "G0 X12", 1.0 / 6)]
        [InlineData("", "M30", 3)]
        [InlineData("T0101", "T0101", 0)]
        public void LevenshteinRatio_IsTheEditDistanceOverTheLongerLength(string _First, string _Second, double _Expected)
        {
            Assert.Equal(_Expected, IsoDiff.ComputeLevenshteinDistance(_First, _Second), 10);
        }

        /// <summary>The variables of both parts, paired by label as MainPartInfo pairs them.</summary>
        private static List<PartInfoDiff> CompareVariables(PartFile _Left, PartFile _Right)
        {
            PartInfo left = new PartInfo { PartFile = _Left, Name = "left.dnc" };
            left.InitVariables(_Left, "left.dnc");
            PartInfo right = new PartInfo { PartFile = _Right, Name = "right.dnc" };
            right.InitVariables(_Right, "right.dnc");

            return left.Informations
                .Select(l => new PartInfoDiff { Label = l.Label, LeftInfo = l, RightInfo = right.Informations.FirstOrDefault(r => r.Label == l.Label) })
                .ToList();
        }

        [Fact]
        public void PartVariables_ChangedValue_IsReported()
        {
            PartFile left = MakePart("M30", (100, "12.5"), (101, "3"));
            PartFile right = MakePart("M30", (100, "12.5"), (101, "4"));

            List<PartInfoDiff> diffs = CompareVariables(left, right);

            Assert.Equal(new[] { "#100", "#101" }, diffs.Select(d => d.Label));
            Assert.Equal(new[] { false, true }, diffs.Select(d => d.CheckDiff()));
        }

        [Fact]
        public void PartVariables_Identical_ReportNothing()
        {
            List<PartInfoDiff> diffs = CompareVariables(MakePart("M30", (100, "12.5")), MakePart("M30", (100, "12.5")));

            Assert.DoesNotContain(diffs, d => d.CheckDiff());
        }

        [Theory]
        [InlineData(true, false, true)]
        [InlineData(false, true, true)]
        [InlineData(false, false, false)]
        public void PartInfo_PresentOnOneSideOnly_IsADifference(bool _Left, bool _Right, bool _Expected)
        {
            PartInfoDiff diff = new PartInfoDiff
            {
                LeftInfo = _Left ? new PartInfoInformation("A", "#1", "left.dnc") : null,
                RightInfo = _Right ? new PartInfoInformation("A", "#1", "right.dnc") : null,
            };

            Assert.Equal(_Expected, diff.CheckDiff());
            Assert.Equal(_Expected, diff.IsDiff);
        }
    }
}
