// Parameters the PTO loader (PtoLanguageBase.LoadTurningPassageParameters.cs) stores on the G966 cycle that the cycle does not declare: A and C,
// and for each parameter the type of the code element it was read from.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G966_SeveralPassagesTurning
    {
        public FunctionParameter<double> A { get; set; }
        public FunctionParameter<double> C { get; set; }

        public EnumCodeElementType XPType { get; set; }
        public EnumCodeElementType ZPType { get; set; }
        public EnumCodeElementType XIType { get; set; }
        public EnumCodeElementType ZIType { get; set; }
        public EnumCodeElementType EType { get; set; }
        public EnumCodeElementType PType { get; set; }
        public EnumCodeElementType IType { get; set; }
        public EnumCodeElementType HType { get; set; }
        public EnumCodeElementType JType { get; set; }
        public EnumCodeElementType NType { get; set; }
        public EnumCodeElementType WType { get; set; }
        public EnumCodeElementType AType { get; set; }
        public EnumCodeElementType BType { get; set; }
        public EnumCodeElementType CType { get; set; }
        public EnumCodeElementType DType { get; set; }
        public EnumCodeElementType RType { get; set; }
        public EnumCodeElementType XType { get; set; }
        public EnumCodeElementType YType { get; set; }
        public EnumCodeElementType ZType { get; set; }
        public EnumCodeElementType QType { get; set; }
        public EnumCodeElementType UType { get; set; }
        public EnumCodeElementType VType { get; set; }
        public EnumCodeElementType FType { get; set; }
        public EnumCodeElementType SType { get; set; }
        public EnumCodeElementType TType { get; set; }
    }
}
