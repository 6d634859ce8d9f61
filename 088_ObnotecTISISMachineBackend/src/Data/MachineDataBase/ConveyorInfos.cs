/*
 * Groups six machine values for a chip conveyor and a part conveyor, each held in a
 * SingleValueData wrapper. The constructor binds every wrapper to a key from Constants and the
 * MachineConstants.GetAlways setting, so a fresh instance already has all six in place. Properties
 * hand out or replace those wrapper objects directly, and the class offers PropertyChanged for
 * subscribers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class ConveyorInfos : INotifyPropertyChanged
    {
        #region Private variables

        private SingleValueData<bool> mChipConveyorActivation;
        private SingleValueData<Int16> mChipConveyorRunningTime;
        private SingleValueData<Int16> mChipConveyorStopTime;
        private SingleValueData<bool> mPartConveyorActivation;
        private SingleValueData<bool> mPartConveyorManualCycle;
        private SingleValueData<Int16> mPartConveyorRunningTime;


        #endregion

        #region Construction
        /// <summary>
        /// Each wrapper's type parameter follows the value it carries: bool for on/off flags and
        /// Int16 for the running and stop times.
        /// </summary>
        public ConveyorInfos()
        {
            ChipConveyorActivation  = new SingleValueData<bool>(Constants.MAIN_SHAFT_FEED_ENABLE_SPINDLE1, MachineConstants.GetAlways);
            ChipConveyorRunningTime = new SingleValueData<Int16>(Constants.MAIN_SHAFT_FEED_TIMEON_SPINDLE1, MachineConstants.GetAlways);
            ChipConveyorStopTime    = new SingleValueData<Int16>(Constants.MAIN_SHAFT_FEED_TIMEOFF_SPINDLE1, MachineConstants.GetAlways);

            PartConveyorActivation  = new SingleValueData<bool>(Constants.BUNDLE_TASK_STOP_DELOOP_SPINDLE1, MachineConstants.GetAlways);
            PartConveyorRunningTime = new SingleValueData<Int16>(Constants.BUNDLE_TASK_STOP_DELOOPING_TIME_SPINDLE1, MachineConstants.GetAlways);
            PartConveyorManualCycle = new SingleValueData<bool>(Constants.BUNDLE_TASK_STOP_JUMP_SPINDLE1, MachineConstants.GetAlways);
        }

        #endregion;

        #region Public properties
                /// <summary>
                /// Setters swap the wrapper object itself and raise no PropertyChanged, so a
                /// wrapper assigned here replaces the one the constructor bound.
                /// </summary>
                public SingleValueData<bool>  ChipConveyorActivation  { get { return mChipConveyorActivation;  } set { mChipConveyorActivation  = value; } }
                public SingleValueData<Int16> ChipConveyorRunningTime { get { return mChipConveyorRunningTime; } set { mChipConveyorRunningTime = value; } }
                public SingleValueData<Int16> ChipConveyorStopTime    { get { return mChipConveyorStopTime;    } set { mChipConveyorStopTime    = value; } }
               
                public SingleValueData<bool> PartConveyorActivation { get { return mPartConveyorActivation; } set { mPartConveyorActivation = value; } }
                public SingleValueData<bool> PartConveyorManualCycle { get { return mPartConveyorManualCycle; } set { mPartConveyorManualCycle = value; } }
                public SingleValueData<Int16> PartConveyorRunningTime { get { return mPartConveyorRunningTime; } set { mPartConveyorRunningTime = value; }  }

        #endregion;

        #region Change notifications

        #region Value Types
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// When no argument is given, [CallerMemberName] fills in the calling member's name, so a
        /// property that calls OnPropertyChanged() reports itself.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Reading the event into a local first means a subscriber removed on another thread
            // after the null check cannot leave a null delegate to invoke.
            var Handler = this.PropertyChanged;
            // With no subscribers the method returns without allocating event arguments.
            if(Handler == null)
                return;

            Handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
        #endregion
    }
}
