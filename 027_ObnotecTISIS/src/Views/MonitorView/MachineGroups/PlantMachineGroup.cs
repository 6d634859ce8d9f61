/*
 * A machine group named by the localized plant label, looked up anew on each read.
 */
namespace Obnotec.TISIS.Views.MonitorView.MachineGroups
{
    public class PlantMachineGroup : MachineGroupBase
    {
        public override string GroupName
        {
            get { return Obnotec.TISIS.Localization.LocalizationManager.GetString("PlantText", true); }
        }
    }
}
