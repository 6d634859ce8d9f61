namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// The names the main program's machine converters read the record under: the NC mode is Mode, the
    /// handle increment HandleIncrement; a machine is connected while its NC answers.
    /// </summary>
    public partial class MachineInfos
    {
        public EnumNCMode NCMode
        {
            get { return Mode; }
        }

        public EnumHandleInc HandleInc
        {
            get { return HandleIncrement; }
        }

        public bool IsConnected()
        {
            return NcState != EnumNCState.NoAnswer;
        }
    }
}
