namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Enumeration used to define the type of alarm
    /// </summary>
    public enum EnumConfigurableAlarmClass
    {
        /// <summary>
        /// Identify the alarm as a message
        /// </summary>
        Message,

        /// <summary>
        /// Identify the alarm as a class 1 alarm
        /// </summary>
        Classe1,

        /// <summary>
        /// Identify the alarm as a class 3 alarm
        /// </summary>
        Classe3 = 3
    }
}
