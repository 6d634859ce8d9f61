using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Igus &amp; Parker recuperator general informations
    /// </summary>
    public class IgusParkerRecuperatorInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Axis path number in CNC table
        /// </summary>
        public int AxisPathNumber;
        /// <summary>
        /// Axis number in path in CNC table
        /// </summary>
        public int AxisNumberInPath;

        /// <summary>
        /// CNC infos
        /// </summary>
        CncInfos MachineConfig;


        /// <summary>
        /// Both arguments are dereferenced or kept. The axis path and number come from the static
        /// machine information. The controller variables below are all bound with
        /// DriveWrapper.cIax, not with these fields.
        /// </summary>
        public IgusParkerRecuperatorInfos(CncInfos _CncInfos, StaticsMachineInformations _StaticsMachineInformations)
        {
            // The configuration is kept rather than its scale copied, because every meter
            // conversion below asks it again for the current scale unit.
            MachineConfig = _CncInfos;

            AxisPathNumber = _StaticsMachineInformations.IgusParkerRecuperatorPathNumber;
            AxisNumberInPath = _StaticsMachineInformations.IgusParkerRecuperatorIaxList;

            IgusParkerCopCollisionUnactivation = new SingleValueData<bool>(EnumCncPlcVariablesAccess.IgusParkerCopCollisionUnactivation, DriveWrapper.cIax);

            IgusParkerCopCollisionJogDistance = new SingleValueData<Int32>(EnumCncPlcVariablesAccess.IgusParkerCopCollisionJogDistance, DriveWrapper.cIax);

            IgusParkerCopCollisionAutoDistance = new SingleValueData<Int32>(EnumCncPlcVariablesAccess.IgusParkerCopCollisionAutoDistance, DriveWrapper.cIax);


            IgusParkerDoorCollisionUnactivation = new SingleValueData<bool>(EnumCncPlcVariablesAccess.IgusParkerDoorCollisionUnactivation, DriveWrapper.cIax);

            IgusParkerDoorCollisionMinZoneMinus = new SingleValueData<Int32>(EnumCncPlcVariablesAccess.IgusParkerDoorCollisionMinZoneMinus, DriveWrapper.cIax);

            IgusParkerDoorCollisionMinZonePlus = new SingleValueData<Int32>(EnumCncPlcVariablesAccess.IgusParkerDoorCollisionMinZonePlus, DriveWrapper.cIax);

            IgusParkerDoorCollisionMaxZoneMinus = new SingleValueData<Int32>(EnumCncPlcVariablesAccess.IgusParkerDoorCollisionMaxZoneMinus, DriveWrapper.cIax);

            IgusParkerDoorCollisionMaxZonePlus = new SingleValueData<Int32>(EnumCncPlcVariablesAccess.IgusParkerDoorCollisionMaxZonePlus, DriveWrapper.cIax);


            IgusParkerCopCollisionActualDistance = new SingleValueData<Int32>(EnumCncPlcVariablesAccess.IgusParkerCopCollisionActualDistance, DriveWrapper.cIax);

            // Derived value recomputed from the raw integer: the raw count divided by the
            // recuperator scale unit, e.g. 2500 / 1000 = 2.5 m. A zero scale unit gives infinity
            // or NaN rather than an exception, because the division is in double.
            CopCollisionActualDistance = new PooledSpecialValueData<Double>(EnumCncPlcVariablesAccess.IgusParkerCopCollisionActualDistanceNew, DriveWrapper.cIax, () =>
            {
                return IgusParkerCopCollisionActualDistance.Value / MachineConfig.GetRecuperatorAxeScaleUnit();
            }, null);


            IgusParkerInhibitionFirstPartControl = new SingleValueData<bool>(EnumCncPlcVariablesAccess.IgusParkerInhibitionFirstPartControl, DriveWrapper.cIax);
        }

        /// <summary>
        /// Cop collision of actuel distance
        /// </summary>
        public PooledSpecialValueData<Double> CopCollisionActualDistance { get; set; }

        /// <summary>
        /// IGUS/PARKER cop collision unactivation
        /// </summary>
        public SingleValueData<Boolean> IgusParkerCopCollisionUnactivation { get; set; }

        /// <summary>
        /// IGUS/PARKER cop collision jog distance
        /// </summary>
        public SingleValueData<Int32> IgusParkerCopCollisionJogDistance { get; set; }

        /// <summary>
        /// IGUS/PARKER cop collision auto distance
        /// </summary>
        public SingleValueData<Int32> IgusParkerCopCollisionAutoDistance { get; set; }

        /// <summary>
        /// IGUS/PARKER door collision unactivation
        /// </summary>
        public SingleValueData<Boolean> IgusParkerDoorCollisionUnactivation { get; set; }

        /// <summary>
        /// IGUS/PARKER door collision min zone minus
        /// </summary>
        public SingleValueData<Int32> IgusParkerDoorCollisionMinZoneMinus { get; set; }

        /// <summary>
        /// IGUS/PARKER door collision min zone plus
        /// </summary>
        public SingleValueData<Int32> IgusParkerDoorCollisionMinZonePlus { get; set; }

        /// <summary>
        /// IGUS/PARKER door collision max zone minus
        /// </summary>
        public SingleValueData<Int32> IgusParkerDoorCollisionMaxZoneMinus { get; set; }

        /// <summary>
        /// IGUS/PARKER door collision max zone plus
        /// </summary>
        public SingleValueData<Int32> IgusParkerDoorCollisionMaxZonePlus { get; set; }

        /// <summary>
        /// IGUS/PARKER cop collision actual distance
        /// </summary>
        public SingleValueData<Int32> IgusParkerCopCollisionActualDistance { get; set; }

        /// <summary>
        /// Get or Set the IGUS/PARKER cop collision auto distance in meter
        /// </summary>
        public Double CopCollisionAutoDistance
        {
            get
            {
                // The scale unit is read on every access, so a change in the machine configuration
                // takes effect on the next read without rebuilding this object.
                return IgusParkerCopCollisionAutoDistance.Value / MachineConfig.GetRecuperatorAxeScaleUnit();
            }
            set
            {
                // The cast truncates toward zero, so fractions below one controller unit are lost:
                // with a scale of 1000, 1.2345 m becomes 1234, which reads back as 1.234 m. A
                // product above Int32.MaxValue does not fit the integer target.
                IgusParkerCopCollisionAutoDistance.Value = (int)(value * MachineConfig.GetRecuperatorAxeScaleUnit());
                // The event carries the meter property's name, not the raw field's name, so
                // bindings on CopCollisionAutoDistance refresh. A change that arrives from the
                // controller goes through the raw field only and raises nothing here.
                OnPropertyChanged(nameof(CopCollisionAutoDistance));
            }
        }

        /// <summary>
        /// Get or Set the IGUS/PARKER cop collision jog distance in meter
        /// </summary>
        public Double CopCollisionJogDistance
        {
            get
            {
                return IgusParkerCopCollisionJogDistance.Value / MachineConfig.GetRecuperatorAxeScaleUnit();
            }
            set
            {
                // Same truncating conversion and overflow limit as the auto distance setter, e.g.
                // 0.0999 m at scale 1000 stores 99.
                IgusParkerCopCollisionJogDistance.Value = (int)(value * MachineConfig.GetRecuperatorAxeScaleUnit());
                OnPropertyChanged(nameof(CopCollisionJogDistance));
            }
        }

        /// <summary>
        /// Get or Set the IGUS/PARKER door collision min zone minus in meter
        /// </summary>
        public Double DoorCollisionMinZoneMinus
        {
            get
            {
                return IgusParkerDoorCollisionMinZoneMinus.Value / MachineConfig.GetRecuperatorAxeScaleUnit();
            }
            set
            {
                // The four door zone setters share the truncating meter-to-raw conversion. Each
                // one announces only its own meter property.
                IgusParkerDoorCollisionMinZoneMinus.Value = (int)(value * MachineConfig.GetRecuperatorAxeScaleUnit());
                OnPropertyChanged(nameof(DoorCollisionMinZoneMinus));
            }
        }

        /// <summary>
        /// Get or Set the IGUS/PARKER door collision min zone plus in meter
        /// </summary>
        public Double DoorCollisionMinZonePlus
        {
            get
            {
                return IgusParkerDoorCollisionMinZonePlus.Value / MachineConfig.GetRecuperatorAxeScaleUnit();
            }
            set
            {
                IgusParkerDoorCollisionMinZonePlus.Value = (int)(value * MachineConfig.GetRecuperatorAxeScaleUnit());
                OnPropertyChanged(nameof(DoorCollisionMinZonePlus));
            }
        }

        /// <summary>
        /// Get or Set the IGUS/PARKER door collision max zone minus in meter
        /// </summary>
        public Double DoorCollisionMaxZoneMinus
        {
            get
            {
                return IgusParkerDoorCollisionMaxZoneMinus.Value / MachineConfig.GetRecuperatorAxeScaleUnit();
            }
            set
            {
                IgusParkerDoorCollisionMaxZoneMinus.Value = (int)(value * MachineConfig.GetRecuperatorAxeScaleUnit());
                OnPropertyChanged(nameof(DoorCollisionMaxZoneMinus));
            }
        }

        /// <summary>
        /// Get or Set the IGUS/PARKER door collision max zone plus in meter
        /// </summary>
        public Double DoorCollisionMaxZonePlus
        {
            get
            {
                return IgusParkerDoorCollisionMaxZonePlus.Value / MachineConfig.GetRecuperatorAxeScaleUnit();
            }
            set
            {
                IgusParkerDoorCollisionMaxZonePlus.Value = (int)(value * MachineConfig.GetRecuperatorAxeScaleUnit());
                OnPropertyChanged(nameof(DoorCollisionMaxZonePlus));
            }
        }

        /// <summary>
        /// Inhibition of fisrt part control for save the precedent IGUS/PARKER value
        /// </summary>
        public SingleValueData<Boolean> IgusParkerInhibitionFirstPartControl { get; set; }

        #region INotifyPropertyChangedImplement  

        /// <summary>
        /// Required implementation of INotifyPropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method to launch the event onPropertyChanged
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var changed = PropertyChanged;
            // Copying the handler first means a subscriber removed on another thread between the
            // check and the call cannot cause a null reference.
            changed?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
