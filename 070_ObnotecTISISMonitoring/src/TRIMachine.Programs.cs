// The main program's reception window reads the machine's information
// under this name; joined to CurrentMachineInfos.
// It also reads, deletes and sends a machine's programs by name and checks the
// machine's model and service connection under these names, joined to the machine's program
// transfer members.
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Writer;
using Obnotec.DNCLib.Part.Data;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Monitoring
{
    public partial class TRIMachine
    {
        /// <summary>The content of the machine's program of that name (<see cref="ReceiveProgram"/>).</summary>
        public string GetPart(string _ProgramName) => ReceiveProgram(_ProgramName);

        /// <summary>Deletes the machine's program of that name (<see cref="DeletePrograms"/>).</summary>
        public void DeletePart(string _ProgramName) => DeletePrograms(_ProgramName);

        /// <summary>Sends the program text under the name (<see cref="TransferProgram(string, string)"/>).</summary>
        public void SendPart(string _ProgramName, string _Content) => TransferProgram(_ProgramName, _Content);

        /// <summary>Sends the part file under the name (<see cref="TransferProgram(string, PartFile)"/>).</summary>
        public void SendPart(string _ProgramName, PartFile _File) => TransferProgram(_ProgramName, _File);

        /// <summary>Sends the tool catalog, written as its machine's tool-support file, under the name.</summary>
        public void SendPart(string _ProgramName, ToolArticleCatalog _Catalog)
        {
            DNCWriterBase lWriter = DNCWriterFactory.GetWriterForFile(_Catalog);
            TransferProgram(_ProgramName, lWriter.WriteToolSupportFile(_Catalog, _Catalog.MachineToolArticles));
        }

        /// <summary>Sends the PTO content under the name (the header travels inside the content).</summary>
        public void SendPart(string _ProgramName, string _Content, PartFileHeader _Header) => TransferProgram(_ProgramName, _Content);

        /// <summary>The model of the machine (its type as the service reports it); null without machine information.</summary>
        public MachineModelInfo MachineModelInfo => MachineInfos == null ? null : new MachineModelInfo(MachineInfos.MachineType);

        /// <summary>The machine's current information (<see cref="CurrentMachineInfos"/>).</summary>
        public MachineInfos MachineInfos
        {
            get { return CurrentMachineInfos; }
            set { CurrentMachineInfos = value; }
        }

        /// <summary>Whether the machine is connected to the service (<see cref="IsConnected"/>).</summary>
        public bool IsMachineConnectedToService => IsConnected;
    }

    /// <summary>The model of a connected machine.</summary>
    public sealed class MachineModelInfo
    {
        public MachineModelInfo(MachineInfos.EnumMachineType _MachineType)
        {
            MachineType = _MachineType;
        }

        /// <summary>The machine's type.</summary>
        public MachineInfos.EnumMachineType MachineType { get; }
    }
}
