/*
 * Holds the persisted multi-program setup: the program list, which program is selected and which
 * is to run, loop mode with its initial and remaining counters, run status and an alarm-view
 * switching flag. It is read and written as XML with XmlSerializer. Every setter raises
 * PropertyChanged with its own property name, so an owning object can react to any edit. Listeners
 * attached to ProgramList's CollectionChanged also see adds and removals in the list.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.TISIS.MachineBackend.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase.MultiProgram
{
    public class MultiProgramConfigurationInfos : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private ObservableCollection<MultiProgramProgramInfos> _programList;
        /// <summary>
        /// Serialized as one wrapper element holding one element named ProgramList per entry.
        /// Assigning a new list raises PropertyChanged, but a CollectionChanged handler hooked on
        /// the previous list stays on that previous instance.
        /// </summary>
        [XmlArray]
        [XmlArrayItem("ProgramList")]
        public ObservableCollection<MultiProgramProgramInfos> ProgramList
        {
            get
            {
                return _programList;
            }
            set
            {
                _programList = value;
                OnPropertyChanged();
            }
        }

        private int _programToExecuteNumber;
        [XmlElement]
        public int ProgramToExecuteNumber
        {
            get
            {
                return _programToExecuteNumber;
            }
            set
            {
                _programToExecuteNumber = value;
                OnPropertyChanged();

            }
        }

        private int _selectedProgram;
        [XmlElement]
        public int SelectedProgram
        {
            get
            {
                return _selectedProgram;
            }
            set
            {
                _selectedProgram = value;
                OnPropertyChanged();

            }
        }

        private EnumSelectedMultiProgramLoopControl _loopMode;
        [XmlElement]
        public EnumSelectedMultiProgramLoopControl LoopMode
        {
            get
            {
                return _loopMode;
            }
            set
            {
                _loopMode = value;
                OnPropertyChanged();

            }
        }

        private int _loopInitialCounter;
        [XmlElement]
        public int LoopInitialCounter
        {
            get
            {
                return _loopInitialCounter;
            }
            set
            {
                _loopInitialCounter = value;
                OnPropertyChanged();
            }
        }

        private int _loopLeftCounter;
        [XmlElement]
        public int LoopLeftCounter
        {
            get
            {
                return _loopLeftCounter;
            }
            set
            {
                _loopLeftCounter = value;
                OnPropertyChanged();
            }
        }

        private EnumMultiProgramStatus _status;
        [XmlElement]
        public EnumMultiProgramStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                OnPropertyChanged();
            }
        }

        private bool _automaticAlarmViewSwitchingInhibition;
        [XmlElement]
        public bool AutomaticAlarmViewSwitchingInhibition
        {
            get
            {
                return _automaticAlarmViewSwitchingInhibition;
            }
            set
            {
                _automaticAlarmViewSwitchingInhibition = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. It also sets the defaults
        /// kept when no file is read: an empty list, program 1 both selected and to execute, Count
        /// loop mode with both counters at 1, and status Stopped. No handler can be attached yet,
        /// so these assignments raise no event.
        /// </summary>
        public MultiProgramConfigurationInfos()
        {
            ProgramList = new ObservableCollection<MultiProgramProgramInfos>();
            ProgramToExecuteNumber = 1;
            SelectedProgram = 1;
            LoopMode = EnumSelectedMultiProgramLoopControl.Count;
            LoopInitialCounter = 1;
            LoopLeftCounter = 1;
            Status = EnumMultiProgramStatus.Stopped;
            AutomaticAlarmViewSwitchingInhibition = false;
        }
        
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local first means a handler removed by another thread
            // between the null test and the call cannot leave a null to invoke.
            var handler = PropertyChanged;
            if (handler == null)
                return;

            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
