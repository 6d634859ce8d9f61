namespace Obnotec.TISIS.Controls.AddMachine
{
    public partial class AddMachineDialog
    {
        /// <summary>A dialog on the application's main view model (the one the main window shows).</summary>
        public AddMachineDialog()
            : this(Obnotec.TISIS.Views.Pilot.SDFView.ApplicationViewManager.MainViewModel)
        {
        }
    }
}
