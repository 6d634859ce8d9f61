using System;
using System.Collections.Generic;
using MeldeRix;
using Xunit;

namespace TISIS.Tests
{
    public class MeldeRixToolpathTests
    {
        private static CNC5AxMove Move(double x, double y, double z)
        {
            CNC5AxMove move = new CNC5AxMove();
            move.PositionX = x;
            move.PositionY = y;
            move.PositionZ = z;
            move.PositionA = 0.0;
            move.PositionB = 0.0;
            move.PositionC = 1.0;
            move.XVectorX = -1.0;
            return move;
        }

        // As 021's MWToolpathConvertor fills it: points added one after another, read back in order.
        [Fact]
        public void AddPtNr_BuildsOnePassWithTheMovesInOrder()
        {
            ToolPath toolPath = new ToolPath(Unit.Millimeter);
            toolPath.AddPtNr(Move(1, 2, 3));
            toolPath.AddPtNr(Move(4, 5, 6));

            List<CNCMove> moves = toolPath.GetMoves();

            Assert.Equal(Unit.Millimeter, toolPath.Units);
            Assert.Equal(1u, toolPath.GetPassesCount());
            Assert.Equal(2, moves.Count);
            Assert.Equal(new[] { 1.0, 4.0 }, new[] { moves[0].PositionX, moves[1].PositionX });
            Assert.Equal(6.0, moves[1].PositionZ);
            Assert.Equal(1.0, moves[1].PositionC);
            Assert.Equal(-1.0, ((CNC5AxMove)moves[0]).XVectorX);
        }

        // As 021's TrajectoryCompensator fills it: pass, slice and section added, a helix fit put
        // into the section, then everything walked again through the collections.
        [Fact]
        public void PassSliceSectionAndFit_AreEnumeratedWithTheirParents()
        {
            ToolPath toolPath = new ToolPath(Unit.Inch);
            TPPass pass = new TPPass();
            TPSlice slice = new TPSlice();
            TPSection section = new TPSection();
            TPHelixFit helix = new TPHelixFit(new HelixGenerationParameters());
            toolPath.AddPass(pass);
            pass.AddSlice(slice);
            slice.AddTPSection(section);
            section.Add(helix);

            TPPass lastPass = null;
            foreach (TPPass p in toolPath.Passes)
                lastPass = p;
            TPSlice lastSlice = null;
            foreach (TPSlice s in lastPass.Slices)
                lastSlice = s;
            List<TPSection> sections = lastSlice.GetSections();
            List<TPSectionFit> fits = sections[0].GetSectionFits();

            Assert.Same(pass, lastPass);
            Assert.Same(toolPath, lastPass.ParentToolPath);
            Assert.Same(lastPass, lastSlice.ParentPass);
            Assert.Same(lastSlice, sections[0].ParentSlice);
            Assert.Same(helix, Assert.Single(fits));
            Assert.Same(section, fits[0].ParentSection);
        }

        [Fact]
        public void AddPtNr_AfterAHelixFit_StartsANewPolylineFitInTheSameSection()
        {
            ToolPath toolPath = new ToolPath(Unit.Millimeter);
            toolPath.AddPtNr(Move(0, 0, 0));
            TPSection section = toolPath.GetPasses()[0].GetSlices()[0].GetSections()[0];
            section.Add(new TPHelixFit(new HelixGenerationParameters()));

            CNC5AxMove last = Move(7, 0, 0);
            toolPath.AddPtNr(last);

            List<TPSectionFit> fits = section.GetSectionFits();
            Assert.Equal(3u, section.GetSectionsFitCount());
            Assert.IsType<TPPolyLineFit>(fits[0]);
            Assert.IsType<TPHelixFit>(fits[1]);
            Assert.IsType<TPPolyLineFit>(fits[2]);
            Assert.Same(fits[2], last.ParentFit);
            Assert.Equal(1u, toolPath.GetPassesCount());
        }

        [Fact]
        public void ManagedToolPath_DisposesWithoutTheKernel()
        {
            ToolPath toolPath = new ToolPath(Unit.Millimeter);
            toolPath.AddPtNr(Move(1, 1, 1));

            toolPath.Dispose();
            toolPath.Dispose();
        }

        // Quarter turn about +Z from (10,0,0) around the origin, rising 5.
        [Theory]
        [InlineData(true, 0.0, 10.0, 1.0)]
        [InlineData(false, 0.0, -10.0, -1.0)]
        public void HelixInformation_TurnsTheStartAboutTheNormalAndRises(bool ccw, double endX, double endY, double axisZ)
        {
            HelixGenerationParameters parameters = new HelixGenerationParameters();
            parameters.StartPoint = new Vectord(10, 0, 0);
            parameters.CenterArc = new Vectord(0, 0, 0);
            parameters.NormalArc = new Vectord(0, 0, 2);
            parameters.SweepAngle = Math.PI / 2;
            parameters.Height = 5;
            parameters.Radius = 10;
            parameters.IsCCW = ccw;

            HelixInformation info = new TPHelixFit(parameters).GetHelixInformation();

            Assert.Equal(endX, info.EndCoords.X, 9);
            Assert.Equal(endY, info.EndCoords.Y, 9);
            Assert.Equal(5.0, info.EndCoords.Z, 9);
            Assert.Equal(axisZ, info.AxisMajor.Z, 9);
            Assert.Equal(10.0, info.StartCoords.X);
            Assert.Equal(0.0, info.CenterCoords.Y);
        }

        [Fact]
        public void HelixFit_KeepsItsOwnCopyOfTheParameters()
        {
            HelixGenerationParameters parameters = new HelixGenerationParameters();
            parameters.StartPoint = new Vectord(10, 0, 0);
            parameters.SweepAngle = Math.PI;
            TPHelixFit fit = new TPHelixFit(parameters);

            parameters.StartPoint.X = 20;
            parameters.SweepAngle = 0;

            HelixInformation info = fit.GetHelixInformation();
            Assert.Equal(10.0, info.StartCoords.X);
            Assert.Equal(-10.0, info.EndCoords.X, 9);
        }
    }
}
