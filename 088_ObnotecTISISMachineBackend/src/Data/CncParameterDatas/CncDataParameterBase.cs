/*
 * Abstract base for one CNC parameter descriptor: it holds the parameter number, its CNC and PMC
 * data types, a read-only flag, a display height and a value object, and subclasses must supply
 * ToString. SizeOctet turns the PMC value type into a byte width. Selection changes are reported
 * through INotifyPropertyChanged. Replace fills Value by copying from another value object,
 * creating an instance of that object's runtime type on first use.
 */
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Common.Enums;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas
{
    public abstract partial class CncDataParameterBase : INotifyPropertyChanged
    {
        #region private Fields

        protected bool m_IsSelected;

        #endregion private Fields

        #region Public Static Fields

        public static double DEFAULT_HEIGHT_PARAMETER = 27.0D;
        /// <summary>
        /// Derived once at type initialization: 27 - 5 = 22; assigning DEFAULT_HEIGHT_PARAMETER
        /// later does not change this value.
        /// </summary>
        public static double DEFAULT_HEIGHT_TEXTBOX = DEFAULT_HEIGHT_PARAMETER - 5;

        #endregion Public Static Fields

        public abstract override string ToString();

        #region Protected Constructors

        protected CncDataParameterBase(ushort _ParameterNumber, EnumCncDataType _DataType, EnumPmcDataType _ValueType)
        {
            this.ParameterNumber = _ParameterNumber;
            this.IsReadOnly = false;
            this.DataType = _DataType;
            this.ValueType = _ValueType;
            m_IsSelected = false;
            this.Unsigned = false;
            // Truncating cast: the default 27.0 becomes 27.
            this.Height = (int)DEFAULT_HEIGHT_PARAMETER;
        }

        #endregion Protected Constructors

        #region Public Properties

        public int SortIndex { get; set; }
        public bool IsReadOnly { get; set; }
        public EnumCncDataType DataType { get; set; }
        public ushort ParameterNumber { get; set; }

        public ushort SizeOctet
        {
            get
            {
                // Bool and Byte both take 1 byte, Word 2 and Long 4; any other ValueType throws
                // below.
                switch (this.ValueType)
                {
                    case EnumPmcDataType.Bool: return 1;
                    case EnumPmcDataType.Byte: return 1;
                    case EnumPmcDataType.Word: return 2;
                    case EnumPmcDataType.Long: return 4;
                }

                throw new ArgumentOutOfRangeException();
            }
        }

        public virtual EnumPmcDataType ValueType { get; set; }
        /// <summary>
        /// Returns the runtime subclass name, not the base class name.
        /// </summary>
        public string Label { get => this.GetType().Name; }
        public bool Unsigned { get; set; }
        public CncValueBase Value { get; set; }
        public virtual bool IsSelected
        {
            get => m_IsSelected;
            set
            {
                // On a read-only parameter the new value is dropped, but the notification still
                // fires so bound views re-read the unchanged state and revert.
                if (this.IsReadOnly == false) m_IsSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }
        public int Height { get; set; }

        public virtual void Replace(CncValueBase _Value)
        {
            // Only the first call creates Value, using the parameterless constructor of _Value's
            // runtime type; later calls reuse the existing instance even if _Value has another
            // type. A null _Value throws when Value is also null.
            if (this.Value == null)
            {
                var valueType = _Value.GetType();
                this.Value = (CncValueBase)Activator.CreateInstance(valueType);
            }
            this.Value.Replace(_Value, false);
        }

        #endregion Public Properties

        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local keeps it from becoming null between the check and
            // the call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion Public Events
    }
}
