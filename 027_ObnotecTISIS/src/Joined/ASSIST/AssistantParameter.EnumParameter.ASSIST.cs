// The function parameters the G966 several passages turning assistant finds its parameters with
// (item.Parameter == AssistantParameter.EnumParameter.X). Which parameter of the function each name stands
// for is not part of the source, so every read throws NotSupportedException.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public partial class AssistantParameter
    {
        public static class EnumParameter
        {
            public static FunctionParameter CheapBreakerDepth { get { throw new NotSupportedException("Function parameter CheapBreakerDepth is not available."); } }
            public static FunctionParameter CheapBreakerLength { get { throw new NotSupportedException("Function parameter CheapBreakerLength is not available."); } }
            public static FunctionParameter CheapBreakerType { get { throw new NotSupportedException("Function parameter CheapBreakerType is not available."); } }
            public static FunctionParameter CheaperBreakerFrequency { get { throw new NotSupportedException("Function parameter CheaperBreakerFrequency is not available."); } }
            public static FunctionParameter FinishPassesActive { get { throw new NotSupportedException("Function parameter FinishPassesActive is not available."); } }
            public static FunctionParameter FinishingMachiningStockAllowance { get { throw new NotSupportedException("Function parameter FinishingMachiningStockAllowance is not available."); } }
            public static FunctionParameter FinishingPassCuttingAllowance { get { throw new NotSupportedException("Function parameter FinishingPassCuttingAllowance is not available."); } }
            public static FunctionParameter RoughingMachiningStockAllowance { get { throw new NotSupportedException("Function parameter RoughingMachiningStockAllowance is not available."); } }
            public static FunctionParameter RoughingPassCuttingAllowance { get { throw new NotSupportedException("Function parameter RoughingPassCuttingAllowance is not available."); } }
            public static FunctionParameter TurningType { get { throw new NotSupportedException("Function parameter TurningType is not available."); } }
        }
    }
}
