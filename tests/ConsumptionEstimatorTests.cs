using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.MachinePower;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using TISIS.ConsumptionEstimator;
using TISIS.Generator.Data;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// 062: energy of an analyzed program (ConsumptionEstimatorUtils over 047's estimator).
    /// Its public jobs (OperationEstimation, CreatePartInfos, ExportMovementInfos) take the editors
    /// (ObservableCollection of 004's ProgramEditor, whose fields hold WPF types) and read the
    /// analyzer's InterpreterResult (a WPF Point among its members): neither type loads without
    /// WPF, so the steps they chain are run here one by one: the estimator machine built from the
    /// TISIS machine, and the spindle speeds taken from the generator result. Axis and Spindle read
    /// hidden constants in their constructors and StopSpindle builds its function parameters: they
    /// are made without their constructor and given the values the machine definition would set.
    /// </summary>
    public class ConsumptionTests
    {
        /// <summary>Answers the machine members the estimate reads.</summary>
        public class MachineProxy : DispatchProxy
        {
            public MachinePowers Powers;
            public IList<Axis> MachineAxes;

            protected override object Invoke(MethodInfo _Method, object[] _Args)
            {
                switch (_Method.Name)
                {
                    case "get_MachinePowers": return Powers;
                    case "get_Axes": return MachineAxes;
                    default: throw new NotSupportedException(_Method.Name);
                }
            }
        }

        private static T Raw<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

        private static Axis MakeAxis(string _Name, double _Power)
        {
            Axis axis = Raw<Axis>();
            axis.Name = _Name;
            axis.Power = _Power;
            return axis;
        }

        private static IMachine MakeMachine(MachinePowers _Powers, params Axis[] _Axes)
        {
            IMachine machine = DispatchProxy.Create<IMachine, MachineProxy>();
            ((MachineProxy)(object)machine).Powers = _Powers;
            ((MachineProxy)(object)machine).MachineAxes = _Axes;
            return machine;
        }

        private static object Call(string _Method, params object[] _Args)
        {
            MethodInfo method = typeof(ConsumptionEstimatorUtils).GetMethod(_Method, BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                return method.Invoke(null, _Args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        private static SpindlePosition Position(double _Time, double _Speed, MachineAction _Action)
        {
            return new SpindlePosition { Time = _Time, Value = _Speed, MachineAction = _Action };
        }

        [Fact]
        public void TheEstimatorMachineTakesThePowersAndAxesOfTheTisisMachine()
        {
            MachinePowers powers = new MachinePowers { Cooler = 1, Aspiration = 2, Sprinkle = 4, SpindleOP = 8, SpindleCOP = 16, Pneumatic = 32, Command = 64, Other = 128, SpindleInsideMatter = 256, SpindleOutsideMatter = 512, SpindleWaiting = 1024 };

            Estimator.Machine machine = (Estimator.Machine)Call("CreateMachine", MakeMachine(powers, MakeAxis("X1", 400), MakeAxis("Z1", 250)));

            // Each power lands on its own rating: the peripherals 1+2+4+32+64+128, the spindles 8+16.
            Assert.Equal(231, machine.GetAllPeripheralPowers());
            Assert.Equal(255, machine.GetAllPowers());
            Assert.Equal((256, 512, 1024), (machine.SpindleInsideMatter, machine.SpindleOutsideMatter, machine.SpindleWaiting));
            Assert.Equal(new Dictionary<string, double> { { "X1", 400 }, { "Z1", 250 } }, machine.Axis);
            // One hour of the whole machine: 255 Wh.
            Assert.Equal(255, Estimator.ConsumptionEstimator.GetGlobalEstimate(3600, machine), 6);
        }

        [Fact]
        public void TwoMachineAxesOfOneNameAreRefused()
        {
            Assert.Throws<ArgumentException>(() => Call("CreateMachine",
                MakeMachine(new MachinePowers(), MakeAxis("X1", 400), MakeAxis("X1", 300))));
        }

        [Fact]
        public void SpindleSpeedsFollowTheGeneratedPositionsInTimeOrderWithoutStops()
        {
            Spindle spindle = Raw<Spindle>();
            spindle.Name = "S1";
            spindle.Number = 4;
            SpindleFunction stop = new SpindleFunction { Function = Raw<StopSpindle>() };
            GeneratorResult generation = new GeneratorResult();
            generation.SpindlePositions[spindle] = new List<SpindlePosition>
            {
                Position(3, 2000, new SpindleFunction { Duration = 0.4 }),
                Position(1, 1000, new SpindleFunction { Duration = 0.5 }),
                Position(2, 0, stop),
                Position(2.5, 1500, null),
            };
            Estimator.Part part = new Estimator.Part();

            Call("CreateSpindleInfo", part, generation, new List<Tuple<double, SpindleFunction>>());

            // The M05 (StopSpindle) position and the one no spindle function set are left out.
            Estimator.Spindle estimatorSpindle = Assert.Single(part.Spindles);
            Assert.Equal("4", estimatorSpindle.Name);
            Assert.Equal(new[] { (1.0, 1000.0, 0.5), (3.0, 2000.0, 0.4) },
                estimatorSpindle.SpindleSpeeds.Select(s => (s.StartTime, s.Speed, s.AccelerationDuration)));
        }

        [Fact]
        public void ASpindleWithoutPositionsHasNoSpeeds()
        {
            Spindle spindle = Raw<Spindle>();
            spindle.Number = 1;
            GeneratorResult generation = new GeneratorResult();
            generation.SpindlePositions[spindle] = new List<SpindlePosition>();
            Estimator.Part part = new Estimator.Part();

            Call("CreateSpindleInfo", part, generation, new List<Tuple<double, SpindleFunction>>());

            Assert.Empty(Assert.Single(part.Spindles).SpindleSpeeds);
        }
    }
}
