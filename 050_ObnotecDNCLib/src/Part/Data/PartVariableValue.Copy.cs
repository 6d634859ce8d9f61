// The main program's machine-constant control restores a variable as a copy
// of the task-level one under another index.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartVariableValue
    {
        /// <summary>A copy of the variable with the index (number) given.</summary>
        public PartVariableValue Copy(int _Index)
        {
            PartVariableValue lCopy = (PartVariableValue)Clone();
            lCopy.Number = _Index;
            return lCopy;
        }
    }
}
