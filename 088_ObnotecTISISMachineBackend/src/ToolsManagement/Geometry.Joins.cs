namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    public partial class Geometry
    {
        /// <summary>
        /// Raised for a change of one of the geometry's vectors (geometry, wear, linear and external
        /// correction): the name is the axis that changed.
        /// </summary>
        private void OnPropertyChanged(string _PropertyName, bool _FromVector) => OnPropertyChanged(_PropertyName);
    }
}
