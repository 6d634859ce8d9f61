using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using TISIS.Generator;
using TISIS.Generator.Data;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// Simulation tables of the generator (038, SimulationGenerator). Its public job
    /// GenerateSimulationTables takes the editors (ObservableCollection of 004's ProgramEditor, whose
    /// fields hold WPF types) and the analyzer output (InterpreterResult holds a WPF Point): neither
    /// loads without WPF, and every timed row reads the generator's hidden rounding constants. So
    /// the steps it chains that need neither are run here one by one: the positions grouped by block
    /// and time, and the index of the sections. Axis and Spindle read hidden constants in their
    /// constructors: they are made without it and given the values the machine definition would set.
    /// </summary>
    public class GeneratorLogicTests
    {
        private static T Raw<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

        private static object Step(string _Name, params object[] _Arguments)
        {
            MethodInfo method = typeof(SimulationGenerator).GetMethod(_Name, BindingFlags.NonPublic | BindingFlags.Instance);
            return method.Invoke(new SimulationGenerator(), _Arguments);
        }

        private static Axis NewAxis(string _Name, int _Block, Profile _Profile)
        {
            Axis axis = Raw<Axis>();
            axis.Name = _Name;
            axis.PathNumber = _Block;
            axis.Profile = _Profile;
            return axis;
        }

        private static AxisPosition At(double _Time, bool _IsMaster = false)
        {
            return new AxisPosition { Time = _Time, IsMaster = _IsMaster };
        }

        [Fact]
        public void SetPositionToTable_GroupsByBlockAndTime()
        {
            Axis z1 = NewAxis("Z1", 1, Profile.Motion);
            Axis x1 = NewAxis("X1", 1, Profile.NoMotion);
            Axis z2 = NewAxis("Z2", 2, Profile.NoMotion);
            Spindle s1 = Raw<Spindle>();
            s1.Name = "S1";
            s1.PathNumber = 1;
            SpindlePosition first = new SpindlePosition { Time = 0.5, Value = 1000 };
            SpindlePosition second = new SpindlePosition { Time = 0.5, Value = 2000 };
            GeneratorResult result = new GeneratorResult();
            result.AxisPositions.Add(z1, new List<AxisPosition> { At(0.5), At(1.5, true) });
            result.AxisPositions.Add(x1, new List<AxisPosition> { At(0.5) });
            result.AxisPositions.Add(z2, new List<AxisPosition> { At(3.0) });
            result.SpindlePositions.Add(s1, new List<SpindlePosition> { first, second });

            var table = (Dictionary<int, Dictionary<double, Dictionary<MachineElementBase, Tuple<PositionBase, bool>>>>)Step("SetPositionToTable", result);

            Assert.Equal(new[] { 1, 2 }, table.Keys.ToArray());
            // An axis with no motion keeps its block, with no time in it.
            Assert.Empty(table[2]);
            Assert.Equal(new[] { 0.5, 1.5 }, table[1].Keys.ToArray());
            // Axes before spindles; the no-motion axis is left out; the second spindle entry at
            // the same time is dropped; only axis positions carry the master flag.
            Assert.Equal(new MachineElementBase[] { z1, s1 }, table[1][0.5].Keys.ToArray());
            Assert.Same(first, table[1][0.5][s1].Item1);
            Assert.False(table[1][0.5][s1].Item2);
            Assert.False(table[1][0.5][z1].Item2);
            Assert.True(table[1][1.5][z1].Item2);
        }

        [Fact]
        public void SetPositionToTable_TwoPositionsOfOneAxisAtOneTime_Throw()
        {
            GeneratorResult result = new GeneratorResult();
            result.AxisPositions.Add(NewAxis("Z1", 1, Profile.Motion), new List<AxisPosition> { At(0.5), At(0.5) });

            TargetInvocationException exception = Assert.Throws<TargetInvocationException>(() => Step("SetPositionToTable", result));
            Assert.IsType<ArgumentException>(exception.InnerException);
        }

        [Fact]
        public void ProgramEditorInterpreterDictionary_ListsTheSectionsOfEachBlock()
        {
            StringBuilder text = new StringBuilder();
            var sections = new Dictionary<int, List<int>> { { 1, new List<int> { 2772, 2774 } }, { 2, new List<int> { 2778 } }, { 3, new List<int>() } };

            Step("ProgramEditorInterpreterDictionary", text, sections);

            string nl = Environment.NewLine;
            Assert.Equal("#AXIS" + nl
                       + "#AXIS" + nl + "@AXIS1" + nl + "_2772_2774" + nl + "@#" + nl
                       + "#AXIS" + nl + "@AXIS2" + nl + "_2778" + nl + "@#" + nl
                       + "#AXIS" + nl + "@AXIS3" + nl + "_" + nl + "@#" + nl
                       + "#" + nl, text.ToString());
        }
    }
}
