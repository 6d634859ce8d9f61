/*
 * Holds a machine's eco mode settings as observable single-value data points. There are three
 * configured times, stored as Int16, and each is paired with an Int32 current-time point. The
 * Int16 wrapper properties write a new configured time, reset the paired current time to zero, and
 * raise PropertyChanged under the wrapper's own name. Lamp presence is read once from the
 * sliding-head flag of the static machine information at construction.
 */
using System;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class EcoModeInfos:System.ComponentModel.INotifyPropertyChanged
    {
        public readonly StaticsMachineInformations StaticsMachineInformations;

        public EcoModeInfos(StaticsMachineInformations _StaticsMachineInformations)
        {
            StaticsMachineInformations= _StaticsMachineInformations;

            // Every data point is created with the same localization value and the same instance
            // returned by GetInstance.
            this.EcoModeActivation = new SingleValueData<bool>(TisisLocalization.TerminalUIConfigurationMachine, TerminalUILevelPerformanceDataPoint.GetInstance());
            this.EcoModeAfterProductionTime = new SingleValueData<short>(TisisLocalization.TerminalUIConfigurationMachine, TerminalUILevelPerformanceDataPoint.GetInstance());
            this.EcoModeAfterInactivityTime = new SingleValueData<short>(TisisLocalization.TerminalUIConfigurationMachine, TerminalUILevelPerformanceDataPoint.GetInstance());

            this.EcoModeAfterProductionCurrentTime = new SingleValueData<int>(TisisLocalization.TerminalUIConfigurationMachine, TerminalUILevelPerformanceDataPoint.GetInstance());
            this.EcoModeAfterInactivityCurrentTime = new SingleValueData<int>(TisisLocalization.TerminalUIConfigurationMachine, TerminalUILevelPerformanceDataPoint.GetInstance());

            // The bool is copied once, so a later change to SlidingHeadPresent is not seen here
            // unless this property is set again.
            this.EcoModeLampPresent = StaticsMachineInformations.SlidingHeadPresent;

            this.EcoModeLampInactivityTime = new SingleValueData<short>(TisisLocalization.TerminalUIConfigurationMachine, TerminalUILevelPerformanceDataPoint.GetInstance());
            this.EcoModeLampInactivityCurrentTime = new SingleValueData<int>(TisisLocalization.TerminalUIConfigurationMachine, TerminalUILevelPerformanceDataPoint.GetInstance());
        }

        /// <summary>
        /// Writing a new time restarts its counter: setting 30 while the current time is 12 leaves
        /// the current time at 0. The event carries "AfterProductionTime", not the data point's
        /// name.
        /// </summary>
        public Int16 AfterProductionTime { get { return this.EcoModeAfterProductionTime.Value; } set { this.EcoModeAfterProductionTime.SetValue(value); this.EcoModeAfterProductionCurrentTime.SetValue(0); OnPropertyChanged(); } }
        public Int16 InactivityTime { get { return this.EcoModeAfterInactivityTime.Value; } set { this.EcoModeAfterInactivityTime.SetValue(value); this.EcoModeAfterInactivityCurrentTime.SetValue(0); OnPropertyChanged(); } }
        public Int16 LampInactivityTime { get { return this.EcoModeLampInactivityTime.Value; } set { this.EcoModeLampInactivityTime.SetValue(value); this.EcoModeLampInactivityCurrentTime.SetValue(0); OnPropertyChanged(); } }

        public SingleValueData<bool> EcoModeActivation { 
            get; 
            set; 
        }
        /// <summary>
        /// Configured times are Int16, so they are capped at 32767, while the matching current-time
        /// points are Int32.
        /// </summary>
        public SingleValueData<Int16> EcoModeAfterProductionTime
        {
            get;
            set;
        }

        public SingleValueData<Int32> EcoModeAfterProductionCurrentTime
        {
            get;
            set;
        }

        public SingleValueData<Int16> EcoModeAfterInactivityTime
        {
            get;
            set;
        }

        public SingleValueData<Int32> EcoModeAfterInactivityCurrentTime
        {
            get;
            set;
        }

        public SingleValueData<Int16> EcoModeLampInactivityTime
        {
            get;
            set;
        }

        public SingleValueData<Int32> EcoModeLampInactivityCurrentTime
        {
            get;
            set;
        }

        /// <summary>
        /// Despite its name, this field is the only storage behind EcoModeLampPresent.
        /// </summary>
        bool _slidingHeadPresent;
        public bool EcoModeLampPresent
        {
            get 
            {
                return _slidingHeadPresent;
            }
            set
            {
                _slidingHeadPresent = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is given.
        /// </summary>
        protected virtual void OnPropertyChanged(
            [CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list, even if a subscriber detaches in between.
            var eh = PropertyChanged;
            if (eh == null)
                return;

            eh(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }
    }
}
