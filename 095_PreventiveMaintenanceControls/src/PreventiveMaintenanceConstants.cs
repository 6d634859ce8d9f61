/*
 * Two shared double constants: a warning value of 0.85 and a done value of 1.
 */
namespace PreventiveMaintenance.Controls
{
    public static class PreventiveMaintenanceConstants
    {
        public const double WARNING_VALUE = 0.85;
        public const double DONE_VALUE = 1;
    }
}
