/*
 * Shared constants of the interpolator: segment-kind bit flags, error codes, phase codes, equality
 * tolerances and two out-of-domain codes. Segment kinds occupy separate bits so Segment tests
 * ModKind with bitwise AND, while ComputerProcess matches phases by equality.
 */
using System;

namespace Obnotec.TISIS.Interpolator.Data {
  public class ComputerConstant : Object{

    /// <summary>
    /// Holds no flag bit, so Segment's projection treats it as an invalid motion.
    /// </summary>
    public const ulong SEG_VIERGE = 0x0000; 
    public const ulong SEG_LINEAR = 0x0200; 
    /// <summary>
    /// Segment only reads this bit inside a SEG_CIRCPGPI segment, where it negates the arc angle.
    /// </summary>
    public const ulong SEG_CW = 0x0400; 
    public const ulong SEG_CCW = 0x0800;
    public const ulong SEG_CIRCPGPI = 0x1000;

    /// <summary>
    /// Segment copies these into SegmentError; 0 is the only success value.
    /// </summary>
    public const ulong IPO_ERROR_SUCCESS = 0;
    public const ulong IPO_ERROR_MOTION_NOVALID = 1;
    public const ulong IPO_ERROR_NORADIUS = 2;
    public const ulong IPO_ERROR_RADIUSTOOSMALL = 3;
    public const ulong IPO_ERROR_CENTER_CALC = 4;
    /// <summary>
    /// Set when a requested arc length falls outside 0 to curvilinear length plus
    /// EqualityPositionTolerance.
    /// </summary>
    public const ulong IPO_ERROR_PROJOVER_LIMIT = 5;
    /// <summary>
    /// Set when a segment with third-axis motion has zero curvilinear length.
    /// </summary>
    public const ulong IPO_ERROR_SEG_NULL = 6;
    public const ulong IPO_ERROR_ACC_NULL = 7;
    public const ulong IPO_ERROR_NOSPEED = 8;
    public const ulong IPO_ERROR_SPEEDTOOSMALL = 9;
    public const ulong IPO_ERROR_NUMBERPOINTINFUNCTION = 10;
    public const ulong IPO_ERROR_ALGO_SPEEDADJ = 100;
    public const ulong IPO_ERROR_ALGO_PROCESS = 101;
    public const ulong IPO_ERROR_ALGO_VERIF = 102;

    public const ulong PHASE_NULL = 0;
    public const ulong PHASE_UP = 1;
    public const ulong PHASE_CRUISE = 2;
    public const ulong PHASE_DOWN = 4;
    public const ulong PHASE_STOP = 8;

    public const double EqualitySpeedTolerance = 0.000000001;
    /// <summary>
    /// Added to the curvilinear length before rejecting a projection as past the segment end.
    /// </summary>
    public const double EqualityPositionTolerance = 0.001;

    public const ulong AXIS_NOT_PROGRAMMABLE = 103; // ASPI003 : Travail hors domaine programmable
    public const ulong CIRCULAR_AXIS_NOT_PROGRAMMABLE = 104; // ASPI003 : Travail hors domaine programmable

  }
}
