/*
 * A machine group named by the localized favorites label, looked up anew on each read.
 */
namespace Obnotec.TISIS.Views.MonitorView.MachineGroups
{
    public class FavoriteMachineGroup : MachineGroupBase
    {
        public override string GroupName
        {
            get { return Obnotec.TISIS.Localization.LocalizationManager.GetString("FavoriteMachinesGroupName", true); }
        }
    }
}
