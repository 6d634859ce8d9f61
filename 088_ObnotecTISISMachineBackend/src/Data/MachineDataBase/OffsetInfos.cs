using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// This class provide the Offset informations used by the machine.
    /// </summary>
    public partial class OffsetInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the path.
        /// </summary>
        public readonly PathInfos Path;
        private int _Number;
        private string _Direction;
        private SingleValueData<double> _WearValue;
        private SingleValueData<double> _GeometryValue;
        private double _CorrectionFactor;

        /// <summary>
        /// Offsets informations constructor.
        /// </summary>
        /// <param name="_PathInfos">The path informations.</param>
        /// <param name="_OffsetDirection">The offset direction.</param>
        /// <param name="_OffsetNumber">The offset number.</param>
        public OffsetInfos(PathInfos _PathInfos, string _OffsetDirection, int _OffsetNumber)
        {
            this.Path = _PathInfos;

            // The number is set before the data entries are built because their index is derived
            // from it; offset 1 reads index 0.
            this.Number = _OffsetNumber;
            this.Direction = _OffsetDirection;

            // The wear entry's name joins the offset reference resource with the direction, so
            // each direction gets its own entry.
            this.WearValue = new SingleValueData<double>(
                $"{Resources.dgt_OffsetRefDirection}{_OffsetDirection}",
                Machine.BackendVersion,
                Path.Number,
                this.Number - 1,
                (EnumCncArrayValueAccesType)EnumCncArrayValueOffset.Wear);

            // An entry that reports spindle access keeps it; any other is switched to the
            // machining access type of the path.
            if (this.WearValue.DataAccess.AccessType != EnumAccessTypePath.Spindle)
            {
                this.WearValue.DataAccess.SetAccessType(
                    _PathInfos.Machining.AccessType);
            }

            // The geometry entry's name joins the diameter resource with the direction, and it
            // uses the same zero-based index as the wear entry.
            this.GeometryValue = new SingleValueData<double>(
                $"{Resources.dgt_OffsetDiaDirection}{_OffsetDirection}",
                Machine.BackendVersion,
                Path.Number,
                this.Number - 1,
                (EnumCncArrayValueAccesType)EnumCncArrayValueOffset.Geo);

            // Unlike the wear entry, a geometry entry that reports spindle access is moved to Mca3
            // instead of keeping it.
            if (this.GeometryValue.DataAccess.AccessType != EnumAccessTypePath.Spindle)
            {
                this.GeometryValue.DataAccess.SetAccessType(
                    _PathInfos.Machining.AccessType);
                // Returning here keeps the Mca3 override below for the spindle case only.
                return;
            }
            this.GeometryValue.DataAccess.SetAccessType(
                (ushort)EnumAccessTypePath.Mca3);
        }

        /// <summary>
        /// Gets or sets the offset number.
        /// </summary>
        public int Number
        {
            get => this._Number;
            set
            {
                this._Number = value;
                this.OnPropertyChanged(nameof(Number));
            }
        }

        /// <summary>
        /// Gets or sets the direction.
        /// </summary>
        public string Direction
        {
            get => this._Direction;
            set
            {
                this._Direction = value;
                this.OnPropertyChanged(nameof(Direction));
            }
        }

        /// <summary>
        /// Gets or sets the wear value.
        /// </summary>
        public SingleValueData<double> WearValue
        {
            get => this._WearValue;
            set
            {
                this._WearValue = value;
                this.OnPropertyChanged(nameof(WearValue));
            }
        }

        /// <summary>
        /// Gets or sets the geometry value.
        /// </summary>
        public SingleValueData<double> GeometryValue
        {
            get => this._GeometryValue;
            set
            {
                this._GeometryValue = value;
                this.OnPropertyChanged(nameof(GeometryValue));
            }
        }

        /// <summary>
        /// Gets or sets the correction factor.
        /// </summary>
        public double CorrectionFactor
        {
            get => this._CorrectionFactor;
            set
            {
                this._CorrectionFactor = value;
                this.OnPropertyChanged(nameof(CorrectionFactor));
            }
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise the OnPropertyChanged event.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
