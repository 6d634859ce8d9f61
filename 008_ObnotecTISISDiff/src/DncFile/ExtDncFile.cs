/*
 * Saves a plain DNC file with a writer chosen by machine type, and writes only the first program
 * of the PartFile to FilePath.
 */
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Writer;

namespace Obnotec.TISISDiff.DncFile
{
    public class ExtDncFile : ExtDncFileBase
    {
        public ExtDncFile()
        {
        }

        public override void Save(MainViewModel _MainViewModel = null)
        {
            DNCWriterBase dncWriterBase = DNCWriterFactory.GetWriterForMachineType(MachineType);
            // If the factory returns no writer, nothing is written; First throws if the part has
            // no programs.
            dncWriterBase?.WriteToFile(PartFile, PartFile.Programs.First(), FilePath);
        }
    }
}
