/*
 * Describes one PMC data table for editing and binding: its element type, start address, element
 * count and a one-byte parameter shown as binary. The element type sets the byte width of each
 * element, which `EndAddress` and `Addresses` use to work out address ranges. Changing the start
 * address, size or type raises `HasChanged` to flag edits, and each setter raises
 * `PropertyChanged` with its own name through `CallerMemberName`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc
{
    public partial class PmcGroupDataTable : INotifyPropertyChanged
    {
        private EnumPmcDataTableType _DataType;
        private UInt16 _SizeData;
        private bool _IsSelected;
        private UInt16 _StartAddress;
        private bool _HasChanged;
        private int _SizeOctet;
        private EnumPmcDataType _ValueType;

        private byte _TableParameter;

        public event PropertyChangedEventHandler PropertyChanged;

        public PmcGroupDataTable(EnumPmcDataTableType _DataType)
        {
            // The byte width is set to 1 before the type is assigned because the `DataType` setter
            // divides `SizeData` by the old width. This keeps that division from dividing by zero.
            this.SizeOctet = 1;
            this.DataType = _DataType;
            this._IsSelected = false;
            this._HasChanged = false;
        }

        public List<UInt16> Addresses
        {
            get
            {
                List<UInt16> adresses = new List<UInt16>();
                UInt16 currentAddress = this.StartAddress;
                int counter = 0;
                // Adds one address per 64 units of `SizeData`, stepping by the byte width each
                // time. For example, StartAddress 100, SizeData 128 and width 2 give counter
                // values 0 and 64, so the list is 100, 102. A SizeData of 0 returns an empty list.
                while (counter < this.SizeData)
                {
                    adresses.Add(currentAddress);
                    currentAddress += (UInt16)(this.SizeOctet);
                    counter += 64;
                }
                return adresses;
            }
        }

        public UInt16 StartAddress
        {
            get
            {
                return this._StartAddress;
            }
            set
            {
                // `HasChanged` is set only on a real change, but the notification is raised on
                // every assignment, even one with the same value.
                if (this._StartAddress != value)
                {
                    this._StartAddress = value;
                    this.HasChanged = true;
                }
                this.OnPropertyChanged();
            }
        }

        public UInt16 EndAddress
        {
            get
            {
                // The arithmetic is done in `int`, so for example start 100, size 10 and width 4
                // give 140. In the default unchecked context the narrowing cast wraps any sum
                // above 65535.
                return (UInt16)(this.StartAddress + this.SizeData * this.SizeOctet);
            }
        }

        public UInt16 SizeData
        {
            get
            {
                return this._SizeData;
            }
            set
            {
                if (value != this._SizeData)
                {
                    this._SizeData = value;
                    this.HasChanged = true;
                }
                this.OnPropertyChanged();
            }
        }

        public int SizeOctet
        {
            get
            {
                return this._SizeOctet;
            }
            private set
            {
                this._SizeOctet = value;
            }
        }

        public EnumPmcDataTableType DataType
        {
            get
            {
                return this._DataType;
            }
            set
            {
                bool flagAlteration = false;
                // On a real type change, SizeData is divided by the old element width and
                // HasChanged is set to true. When the same type is set again, nothing changes;
                // StartAddress is never touched here.
                if (value != this._DataType)
                {
                    this._SizeData = (UInt16)(this._SizeData / this.SizeOctet);
                    flagAlteration = true;
                }

                this._DataType = value;
                // A type outside the four cases leaves `SizeOctet` and `ValueType` as they were.
                // `Bit` shares the one-byte width and byte value type with `Byte`.
                switch (this.DataType)
                {
                    case EnumPmcDataTableType.Bit:
                    case EnumPmcDataTableType.Byte:
                        this.SizeOctet = 1;
                        this.ValueType = EnumPmcDataType.Byte;
                        break;
                    case EnumPmcDataTableType.Word:
                        this.SizeOctet = 2;
                        this.ValueType = EnumPmcDataType.Word;
                        break;
                    case EnumPmcDataTableType.Long:
                        this.SizeOctet = 4;
                        this.ValueType = EnumPmcDataType.Long;
                        break;
                }

                if (flagAlteration == true)
                {
                    this.HasChanged = true;
                }
                // Both notifications carry the name `DataType`, since `CallerMemberName` supplies
                // the calling property's name.
                this.OnPropertyChanged();
                this.OnPropertyChanged();
            }
        }

        public EnumPmcDataType ValueType
        {
            get
            {
                return this._ValueType;
            }
            private set
            {
                this._ValueType = value;
            }
        }

        public byte TableParameter
        {
            get
            {
                return this._TableParameter;
            }
            set
            {
                this._TableParameter = value;
            }
        }

        public string TableBinaryParameter
        {
            get
            {
                // Shows the byte as eight binary digits padded with zeros, for example 5 gives
                // "00000101".
                return Convert.ToString(Convert.ToInt32(this.TableParameter), 2).PadLeft(8, '0');
            }
        }

        /// <summary>
        /// Nothing in this class sets this back to false. Only a caller can clear it through this
        /// setter, and doing so also raises a notification.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return this._HasChanged;
            }
            set
            {
                this._HasChanged = value;
                this.OnPropertyChanged();
            }
        }

        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                this._IsSelected = value;
                this.OnPropertyChanged();
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
