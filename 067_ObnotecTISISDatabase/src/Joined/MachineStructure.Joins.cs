using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Operator between two M codes of one decoding; the analyzer's MCodeChannel keeps the codes
    /// as a chain (MCode.NextMCode) that is read as successive assignations.
    /// </summary>
    internal enum EnumMCodeOperator
    {
        Assignation
    }

    /// <summary>
    /// The M codes of one decoding as MachineBase fills them: Add(code) sets the code of the
    /// current link, Add(operator) opens the next link, Next is the next link. It writes the
    /// analyzer's chain MCodeChannel.DecodingMCode / MCode.NextMCode.
    /// </summary>
    internal class MCodeSequence
    {
        private readonly MCodeChannel m_Channel;
        private readonly MCode m_Previous;

        internal MCodeSequence(MCodeChannel _Channel, MCode _Previous)
        {
            m_Channel = _Channel;
            m_Previous = _Previous;
        }

        private MCode Current
        {
            get { return m_Previous == null ? m_Channel.DecodingMCode : m_Previous.NextMCode; }
            set
            {
                if (m_Previous == null)
                    m_Channel.DecodingMCode = value;
                else
                    m_Previous.NextMCode = value;
            }
        }

        public void Add(int _MCode)
        {
            if (Current == null)
                Current = new MCode();
            Current.Number = _MCode;
        }

        public void Add(EnumMCodeOperator _Operator)
        {
            if (Current.NextMCode == null)
                Current.NextMCode = new MCode();
        }

        public MCodeSequence Next
        {
            get { return new MCodeSequence(m_Channel, Current); }
        }
    }

    /// <summary>
    /// Names under which MachineBase reads and writes the analyzer's machine structure (102):
    /// each stands for the member of the analyzer's class that holds the same value.
    /// </summary>
    internal static class MachineStructureNames
    {
        extension(MCodeChannel _MCodeChannel)
        {
            public int DecodingChannel
            {
                get => _MCodeChannel.MCodeDecodingChannel;
                set => _MCodeChannel.MCodeDecodingChannel = value;
            }

            /// <summary>The channel that programs the code.</summary>
            public int OriginChannel
            {
                get => _MCodeChannel.MCodeProgrammingChannel;
                set => _MCodeChannel.MCodeProgrammingChannel = value;
            }

            /// <summary>
            /// The analyzer's decoding has assignations only (the chain of codes); there is no
            /// other operator to keep.
            /// </summary>
            public EnumMCodeOperator Operator
            {
                get => EnumMCodeOperator.Assignation;
                set { }
            }

            public MCodeSequence MCodes => new MCodeSequence(_MCodeChannel, null);
        }

        extension(Channel _Channel)
        {
            public int Number => _Channel.ChannelNumber;

            public List<PositionCalculator> PositionCalculators => _Channel.Positions;

            public ToolsReferencePointGeometry ToolsReferencePointGeometry
            {
                get => _Channel.ToolsReferencePoint;
                set => _Channel.ToolsReferencePoint = value;
            }

            public string SpindleName => _Channel.MaterialSpindleName;

            public Spindle Spindle
            {
                get => _Channel.MaterialSpindle;
                set => _Channel.MaterialSpindle = value;
            }
        }

        extension(Axis _Axis)
        {
            public string AxisName => _Axis.Name;

            public int ChannelNumber => _Axis.PathNumber;

            public string SpindleName => _Axis.AssociateSpindleName;

            public Spindle Spindle
            {
                get => _Axis.AssociateSpindle;
                set => _Axis.AssociateSpindle = value;
            }

            public bool DiameterAxis => _Axis.IsDiameterAxis;

            public EnumAxisDirection AxisDirection => _Axis.Direction;
        }

        extension(Spindle _Spindle)
        {
            public string SpindleName => _Spindle.Name;

            public int ChannelNumber => _Spindle.PathNumber;
        }

        extension(ToolsReferencePointGeometry _Geometry)
        {
            /// <summary>There is one reference point geometry per channel.</summary>
            public int Number => _Geometry.Channel;
        }

        extension(PositionCalculator _Calculator)
        {
            public int PositionNumber
            {
                get => _Calculator.Number;
                set => _Calculator.Number = value;
            }

            /// <summary>The position modifies the geometry of an axis of the machine.</summary>
            public bool AxisExist
            {
                get => _Calculator.ModifyGeometry;
                set => _Calculator.ModifyGeometry = value;
            }

            public string AxisName
            {
                get => _Calculator.RotaryAxisUsualName;
                set => _Calculator.RotaryAxisUsualName = value;
            }
        }

        extension(MachineDefinition _Definition)
        {
            public IDictionary<int, Channel> ChannelAxisDefinitionDictionary => _Definition.Channels;
        }

        extension(IDictionary<int, Channel> _Channels)
        {
            /// <summary>Puts the channel's axis and spindle definition under its number.</summary>
            public void InitializeChannelAxisDefinition(int _ChannelNumber, Channel _Channel)
            {
                _Channels[_ChannelNumber] = _Channel;
            }
        }
    }
}
