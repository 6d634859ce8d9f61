/*
 * Groups twelve boolean machine settings, each wrapped in a SingleValueData<bool> that is bound to
 * its own dataset ID from MachineDatasetUtilities. The constructor creates every wrapper up front
 * with MachineConstants.GetAlways, so a new instance has no null members and needs no further
 * setup call. Two parallel sets of five flags cover the 1560 and 120340 systems, and two single
 * flags cover cooling and the fluid manager. The properties return the wrapper objects themselves,
 * so callers read values through SingleValueData rather than through this class. The class also
 * carries a PropertyChanged event and a protected helper for raising it.
 */
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public class HighPressureSystemInfos : INotifyPropertyChanged
    {
        #region Private Data Members

        /// <summary>
        /// First of the five flags in the 1560 group; each field below keeps the wrapper made in
        /// the constructor until a caller assigns a new one through the matching property.
        /// </summary>
        private SingleValueData<bool> _System1560BarsActivation;

        private SingleValueData<bool> _System1560Bars8Valves;

        private SingleValueData<bool> _System1560BarsActivationWithoutCooling;

        private SingleValueData<bool> _System1560BarsPumpActivationWithoutValves;

        private SingleValueData<bool> _System1560BarsAlarmActivationWithoutCommand;

        /// <summary>
        /// The 120340 group mirrors the 1560 group field for field, except that StopWithSpindle
        /// takes the place of 8Valves.
        /// </summary>
        private SingleValueData<bool> _System120340BarsActivation;

        private SingleValueData<bool> _System120340StopWithSpindle;

        private SingleValueData<bool> _System120340BarsActivationWithoutCooling;

        private SingleValueData<bool> _System120340BarsPumpActivationWithoutValves;

        private SingleValueData<bool> _System120340BarsAlarmActivationWithoutCommand;

        /// <summary>
        /// These last two flags stand alone and belong to neither pressure group.
        /// </summary>
        private SingleValueData<bool> _SystemCoolingActivation;

        private SingleValueData<bool> _FluidManagerActivation;


        #endregion

        #region Construction
        public HighPressureSystemInfos()
        {
            // Each wrapper pairs one dataset ID with the same GetAlways constant. A new flag needs
            // a field, an ID in MachineDatasetUtilities and a line here; without the line here,
            // its property would return null.
            this._System1560BarsActivation = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_1560BarsActivation, MachineConstants.GetAlways);
            this._System1560Bars8Valves = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_1560Bars8Valves, MachineConstants.GetAlways);
            this._System1560BarsActivationWithoutCooling = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_1560BarsActivationWithoutCooling, MachineConstants.GetAlways);
            this._System1560BarsPumpActivationWithoutValves = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_1560BarsPumpActivationWithoutValves, MachineConstants.GetAlways);
            this._System1560BarsAlarmActivationWithoutCommand = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_1560BarsAlarmActivationWithoutCommand, MachineConstants.GetAlways);
            this._System120340BarsActivation = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_120340BarsActivation, MachineConstants.GetAlways);
            this._System120340StopWithSpindle = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_120340StopWithSpindle, MachineConstants.GetAlways);
            this._System120340BarsActivationWithoutCooling = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_120340BarsActivationWithoutCooling, MachineConstants.GetAlways);
            this._System120340BarsPumpActivationWithoutValves = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_120340BarsPumpActivationWithoutValves, MachineConstants.GetAlways);
            this._System120340BarsAlarmActivationWithoutCommand = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_120340BarsAlarmActivationWithoutCommand, MachineConstants.GetAlways);
            this._SystemCoolingActivation = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_SystemCoolingActivation, MachineConstants.GetAlways);
            this._FluidManagerActivation = new SingleValueData<bool>(MachineDatasetUtilities.DatsetIDOf_FluidManagerActivation, MachineConstants.GetAlways);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Every property is a plain pass-through: the getter returns the stored wrapper and the
        /// setter swaps it in without any check, so assigning null here makes later reads return
        /// null.
        /// </summary>
        public SingleValueData<bool> System1560BarsActivation
        {
            get { return _System1560BarsActivation; }
            set { _System1560BarsActivation = value; }
        }

        public SingleValueData<bool> System1560Bars8Valves
        {
            get { return _System1560Bars8Valves; }
            set { _System1560Bars8Valves = value; }
        }

        public SingleValueData<bool> System1560BarsActivationWithoutCooling
        {
            get { return _System1560BarsActivationWithoutCooling; }
            set { _System1560BarsActivationWithoutCooling = value; }
        }

        public SingleValueData<bool> System1560BarsPumpActivationWithoutValves
        {
            get { return _System1560BarsPumpActivationWithoutValves; }
            set { _System1560BarsPumpActivationWithoutValves = value; }
        }

        public SingleValueData<bool> System1560BarsAlarmActivationWithoutCommand
        {
            get { return _System1560BarsAlarmActivationWithoutCommand; }
            set { _System1560BarsAlarmActivationWithoutCommand = value; }
        }

        public SingleValueData<bool> System120340BarsActivation
        {
            get { return _System120340BarsActivation; }
            set { _System120340BarsActivation = value; }
        }

        public SingleValueData<bool> System120340StopWithSpindle
        {
            get { return _System120340StopWithSpindle; }
            set { _System120340StopWithSpindle = value; }
        }

        public SingleValueData<bool> System120340BarsActivationWithoutCooling
        {
            get { return _System120340BarsActivationWithoutCooling; }
            set { _System120340BarsActivationWithoutCooling = value; }
        }

        public SingleValueData<bool> System120340BarsPumpActivationWithoutValves
        {
            get { return _System120340BarsPumpActivationWithoutValves; }
            set { _System120340BarsPumpActivationWithoutValves = value; }
        }

        public SingleValueData<bool> System120340BarsAlarmActivationWithoutCommand
        {
            get { return _System120340BarsAlarmActivationWithoutCommand; }
            set { _System120340BarsAlarmActivationWithoutCommand = value; }
        }

        public SingleValueData<bool> SystemCoolingActivation
        {
            get { return _SystemCoolingActivation; }
            set { _SystemCoolingActivation = value; }
        }

        public SingleValueData<bool> FluidManagerActivation
        {
            get { return _FluidManagerActivation; }
            set { _FluidManagerActivation = value; }
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Raised through OnPropertyChanged, which is protected and virtual, so derived classes can
        /// call it or change how notification happens.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With CallerMemberName, a call made without an argument inside a property setter passes
        /// that property's name. For example, a call in the FluidManagerActivation setter sends
        /// "FluidManagerActivation".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The null check skips raising the event when no handler is attached, which avoids a
            // NullReferenceException on an event with no subscribers.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
