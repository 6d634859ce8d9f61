using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

// Members the generator calls on the machine structure (102) and on the analyzer's results (021)
// under the names it uses, written from their callers in SimulationGenerator; most are the
// declared member under another name (told in the summary). Kept in this part, as only this part
// calls them; the owning part may take them in.
namespace TISIS.Generator
{
    /// <summary>Motion profile of an axis: whether its positions go into the simulation tables.</summary>
    public enum Profile
    {
        Motion,
        NoMotion
    }

    /// <summary>Members of the machine structure (102) under the names the generator uses.</summary>
    public static class MachineStructureNames
    {
        /// <summary>Profiles set on axes: Axis declares no motion profile of its own.</summary>
        private static readonly ConditionalWeakTable<Axis, StrongBox<Profile>> m_Profiles = new ConditionalWeakTable<Axis, StrongBox<Profile>>();

        extension(MachineElementBase _Element)
        {
            /// <summary>Identifier of the element in the tables (the declared Name).</summary>
            public string Id => _Element.Name;

            /// <summary>Block of the element, by which the tables group axes and spindles (the declared PathNumber).</summary>
            public int BlockNumber
            {
                get => _Element.PathNumber;
                set => _Element.PathNumber = value;
            }
        }

        extension(Spindle _Spindle)
        {
            /// <summary>Number of the spindle, written in its M code (the declared Number).</summary>
            public int Id => _Spindle.Number;
        }

        extension(Axis _Axis)
        {
            /// <summary>Motion profile of the axis; Motion until one is set.</summary>
            public Profile Profile
            {
                get => m_Profiles.TryGetValue(_Axis, out StrongBox<Profile> profile) ? profile.Value : Profile.Motion;
                set => m_Profiles.GetValue(_Axis, _ => new StrongBox<Profile>()).Value = value;
            }
        }

        extension(EnumSpindleType)
        {
            /// <summary>The main (work) spindle, which holds the material (the declared Material).</summary>
            public static EnumSpindleType Main => EnumSpindleType.Material;
        }

        extension(IAxisCoordinateValue _Value)
        {
            /// <summary>Value of the coordinate on the machine (the declared MachineCoordinate).</summary>
            public double Value => _Value.MachineCoordinate;
        }
    }

    /// <summary>Members of the analyzer's results (021) under the names the generator uses.</summary>
    public static class AnalyzerResultNames
    {
        extension(ISOAnalyzerChannelResult _Result)
        {
            /// <summary>The interpreter results of the channel (the declared Results).</summary>
            public List<InterpreterResult> InterpreterResults => _Result.Results;
        }

        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>The interpretation data of each channel, by channel (the declared InterpretationChannels).</summary>
            public Dictionary<int, InterpretationDataChannel> InterpCartesians => _Data.InterpretationChannels;
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>The register of each axis of the channel (the declared AxisRegisters).</summary>
            public IDictionary<Axis, AxisRegister> Registers => _Channel.AxisRegisters;
        }

        extension(AxisRegister _Register)
        {
            /// <summary>The current coordinate held by the register (the declared ActualValue).</summary>
            public IAxisCoordinateValue Properties => _Register.ActualValue;
        }
    }
}
