using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Tools of the machine, with the machine they belong to.</summary>
    public class ToolTable
    {
        public ToolTable(MachineDefinition _Machine)
        {
            this.Machine = _Machine;
        }

        /// <summary>Machine the tools belong to.</summary>
        public MachineDefinition Machine { get; private set; }

        /// <summary>Tools of the machine, by number (<see cref="MachineDefinition.ToolInformations"/>).</summary>
        public IDictionary<int, ToolInformation> Get()
        {
            return this.Machine.ToolInformations;
        }
    }

    /// <summary>Tool configuration the tool data is read in.</summary>
    public class ToolConfiguration
    {
        private static readonly ToolConfiguration s_Current = new ToolConfiguration();

        /// <summary>Tool configuration of the machine being interpreted.</summary>
        public static ToolConfiguration Current
        {
            get { return s_Current; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Registers of the axes of the channel being interpreted.</summary>
    public class AxisValueTable : IEnumerable<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister>
    {
        private readonly Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral m_InterpretationData;

        public AxisValueTable(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            this.m_InterpretationData = _InterpretationData;
        }

        /// <summary>Register of the channel's axis in the direction (<see cref="Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral.SearchAxisRegister(int, EnumAxisDirection)"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister Get(int _Channel, EnumAxisDirection _Direction)
        {
            return this.m_InterpretationData.SearchAxisRegister(_Channel, _Direction);
        }

        public IEnumerator<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister> GetEnumerator()
        {
            return this.m_InterpretationData.InterpretionDataChannels[this.m_InterpretationData.ActiveChannel].AxisRegisters.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
