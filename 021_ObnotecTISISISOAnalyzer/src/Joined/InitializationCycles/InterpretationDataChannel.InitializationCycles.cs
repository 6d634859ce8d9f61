namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    // Names the start-at-block settings cycle (Cycles/G866_SettingVariablesStartAtBlock.cs) writes the
    // channel's variables under: the channel variables and the user (EEPROM) variables of the channel.
    public partial class InterpretationDataChannel
    {
        /// <summary>Sets a common variable of the channel (<see cref="SetGlobalOneChannelVariableValue"/>).</summary>
        public void Set_R(VariableValue _VariableValue)
        {
            this.SetGlobalOneChannelVariableValue(_VariableValue);
        }

        /// <summary>Sets a user variable of the channel, kept in EEPROM (<see cref="SetUserVariableValue"/>).</summary>
        public void Set_EEPROM(VariableValue _VariableValue)
        {
            this.SetUserVariableValue(_VariableValue);
        }
    }
}
