/*
 * Tracks part production for one machine by wrapping its production counters, cycle time,
 * bar-length readings and work-order bytes in data objects, and exposes derived figures for data
 * binding. PartsProduction holds a seven-slot int array; the index-based properties read its
 * slots, and each setter rebuilds the whole array with one slot replaced. When that array reports
 * a new Value, the handler counts the parts added since the last remembered counts, decides
 * whether to trigger bar emptying, stores new baselines and re-raises change notifications for
 * every counter property. Cycle-time and work-order byte changes are turned into notifications for
 * the rate, end-time and work-order-ID properties in the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class PartsInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Machine owning these counters; the production handler reads its IsTaiwan flag, work
        /// order, custom counters and application database.
        /// </summary>
        public readonly Machine Machine;

        public PartsInfos(Machine _Machine, List<PathInfos> _PathInfos)
        {
            Machine = _Machine;
            // Assigning through the property setter subscribes PartsProduction_PropertyChanged, so
            // counter changes drive the emptying logic from construction on.
            PartsProduction = new PooledMultipleValueData<int>("PartsProduction", MachineConstants.GetAlways);
            CycleTime = new PooledSingleValueData<int>("CycleTime", MachineConstants.GetAlways);
            PartEmptying = new SingleValueData<bool>("PartEmptying", MachineConstants.GetAlways);
            EndOfBarStop = new SingleValueData<bool>("EndOfBarStop", MachineConstants.GetAlways);
            SbfBarLenghtLeft = new SingleValueData<int>("SbfBarLenghtLeft", MachineConstants.GetAlways);
            SbfPartLenght = new SingleValueData<int>("SbfPartLenght", MachineConstants.GetAlways);
            // GetPartsLeftOnBar reads SbfPartLenght and SbfBarLenghtLeft, which are created on the
            // lines above.
            PartsLeftOnBar = new PooledSpecialValueData<int>("PartsLeftOnBar", MachineConstants.GetAlways, GetPartsLeftOnBar);
            // The private setter subscribes the change handler and derives WorkOrderId at once
            // from the initial bytes.
            WorkOrderData = new PooledMultipleValueData<byte>("WorkOrderData", MachineConstants.GetAlways);

            Breakpoints = new List<BreakpointInfos>();
            // One breakpoint entry per path; for PathId 1 the names become
            // Path[1].Router.WK1.Spindle and Path[1].Router.M6.DI1.
            foreach (PathInfos PI in _PathInfos)
            {
                Breakpoints.Add(new BreakpointInfos($"Path[{PI.PathId}].Router.WK1.Spindle", $"Path[{PI.PathId}].Router.M6.DI1"));
            }

            // Baselines start at the current production-cycle and parts-out counts, so the first
            // handled change only counts parts added after construction.
            mCurrPartsProducedCalculed = PartsProduction.Value[0];
            mLastPartsProducedCalculed = PartsProduction.Value[2];
        }

        #region members

        /// <summary>
        /// Parts production
        /// </summary>
        public PooledMultipleValueData<int> PartsProduction
        {
            get { return partsProduction; }
            set
            {
                partsProduction = value;
                partsProduction.PropertyChanged += PartsProduction_PropertyChanged;
                OnPropertyChanged(nameof(PartsProduction));
            }
        }
        /// <summary>
        /// Parts produced
        /// </summary>
        public int NumberOfProductionCycles{ get => PartsProduction.Value[0]; }
        /// <summary>
        /// Total cycles (subtracted on restart)
        /// </summary>
        public int NumberOfTotalCycles { get => PartsProduction.Value[1]; }
        /// <summary>
        /// Parts out
        /// </summary>
        public int NumberOfPartsOut { get => PartsProduction.Value[2]; }
        /// <summary>
        /// Parts to produce
        /// </summary>
        public int PartsToProduce
        {
            // Slots of PartsProduction.Value: 0 production cycles, 1 total cycles, 2 parts out, 3
            // parts to produce, 4 parts produced, 5 parts left, 6 parts total.
            get => PartsProduction.Value[3];
            set
            {
                // Value is set as a whole, so the full seven-element array is rebuilt with only
                // slot 3 replaced; the other slots are copied from the current array, which must
                // hold at least seven elements.
                PartsProduction.Value = new int[] { PartsProduction.Value[0], PartsProduction.Value[1], PartsProduction.Value[2], value, PartsProduction.Value[4], PartsProduction.Value[5], PartsProduction.Value[6] };
                OnPropertyChanged(nameof(PartsToProduce));
                OnPropertyChanged(nameof(PartsProducedCalculed));
            }
        }
        /// <summary>
        /// Parts produced
        /// </summary>
        public int PartsProduced
        {
            get => PartsProduction.Value[4];
            set
            {
                // Same whole-array rewrite, replacing slot 4.
                PartsProduction.Value = new int[] { PartsProduction.Value[0], PartsProduction.Value[1], PartsProduction.Value[2], PartsProduction.Value[3], value, PartsProduction.Value[5], PartsProduction.Value[6] };
                OnPropertyChanged(nameof(PartsProduced));
            }
        }
        /// <summary>
        /// Calculed on restart
        /// </summary>
        public int PartsProducedCalculed
        {
            get
            {
                // Derived, not stored: with a total of 100 and 30 left, this returns 70.
                return PartsTotal - PartsLeft;
            }
            set
            {
                // The assigned value is ignored; setting only raises the notification so bound
                // views re-read the derived result.
                OnPropertyChanged(nameof(PartsProducedCalculed));
            }
        }
        /// <summary>
        /// Parts left
        /// </summary>
        public int PartsLeft
        {
            get => PartsProduction.Value[5];
            set
            {
                // Replaces slot 5; parts left feed EndProduction and PartsProducedCalculed, so
                // both are re-announced below.
                PartsProduction.Value = new int[] { PartsProduction.Value[0], PartsProduction.Value[1], PartsProduction.Value[2], PartsProduction.Value[3], PartsProduction.Value[4], value, PartsProduction.Value[6] };
                OnPropertyChanged(nameof(PartsLeft));
                EndProduction_PropertyChanged();
                OnPropertyChanged(nameof(PartsProducedCalculed));
            }
        }

        /// <summary>
        /// Parts total = parts left + parts done
        /// </summary>
        public int PartsTotal
        {
            get { return PartsProduction.Value[6]; }
            set
            {
                // Same whole-array rewrite, replacing slot 6.
                PartsProduction.Value = new int[] { PartsProduction.Value[0], PartsProduction.Value[1], PartsProduction.Value[2], PartsProduction.Value[3], PartsProduction.Value[4], PartsProduction.Value[5], value };
                OnPropertyChanged(nameof(PartsTotal));
            }
        }

        public PooledSingleValueData<int> CycleTime
        {
            get { return cycleTime; }
            set
            {
                // Null on the first assignment from the constructor; otherwise the previous
                // instance is unhooked so it no longer raises notifications here.
                if (cycleTime != null)
                    cycleTime.PropertyChanged -= CycleTime_PropertyChanged;
                cycleTime = value;
                cycleTime.PropertyChanged += CycleTime_PropertyChanged;
                OnPropertyChanged(nameof(CycleTime));
            }
        }
        /// <summary>
        /// Owner path cycle time
        /// </summary>
        public double PartCycleTime
        {
            get
            {
                // Round-trips the integer seconds through TimeSpan, so the result equals
                // CycleTime.Value as a double, e.g. 12 gives 12.0.
                TimeSpan TS = TimeSpan.FromSeconds(CycleTime.Value);
                return TS.TotalSeconds;
            }
        }
        /// <summary>
        /// Owner path production min
        /// </summary>
        public double ProductionMin
        {
            get
            {
                // Guards against division by zero; a 12 s cycle gives 5 parts per minute, and 0 or
                // a negative cycle gives 0.
                if (PartCycleTime > 0)
                    return 60 / PartCycleTime;
                return 0;
            }
        }
        /// <summary>
        /// Owner path production hour
        /// </summary>
        public double ProductionHour
        {
            get
            {
                // Same guard; a 12 s cycle gives 300 parts per hour.
                if (PartCycleTime > 0)
                    return 3600 / PartCycleTime;
                return 0;
            }
        }
        /// <summary>
        /// Time of end production (now + CycleTime * parts left)
        /// </summary>
        public DateTime EndProduction
        {
            get
            {
                // Recomputed from the clock on every read: a 12 s cycle with 50 parts left gives
                // now plus 600 seconds.
                DateTime ret = DateTime.Now;
                ret = ret.AddSeconds(PartCycleTime * PartsLeft);
                return ret;
            }
        }
        /// <summary>
        /// Time of end production formatted
        /// </summary>
        public string EndProductionStr => EndProduction.ToString();

        /// <summary>
        /// Raised from the PartsLeft setter and the cycle-time handler, the two inputs of the
        /// estimate; bound views only refresh the clock part when one of them changes.
        /// </summary>
        public void EndProduction_PropertyChanged()
        {
            OnPropertyChanged(nameof(EndProduction));
            OnPropertyChanged(nameof(EndProductionStr));
        }

        /// <summary>
        /// Breakpoint messages
        /// </summary>
        public List<BreakpointInfos> Breakpoints
        {
            get { return breakpoints; }
            set
            {
                // No notification is raised when the list is replaced.
                breakpoints = value;
            }
        }

        /// <summary>
        /// Part empty properties. True if no material during the cycle.
        /// </summary>
        public SingleValueData<bool> PartEmptying
        {
            get { return partEmptying; }
            set
            {
                partEmptying = value;
                OnPropertyChanged(nameof(PartEmptying));
            }
        }
        /// <summary>
        /// End of bar stop true if sbf9 called TC99 = EOB
        /// </summary>
        public SingleValueData<bool> EndOfBarStop
        {
            get { return endOfBarStop; }
            set
            {
                endOfBarStop = value;
                OnPropertyChanged(nameof(EndOfBarStop));
            }
        }
        /// <summary>
        /// Bar len left so I can produce your part len I have?
        /// </summary>
        public SingleValueData<int> SbfBarLenghtLeft
        {
            get { return sbfBarLenghtLeft; }
            set
            {
                sbfBarLenghtLeft = value;
                OnPropertyChanged(nameof(SbfBarLenghtLeft));
            }
        }
        /// <summary>
        /// Part len you ask?
        /// </summary>
        public SingleValueData<int> SbfPartLenght
        {
            get { return sbfPartLenght; }
            set
            {
                sbfPartLenght = value;
                OnPropertyChanged(nameof(SbfPartLenght));
            }
        }

        /// <summary>
        /// Estimation on what's on bar
        /// </summary>
        public PooledSpecialValueData<int> PartsLeftOnBar
        {
            get { return partsLeftOnBar; }
            set
            {
                partsLeftOnBar = value;
                OnPropertyChanged(nameof(PartsLeftOnBar));
            }
        }

        /// <summary>
        /// Work order data
        /// </summary>
        public PooledMultipleValueData<byte> WorkOrderData
        {
            get { return workOrderData; }
            private set
            {
                // Null on the constructor call; otherwise the old instance is detached before the
                // new one is attached.
                if (workOrderData != null)
                    workOrderData.PropertyChanged -= WorkOrderData_PropertyChanged;
                workOrderData = value;
                workOrderData.PropertyChanged += WorkOrderData_PropertyChanged;
                WorkOrderId = WorkOrderData_ConvertByteArrayToString(workOrderData.Value);
                // CallerMemberName fills in WorkOrderData as the property name.
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Work order ID
        /// </summary>
        public string WorkOrderId
        {
            get => workOrderId;
            private set
            {
                workOrderId = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region private members
        /// <summary>
        /// Breakpoint messages
        /// </summary>
        private List<BreakpointInfos> breakpoints;
        private string workOrderId;

        private PooledMultipleValueData<int> partsProduction;
        private PooledSingleValueData<int> cycleTime;
        private SingleValueData<bool> partEmptying;
        private SingleValueData<bool> endOfBarStop;
        private SingleValueData<int> sbfBarLenghtLeft;
        private SingleValueData<int> sbfPartLenght;
        private PooledSpecialValueData<int> partsLeftOnBar;
        private PooledMultipleValueData<byte> workOrderData;

        /// <summary>
        /// Baselines for slots 0 and 2 from the last handled change; the handler compares against
        /// them to count newly produced parts.
        /// </summary>
        int mCurrPartsProducedCalculed = 0;
        int mLastPartsProducedCalculed = 0;
        #endregion

        #region handlers

        private void PartsProduction_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Value changes carry new counters; other property names from the data object are
            // ignored.
            if (e.PropertyName == "Value")
            {
                // Emptying runs unless one of the checks below clears this flag.
                bool _PerformEmptying = true;
                int _LastPartOut = PartsProduction.Value[2];
                // Parts-out growth takes priority; slot 0 is checked only when slot 2 did not rise
                // above its baseline.
                if (_LastPartOut > mLastPartsProducedCalculed)
                {
                    int partsDone = PartsProduction.Value[2] - mLastPartsProducedCalculed;
                    // Small increments suppress emptying: under 5 new parts on a Taiwan machine,
                    // under 2 otherwise; e.g. baseline 10 and new value 11 gives 1, so no
                    // emptying.
                    if (Machine.IsTaiwan)
                    {
                        if (partsDone < 5)
                        {
                            _PerformEmptying = false;
                        }
                    }
                    else
                    {
                        if (partsDone < 2)
                        {
                            _PerformEmptying = false;
                        }
                    }
                    // Runs once per new part; the checks read work-order state, not the loop
                    // counter.
                    while (partsDone > 0)
                    {
                        // With custom counter 0 saved, emptying is suppressed near the end of the
                        // work order only if the wanted emptying length, counter value times parts
                        // to produce, is positive.
                        if (Machine.DataBase.GetCustomCountersList[0].Save)
                        {
                            if (Machine.WorkOrder.Value.ComputeEmptying)
                            {
                                int _WantedEmptyingLen = (int)Machine.DataBase.GetCustomCountersList[0].Value * Machine.WorkOrder.Value.PartsToProduce;
                                // End-of-order test: with 100 parts to produce and 3 parts kept on
                                // the bar before emptying at end of production, PartsDone 98 gives
                                // 97 >= 97, so emptying is skipped.
                                if (
                                    (Machine.WorkOrder.Value.PartsDone - 1 >= Machine.WorkOrder.Value.PartsToProduce - Machine.ApplicationData.DataBase.PartsOnBarBeforeEmptyingAtEOP)
                                    && (_WantedEmptyingLen > 0)
                                )
                                {
                                    _PerformEmptying = false;
                                }
                            }
                        }
                        else
                        {
                            // Without a saved custom counter, the same end-of-order test applies
                            // whenever ComputeEmptying is set.
                            if (1 > 0)
                            {
                                if (
                                    (Machine.WorkOrder.Value.PartsDone - 1 >= Machine.WorkOrder.Value.PartsToProduce - Machine.ApplicationData.DataBase.PartsOnBarBeforeEmptyingAtEOP)
                                    && Machine.WorkOrder.Value.ComputeEmptying
                                )
                                {
                                    _PerformEmptying = false;
                                }
                            }
                        }
                        partsDone = partsDone - 1;
                    }
                }
                else if (PartsProduction.Value[0] > mCurrPartsProducedCalculed)
                {
                    // Production-cycle growth path: the same per-part checks, but no
                    // minimum-increment rule, so a single new cycle can still trigger emptying.
                    int partsDone = PartsProduction.Value[0] - mCurrPartsProducedCalculed;
                    while (partsDone > 0)
                    {
                        if (Machine.DataBase.GetCustomCountersList[0].Save)
                        {
                            if (Machine.WorkOrder.Value.ComputeEmptying)
                            {
                                int _WantedEmptyingLen = (int)Machine.DataBase.GetCustomCountersList[0].Value * Machine.WorkOrder.Value.PartsToProduce;
                                if (
                                    (Machine.WorkOrder.Value.PartsDone - 1 >= Machine.WorkOrder.Value.PartsToProduce - Machine.ApplicationData.DataBase.PartsOnBarBeforeEmptyingAtEOP)
                                    && (_WantedEmptyingLen > 0)
                                )
                                {
                                    _PerformEmptying = false;
                                }
                            }
                        }
                        else
                        {
                            if (1 > 0)
                            {
                                if (
                                    (Machine.WorkOrder.Value.PartsDone - 1 >= Machine.WorkOrder.Value.PartsToProduce - Machine.ApplicationData.DataBase.PartsOnBarBeforeEmptyingAtEOP)
                                    && Machine.WorkOrder.Value.ComputeEmptying
                                )
                                {
                                    _PerformEmptying = false;
                                }
                            }
                        }
                        partsDone -= 1;
                    }
                }
                // Baselines move to the current counts after the checks, so the next change is
                // measured from here.
                mCurrPartsProducedCalculed = PartsProduction.Value[0];
                mLastPartsProducedCalculed = PartsProduction.Value[2];

                if (_PerformEmptying)
                {
                    // Called at most once per change, however many parts were added.
                    Emptying.EmptyingDataManager.PerformEmptying();
                }

                // All counter views are re-announced because any slot of the array may have
                // changed.
                OnPropertyChanged(nameof(NumberOfProductionCycles));
                OnPropertyChanged(nameof(NumberOfTotalCycles));
                OnPropertyChanged(nameof(NumberOfPartsOut));
                OnPropertyChanged(nameof(PartsToProduce));
                OnPropertyChanged(nameof(PartsProduced));
                OnPropertyChanged(nameof(PartsProducedCalculed));
                OnPropertyChanged(nameof(PartsLeft));
                OnPropertyChanged(nameof(PartsTotal));
            }
        }

        private void CycleTime_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Rate and end-time properties all derive from CycleTime, so they are refreshed
                // together.
                OnPropertyChanged("PartCycleTime");
                OnPropertyChanged("ProductionMin");
                OnPropertyChanged("ProductionHour");
                EndProduction_PropertyChanged();
            }
        }

        private int GetPartsLeftOnBar()
        {
            // Refreshes the part length before it is used as the divisor.
            SbfPartLenght.Read();
            if (SbfPartLenght.Value > 0)
            {
                // Integer division plus one: 250 left with a part length of 100 gives 2 + 1 = 3.
                return (SbfBarLenghtLeft.Read() / SbfPartLenght.Value) + 1;
            }
            // Returned when the part length is zero or negative, avoiding division by zero.
            return 65535;
        }

        private void WorkOrderData_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Reacts to any property name, unlike the other handlers.
            WorkOrderId = WorkOrderData_ConvertByteArrayToString(WorkOrderData.Value);
        }

        private static string WorkOrderData_ConvertByteArrayToString(byte[] WorkOrderData)
        {
            // Each byte becomes the char with the same code, and trailing NUL characters are
            // trimmed: bytes 65, 66, 0, 0 become AB.
            return new string(Array.ConvertAll(WorkOrderData, e => (char)e).ToArray()).TrimEnd('\0');
        }

        #endregion

        #region INotifyPropertyChanged
        /// <summary>
        /// Used for event data binding
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Needed for event data binding
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first keeps a concurrent unsubscribe from nulling it between
            // the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
