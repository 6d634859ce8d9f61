using System.Collections.Generic;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Document
{
    /// <summary>Where a program document is kept.</summary>
    public enum EnumPersistence
    {
        ModeFile
    }

    /// <summary>How the program document was last stored: mode, revision, new file, machine types changed since.</summary>
    public class PersistenceInfo
    {
        public PersistenceInfo()
        {
            this.Revision = -1;
            this.PersistenceMode = EnumPersistence.ModeFile;
            this.MachineTypesChanged = new List<EnumMachineType>();
        }

        /// <summary>Revision of the stored program; -1 while none was stored.</summary>
        public int Revision { get; set; }

        public EnumPersistence PersistenceMode { get; set; }

        /// <summary>True while the document is a new file not yet saved.</summary>
        public bool NewFileCreated { get; set; }

        /// <summary>The machine types the program was switched to since it was stored.</summary>
        public List<EnumMachineType> MachineTypesChanged { get; private set; }
    }

    /// <summary>Flags of the next save/transfer of the program document.</summary>
    public class PersistenceFlags
    {
        /// <summary>The program is transferred as the master program.</summary>
        public bool TransferAsMaster { get; set; }

        /// <summary>True when the document is to be saved although nothing was changed.</summary>
        public bool ForceModified { get; private set; }

        /// <summary>The folder the forced modification was recorded for.</summary>
        public string ForceModifiedPath { get; private set; }

        /// <summary>True when the saved file name is taken over by the transfer command.</summary>
        public bool FileNameTransferDocumentCommand { get; private set; }

        public void SetForceModified(string _Path)
        {
            this.ForceModified = true;
            this.ForceModifiedPath = _Path;
        }

        public void ClearForceModified(string _Path)
        {
            this.ForceModified = false;
            this.ForceModifiedPath = _Path;
        }

        public void Set_FileName_TransferDocumentCommand()
        {
            this.FileNameTransferDocumentCommand = true;
        }
    }

    public partial class ProgramDocument
    {
        private readonly PersistenceInfo m_CurrentPersistenceInfo = new PersistenceInfo();
        private readonly PersistenceFlags m_CurrentPersistenceFlags = new PersistenceFlags();

        /// <summary>How the document was last stored.</summary>
        public PersistenceInfo CurrentPersistenceInfo
        {
            get { return m_CurrentPersistenceInfo; }
        }

        /// <summary>Flags of the document's next save/transfer.</summary>
        public PersistenceFlags CurrentPersistenceFlags
        {
            get { return m_CurrentPersistenceFlags; }
        }
    }
}
