// The undo step the edition view appends after writing the CAM output into the
// programs: the project's serialized objects now stand in the output file, so the project works on
// the output path; undo goes back to the project's former file (CAMProjectCommand's switch of the
// .syp file, from the project's name to the output path).
using Obnotec.TISIS.CAM.Project;

namespace Obnotec.TISIS.CAM.Commands
{
    public class SaveSerializedObjectsCommand : CAMProjectCommand
    {
        public SaveSerializedObjectsCommand(CAMProject _Project, string _ProjectName, string _OutputPath)
            : base(_Project, _ProjectName, _OutputPath)
        {
        }
    }
}
