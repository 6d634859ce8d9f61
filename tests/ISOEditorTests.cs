// Draft tests for 004 (ISO program editor): the parts of the editor that run without WPF types.
//
// What cannot run here (WPF is not on Linux, see README):
// - ProgramEditor holds WPF value types (ScrollBarVisibility, ...), so loading it needs
//   PresentationFramework: MultiChannelSynchronizer and AdvancedSynchronizer (they take editors),
//   and SynchronizationBase.Clone (it copies the editor) cannot be called.
// - Comment/uncomment (ISOProgramEditor.CommentTextLine/UncommentTextLine, CommentSelectedCode) are
//   members of the WPF UserControl ISOProgramEditor.
// So the synchronization is tested through its graph (the loop finder over the synchronization
// points, which FindInterlocks reads through GetBlocks) and its code patterns, and the read-only
// zones through CAMReadOnlyZone on an AvalonEdit document.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using ISOTextEditor.Data;
using ISOTextEditor.Foldings.FoldingStrategy;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.TISIS.CommandManager;
using Xunit;

namespace TISIS.Tests
{
    public class ISOEditorTests
    {
        #region Loop finding (SynchronizationLoopFinder.Tarjan)

        private static Synchronization Point(int _Channel)
        {
            return new Synchronization { Channel = _Channel };
        }

        private static void Chain(params SynchronizationBase[] _Points)
        {
            for (int i = 0; i + 1 < _Points.Length; i++)
            {
                _Points[i].NextSynchronizationInChannel = _Points[i + 1];
                _Points[i + 1].PreviousSynchronizationInChannel = _Points[i];
            }
        }

        [Fact]
        public void Tarjan_PointsWaitingForEachOther_FormOneGroup()
        {
            // channel 1: a1 -> a2, channel 2: b1 -> b2; a2 and b1 wait for each other
            Synchronization a1 = Point(1), a2 = Point(1), b1 = Point(2), b2 = Point(2);
            Chain(a1, a2);
            Chain(b1, b2);
            a2.LinkedSynchronizations.Add(b1);
            b1.LinkedSynchronizations.Add(a2);

            List<List<SynchronizationBase>> groups = SynchronizationLoopFinder.Tarjan(a1);

            List<SynchronizationBase> loop = groups.Single(g => g.Contains(a2));
            Assert.Equal(2, loop.Count);
            Assert.Contains(b1, loop);
            // b2 is reached but waits for nobody: a group of its own
            Assert.Contains(groups, g => g.Count == 1 && g[0] == b2);
            // the start point itself is not visited
            Assert.DoesNotContain(groups, g => g.Contains(a1));
        }

        [Fact]
        public void Tarjan_ChainWithoutLinks_GivesOneGroupPerPoint()
        {
            Synchronization a1 = Point(1), a2 = Point(1), a3 = Point(1), a4 = Point(1);
            Chain(a1, a2, a3, a4);

            List<List<SynchronizationBase>> groups = SynchronizationLoopFinder.Tarjan(a1);

            Assert.Equal(3, groups.Count);
            Assert.All(groups, g => Assert.Single(g));
            // groups close in depth-first order: the last point first
            Assert.Same(a4, groups[0][0]);
        }

        [Fact]
        public void Tarjan_LoopAcrossThreeChannels_IsFoundFromEveryEntryPoint()
        {
            // a -> b -> c -> a through the links (three channels interlocked in a ring)
            Synchronization start = Point(1), a = Point(1), b = Point(2), c = Point(3);
            start.LinkedSynchronizations.Add(a);
            a.LinkedSynchronizations.Add(b);
            b.LinkedSynchronizations.Add(c);
            c.LinkedSynchronizations.Add(a);

            List<List<SynchronizationBase>> groups = SynchronizationLoopFinder.Tarjan(start);

            List<SynchronizationBase> loop = Assert.Single(groups);
            Assert.Equal(new SynchronizationBase[] { a, b, c }.OrderBy(s => s.GetHashCode()), loop.OrderBy(s => s.GetHashCode()));
            Assert.All(loop, s => Assert.False(s.IsInGraphTreatment));
        }

        #endregion

        #region Synchronization codes (SynchronizedCode, SynchronizationElement)

        [Fact]
        public void SynchronizedCode_CodeIsThePatternTheSynchronizerMatches()
        {
            var code = new SynchronizedCode { PathNumber = 2, Code = @"(?<Code>M)(?<Number>\d+)" };

            System.Text.RegularExpressions.Match match = code.RegExSynchronizedCode.Match("G1 X2\nM200\n");

            Assert.True(match.Success);
            Assert.Equal("200", match.Groups["Number"].Value);
            Assert.Equal(EnumSynchronizedCodeType.Standard, new SynchronizedGroup().SynchronizedType);
        }

        [Theory]
        [InlineData("(unclosed", typeof(ArgumentException))]
        [InlineData(null, typeof(ArgumentNullException))]
        public void SynchronizationPatterns_InvalidTextIsRefusedBySetter(string _Pattern, Type _Expected)
        {
            Assert.IsAssignableFrom(_Expected, Record.Exception(() => new SynchronizedCode { Code = _Pattern }));
            Assert.IsAssignableFrom(_Expected, Record.Exception(() => new SynchronizationElement { CommentFormat = _Pattern }));
        }

        #endregion

        #region Read-only zones (ReadOnlyZoneBase through CAMReadOnlyZone)

        private static CAMReadOnlyZone Zone(TextDocument _Document, int _Start, int _End)
        {
            return new CAMReadOnlyZone
            {
                StartLineAnchor = _Document.CreateAnchor(_Start),
                EndLineAnchor = _Document.CreateAnchor(_End)
            };
        }

        [Fact]
        public void ReadOnlyZone_TextTypedAtEitherBound_FallsInsideTheZone()
        {
            var document = new TextDocument("0123456789ABCDEFGHIJ0123456789");
            CAMReadOnlyZone zone = Zone(document, 10, 20);

            document.Insert(10, "xx");
            document.Insert(22, "yy");

            Assert.Equal(10, zone.StartLineAnchor.Offset);
            Assert.Equal(24, zone.EndLineAnchor.Offset);
            Assert.Equal("xxABCDEFGHIJyy", document.GetText(10, 14));
        }

        [Theory]
        [InlineData(20, true)]
        [InlineData(21, false)]
        [InlineData(5, false)]
        public void ReadOnlyZone_Contains_FollowsItsBounds(int _Offset, bool _Expected)
        {
            var document = new TextDocument(new string('-', 30));
            CAMReadOnlyZone zone = Zone(document, 10, 20);

            Assert.Equal(_Expected, zone.Contains(_Offset));
        }

        [Fact]
        public void ReadOnlyZone_WhenItsTextIsDeleted_CoversEveryOffsetAndRange()
        {
            var document = new TextDocument(new string('-', 30));
            CAMReadOnlyZone zone = Zone(document, 10, 20);

            document.Remove(5, 20);

            Assert.True(zone.StartLineAnchor.IsDeleted);
            Assert.True(zone.Contains(0));
            Assert.True(new CAMReadOnlyZone().Intersects(0, 1));
        }

        [Fact]
        public void ReadOnlyZone_StatusChange_IsUndoneByTheCommandManager()
        {
            var commandManager = new CommandManager();
            var zone = new CAMReadOnlyZone();
            zone.InitializeTrackable(commandManager);
            var changes = new List<string>();
            zone.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            zone.Status = EnumReadOnlyZoneStatus.ENABLED;
            commandManager.Undo();

            Assert.Equal(EnumReadOnlyZoneStatus.Init, zone.Status);
            Assert.Equal(new[] { "Status", "Status" }, changes);
        }

        [Fact]
        public void ZoneGroup_ZonesKnowTheirGroup_AndAnUndoneAddGivesTheZoneBack()
        {
            var commandManager = new CommandManager();
            var group = new TextZoneGroup();
            group.InitializeTrackable(commandManager);
            var zone = new TextZone { Name = TextZone.MACHINING_NAME };

            group.TextZones.Add(zone);

            Assert.Same(group, zone.TextZoneGroup);
            Assert.Same(zone, group.GeTextZoneByName(TextZone.MACHINING_NAME));
            Assert.Null(group.GeTextZoneByName(TextZone.INIT_NAME));

            commandManager.Undo();

            Assert.Empty(group.TextZones);
            Assert.Null(zone.TextZoneGroup);
        }

        [Fact]
        public void ReadOnlySection_DeletionAcrossAZone_KeepsTheZoneLineBreaks()
        {
            var document = new TextDocument("AAAA\nZONE\nBBBB");
            var segments = new TextSegmentCollection<TextSegment>(document) { new TextSegment { StartOffset = 5, Length = 4 } };
            var provider = new ISOTextEditor.ReadOnlySections.TextSegmentReadOnlySectionProvider<TextSegment>(segments, document);

            List<ISegment> deletable = provider.GetDeletableSegments(new SimpleSegment(1, 12)).ToList();

            Assert.Equal(new[] { (1, 3), (10, 3) }, deletable.Select(s => (s.Offset, s.Length)));
        }

        #endregion

        #region Folding (CustomFoldingStrategy)

        [Fact]
        public void CustomFolding_BlockOpenedLateInALine_IsFoldedAndNamedAfterItsMarker()
        {
            var document = new TextDocument("G1 X10 Y20 Z30 {op\nG0 X0\n}");

            NewFolding fold = Assert.Single(new CustomFoldingStrategy().CreateNewFoldings(document, out int firstError));

            Assert.Equal("op", fold.Name);
            Assert.Equal((15, document.TextLength), (fold.StartOffset, fold.EndOffset));
            Assert.Equal(-1, firstError);
        }

        [Fact]
        public void CustomFolding_BlockClosedOnItsOwnLine_OpensNoFold()
        {
            var document = new TextDocument("G1 {note}\nG0 X0\n}");

            Assert.Empty(new CustomFoldingStrategy().CreateNewFoldings(document, out int _));
        }

        #endregion
    }
}
