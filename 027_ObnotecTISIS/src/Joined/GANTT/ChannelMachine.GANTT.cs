// The machine of a program channel, whose name the program print shows: the machine
// of the part of an open document that holds the channel's program (matched by its UUID, so a print copy
// of the program finds the part of its source), named as the part sheet names it.
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Converters;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Printing
{
    internal sealed class ChannelMachine
    {
        private readonly ProgramChannel m_Channel;

        public ChannelMachine(ProgramChannel _Channel)
        {
            m_Channel = _Channel;
        }

        /// <summary>The part that holds the channel's program among the open documents (null when none does).</summary>
        public PartFile Part
        {
            get
            {
                Program program = m_Channel?.Program;
                if (program == null || MainViewModel.Instance == null)
                    return null;
                return MainViewModel.Instance.Documents
                    .OfType<ProgramDocumentBase>()
                    .Select(d => d.PartFile)
                    .FirstOrDefault(p => p != null && p.Programs != null && p.Programs.Any(x => x == program || (x.UUID != null && x.UUID == program.UUID)));
            }
        }

        /// <summary>The machine's name: from the part's machine subtype, else from its machine type (empty when no part holds the program).</summary>
        public string Name
        {
            get
            {
                PartInfos infos = Part?.PartProperties;
                if (infos == null)
                    return string.Empty;
                MachineTypeToMachineNameConverter converter = new MachineTypeToMachineNameConverter();
                object name = infos.MachineSubtype != EnumMachineSubtype.ncMachineNone
                    ? converter.Convert(infos.MachineSubtype, null, null, null)
                    : converter.Convert(infos.MachineType, null, null, null);
                return name?.ToString() ?? string.Empty;
            }
        }
    }

    internal static class ChannelMachineExtensions
    {
        extension(ProgramChannel _Channel)
        {
            internal ChannelMachine Machine
            {
                get { return new ChannelMachine(_Channel); }
            }
        }
    }
}
