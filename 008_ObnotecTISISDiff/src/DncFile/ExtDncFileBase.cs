/*
 * Holds the state shared by the editable file kinds: the ExtProgram list, the PartFile, path, name
 * and machine type. Subclasses must implement Save and may override LoadReadOnlyZones and
 * SaveReadOnlyZones, which do nothing here. PartFile and MachineType are virtual, so a subclass
 * can source them elsewhere.
 */
using System.Collections.Generic;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISISDiff.Diff.IsoDiff;

namespace Obnotec.TISISDiff.DncFile
{
    public abstract class ExtDncFileBase
    {
        private IList<ExtProgram> programs;
        private PartFile partFile;
        private string filePath;
        private string fileName;
        private EnumMachineType machineType;

        protected ExtDncFileBase()
        {
            // Programs starts as an empty list, so callers can add to it without a null check.
            Programs = new List<ExtProgram>();
        }

        public virtual void LoadReadOnlyZones()
        {
        }

        public virtual void SaveReadOnlyZones()
        {
        }

        public abstract void Save(MainViewModel _MainViewModel = null);

        public IList<ExtProgram> Programs
        {
            get { return programs; }
            set { programs = value; }
        }

        public virtual PartFile PartFile
        {
            get { return partFile; }
            set { partFile = value; }
        }

        public virtual string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public virtual string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public virtual EnumMachineType MachineType
        {
            get { return machineType; }
            set { machineType = value; }
        }
    }
}
