using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Encryptor;
using Estimator;
using Estimate = Estimator.ConsumptionEstimator;
using Obnotec.TISIS.Authorization;
using SolroTro.Common.Range;
using Xunit;

namespace TISIS.Tests
{
    public class EstimatorTests
    {
        private static Machine MakeMachine() =>
            new Machine(100, 200, 300, 1000, 2000, 400, 500, 3600, 1800, 360,
                new Dictionary<string, double> { { "X", 720 }, { "Z", 360 } });

        private static Channel MakeChannel(int _Number)
        {
            Channel channel = new Channel { Number = _Number };
            // Cutting move at line 1 from 0 s to 10 s on X; rapid move at line 2 from 12 s to 14 s on X and Z.
            Movement cut = new Movement { Line = 1, IsRapidMove = false, StartTime = 0, Duration = 10 };
            cut.AxisSegments.Add(new AxisSegment { AxisName = "X" });
            Movement rapid = new Movement { Line = 2, IsRapidMove = true, StartTime = 12, Duration = 2 };
            rapid.AxisSegments.Add(new AxisSegment { AxisName = "X" });
            rapid.AxisSegments.Add(new AxisSegment { AxisName = "Z" });
            channel.Movements.Add(cut);
            channel.Movements.Add(rapid);
            channel.Operations.Add(new Operation { StartLine = 1, EndLine = 1 });
            channel.Operations.Add(new Operation { StartLine = 2, EndLine = 2 });
            return channel;
        }

        [Fact]
        public void GlobalEstimateIsAllPowersOverTheMachiningTime()
        {
            // (100+200+300+400+500 peripherals + 1000+2000 spindles) W over 3600 s = 4500 Wh.
            Assert.Equal(4500, Estimate.GetGlobalEstimate(3600, MakeMachine()), 6);
        }

        [Fact]
        public void RefinedEstimateSumsMovementsAndPeripheralsOverTheLoop()
        {
            Part part = new Part { LoopStartTime = 0, LoopEndTime = 36 };
            part.Channels.Add(MakeChannel(1));

            Tuple<double, double> estimate = Estimate.GetRefinedEstimate(part, MakeMachine());

            // cut: (3600*10 + 720*10)/3600 = 12; rapid: (1800*2 + 360*2 wait + 720*2 + 360*2)/3600 = 1.8
            Assert.Equal(13.8, estimate.Item1, 6);
            // peripherals 1500 W over 36 s = 15 Wh
            Assert.Equal(15, estimate.Item2, 6);
            Assert.Equal(12, part.Channels[0].Movements[0].Consumption, 6);
        }

        [Fact]
        public void GanttEstimateGivesOneFigurePerOperation()
        {
            Part part = new Part { LoopStartTime = 0, LoopEndTime = 36 };
            part.Channels.Add(MakeChannel(3));

            var gantt = Estimate.GetGanttEstimate(part, MakeMachine());

            Assert.Equal(new[] { 12.0, 1.8 }, gantt.Item1[3].Select(v => Math.Round(v, 6)));
            Assert.Equal(15, gantt.Item2, 6);
        }

        [Fact]
        public void AnAxisTheMachineDoesNotListIsAnError()
        {
            Movement movement = new Movement { Duration = 1 };
            movement.AxisSegments.Add(new AxisSegment { AxisName = "B" });
            Assert.Throws<KeyNotFoundException>(() => Estimate.GetMovementEstimate(movement, MakeMachine()));
        }

        [Fact]
        public void RefinedEstimate_ChannelWithoutMovements_CountsNothing()
        {
            Part part = new Part { LoopStartTime = 0, LoopEndTime = 36 };
            part.Channels.Add(new Channel { Number = 1 });

            Tuple<double, double> estimate = Estimate.GetRefinedEstimate(part, MakeMachine());

            Assert.Equal(0, estimate.Item1);
            Assert.Equal(15, estimate.Item2, 6);
        }
    }

    public class EncryptorTests
    {
        private const string Key = "0123456789abcdef";
        private const string Iv = "fedcba9876543210";

        [Fact]
        public void EncryptedTextReadsBackWithTheSameKey()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".enc");
            try
            {
                FileEncryptorFIPS.WriteAllEncryptedText(Key, Iv, path, "G1 X12.5 Z3. F0.1");
                Assert.NotEqual("G1 X12.5 Z3. F0.1", File.ReadAllText(path));
                // Zero padding comes back as trailing NUL characters.
                Assert.Equal("G1 X12.5 Z3. F0.1", FileEncryptorFIPS.ReadAllEncryptedText(Key, Iv, path).TrimEnd('\0'));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Theory]
        [InlineData("0123456789abcdef", "fedcba9876543210", "short")]
        [InlineData("key", "fedcba9876543210", "long enough content")]
        [InlineData("0123456789abcdef", null, "long enough content")]
        public void TooSmallContentOrMissingKeyIsRejected(string _Key, string _Iv, string _Content)
        {
            Assert.Throws<ArgumentException>(() => FileEncryptorFIPS.WriteAllEncryptedText(_Key, _Iv, "unused.enc", _Content));
        }

        [Fact]
        public void EncryptedWrite_IntoAMissingFolder_Throws()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "part.enc");

            Assert.Throws<DirectoryNotFoundException>(() => FileEncryptorFIPS.WriteAllEncryptedText(Key, Iv, path, "G1 X12.5 Z3. F0.1"));
        }
    }

    public class AuthorizationTests
    {
        [Fact]
        public void GrantDenyAndInheritanceDecideTheRight()
        {
            Role engineer = new Role("AuthTest.Engineer");
            Role customer = new Role("AuthTest.Customer");
            customer.Parents.Add(engineer);
            AuthorizationManager.AddRole(engineer);
            AuthorizationManager.AddRole(customer);
            AuthorizationManager.AddPermission(new Permission("AuthTest.Save"));

            // Inherited with no grant anywhere: refused.
            Assert.False(AuthorizationManager.IsGranted("AuthTest.Customer", "AuthTest.Save"));

            AuthorizationManager.Grant("AuthTest.Engineer", "AuthTest.Save");
            Assert.True(AuthorizationManager.IsGranted("AuthTest.Customer", "AuthTest.Save"));

            AuthorizationManager.Deny("AuthTest.Customer", "AuthTest.Save");
            Assert.False(AuthorizationManager.IsGranted("AuthTest.Customer", "AuthTest.Save"));

            AuthorizationManager.SetCurrentRoleFromString("AuthTest.Engineer");
            Assert.True(AuthorizationManager.IsGranted("AuthTest.Save"));
            // Unknown permission or role: refused.
            Assert.False(AuthorizationManager.IsGranted("AuthTest.Engineer", "AuthTest.Unknown"));
            Assert.False(AuthorizationManager.IsGranted("AuthTest.Nobody", "AuthTest.Save"));
        }
    }

    public class RangeTests
    {
        private static Range<int> R(int _Start, int _End) => new Range<int>(_Start, _End);

        [Fact]
        public void IntersectAndMergeNeedARealOverlap()
        {
            Assert.True(R(5, 8).Equals(R(2, 8).Intersect(R(5, 10))));
            Assert.True(R(2, 10).Equals(R(2, 8).Merge(R(5, 10))));
            // Touching ranges do not overlap.
            Assert.Null(R(0, 5).Intersect(R(5, 9)));
            Assert.Null(R(0, 5).Merge(R(5, 9)));
            Assert.True(R(4, 5).Equals(Range<int>.Intersect(new IRange<int>[] { R(0, 5), R(2, 9), R(4, 7) })));
            Assert.Null(Range<int>.Intersect(new IRange<int>[] { R(0, 5), R(6, 9) }));
        }

        [Fact]
        public void SubtractCutsPiecesOut()
        {
            IList<IRange<int>> pieces = R(0, 10).Subtract(new List<IRange<int>> { R(2, 3), R(6, 12) });
            Assert.Equal(new[] { (0, 2), (3, 6) }, pieces.Select(p => (p.Start, p.End)));
            Assert.Empty(R(2, 4).Subtract(R(0, 10)));
            Assert.True(R(0, 10).Equals(R(0, 10).Subtract(R(20, 30)).Single()));
        }
    }
}
