namespace Obnotec.TISIS.Views.MonitorView.Machine
{
    public partial class MachineView
    {
        /// <summary>Reads the alarm count again from the data context it is bound to.</summary>
        private void UpdateAlarmsCount()
        {
            System.Windows.Data.BindingExpression lBinding = GetBindingExpression(AlarmsCountProperty);
            if (lBinding != null)
            {
                lBinding.UpdateTarget();
            }
        }
    }
}
