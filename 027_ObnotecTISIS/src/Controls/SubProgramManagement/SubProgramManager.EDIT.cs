// The sub-program management control reloads a manager's list through this
// name; joined to ReloadSubProgram.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    public partial class SubProgramManager
    {
        /// <summary>Reads the manager's sub-program folder again (<see cref="ReloadSubProgram"/>).</summary>
        public static void ReloadSubPrograms(SubProgramManager _SubProgramManager)
        {
            _SubProgramManager.ReloadSubProgram();
        }
        /// <summary>Imports the sub-programs named in the file (<see cref="ImportSubProgram"/>).</summary>
        public bool ImportProgramMacro(string _FileName)
        {
            return ImportSubProgram(_FileName);
        }

        /// <summary>Exports the sub-programs to the file (<see cref="ExportSubProgram"/>).</summary>
        public bool ExportProgramMacro(IList<SubProgram> _SubPrograms, string _FileName)
        {
            return ExportSubProgram(_SubPrograms, _FileName);
        }

        /// <summary>The file name proposed to export the sub-program: the name of its file in the folder.</summary>
        public string GetExportedFileName(int _Number)
        {
            SubProgram lSubProgram = SubPrograms.FirstOrDefault(_SubProgram => _SubProgram.Number == _Number);
            return lSubProgram != null ? System.IO.Path.GetFileName(lSubProgram.FileName) : _Number.ToString();
        }

        /// <summary>The number proposed for a new sub-program: one past the highest number in the folder.</summary>
        public string DefaultName
        {
            get { return (SubPrograms.Count == 0 ? 1 : SubPrograms.Max(_SubProgram => _SubProgram.Number) + 1).ToString(); }
        }

        /// <summary>
        /// Copies the file of the sub-program with the number into the folder under the next free
        /// number (<see cref="DefaultName"/>); false when no such sub-program is in the folder.
        /// </summary>
        public static bool Duplicate(SubProgramManager _SubProgramManager, int _Number)
        {
            SubProgram lSource = _SubProgramManager.SubPrograms.FirstOrDefault(_SubProgram => _SubProgram.Number == _Number);
            if (lSource == null || !File.Exists(lSource.FileName))
                return false;
            string lDestFileName = $"{_SubProgramManager.DefaultName}_{lSource.HigthIndex}";
            if (!string.IsNullOrEmpty(lSource.LowIndexComment))
                lDestFileName += $"_{lSource.LowIndexComment}";
            lDestFileName += System.IO.Path.GetExtension(lSource.FileName);
            File.Copy(lSource.FileName, System.IO.Path.Combine(_SubProgramManager.mSubProgramFolder, lDestFileName), false);
            _SubProgramManager.ReloadSubProgram();
            return true;
        }

        /// <summary>Deletes the sub-program's file (<see cref="Remove"/>).</summary>
        public static bool Delete(SubProgramManager _SubProgramManager, SubProgram _SubProgram)
        {
            return _SubProgramManager.Remove(_SubProgram);
        }
    }
}
