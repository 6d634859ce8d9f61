using Obnotec.DNCLib;
using RIEnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The machine a program is written for, as the transfer step compares it with the monitored
    /// machines: the program's machine type and the same type as the machine service numbers it
    /// (both enumerations share the machine codes).
    /// </summary>
    public class ProgramDataForTransfer
    {
        public ProgramDataForTransfer(EnumMachineType _MachineType)
        {
            SelectedMachine = new SelectedMachineForTransfer(_MachineType);
        }

        public SelectedMachineForTransfer SelectedMachine { get; private set; }

        public RIEnumMachineType MachineType
        {
            get { return (RIEnumMachineType)(int)SelectedMachine.Machine; }
        }
    }

    /// <summary>The program's machine type.</summary>
    public class SelectedMachineForTransfer
    {
        public SelectedMachineForTransfer(EnumMachineType _Machine)
        {
            Machine = _Machine;
        }

        public EnumMachineType Machine { get; private set; }
    }

    /// <summary>The transfer data of program and article catalog documents.</summary>
    public static class ProgramDataForTransferNames
    {
        extension(ProgramDocumentBase _Document)
        {
            public ProgramDataForTransfer ProgramDataForTransfer => new ProgramDataForTransfer(_Document.File.Informations.MachineType);
        }

        extension(ArticleCatalogDocument _Document)
        {
            public ProgramDataForTransfer ProgramDataForTransfer => new ProgramDataForTransfer(_Document.ArticleCatalog.Informations.MachineType);
        }
    }
}
