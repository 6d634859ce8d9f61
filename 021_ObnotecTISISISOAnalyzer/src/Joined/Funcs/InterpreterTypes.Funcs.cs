using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// The channel that shares (switches) axes with a channel.
    /// </summary>
    public class IntraChannelInformation
    {
        /// <summary>Partner channel.</summary>
        public InterpretationDataChannel SecondChannel { get; set; }
    }

    /// <summary>
    /// Numbered axis slots of a channel: the axis-switching functions free a slot and put the partner channel's axis in it.
    /// </summary>
    public class ChannelAxisSlots
    {
        private readonly InterpretationDataChannel m_Channel;

        public ChannelAxisSlots(InterpretationDataChannel _Channel)
        {
            this.m_Channel = _Channel;
        }

        /// <summary>Direction of each slot.</summary>
        public Dictionary<int, EnumAxisDirection> Directions { get; } = new Dictionary<int, EnumAxisDirection>();

        /// <summary>Axis in each slot.</summary>
        public Dictionary<int, Axis> Slots { get; } = new Dictionary<int, Axis>();

        /// <summary>Usable axis of the channel whose usual name starts with the given letter, or null.</summary>
        public Tuple<int, Axis> GetTupleFromAxisCharacter(char _Letter)
        {
            return this.m_Channel.UsableAxes.Select(pair => pair.Value).FirstOrDefault(axis => axis.Item2.UsualName != null && axis.Item2.UsualName.Length > 0 && axis.Item2.UsualName[0] == _Letter);
        }

        /// <summary>Sets the direction of a slot.</summary>
        public void SetDirection(int _Slot, EnumAxisDirection _Direction)
        {
            this.Directions[_Slot] = _Direction;
        }

        /// <summary>Puts an axis in a slot.</summary>
        public void SetAlarm(int _Slot, Axis _Axis)
        {
            this.Slots[_Slot] = _Axis;
        }
    }

    /// <summary>
    /// The machine's M-code channels by key, as the collet functions query them.
    /// </summary>
    public class BsxData
    {
        public BsxData(IDictionary<long, List<MCodeChannel>> _MCodes)
        {
            this.MCodeCollection = new MCodeCollection(_MCodes);
        }

        public MCodeCollection MCodeCollection { get; }
    }

    /// <summary>
    /// M-code channels by key.
    /// </summary>
    public class MCodeCollection
    {
        private readonly IDictionary<long, List<MCodeChannel>> m_MCodes;

        public MCodeCollection(IDictionary<long, List<MCodeChannel>> _MCodes)
        {
            this.m_MCodes = _MCodes ?? new Dictionary<long, List<MCodeChannel>>();
        }

        /// <summary>Highest key with channels, or 0.</summary>
        public long LastEnabledMCode()
        {
            return this.m_MCodes.Count == 0 ? 0 : this.m_MCodes.Keys.Max();
        }

        /// <summary>Whether channels are defined for the key.</summary>
        public bool MCodesAreEnabled(long _Key)
        {
            return this.m_MCodes.ContainsKey(_Key);
        }

        /// <summary>Channels defined for the key.</summary>
        public List<MCodeChannel> MCodeChannels(long _Key)
        {
            return this.m_MCodes[_Key];
        }
    }

    /// <summary>
    /// M-code activation blocks keyed by channel x 100000000 + sub-machine x 10000 + order.
    /// </summary>
    public class BlocksCodeControl
    {
        public Dictionary<long, List<MCodeChannel>> DictionaryOfActivationBlocksMachines { get; } = new Dictionary<long, List<MCodeChannel>>();
    }

    /// <summary>
    /// Action blocks produced by the three-M-code functions and the next sub-block number.
    /// </summary>
    public class MachinableData
    {
        public List<ActionBlock> ActionsCode { get; } = new List<ActionBlock>();

        public int SubBlockNumber { get; set; }
    }

    /// <summary>
    /// How M-code parameters are read: decimal places and the restrictions to ignore.
    /// </summary>
    public class CodeParameters
    {
        public int ParametersDecimalPlaces { get; set; }

        public bool IgnoreIntFloatRestriction { get; set; }

        public bool IgnoreParametrizablePositive { get; set; }
    }

    /// <summary>
    /// Configuration of a channel: whether it turns or mills.
    /// </summary>
    public class ChannelConfiguration
    {
        public EnumChannelMode Mode { get; set; }
    }

    /// <summary>
    /// Machining mode of a channel.
    /// </summary>
    public enum EnumChannelMode
    {
        Turning,
        Milling
    }

    /// <summary>
    /// Geometric view of a channel: the spindle of its XYZ plane and the usable axes of a spindle.
    /// </summary>
    public class ChannelGeometry
    {
        private readonly InterpretationDataChannel m_Channel;

        public ChannelGeometry(InterpretationDataChannel _Channel)
        {
            this.m_Channel = _Channel;
        }

        /// <summary>Spindle of the XYZ plane (the channel's selected spindle).</summary>
        public int XYZPlaneSpindleGeometric
        {
            get { return this.m_Channel.SelectedSpindle; }
        }

        /// <summary>Usable axes of the channel associated with the given spindle.</summary>
        public GeometricSpindle SpindleByGeometricNumber(int _Spindle)
        {
            return new GeometricSpindle(this.m_Channel.UsableAxes
                .Where(pair => pair.Value.Item2.AssociateSpindle != null && pair.Value.Item2.AssociateSpindle.Number == _Spindle)
                .ToDictionary(pair => pair.Key, pair => pair.Value.Item2));
        }
    }

    /// <summary>
    /// Usable axes of a spindle by direction.
    /// </summary>
    public class GeometricSpindle
    {
        public GeometricSpindle(IDictionary<EnumAxisDirection, Axis> _Axes)
        {
            this.MachineAxisLookup = _Axes;
        }

        public IDictionary<EnumAxisDirection, Axis> MachineAxisLookup { get; }
    }

    /// <summary>
    /// The tools of the program being interpreted and the kind of function a tool change stands for.
    /// </summary>
    public class ProgramTools
    {
        private readonly InterpretationDataGeneral m_Data;

        public ProgramTools(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        /// <summary>Tools of the machine by key (<see cref="MachineDefinition.ToolInformations"/>).</summary>
        public IDictionary<int, ToolInformation> GetToolsInformations()
        {
            return this.m_Data.MachineDefinition.ToolInformations;
        }

        /// <summary>Kind of function a tool change stands for (<see cref="InterpretationDataGeneral.ToolChangeFunctionType"/>).</summary>
        public int ToolChangeFunctionType
        {
            get { return this.m_Data.ToolChangeFunctionType; }
        }
    }

    /// <summary>
    /// Channels whose expressions are still open.
    /// </summary>
    public class SyntacticInformation
    {
        public List<int> ChannelsWithOpenExpressions { get; } = new List<int>();

        public List<int> GetChannelsWithOpenExpressions()
        {
            return this.ChannelsWithOpenExpressions;
        }
    }

    /// <summary>
    /// A local subprogram being defined on a channel: the calls recorded for it and its machine actions.
    /// </summary>
    public class LocalSubprogram
    {
        public List<Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement> Calls { get; } = new List<Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement>();

        public List<MachineAction> MachineActions { get; } = new List<MachineAction>();
    }

    /// <summary>
    /// B-axis settings of a channel.
    /// </summary>
    public class BAxisSettings
    {
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// The channel states of an interpretation state, by channel.
    /// </summary>
    public class InterpreterChannels
    {
        private readonly InterpretationDataGeneral m_Data;

        public InterpreterChannels(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        /// <summary>State of the given channel.</summary>
        public InterpretationDataChannel Channel(int _Channel)
        {
            return this.m_Data.InterpretionDataChannels[_Channel];
        }
    }
}
