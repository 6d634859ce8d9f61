// The edit instance the program list builds a PTO part file from
// (new PartFile(CreateEditPTO.Instance, name)): a new PTO part holds one program of that name,
// which the user then edits (nothing is parsed).
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls
{
    internal sealed class CreateEditPTO : IPartFileBuilder
    {
        private static readonly CreateEditPTO s_Instance = new CreateEditPTO();

        public static CreateEditPTO Instance
        {
            get { return s_Instance; }
        }

        private CreateEditPTO() { }

        public void Build(PartFile _PartFile, string _ProgramName)
        {
            Program l_Program = new Program();
            l_Program.Name = _ProgramName;
            _PartFile.Programs.Add(l_Program);
        }
    }
}
