using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    #region Using

    using global::Holders;
    using global::TISIS.MachineBackend.Access.Data;
    using global::TISIS.MachineBackend.Access.Data.Enum;

    #endregion

    /// <summary>
    /// Contains the info for a tool geometry
    /// </summary>
    public partial class ToolGeometryInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// The path
        /// </summary>
        public readonly PathInfos Path;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The number
        /// </summary>
        private int _Number;
        
        /// <summary>
        /// The tool geometry number
        /// </summary>
        private SingleValueData<double> _ToolGeometryNumber;

        /// <summary>
        /// The twin geometry number
        /// </summary>
        private SingleValueData<double> _TwinGeometryNumber;

        /// <summary>
        /// The tool geometry position
        /// </summary>
        private SingleValueData<double> _ToolGeometryPosition;

        /// <summary>
        /// The tool geometry gear
        /// </summary>
        private SingleValueData<double> _ToolGeometryGear;

        /// <summary>
        /// The tool geometry tool type
        /// </summary>
        private SingleValueData<double> _ToolGeometryToolType;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolGeometryInfos"/> class.
        /// </summary>
        /// <param name="_PathInfos">The path information.</param>
        /// <param name="_OffsetNumber">The offset number.</param>
        public ToolGeometryInfos(PathInfos _PathInfos, int _OffsetNumber)
        {
            // Path must be set before any SingleValueData below, since each one reads
            // this.Path.ProcessUnit.
            this.Path = _PathInfos;
            // Number is set through the property, so PropertyChanged is raised here; no listener
            // can be attached yet during construction.
            this.Number = _OffsetNumber;

            // Integer division, so any remainder is dropped; the quotient multiplies every
            // position, gear and tool type index below. A linear unit of zero would throw
            // DivideByZeroException here.
            int defaultNumberOfDecimalPlaces = ResourceBlobReader.ReadInt32(10160) / DefaultValueCacheHelper.GetLinearUnit(_PathInfos.ProcessUnit);

            // ISO machines use ISO array access and get gear and tool type entries; other machines
            // use hard access and leave ToolGeometryGear and ToolGeometryToolType null.
            if (_PathInfos.ProcessUnit.IsoMachine)
            {
                // Index is the offset number minus a fixed base, so consecutive offset numbers map
                // to consecutive array entries.
                this.ToolGeometryNumber = new SingleValueData<double>(MachineDataBaseValueDescription.ToolGeometryNumber_Iso,
                    Process.Container,
                    this.Path.Number,
                    this.Number - ResourceBlobReader.ReadInt32(10164),
                    EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

                // Index is (Number - base) * stride - shift. For example, with base 1, stride 4
                // and shift 0, offset 3 maps to index 8 and offset 4 to index 12.
                this.ToolGeometryPosition = new SingleValueData<double>(MachineDataBaseValueDescription.ToolGeometryPosition_Iso,
                    Process.Container,
                    this.Path.Number,
                    (this.Number - ResourceBlobReader.ReadInt32(10172)) * defaultNumberOfDecimalPlaces - ResourceBlobReader.ReadInt32(10176),
                    EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

                // Same layout as the position index but with its own base and shift values, so
                // gear entries sit in their own range of the array.
                this.ToolGeometryGear = new SingleValueData<double>(MachineDataBaseValueDescription.ToolGeometryGear_Iso,
                    Process.Container,
                    this.Path.Number,
                    (this.Number - ResourceBlobReader.ReadInt32(10184)) * defaultNumberOfDecimalPlaces - ResourceBlobReader.ReadInt32(10188),
                    EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

                // Same layout again, with separate base and shift values for the tool type range.
                this.ToolGeometryToolType = new SingleValueData<double>(MachineDataBaseValueDescription.ToolGeometryToolType_Iso,
                    Process.Container,
                    this.Path.Number,
                    (this.Number - ResourceBlobReader.ReadInt32(10196)) * defaultNumberOfDecimalPlaces - ResourceBlobReader.ReadInt32(10200),
                    EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            }
            else
            {
                // Non-ISO entries are addressed by a plain string description instead of a
                // MachineDataBaseValueDescription member.
                this.ToolGeometryNumber = new SingleValueData<double>("ToolGeometryNumber",
                    Process.Container,
                    this.Path.Number,
                    this.Number - ResourceBlobReader.ReadInt32(10208),
                    EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

                // Uses the same stride as the ISO branch but its own base and shift values.
                this.ToolGeometryPosition = new SingleValueData<double>("ToolGeometryPosition",
                    Process.Container,
                    this.Path.Number,
                    (this.Number - ResourceBlobReader.ReadInt32(10216)) * defaultNumberOfDecimalPlaces - ResourceBlobReader.ReadInt32(10220),
                    EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            }

            // Created on every machine type, always with hard access, whatever the ISO setting.
            this.TwinGeometryNumber = new SingleValueData<double>("TwinGeometryNumber",
                Process.Container,
                this.Path.Number,
                this.Number - ResourceBlobReader.ReadInt32(10228),
                EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
        }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>
        /// The n.
        /// </value>
        public int Number
        {
            get
            {
                return _Number;
            }
            // The event is raised on every assignment, even when the value does not change.
            set
            {
                _Number = value;
                OnPropertyChanged("Number");
            }
        }

        /// <summary>
        /// Gets or sets the tool geometry number.
        /// </summary>
        /// <value>
        /// The tool geometry number.
        /// </value>
        public SingleValueData<double> ToolGeometryNumber
        {
            get
            {
                return _ToolGeometryNumber;
            }
            // Replacing the whole SingleValueData object raises the event; changes inside the
            // existing object do not raise it here.
            set
            {
                _ToolGeometryNumber = value;
                OnPropertyChanged("ToolGeometryNumber");
            }
        }

        /// <summary>
        /// Gets or sets the twin geometry number.
        /// </summary>
        /// <value>
        /// The twin geometry number.
        /// </value>
        public SingleValueData<double> TwinGeometryNumber
        {
            get
            {
                return _TwinGeometryNumber;
            }
            set
            {
                _TwinGeometryNumber = value;
                OnPropertyChanged("TwinGeometryNumber");
            }
        }

        /// <summary>
        /// Gets or sets the tool geometry position.
        /// </summary>
        /// <value>
        /// The tool geometry position.
        /// </value>
        public SingleValueData<double> ToolGeometryPosition
        {
            get
            {
                return _ToolGeometryPosition;
            }
            set
            {
                _ToolGeometryPosition = value;
                OnPropertyChanged("ToolGeometryPosition");
            }
        }

        /// <summary>
        /// Gets or sets the tool geometry gear.
        /// </summary>
        /// <value>
        /// The tool geometry gear.
        /// </value>
        public SingleValueData<double> ToolGeometryGear
        {
            get
            {
                return _ToolGeometryGear;
            }
            set
            {
                _ToolGeometryGear = value;
                OnPropertyChanged("ToolGeometryGear");
            }
        }

        /// <summary>
        /// Gets or sets the tool geometry tool type.
        /// </summary>
        /// <value>
        /// The tool geometry tool type.
        /// </value>
        public SingleValueData<double> ToolGeometryToolType
        {
            get
            {
                return _ToolGeometryToolType;
            }
            set
            {
                _ToolGeometryToolType = value;
                OnPropertyChanged("ToolGeometryToolType");
            }
        }

        #region Events

        /// <summary>
        /// Called when a property value changes.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied first so that a listener removed on another thread between the
            // null check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler == null)
            {
                return;
            }

            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
