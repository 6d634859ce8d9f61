/*
 * Holds the description common to every CNC parameter: its number, PMC data type, sign flag,
 * arrangement type and the numbers of its neighbouring parameters. Each property reads and writes
 * its backing field directly, with no validation and no change notification. Subclasses only add
 * flags or nothing at all, so all parameter kinds share these properties.
 */
using System;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters
{
    public abstract partial class CncParameterInfoBase
    {
        private UInt16 _Number;
        private EnumPmcDataType _TypeAttribute;
        private bool _Unsigned;
        private EnumParameterArrangeType _ParameterType;
        /// <summary>
        /// Neighbour numbers default to 0, and nothing here checks that they name an existing
        /// parameter, so callers that step from one parameter to the next must handle a missing or
        /// zero link themselves.
        /// </summary>
        private UInt16 _NextParameterNumber;
        private UInt16 _PreviousParameterNumber;

        /// <summary>
        /// Protected, so instances only come from subclasses such as the plain and diagnostic
        /// parameter types.
        /// </summary>
        protected CncParameterInfoBase()
        {
        }

        public UInt16 Number
        {
            get
            {
                return this._Number;
            }
            set
            {
                this._Number = value;
            }
        }

        public EnumPmcDataType TypeAttribute
        {
            get
            {
                return this._TypeAttribute;
            }
            set
            {
                this._TypeAttribute = value;
            }
        }

        public bool Unsigned
        {
            get
            {
                return this._Unsigned;
            }
            set
            {
                this._Unsigned = value;
            }
        }

        public EnumParameterArrangeType ParameterType
        {
            get
            {
                return this._ParameterType;
            }
            set
            {
                this._ParameterType = value;
            }
        }

        public UInt16 NextParameterNumber
        {
            get
            {
                return this._NextParameterNumber;
            }
            set
            {
                this._NextParameterNumber = value;
            }
        }

        public UInt16 PreviousParameterNumber
        {
            get
            {
                return this._PreviousParameterNumber;
            }
            set
            {
                this._PreviousParameterNumber = value;
            }
        }
    }
}
