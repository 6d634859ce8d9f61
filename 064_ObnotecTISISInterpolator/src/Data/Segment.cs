/*
 * A linear or circular segment in the complex plane, with an optional third-axis move in
 * FinalPointSlave; points are relative to a start at the origin. GetCurvLen computes and caches
 * the length through the shared Computer, SetCenterPoint derives an arc centre, and GetProjPoint
 * turns a distance along the path into a point, running Init4Proj once on first use. For arcs
 * SetCenterPoint has to run before the first projection, because Init4Proj builds the direction
 * from CenterPoint and the result is cached. Errors are kept in SegmentError.
 */
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorData;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.Interpolator.Data {
  internal class Segment : Object
  {

    #region Variables / Constructeur

    /// <summary>
    /// Last error seen; GetCurvLen overwrites it on every computation, success included.
    /// </summary>
    private ulong m_SegmentError;

    internal Computer IpoCalc;

    public ulong ModKind;

    public Complex FinalPoint;

    public double FinalPointSlave;

    public Complex CenterPoint;

    public double Speed;

    public double Radius;

    public double Acceleration;

    public long AdjustTime;

    public double AdjustFactor;

    protected double CurvilinearLength;

    protected bool CurvilinearLengthOk;

    /// <summary>
    /// For a line, the unit direction toward FinalPoint; for an arc, the unit vector from centre to
    /// the start point.
    /// </summary>
    protected Complex UnitaryVector;

    /// <summary>
    /// Planar length divided by full length, e.g. 3 planar and 5 total give 0.6.
    /// </summary>
    protected double FactorProjectorThird;

    protected bool InitForProjectionOk;

    /// <summary>
    /// Filled through ref by Computer.CalculateCurvLen.
    /// </summary>
    protected double LengthOnPlanCplx;
    #endregion Variables / Constructeur

    #region Constructeur

    public Segment(Computer _IpoCalc) {

      CenterPoint = new Complex();
      FinalPoint = new Complex();
      UnitaryVector = new Complex();

      FinalPointSlave = 0.0;
      ModKind = ComputerConstant.SEG_VIERGE;
      Radius = 0.0; // en mm
      Speed = 0.0; // en mm/s
      CurvilinearLength = 0.0; // en mm     
      CurvilinearLengthOk = false;
      InitForProjectionOk = false;
      LengthOnPlanCplx = 0.0;
      Acceleration = 0.0;

      IpoCalc = _IpoCalc;
    }

    #endregion Constructeur

    #region Property
   
    public Movement Movement { get; set; }

    #endregion Property

    #region Methods

    public double GetCurvLen() {
      // Only a successful computation is cached; after an error each call recomputes.
      if (CurvilinearLengthOk) {
        return CurvilinearLength;
      }

      CurvilinearLength = Computer.CalculateCurvLen(this.IpoCalc, this.ModKind, this.Radius,
        this.FinalPoint.Real, this.FinalPoint.Imaginary,
        this.FinalPointSlave, ref this.LengthOnPlanCplx);
      m_SegmentError = IpoCalc.CalculatorError;

      if (IpoCalc.CalculatorError == ComputerConstant.IPO_ERROR_SUCCESS) {
        CurvilinearLengthOk = true;
      }
      return CurvilinearLength;
    }

    public bool SetCenterPoint() {
      Double calcCenterReal = 0.0;
      Double calcCenterImaginary = 0.0;
      // Cleared first so a failed calculation leaves the centre at (0,0).
      CenterPoint.Real = 0.0;
      CenterPoint.Imaginary = 0.0;
      bool res = Computer.CalculateCenterPoint(this.IpoCalc, this.ModKind, this.Radius,
        this.FinalPoint.Real, this.FinalPoint.Imaginary,
        ref calcCenterReal, ref calcCenterImaginary);
      if (res) {
        CenterPoint.Real = calcCenterReal;
        CenterPoint.Imaginary = calcCenterImaginary;
        return res;
      } else {
        m_SegmentError = IpoCalc.CalculatorError;
      }
      return res;
    }

    public bool GetProjPoint(double _Parc, ref double _Real, ref double _Imaginary, ref double _Third) {
      // Calling GetCurvLen here also makes the length available to Init4Proj.
      if (_Parc < 0 || _Parc > GetCurvLen() + ComputerConstant.EqualityPositionTolerance) {
        m_SegmentError = ComputerConstant.IPO_ERROR_PROJOVER_LIMIT;
        return false;
      }
      if (!InitForProjectionOk) {
        bool bOk = Init4Proj();
        // The flag is set only when no error is recorded, so a failing initialisation is retried
        // on the next call.
        if (m_SegmentError == ComputerConstant.IPO_ERROR_SUCCESS) {
          InitForProjectionOk = true;
        }
      }

      if (IpoCalc.CalculatorError != ComputerConstant.IPO_ERROR_SUCCESS) {
        return false;
      }
      // t is the distance along the plane; FactorProjectorThird is the planar share of the full
      // length, 1 when the third axis does not move.
      double t = _Parc * FactorProjectorThird;
      Complex cpOut = new Complex();
      if ((ModKind & ComputerConstant.SEG_CIRCPGPI) == ComputerConstant.SEG_CIRCPGPI) {

        // Arc angle is distance over radius, e.g. t 15.708 with radius 10 gives 1.5708 rad, a
        // quarter turn, counterclockwise unless SEG_CW is set.
        double aRad = t / this.Radius;
        if ((this.ModKind & ComputerConstant.SEG_CW) == ComputerConstant.SEG_CW) {
          aRad = -aRad;
        }

        // Rotating the centre-to-start unit vector by the angle, scaling by the radius and adding
        // the centre gives the point on the circle.
        Complex cp = new Complex((double)Math.Cos(aRad), (double)Math.Sin(aRad));
        cpOut = Complex.Multi(UnitaryVector, cp);

        cp.Real = this.Radius; cp.Imaginary = 0.0;
        cpOut = Complex.Multi(cpOut, cp);
        cpOut = Complex.Sum(cpOut, this.CenterPoint);

      } else if ((this.ModKind & ComputerConstant.SEG_LINEAR) == ComputerConstant.SEG_LINEAR) {
        // With no planar motion the factor is 0, so a linear segment leaves the point at the
        // origin.
        if (FactorProjectorThird != 0.0)
          cpOut = Complex.Multi((new Complex(t, 0.0)), UnitaryVector);
      } else {
        m_SegmentError = ComputerConstant.IPO_ERROR_MOTION_NOVALID;
        return false;
      }
      _Real = cpOut.Real;
      _Imaginary = cpOut.Imaginary;
      if (FactorProjectorThird != 0.0) {
        // Equals _Parc times the root of 1 minus the factor squared; with factor 0.6 and _Parc 5
        // this gives 4.
        _Third = _Parc * Math.Sin(Math.Acos(FactorProjectorThird));

      } else {
        // A factor of 0 means all motion is on the third axis.
        _Third = _Parc;
      }
      // The sine is never negative, so direction comes from the sign of FinalPointSlave.
      if (FinalPointSlave < 0.0) {
        _Third = -_Third;
      }
      return true;
    }

    protected  bool Init4Proj() {
      FactorProjectorThird = 1.0;
      
      // Without third-axis motion the factor stays 1 and distance maps straight onto the plane.
      if (FinalPointSlave != 0.0) {
        double pLen = this.GetCurvLen();
        if (pLen == 0.0) {          
          m_SegmentError = ComputerConstant.IPO_ERROR_SEG_NULL;
          return false;
        }
      
        FactorProjectorThird = LengthOnPlanCplx / pLen;
      
        // Returns before the unit vector is built, without setting an error code.
        if (FactorProjectorThird > 50.0)
          return false;
      }

      if ((ModKind & ComputerConstant.SEG_CIRCPGPI) == ComputerConstant.SEG_CIRCPGPI) {
        // Negating the centre gives the vector from centre to the origin, the arc's start.
        UnitaryVector.Real = 0.0 - CenterPoint.Real;
        UnitaryVector.Imaginary = 0.0 - CenterPoint.Imaginary;
      } else if ((ModKind & ComputerConstant.SEG_LINEAR) == ComputerConstant.SEG_LINEAR) {
        UnitaryVector = FinalPoint;
      }
      double aLength = UnitaryVector.Norme();
      // A zero-length vector is left as is, avoiding a division by zero.
      if (aLength != 0.0) {
        UnitaryVector = UnitaryVector.Divide(aLength);
      }
      // CalculatorError reste à 0 
      return true;
    }

    #endregion Methods

    #region Property
    public ulong SegmentError {
      get { return m_SegmentError; }
    }
    #endregion
  }

}
