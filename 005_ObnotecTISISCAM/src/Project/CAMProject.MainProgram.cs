// The CAM project document reads the project's operations as its program.
namespace Obnotec.TISIS.CAM.Project
{
    public partial class CAMProject
    {
        /// <summary>The operation list of the project (<see cref="OperationList"/>).</summary>
        public CAMProjectOperationList Program
        {
            get { return OperationList; }
        }
    }
}
