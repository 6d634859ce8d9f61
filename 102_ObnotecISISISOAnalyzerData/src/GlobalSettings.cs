namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Settings shared by the whole data model: the parameters of the machine in use and the texts
    /// of the commands of its language. The host fills them; until then they hold the language
    /// defaults.
    /// </summary>
    internal static class GlobalSettings
    {
        private static MachineParameterSettings machineParameters = new MachineParameterSettings();

        private static CommandLanguageSettings commandLanguageManagement = new CommandLanguageSettings();

        /// <summary>
        /// Parameters of the machine in use.
        /// </summary>
        public static MachineParameterSettings MachineParameters
        {
            get { return machineParameters; }
            set { machineParameters = value; }
        }

        /// <summary>
        /// Texts (formats) of the commands of the machine language.
        /// </summary>
        public static CommandLanguageSettings CommandLanguageManagement
        {
            get { return commandLanguageManagement; }
            set { commandLanguageManagement = value; }
        }

        internal class MachineParameterSettings
        {
            public MachineParameterSettings()
            {
                PLCReadingGeneralParameters = new PLCReadingGeneralParameterSettings();
                Constants = new MachineConstantSettings();
                ActualChannel = new ChannelSettings();
            }

            /// <summary>
            /// General parameters read from the PLC.
            /// </summary>
            public PLCReadingGeneralParameterSettings PLCReadingGeneralParameters { get; set; }

            /// <summary>
            /// Constants of the machine.
            /// </summary>
            public MachineConstantSettings Constants { get; set; }

            /// <summary>
            /// Parameters of the channel in use.
            /// </summary>
            public ChannelSettings ActualChannel { get; set; }
        }

        internal class PLCReadingGeneralParameterSettings
        {
            /// <summary>
            /// Automatic oscillation (SLO) is switched on.
            /// </summary>
            public bool AutomaticOscillationActivation { get; set; }
        }

        internal class MachineConstantSettings
        {
            /// <summary>
            /// Frequency of the automatic oscillation.
            /// </summary>
            public double AutomaticOscillationFrequency { get; set; }

            /// <summary>
            /// Amplitude of the automatic oscillation.
            /// </summary>
            public double AutomaticOscillationAmplitude { get; set; }
        }

        internal class ChannelSettings
        {
            public ChannelSettings()
            {
                Constants = new ChannelConstantSettings();
            }

            /// <summary>
            /// Constants of the channel.
            /// </summary>
            public ChannelConstantSettings Constants { get; set; }
        }

        internal class ChannelConstantSettings
        {
            /// <summary>
            /// Factor from a duration to the time units of the control (FXSTW).
            /// </summary>
            public double FXSTW { get; set; }
        }

        internal class CommandLanguageSettings
        {
            /// <summary>
            /// Format of the command switching the automatic oscillation on.
            /// </summary>
            public string OscillationAutomatic { get; set; }

            /// <summary>
            /// Format of the G95 command taking the scaled duration.
            /// </summary>
            public string G95New2 { get; set; }

            /// <summary>
            /// Text coupling the two oscillation axes.
            /// </summary>
            public string OscillationCoupling { get; set; }

            /// <summary>
            /// Text ending the command.
            /// </summary>
            public string M30 { get; set; }
        }
    }
}
