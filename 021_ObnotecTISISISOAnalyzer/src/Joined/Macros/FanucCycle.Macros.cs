using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    // Each Fanuc drilling cycle calls the steps of its base cycle (DiameterDrillingCycle or
    // FrontDrillingCycle: InitializeData, HolePosition, MovementFromInitialPosition, RetractMovement,
    // DrillingMovement, EndingDrillingFunction, GetAxisPosition) under its own names, in the same order
    // and with the same arguments; these members join each name to that step.

    public partial class DiameterDrillingOutRetractCycle
    {
        private void ReadParameters(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.InitializeData(_InterpretationData, _Result);
        }

        private void CheckParameters(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.HolePosition(_InterpretationData, _Result);
        }

        private void MoveToStartPosition(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result)
        {
            this.MovementFromInitialPosition(_InterpretationData, _DrillingParameter, _Result);
        }

        private void getTransitionMovement(InterpretationDataGeneral _InterpretationData, double _RetractMovement, int _XDirection, InterpreterResult _Result)
        {
            this.RetractMovement(_InterpretationData, _RetractMovement, _XDirection, _Result);
        }

        private void getLinearMovement(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, int _XDirection, double _DrillingValue, InterpreterResult _Result)
        {
            this.DrillingMovement(_InterpretationData, _DrillingParameter, _XDirection, _DrillingValue, _Result);
        }

        private void FinishDrilling(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result, int _XDirection, double _StartAxisXPosition, double _Diameter)
        {
            this.EndingDrillingFunction(_InterpretationData, _DrillingParameter, _Result, _XDirection, _StartAxisXPosition, _Diameter);
        }
    }

    public partial class DiameterDrillingValueRetractCycle
    {
        private static void VerifyIsNotInCycle(DiameterDrillingValueRetractCycle _Function, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            _Function.InitializeData(_InterpretationData, _Result);
        }

        private static void CheckLastInterpretationCompletedPosition(DiameterDrillingValueRetractCycle _Function, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            _Function.HolePosition(_InterpretationData, _Result);
        }

        private static void CheckRetractValue(DiameterDrillingValueRetractCycle _Function, InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result)
        {
            _Function.MovementFromInitialPosition(_InterpretationData, _DrillingParameter, _Result);
        }

        private static double GetLastCoordinatePositionValueForAxis(DiameterDrillingValueRetractCycle _Function, InterpretationDataGeneral _InterpretationData, EnumAxisDirection _Direction)
        {
            return _Function.GetAxisPosition(_InterpretationData, _Direction);
        }

        private static void AddGeneralPositionCoordinateToInterpretationResult(DiameterDrillingValueRetractCycle _Function, InterpretationDataGeneral _InterpretationData, double _RetractMovement, int _XDirection, InterpreterResult _Result)
        {
            _Function.RetractMovement(_InterpretationData, _RetractMovement, _XDirection, _Result);
        }

        private static void AddDrillingPositionCoordinateToInterpretationResult(DiameterDrillingValueRetractCycle _Function, InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, int _XDirection, double _DrillingValue, InterpreterResult _Result)
        {
            _Function.DrillingMovement(_InterpretationData, _DrillingParameter, _XDirection, _DrillingValue, _Result);
        }

        private static void ReescriveFromPreviousValueUpdatedPerpendicularValue(DiameterDrillingValueRetractCycle _Function, InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result, int _XDirection, double _StartAxisXPosition, double _Diameter)
        {
            _Function.EndingDrillingFunction(_InterpretationData, _DrillingParameter, _Result, _XDirection, _StartAxisXPosition, _Diameter);
        }

        /// <summary>Program line of the block the function was parsed from.</summary>
        private static int GetNumberInSequence(SimpleFunction _Function)
        {
            return _Function.Block != null ? _Function.Block.Line : 0;
        }
    }

    public partial class FrontDrillingOutRetractCycle
    {
        private void CalculateActualAxisPosition(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.InitializeData(_InterpretationData, _Result);
        }

        private void MovementRapidWithFeedRatePerMinute(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.HolePosition(_InterpretationData, _Result);
        }

        private void Device(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result)
        {
            this.MovementFromInitialPosition(_InterpretationData, _DrillingParameter, _Result);
        }

        private static double GetActualAxisValue(FrontDrillingOutRetractCycle _Function, InterpretationDataGeneral _InterpretationData, EnumAxisDirection _Direction)
        {
            return _Function.GetAxisPosition(_InterpretationData, _Direction);
        }

        private static void ExecuteAfterValueSetting(FrontDrillingOutRetractCycle _Function, InterpretationDataGeneral _InterpretationData, double _RetractMovement, int _ZDirection, InterpreterResult _Result)
        {
            _Function.RetractMovement(_InterpretationData, _RetractMovement, _ZDirection, _Result);
        }

        private static void MovementWithFeedRate(FrontDrillingOutRetractCycle _Function, InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, int _ZDirection, double _DrillingValue, double _RetractValue, InterpreterResult _Result)
        {
            _Function.DrillingMovement(_InterpretationData, _DrillingParameter, _ZDirection, _DrillingValue, _RetractValue, _Result);
        }

        private static void Back(FrontDrillingOutRetractCycle _Function, InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result, int _ZDirection, double _StartAxisZPosition)
        {
            _Function.EndingDrillingFunction(_InterpretationData, _DrillingParameter, _Result, _ZDirection, _StartAxisZPosition);
        }
    }

    public partial class FrontDrillingValueRetractCycle
    {
        private void DoAdjust(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.InitializeData(_InterpretationData, _Result);
        }

        private void DoMotion(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.HolePosition(_InterpretationData, _Result);
        }

        private void CommonFunction(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result)
        {
            this.MovementFromInitialPosition(_InterpretationData, _DrillingParameter, _Result);
        }

        private void Motion(InterpretationDataGeneral _InterpretationData, double _RetractMovement, int _ZDirection, InterpreterResult _Result)
        {
            this.RetractMovement(_InterpretationData, _RetractMovement, _ZDirection, _Result);
        }

        private void Drilling(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, int _ZDirection, double _DrillingValue, double _RetractValue, InterpreterResult _Result)
        {
            this.DrillingMovement(_InterpretationData, _DrillingParameter, _ZDirection, _DrillingValue, _RetractValue, _Result);
        }

        private void RetractFunction(InterpretationDataGeneral _InterpretationData, DrillingParameter _DrillingParameter, InterpreterResult _Result, int _ZDirection, double _StartAxisZPosition)
        {
            this.EndingDrillingFunction(_InterpretationData, _DrillingParameter, _Result, _ZDirection, _StartAxisZPosition);
        }
    }

    public partial class DiameterGrooveCycle
    {
        /// <summary>Factor the X end value is scaled by, a machine constant whose value is not part of the source.</summary>
        private static double XAxisParameterUnitFactor
        {
            get { throw new NotSupportedException("Constant XAxisParameterUnitFactor is not available."); }
        }
    }

    public partial class GrooveOnFaceCycle
    {
        /// <summary>Factor the Z end value is scaled by, a machine constant whose value is not part of the source.</summary>
        private static double LinearCoordinatesConversionFactor
        {
            get { throw new NotSupportedException("Constant LinearCoordinatesConversionFactor is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>The interpretation data read as the dictionary of its channels (FrontDrillingOutRetractCycle.cs).</summary>
    internal static class FanucCycleInterpretationNames
    {
        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>First channel entry that satisfies the condition (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
            internal KeyValuePair<int, InterpretationDataChannel> FirstOrDefault(Func<KeyValuePair<int, InterpretationDataChannel>, bool> _Predicate)
            {
                return _Data.InterpretionDataChannels.FirstOrDefault(_Predicate);
            }
        }
    }
}
