using System;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Interpolator.Data;
using Complex = Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorData.Complex;


namespace Obnotec.TISIS.Interpolator
{
    /// <summary>
    /// Constants and motion calls of the calculator. The interface works on segments and processes
    /// through these calls (AddProcess gives the process handle, GetLong and GetProcessLength read
    /// it back); the speed profiles themselves come from the planning methods of Computer.cs.
    /// </summary>
    internal partial class Computer
    {
        #region Constants

        // Error codes reported by the interface, taken from the interpolator error codes
        public const UInt64 E_NO_ERROR = ComputerConstant.IPO_ERROR_SUCCESS;
        public const UInt64 E_NULL_ACCELERATION = ComputerConstant.IPO_ERROR_ACC_NULL;
        public const UInt64 E_NULL_MOVEMENT = ComputerConstant.IPO_ERROR_SEG_NULL;
        public const UInt64 E_NULL_SPEED = ComputerConstant.IPO_ERROR_NOSPEED;
        public const UInt64 E_BAD_SPEED = ComputerConstant.IPO_ERROR_ALGO_SPEEDADJ;
        public const UInt64 E_GEN_NO_BPOINT = ComputerConstant.IPO_ERROR_NUMBERPOINTINFUNCTION;
        public const UInt64 E_GENERAL_ERROR = ComputerConstant.IPO_ERROR_ALGO_VERIF;
        public const UInt64 N_MIXTE_POLAR_POINT = ComputerConstant.CIRCULAR_AXIS_NOT_PROGRAMMABLE;
        public const UInt64 N_MIXTE_DEC_POINT = ComputerConstant.AXIS_NOT_PROGRAMMABLE;

        // Axis whose position feeds the G96 radius
        public const Int16 N_CURVILIGNE = 0;
        public const Int16 N_NONLINEAIRE_X = 1;
        public const Int16 N_NONLINEAIRE_Z = 2;

        // Phases of a process, the same values as the phases reported with each point
        public const UInt64 N_ACCELERATION_MOTION = ComputerConstant.PHASE_UP;
        public const UInt64 N_CONSTANT_MOTION = ComputerConstant.PHASE_CRUISE;
        public const UInt64 N_DECELERATION_MOTION = ComputerConstant.PHASE_DOWN;
        public const UInt64 N_ERROR = ComputerConstant.PHASE_STOP;
        public const UInt64 N_CONSTANT_ACCELERATION1 = 0x10;

        public const double N_EPSILON = ComputerConstant.EqualityPositionTolerance;

        // Bits of the movement type kept by the interface
        public const UInt64 O_MOVEMENT_MASK = ComputerConstant.SEG_LINEAR | ComputerConstant.SEG_CW | ComputerConstant.SEG_CCW | ComputerConstant.SEG_CIRCPGPI;

        // Arc types of GetSegCenter and GetSegCurvLen: a plane, the direction, and the ratio flag
        // of the lengths; the UV plane (straight line) always carries the ratio flag.
        public const UInt64 SSL_NO_ERROR = ComputerConstant.IPO_ERROR_SUCCESS;
        public const UInt64 SSL_ARC_INVALID_RADIUS = ComputerConstant.IPO_ERROR_RADIUSTOOSMALL;
        public const UInt64 SSL_ARC_INVALID_DATA = ComputerConstant.IPO_ERROR_CENTER_CALC;
        public const UInt64 SSL_ARC_XY_PLANE = 0x01;
        public const UInt64 SSL_ARC_U_PLANE = 0x02;
        public const UInt64 SSL_ARC_PLANE_RATIO = 0x08;
        public const UInt64 SSL_ARC_UV_PLANE = SSL_ARC_PLANE_RATIO | 0x04;
        public const UInt64 SSL_ARC_CLOCKWISE = 0x10;
        public const UInt64 SSL_ARC_PLANE_MASK = 0x1F;

        #endregion

        #region Processes

        public ComputerProcess AddProcess(UInt64 _Phase, double _StartSpeed, double _EndSpeed, Int64 _NumberStepPhase, Computer _Calculator)
        {
            return new ComputerProcess(_Phase, _StartSpeed, _EndSpeed, _NumberStepPhase, _Calculator);
        }

        public double GetProcessLength(ComputerProcess _Process)
        {
            return _Process.GetCurvLen();
        }

        public Int64 GetLong(ComputerProcess _Process)
        {
            return _Process.GetNbStep();
        }

        /// <summary>
        /// Point reached after _NumberStep steps of a phase going from _StartSpeed to _EndSpeed.
        /// </summary>
        public void GetPoint(double _StartSpeed, double _EndSpeed, Int64 _NumberStepPhase, Int64 _NumberStep,
                             ref double _Position, ref double _Speed, ref double _Acceleration)
        {
            CalculateSpeedAdjustTrajectory(_StartSpeed, _EndSpeed, _NumberStepPhase, _NumberStep, ref _Position, ref _Speed, ref _Acceleration);
        }

        /// <summary>
        /// Length covered after _NumberStep steps of a phase; the length of a step is its speed, so
        /// the first step covers _StartSpeed and the actual one the speed reached.
        /// </summary>
        public static void CalculateCurvLen(Computer _Calculator, double _StartSpeed, double _EndSpeed, Int64 _NumberStepPhase, Int64 _NumberStep,
                                            ref double _CurvLen, ref double _CurvLenStartStep, ref double _CurvLenActStep)
        {
            double _Acceleration = 0.0;
            _Calculator.CalculateSpeedAdjustTrajectory(_StartSpeed, _EndSpeed, _NumberStepPhase, _NumberStep, ref _CurvLen, ref _CurvLenActStep, ref _Acceleration);
            _CurvLenStartStep = _StartSpeed;
        }

        #endregion

        #region Speeds

        public bool CalculateSpeed(double _Length, double _InitialSpeed, double _RequiredSpeed, double _MaxAcceleration,
                                   ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double _CruisingSpeed)
        {
            return SpeedAdjustParams(_Length, _InitialSpeed, _RequiredSpeed, _MaxAcceleration,
                                     ref _NumberStepAdjust, ref _NumberStepStop, ref _NumberStepCruising, ref _CruisingSpeed);
        }

        public bool CalculateSpeed(double _Length, double _InitialSpeed, double _RequiredSpeed, double _MaxAcceleration, Int64 _NumberTotalSteps,
                                   ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double _CruisingSpeed,
                                   bool _EndPhaseIncluded)
        {
            return SpeedAdjustParamsByTime(_Length, _InitialSpeed, _RequiredSpeed, _MaxAcceleration, _NumberTotalSteps,
                                           ref _NumberStepAdjust, ref _NumberStepStop, ref _NumberStepCruising, ref _CruisingSpeed, _EndPhaseIncluded);
        }

        public void CalculateSpeed(double _CruisingSpeed, double _NextRequiredSpeed, double _MaxAcceleration, Int64 _NumberStepStop,
                                   ref Int64 _NumberStepAdjust, ref double _EndSpeed)
        {
            AdjustNextParams(_CruisingSpeed, _NextRequiredSpeed, _MaxAcceleration, _NumberStepStop, ref _NumberStepAdjust, ref _EndSpeed);
        }

        /// <summary>
        /// Speed that spreads the whole length over the whole requested time.
        /// </summary>
        public bool AdjustSegmentBeginSeemless(double _Length, double _InitialSpeed, double _RequiredSpeed, double _MaxAcceleration, Int64 _NumberTotalSteps,
                                               ref Int64 _NumberStepAdjust, ref Int64 _NumberStepStop, ref Int64 _NumberStepCruising, ref double _CruisingSpeed,
                                               bool _EndPhaseIncluded)
        {
            return GetSpeedAdjustCruise(_Length, _InitialSpeed, _RequiredSpeed, _MaxAcceleration, _NumberTotalSteps,
                                        ref _NumberStepAdjust, ref _NumberStepStop, ref _NumberStepCruising, ref _CruisingSpeed, _EndPhaseIncluded);
        }

        /// <summary>
        /// Distance needed to stop from _ActSpeed.
        /// </summary>
        public double GetPointSpeed(double _ActSpeed, double _MaxAcceleration)
        {
            return GetStopDist(_ActSpeed, _MaxAcceleration);
        }

        #endregion

        #region Segments

        public double GetLength(Segment _Segment)
        {
            return _Segment.GetCurvLen();
        }

        public bool GetSegProjPoint(Segment _Segment, double _Length, ref double _Real, ref double _Imaginary, ref double _Slave)
        {
            return _Segment.GetProjPoint(_Length, ref _Real, ref _Imaginary, ref _Slave);
        }

        public UInt64 GetSegmentSpeedOk(Segment _Segment)
        {
            return _Segment.SegmentError;
        }

        /// <summary>
        /// Only an arc has a radius to check: its centre must exist for the chord. On failure the
        /// segment keeps the error.
        /// </summary>
        public bool ControlRadius(Segment _Segment)
        {
            if ((_Segment.ModKind & ComputerConstant.SEG_CIRCPGPI) != ComputerConstant.SEG_CIRCPGPI)
                return true;
            return _Segment.SetCenterPoint();
        }

        public void SetSegmentDefaultPara(Segment _Segment, Movement _Movement)
        {
            _Segment.Movement = _Movement;
        }

        /// <summary>
        /// Length of a segment and, in _LengthComplexPlane, its length in the plane. A line is
        /// measured in the UV plane (its chord), an arc in the XY plane with its direction.
        /// </summary>
        public static double CalculateCurvLen(Computer _Calculator, UInt64 _MovementType, double _Radius,
                                              double _EndPointX, double _EndPointY, double _EndPointZ, ref double _LengthComplexPlane)
        {
            return _Calculator.GetSegCurvLen(GetArcType(_MovementType) | SSL_ARC_PLANE_RATIO, _Radius, _EndPointX, _EndPointY, _EndPointZ, ref _LengthComplexPlane);
        }

        public static bool CalculateCenterPoint(Computer _Calculator, UInt64 _MovementType, double _Radius,
                                                double _EndPointX, double _EndPointY, ref double _CenterX, ref double _CenterY)
        {
            return _Calculator.GetSegCenter(GetArcType(_MovementType), _Radius, _EndPointX, _EndPointY, ref _CenterX, ref _CenterY);
        }

        private static UInt64 GetArcType(UInt64 _MovementType)
        {
            if ((_MovementType & ComputerConstant.SEG_LINEAR) == ComputerConstant.SEG_LINEAR)
                return SSL_ARC_UV_PLANE;
            if ((_MovementType & ComputerConstant.SEG_CW) == ComputerConstant.SEG_CW)
                return SSL_ARC_XY_PLANE | SSL_ARC_CLOCKWISE;
            return SSL_ARC_XY_PLANE;
        }

        #endregion

        #region Complex

        public static Complex CalcComplexAdd(Complex _Complex1, Complex _Complex2)
        {
            return _Complex1 + _Complex2;
        }

        public static Complex CalcComplexSub(Complex _Complex1, Complex _Complex2)
        {
            return _Complex1 - _Complex2;
        }

        public static Complex CalcComplexScale(Complex _Complex, double _Factor)
        {
            return new Complex(_Complex.Real * _Factor, _Complex.Imaginary * _Factor);
        }

        public static Complex CalcComplexScale(double _Real, double _Factor)
        {
            return new Complex(_Real * _Factor, 0.0);
        }

        public static double CalcComplexAbsolute(Complex _Complex)
        {
            return _Complex.Module();
        }

        #endregion
    }
}
