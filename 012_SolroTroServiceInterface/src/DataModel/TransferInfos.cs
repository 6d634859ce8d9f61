using System.ComponentModel;
using System.Runtime.Serialization;

namespace SolroTro.ServiceInterface.DataModel
{

    [DataContract]
    public class TransferInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Values below zero are communication or reset states, 0 means ready, and 1 to 15 are
        /// control-reported transfer errors. 100 means a transfer is running, and 200 and above are
        /// NC connection errors. Values must stay stable because they are serialized with the
        /// contract.
        /// </summary>
        public enum EnumTransferState
        {
            /// <summary>
            /// Set by the constructor, so a transfer that has never been reported reads as Unknown
            /// rather than Ready, since Ready is 0.
            /// </summary>
            Unknown = -100,
            Ethernet_Socket_Error = -16, // Error on TCP/IP Ethernet communication socket
                   ResetRequested = -2, //!< Waiting for reset following an error
                 // State reported after the FanucPcUpdate.reset() message
                 Ready = 0, //!< Transfer mode enabled, no error
                 // State reported after the FanucPcUpdate.enable_transfer() message16
                 FuncDowloadKO = 1, 
				//!< Server response to FanucPcUpdate.abort_transfer() when no transfer was in progress. Before the FanucPcUpdate.data() it means prohibited access
				SizeStringNull = 2, //!< File name not specified, error '00'
				AttribIllegalDataType = 4, // Illegal data type description
				DataError = 5, //!< Client's data part longer than the specified file size
				OptionIsMissing = 6, //!< Control doesn't have the qualified model type for the option
				WriteProtected = 7, //!< When writing parameters is inhibited, the file name being requested is TCSn.PRM (MTTYPE = F) (M16iMODEL B) The G-Rom application program is selected. (MTTYPE = S) Writing is not possible for part programs (MTTYPE = Q) When password protection is released (COMMAND PROT = P),the file name PASS.TXT was requested. (MTTYPE = O) The area reserved for servo tuning and the area reserved for Parameters backup are notcleared.
				MemOverflow = 8, //!< Transfer data length exceeds capacity insufficient memory, File already exists (when OW = O)
				ParameterErrorPWE = 9, //!< An illegal parameter (PWE) is set
				BufferFull = 10, //!< 2 or more transfer requests for the same path
				ModeError = 12, //!< Transfer was requested when the PMC Window or a Macro was running
				DowloadRejected = 13, //!< No files selected
				AlarmDuringDowload = 15, //!< An alarm occurred in the control during transfer

				/// <summary>
				/// In progress
				/// </summary>
				TransfertInProgress = 100, //!< Data transfer in progress

				/// <summary>
				/// FOCAS error
				/// </summary>
				NCConnectKO = 200, //!< Focas function error (could not connect to the NC, call to function with invalid parameter handle)

                /// <summary>
                /// FOCAS error
                /// </summary>
                NCDisconnectKO = 201,

            // Named by the main program's converters. Their codes are not in the source: free numbers from 1001.
            BeginProcessingReceivedFile = 1001,
            ContentUpdated = 1002,
            ContentUpdating = 1003,
            FileReceived = 1004,
            FileReceivingFailed = 1005,
            FileSendingFailed = 1006,
            FileSent = 1007,
            ProcessFailure = 1008,
            TransferOk = 1009,
            Undefined = 1010
        }
        private EnumTransferState _State;
        private int _Progress;

        /// <summary>
        /// No range is enforced here, so the value is stored exactly as the setter receives it.
        /// </summary>
        [DataMember]
        public int Progress
        {
            get => _Progress;
            set
            {
                _Progress = value;
                OnPropertyChanged(nameof(Progress));
            }
        }

        [DataMember]
        public EnumTransferState State
        {
            get => _State;
            set
            {
                _State = value;
                OnPropertyChanged(nameof(State));
            }
        }

        public TransferInfos()
        {
            // The enum default of 0 would mean Ready, so the initial state is set explicitly.
            _State = EnumTransferState.Unknown;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
