using System;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters
{
    /// <summary>
    ///     Noms sous lesquels ParametersAccess remplit les informations d'un paramètre.
    /// </summary>
    public partial class CncParameterInfo
    {
        public UInt16 ParameterNumber { get => this.Number; set => this.Number = value; }
        public EnumPmcDataType ParameterSize { get => this.TypeAttribute; set => this.TypeAttribute = value; }
        public EnumParameterArrangeType ParameterArrangement { get => this.ParameterType; set => this.ParameterType = value; }
        public bool RestrictedWriteAccess { get => this.WriteProtected; set => this.WriteProtected = value; }
        public UInt16 PreviousParameter { get => this.PreviousParameterNumber; set => this.PreviousParameterNumber = value; }
        public UInt16 NextParameter { get => this.NextParameterNumber; set => this.NextParameterNumber = value; }
        /// <summary>Paramètre inconnu du CNC (bit 1 des attributs).</summary>
        public bool ParameterUnknown { get; set; }
    }

    /// <summary>
    ///     Informations d'un diagnostic lues par DiagnosticsAccess.
    /// </summary>
    public partial class CncParameterDiagnosticInfo
    {
        public CncParameterDiagnosticInfo(UInt16 _Number, EnumPmcDataType _TypeAttribute, EnumParameterArrangeType _ParameterType, bool _IsBinary, UInt16 _PreviousNumber) : base()
        {
            this.Number = _Number;
            this.TypeAttribute = _TypeAttribute;
            this.ParameterType = _ParameterType;
            this.IsBinary = _IsBinary;
            this.PreviousParameterNumber = _PreviousNumber;
        }

        /// <summary>Diagnostic affiché en binaire.</summary>
        public bool IsBinary { get; set; }

        public UInt16 NextDiagnosticNumber { get => this.NextParameterNumber; set => this.NextParameterNumber = value; }
    }
}
