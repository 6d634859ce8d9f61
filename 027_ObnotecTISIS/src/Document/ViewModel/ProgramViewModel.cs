/*
 * Holds the state behind one machining program's view: the program, its open editors, and analysis
 * results from the ISO analyzer, generator and post-processor. Most of these results are
 * dictionaries keyed by an int, holding per-axis position lists or lists of tuples that pair a
 * double with a value. Each property setter stores its value and raises PropertyChanged so bound
 * views refresh. The exception is PostProcessorResult, whose setter raises nothing.
 * TotalConsumption has no field of its own: it is derived from the two consumption values, whose
 * setters also announce it.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using ISOTextEditor;
using Obnotec.TISIS.ISOAnalyzer;
using ISOTextEditor.Data;
using System.Collections.Generic;
using Obnotec.TISIS.Common.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using TISIS.Generator.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using AxisPosition = TISIS.Generator.Data.AxisPosition;

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Creates empty containers so callers can add entries straight away without null checks.
        /// PositionsByTimes and the single-object results (Program, IsoAnalyzerOutputs,
        /// ProgramTimes, GeneratorResult, PostProcessorResult) stay null until something assigns
        /// them.
        /// </summary>
        public ProgramViewModel()
        {
            ProgramEditors = new ObservableCollection<ProgramEditor>();

            IsoAnalyzerResults = new Dictionary<int, List<IsoAnalyzerResult>>();

            MovementsByTimes = new Dictionary<int, Dictionary<Axis, List<AxisPosition>>>();
            // Keyed by function instance, so lookups depend on how IFunction implementations
            // define equality and hashing.
            MovementsByFunctionInstances = new Dictionary<IFunction, Dictionary<Axis, List<AxisPosition>>>();
            MachineActionsByTimes = new Dictionary<int, List<Tuple<double, MachineAction>>>();

            MovementStartTimes = new Dictionary<int, Dictionary<Movement, double>>();

            TempoByTimes = new Dictionary<int, List<Tuple<double, double>>>();
            FeedRatesByTimes = new Dictionary<int, List<Tuple<double, double, String>>>();

            ActiveToolNumbersByTimes = new Dictionary<int, List<Tuple<double, ActiveToolValue>>>();

            MCodesByTimes = new Dictionary<int, List<Tuple<double, List<int>>>>();
        }

        #region Fields

        private Program program;
        private ObservableCollection<ProgramEditor> programEditors;
        private Dictionary<int, List<IsoAnalyzerResult>> isoAnalyzerResults;
        private ISOAnalyzerOutput isoAnalyzerOutputs;

        private ProgramResult programTimes;
        private Dictionary<int, Dictionary<Axis, List<AxisPosition>>> movementsByTimes;
        private Dictionary<IFunction, Dictionary<Axis, List<AxisPosition>>> movementsByFunctionInstances;
        private Dictionary<int, Dictionary<Axis, List<AxisPosition>>> positionsByTimes;
        private Dictionary<int, List<Tuple<double, MachineAction>>> machineActionsByTimes;
        private Dictionary<int, Dictionary<Movement, double>> movementStartTimes;
        private Dictionary<int, List<Tuple<double, double>>> tempoByTimes;
        private Dictionary<int, List<Tuple<double, double, String>>> feedRatesByTimes;
        private Dictionary<int, List<Tuple<double, ActiveToolValue>>> activeToolNumbersByTimes;
        private Dictionary<int, List<Tuple<double, List<int>>>> mCodesByTimes;

        /// <summary>
        /// These two values are summed by TotalConsumption, which reads them on every get.
        /// </summary>
        private Double programmedConsumption;
        private Double peripheralConsumption;
        private Double energyCost;

        private GeneratorResult generatorResult;

        private PostProcessorResult postProcessorResult;
        #endregion

        #region Properties

        public Program Program
        {
            get
            {
                return program;
            }

            set
            {
                this.program = value;
                this.OnPropertyChanged("Program");
            }
        }

        /// <summary>
        /// Adding or removing editors is announced by the ObservableCollection itself. Assigning a
        /// new collection raises PropertyChanged instead, and may also set it to null, which
        /// CloseAllFindPopup guards against.
        /// </summary>
        public ObservableCollection<ProgramEditor> ProgramEditors
        {
            get
            {
                return programEditors;
            }

            set
            {
                this.programEditors = value;
                this.OnPropertyChanged("ProgramEditors");
            }
        }

        /// <summary>
        /// Plain Dictionary contents raise no events. Views only hear of a change when the whole
        /// dictionary is replaced through this setter, so editing entries in place will not refresh
        /// bindings. The same holds for every dictionary property below.
        /// </summary>
        public Dictionary<int, List<IsoAnalyzerResult>> IsoAnalyzerResults
        {
            get
            {
                return isoAnalyzerResults;
            }

            set
            {
                this.isoAnalyzerResults = value;
                this.OnPropertyChanged("IsoAnalyzerResults");
            }
        }

        public ISOAnalyzerOutput IsoAnalyzerOutputs
        {
            get
            {
                return isoAnalyzerOutputs;
            }

            set
            {
                this.isoAnalyzerOutputs = value;
                this.OnPropertyChanged("IsoAnalyzerOutputs");
            }
        }

        public ProgramResult ProgramTimes
        {
            get
            {
                return programTimes;
            }

            set
            {
                this.programTimes = value;
                this.OnPropertyChanged("ProgramTimes");
            }
        }

        public Dictionary<int, Dictionary<Axis, List<AxisPosition>>> MovementsByTimes
        {
            get
            {
                return movementsByTimes;
            }

            set
            {
                this.movementsByTimes = value;
                this.OnPropertyChanged("MovementsByTimes");
            }
        }

        public Dictionary<IFunction, Dictionary<Axis, List<AxisPosition>>> MovementsByFunctionInstances
        {
            get
            {
                return movementsByFunctionInstances;
            }

            set
            {
                this.movementsByFunctionInstances = value;
                this.OnPropertyChanged("MovementsByFunctionInstances");
            }
        }

        public Dictionary<int, Dictionary<Axis, List<AxisPosition>>> PositionsByTimes
        {
            get
            {
                return positionsByTimes;
            }

            // Called with no argument, so the CallerMemberName attribute on OnPropertyChanged
            // supplies "PositionsByTimes" as the property name.
            set
            {
                this.positionsByTimes = value;
                this.OnPropertyChanged();
            }
        }

        public Dictionary<int, List<Tuple<double, MachineAction>>> MachineActionsByTimes
        {
            get
            {
                return machineActionsByTimes;
            }

            set
            {
                this.machineActionsByTimes = value;
                this.OnPropertyChanged("MachineActionsByTimes");
            }
        }
        /// <summary>
        /// For each int key, maps every Movement object to a double, so a lookup needs the same
        /// Movement instance or one that compares equal to it.
        /// </summary>
        public Dictionary<int, Dictionary<Movement, double>> MovementStartTimes
        {
            get
            {
                return movementStartTimes;
            }

            set
            {
                this.movementStartTimes = value;
                this.OnPropertyChanged("MovementStartTimes");
            }
        }

        public Dictionary<int, List<Tuple<double, double>>> TempoByTimes
        {
            get
            {
                return tempoByTimes;
            }

            set
            {
                this.tempoByTimes = value;
                this.OnPropertyChanged("TempoByTimes");
            }
        }

        /// <summary>
        /// Each tuple carries two doubles and a string, stored in the order the producer adds them;
        /// nothing here sorts them.
        /// </summary>
        public Dictionary<int, List<Tuple<double, double, string>>> FeedRatesByTimes
        {
            get
            {
                return feedRatesByTimes;
            }

            set
            {
                this.feedRatesByTimes = value;
                this.OnPropertyChanged("FeedRatesByTimes");
            }
        }

        public Dictionary<int, List<Tuple<double, ActiveToolValue>>> ActiveToolNumbersByTimes
        {
            get
            {
                return activeToolNumbersByTimes;
            }

            set
            {
                this.activeToolNumbersByTimes = value;
                this.OnPropertyChanged("ActiveToolNumbersByTimes");
            }
        }

        public Dictionary<int, List<Tuple<double, List<int>>>> MCodesByTimes
        {
            get
            {
                return mCodesByTimes;
            }

            set
            {
                this.mCodesByTimes = value;
                this.OnPropertyChanged("MCodesByTimes");
            }
        }

        public Double ProgrammedConsumption
        {
            get
            {
                return programmedConsumption;
            }

            set
            {
                this.programmedConsumption = value;
                this.OnPropertyChanged("ProgrammedConsumption");
                // TotalConsumption depends on this field, so it is announced too. Without this, a
                // bound total would keep showing its old sum.
                this.OnPropertyChanged("TotalConsumption");
            }
        }

        public Double PeripheralConsumption
        {
            get
            {
                return peripheralConsumption;
            }

            set
            {
                peripheralConsumption = value;
                this.OnPropertyChanged("PeripheralConsumption");
                // Raised for the same reason as in ProgrammedConsumption, because the total also
                // reads peripheralConsumption.
                this.OnPropertyChanged("TotalConsumption");
            }
        }

        public Double EnergyCost
        {
            get
            {
                return energyCost;
            }

            set
            {
                this.energyCost = value;
                this.OnPropertyChanged("EnergyCost");
                this.OnPropertyChanged("EnergyCost");
            }
        }

        /// <summary>
        /// Computed on every read rather than stored. For example, 2.5 programmed plus 1.0
        /// peripheral gives 3.5. It has no setter and updates in views only through the
        /// notifications raised by the two consumption setters.
        /// </summary>
        public Double TotalConsumption
        {
            get
            {
                return this.programmedConsumption + this.peripheralConsumption;
            }
        }

        public GeneratorResult GeneratorResult
        {
            get
            {
                return generatorResult;
            }

            set
            {
                this.generatorResult = value;
                this.OnPropertyChanged("GeneratorResult");
            }
        }

        /// <summary>
        /// Returns quietly if ProgramEditors was set to null. Otherwise it calls CloseFindControl
        /// on each editor in the collection's order. Changing the collection during this loop would
        /// make the enumerator throw.
        /// </summary>
        public void CloseAllFindPopup()
        {
            if (this.ProgramEditors == null) return;
            foreach (ProgramEditor programEditor in this.ProgramEditors)
            {
                programEditor.CloseFindControl();
            }
        }

        public PostProcessorResult PostProcessorResult
        {
            get
            {
                return postProcessorResult;
            }

            // Unlike the other setters, this one raises no PropertyChanged, so views bound to
            // PostProcessorResult are not told when it is replaced.
            set
            {
                this.postProcessorResult = value;
            }
        }
        #endregion

        #region Property Changed Event
        /// <summary>
        /// Raised with the name of the changed property, which is what WPF-style bindings listen
        /// to.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a subclass can add its own handling. Callers may pass an explicit name, as
        /// most setters here do, or rely on CallerMemberName.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler _Temp = PropertyChanged;
            if (_Temp != null) _Temp(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
