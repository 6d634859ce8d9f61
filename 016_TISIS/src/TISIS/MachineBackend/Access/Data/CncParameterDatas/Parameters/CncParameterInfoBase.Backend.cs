using System;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters
{
    /// <summary>
    /// Names under which the machine backend (088) reads a parameter or diagnostic entry: the
    /// value type (TypeAttribute), the arrangement (ParameterType) and the neighbouring numbers.
    /// </summary>
    public abstract partial class CncParameterInfoBase
    {
        public EnumPmcDataType ValueType { get => this.TypeAttribute; set => this.TypeAttribute = value; }
        public EnumPmcDataType DataType { get => this.TypeAttribute; set => this.TypeAttribute = value; }
        public EnumParameterArrangeType ArrangeType { get => this.ParameterType; set => this.ParameterType = value; }
        public EnumParameterArrangeType Type { get => this.ParameterType; set => this.ParameterType = value; }
        public UInt16 PreviousNumber { get => this.PreviousParameterNumber; set => this.PreviousParameterNumber = value; }
        public UInt16 NextNumber { get => this.NextParameterNumber; set => this.NextParameterNumber = value; }

        /// <summary>
        /// Text shown next to the number; the CNC's information tables carry none.
        /// </summary>
        public string Description { get; set; }

        public EnumPmcDataType GetInformation() => this.TypeAttribute;
    }
}

namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters
{
    /// <summary>Names under which the parameter editor of 088 reads a parameter entry.</summary>
    public partial class CncParameterInfo
    {
        public UInt16 GetParameterNumberToRead() => this.Number;

        /// <summary>Number of the entry after this one.</summary>
        public UInt16 NumberOfElements => this.NextParameterNumber;

        /// <summary>Axis the entry is read and written for (0: no axis).</summary>
        public Int16 AxisNumber { get; set; }
    }

    public partial class CncParameterDiagnosticInfo
    {
        /// <summary>The diagnostic is shown as bits.</summary>
        public bool Indicator => this.IsBinary;
    }
}
