namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class GeometryCalculator
    {
       

        #region Public Methods

        /// <summary>
        /// Rotate a vector with Alpha and beta angles
        /// </summary>
        /// <param name="_Vector"></param>
        /// <param name="_Alpha"></param>
        /// <param name="_Beta"></param>
        /// <returns></returns>
        public static Vector Rotate(Vector _Vector, double _Alpha, double _Beta)
        {
            double sinAlpha = Math.Sin(_Alpha);
            double cosAlpha = Math.Cos(_Alpha);
            double sinBeta = Math.Sin(_Beta);
            double cosBeta  = Math.Cos(_Beta) ;
            // Applies a rotation by Alpha about Y followed by Beta about Z, written out as one
            // matrix; the order matters because the two rotations do not commute.
            return new Vector(cosBeta * cosAlpha * _Vector.GetX() - sinBeta * _Vector.GetY() + cosBeta * sinAlpha * _Vector.GetZ(),
                              sinBeta * cosAlpha * _Vector.GetX() + cosBeta * _Vector.GetY() + sinAlpha * sinBeta * _Vector.GetZ(),
                              -sinAlpha * _Vector.GetX() + cosAlpha * _Vector.GetZ());
        }

        /// <summary>
        /// Rotate a vector around one of the coordinate axes (0 = X, 1 = Y, 2 = Z)
        /// </summary>
        /// <param name="_Vector"></param>
        /// <param name="_Theta"></param>
        /// <param name="_NumberAxis"></param>
        /// <returns></returns>
        public static Vector Rotate(Vector _Vector, double _Theta, Int32 _NumberAxis)
        {
            double sinTheta = Math.Sin(_Theta);
            double cosTheta = Math.Cos(_Theta);

            switch (_NumberAxis)
            {
                case 0:
                    return new Vector(_Vector.GetX(), cosTheta * _Vector.GetY() - sinTheta * _Vector.GetZ(), sinTheta * _Vector.GetY() + cosTheta * _Vector.GetZ());
                case 1:
                    return new Vector(cosTheta * _Vector.GetX() + sinTheta * _Vector.GetZ(), _Vector.GetY(), -sinTheta * _Vector.GetX() + cosTheta * _Vector.GetZ());
                case 2:
                    return new Vector(cosTheta * _Vector.GetX() - sinTheta * _Vector.GetY(), sinTheta * _Vector.GetX() + cosTheta * _Vector.GetY(), _Vector.GetZ());
                // An axis index outside 0..2 returns the zero vector instead of throwing, so
                // callers must check the index themselves.
                default: return new Vector(0, 0, 0);
            }
        }

        /// <summary>
        /// Get the angle between two vectors in Radian
        /// </summary>
        /// <param name="_StartVector"></param>
        /// <param name="EndVec"></param>
        /// <returns></returns>
        public static double GetAngleBetweenVecs(Vector _StartVector, Vector EndVec)
        {
            // The cosine is not clamped here, so rounding can push it slightly past ±1 and Acos
            // returns NaN; AngleCalc clamps for that reason. A zero-length vector also gives NaN.
            return Math.Acos(Vector.DotProduct(_StartVector, EndVec) / (_StartVector.GetLength() * EndVec.GetLength()));

        }

        /// <summary>
        /// Rotation of a vector around an axis
        /// </summary>
        /// <param name="_AxisVector">Axis around which the rotation is done</param>
        /// <param name="_Vector">Vector that will be rotated</param>
        /// <param name="_Theta">Angle toward which the rotation is done [Radian]</param>
        /// <returns>Rotated vector</returns>
        public static Vector Rotate(Vector _AxisVector, Vector _Vector, double _Theta)
        {
            double x = _AxisVector.GetX();
            double y = _AxisVector.GetY(); ;
            double z = _AxisVector.GetZ(); ;
            double C = Math.Cos(_Theta);
            double nC = 1 - C;
            double S = Math.Sin(_Theta);
            double _x = _Vector.GetX();
            double _y = _Vector.GetY(); ;
            double _z = _Vector.GetZ();
            // Rodrigues' rotation formula; it is only a pure rotation when the axis has unit
            // length, because the axis components enter unnormalized.
            double dotProduct = x * _x + y * _y + z * _z;
            return new Vector(x * dotProduct * nC + _x * C + (-z * _y + y * _z) * S,
                              y * dotProduct * nC + _y * C + (z * _x - x * _z) * S,
                              z * dotProduct * nC + _z * C + (-y * _x + x * _y) * S);
        }

        /// <summary>
        /// Convert from radian to degree
        /// </summary>
        /// <param name="_Radian"></param>
        /// <returns></returns>
        public static double Rad2Deg(double _Radian)
        {
            return _Radian * 180.0 / Math.PI;
        }

        /// <summary>
        /// Convert from Degree to radian
        /// </summary>
        /// <param name="_Degree"></param>
        /// <returns></returns>
        public static double Deg2Rad(double _Degree)
        {
            return _Degree * Math.PI / 180;
        }

        /// <summary>
        /// This function calculates angle between 2 vectors
        /// </summary>
        /// <param name="_Vector1"></param>
        /// <param name="_Vector2"></param>
        /// <returns></returns>
        public static double AngleCalc(Vector _Vector1, Vector _Vector2)
        {
            Vector V1 = _Vector1.GetNormalized();
            Vector V2 = _Vector2.GetNormalized();
            double Value = (Vector.DotProduct(V1, V2));
            // Clamp to [-1, 1] because normalized dot products can exceed 1 by rounding and Acos
            // would return NaN.
            if (Value > 1)
                Value = 1;
            if (Value < -1)
                Value = -1;
            return Math.Acos(Value);
        }

        /// <summary>
        /// This function calculates the rotative angle between 2 vectors depending on RefVector. If 
        /// the rotative angle between _Vector1 and _Vector2 is in the same orientation of _RefVector, this function
        /// returns a rotative angle between _Vector1 and _Vector2 positive else the function returns negative.
        /// </summary>
        /// <param name="_Vector1"></param>
        /// <param name="_Vector2"></param>
        /// <param name="_RefVector"></param>
        /// <returns></returns>
        public static double RotAngleCalc(Vector _Vector1, Vector _Vector2, Vector _RefVector)
        {
            double Angle = AngleCalc(_Vector1, _Vector2);
            // The result is in [-π, π]; the sign comes from whether Vector1 × Vector2 points along
            // RefVector. For parallel or antiparallel vectors the cross product is zero and the
            // sign depends on how GetNormalized treats a zero vector.
            if (Vector.DotProduct((_Vector1.CrossProduct(_Vector2)).GetNormalized(), _RefVector) < 0)
                return -Angle;
            return Angle;
        }

        /// <summary>
        /// Returns the distance between a point and a line in 3D  space
        /// </summary>
        /// <param name="_Vector"> the point </param>
        /// <param name="_LineSegment">the line segment </param>
        /// <param name="_Scalar">it will be in [0,1] if the point _Q lies within the line segment</param>
        /// <param name="_QPrime">the closest point in _LineSegment to the point Q (the point as far as the scalar is not within [0,1])</param>
        /// <returns></returns>
        /// <remarks>
        /// This is a special case of the distance between a point and a segment in 3d, the line distance.
        /// </remarks>
        public static double PointLineDistance(Vector _Vector, LineSegment _LineSegment, bool _Normalized, ref double _Scalar, ref Vector _QPrime)
        {
            Vector fromPoint = _Vector - _LineSegment.GetPoint1();
            Vector lineSegment = _LineSegment.GetPoint2() - _LineSegment.GetPoint1();
            // When Normalized is true the segment direction is assumed to have unit length and the
            // division by its squared length is skipped; with a non-unit segment the scalar and
            // projected point are then off by that squared length.
            _Scalar = Vector.DotProduct(lineSegment, fromPoint);
            if (!_Normalized)
                _Scalar = _Scalar / Vector.DotProduct(lineSegment, lineSegment);
            // The projection is onto the infinite line, not clamped to the segment, so the
            // returned distance is the line distance even when Scalar is outside [0, 1].
            _QPrime = _LineSegment.GetPoint1() + lineSegment * _Scalar;// the closest point
            Vector vPrime1Q = _Vector - _QPrime;
            return Math.Sqrt((Vector.DotProduct(vPrime1Q, vPrime1Q)));
        }

        /// <summary>
        /// Calculate distance between point and line
        /// </summary>
        /// <param name="_Vector"></param>
        /// <param name="_Line"></param>
        /// <param name="_Normalized"></param>
        /// <param name="_Value"></param>
        /// <param name="_ProjPointt"></param>
        /// <returns></returns>
        public static double PointLineDistance(Vector _Vector, Line _Line, bool _Normalized, ref double _Value, ref Vector _ProjPointt)
        {
            // A segment of unit length along the line is built so the scalar equals the signed
            // distance of the projection from Point1 in line units.
            LineSegment l = new LineSegment(_Line.GetPoint1(), _Line.GetPoint1() + _Line.GetDirection().GetNormalized());
            return PointLineDistance(_Vector, l, _Normalized, ref _Value, ref _ProjPointt);
        }

        /// <summary>
        /// Intersection between two circumferences in 3D
        /// It returns two geometric vectors wich define the two points that belongs to the two circumferences
        /// </summary>
        /// <param name="_FirstCenterVector"></param>
        /// <param name="_FirstRadius"></param>
        /// <param name="_SecondCenterVector"></param>
        /// <param name="_SecondRadius"></param>
        /// <param name="_Axis"></param>
        /// <returns></returns>
        public static List<Vector> IntersectionBtwCircles(Vector _FirstCenterVector, double _FirstRadius, Vector _SecondCenterVector, double _SecondRadius, Vector _Axis)
        {
            List<Vector> _IntPoints = new List<Vector>();
            // A connecting vector between both centers
            Vector V = _SecondCenterVector - _FirstCenterVector;
            // Distance between both centers
            double SecondCenterVectorModulus = V.GetLength();
            // Positive when the radii sum exceeds the center distance. Only the outer condition is
            // tested; one circle inside the other is not detected and makes the Acos below NaN.
            double Dif = _FirstRadius + _SecondRadius - SecondCenterVectorModulus;
            // Circunferences are separated and there is no intersection between them
            if (Dif < 0)
            {
                // Circunferences are too close separated an there are not intersection between them, although there is an point between them where the distance to both sides is minimum
                if (Dif < -0.001)
                    return _IntPoints;
                // Circles that miss each other by less than 0.001 are treated as touching and a
                // single point, the midpoint of the centers, is returned; callers must handle a
                // list of one element.
                _IntPoints.Add(_FirstCenterVector + (_SecondCenterVector - _FirstCenterVector) * (0.5));
                return _IntPoints;
            }
            // Calcutation of the angle in the triangle (cosines theorem)
            double Cos = Math.Acos((_FirstRadius * _FirstRadius + SecondCenterVectorModulus * SecondCenterVectorModulus -
                                          _SecondRadius * _SecondRadius) / (2 * _FirstRadius * SecondCenterVectorModulus));
            // Calcutation of intersections points

            Vector _IntPoint1 = _FirstCenterVector + Rotate(_Axis, V, Cos).GetNormalized() * _FirstRadius;
            // The two points come from rotating the center-to-center direction by ± the
            // cosine-rule angle about Axis, so Axis must be a unit normal of the circles' plane.
            Vector _IntPoint2 = _FirstCenterVector + Rotate(_Axis, V, -Cos).GetNormalized() * _FirstRadius;
            _IntPoints.Add(_IntPoint1);
            _IntPoints.Add(_IntPoint2);
            return _IntPoints;
        }

        /// <summary>
        /// Calculate the intersection between two arc in a plane given by its axis
        /// </summary>
        /// <param name="_FirstCenterVector"></param>
        /// <param name="_FirstStartPoint"></param>
        /// <param name="_FirstEndPoint"></param>
        /// <param name="_FirstAxis"></param>
        /// <param name="_FirstCCW"></param>
        /// <param name="_SecondCenterVector"></param>
        /// <param name="_SecondStartPoint"></param>
        /// <param name="_SecondEndPoint"></param>
        /// <param name="_SecondAxis"></param>
        /// <param name="_SecondCCW"></param>
        /// <param name="_FirstParam"></param>
        /// <param name="_SecondParam"></param>
        /// <returns></returns>
        public static List<Vector> IntersectionBtwArcs(Vector _FirstCenterVector, Vector _FirstStartPoint, Vector _FirstEndPoint, Vector _FirstAxis, bool _FirstCCW,
                                                        Vector _SecondCenterVector, Vector _SecondStartPoint, Vector _SecondEndPoint, Vector _SecondAxis, bool _SecondCCW,ref List<double> _FirstParam, ref List<double> _SecondParam)
        {
            _FirstParam.Clear();
            _SecondParam.Clear();
            Vector startStartingVector = _FirstStartPoint - _FirstCenterVector;
            double FirstStartLen = startStartingVector.GetLength();
            Vector endStartingVector = (_FirstEndPoint - _FirstCenterVector).GetNormalized();
            Vector startFinalVector = _SecondStartPoint - _SecondCenterVector;
            double SecondStartLen = startFinalVector.GetLength();
            Vector endFinalVector = (_SecondEndPoint - _SecondCenterVector).GetNormalized();
            // The second arc is assumed to lie in the plane of the first; its own axis is used
            // only for angle signs.
            List<Vector> IntPoint = IntersectionBtwCircles(_FirstCenterVector, FirstStartLen, _SecondCenterVector, SecondStartLen, _FirstAxis);
            if (!IntPoint.Any())
                return IntPoint;
            Vector _P1 = IntPoint.ElementAt(0);
            // A near-tangent result holds only one point, which then stands for both and is added once.
            Vector _P2 = IntPoint.ElementAt(IntPoint.Count - 1);
            Vector CenterVecWithP1first = (_P1 - _FirstCenterVector).GetNormalized();
            Vector CenterVecWithP1second = (_P1 - _SecondCenterVector).GetNormalized();
            Vector CenterVecWithP2first = (_P2 - _FirstCenterVector).GetNormalized();
            Vector CenterVecWithP2second = (_P2 - _SecondCenterVector).GetNormalized();

            double AngleStartP1_First = RotAngleCalc(startStartingVector, CenterVecWithP1first, _FirstAxis);
            double AngleStartEnd_First = RotAngleCalc(startStartingVector, endStartingVector, _FirstAxis);
            double AngleStartP1_Second = RotAngleCalc(startFinalVector, CenterVecWithP1second, _SecondAxis);
            double AngleStartEnd_Second = RotAngleCalc(startFinalVector, endFinalVector, _SecondAxis);


            double AngleStartP2_First = RotAngleCalc(startStartingVector, CenterVecWithP2first, _FirstAxis);
            double AngleStartP2_Second = RotAngleCalc(startFinalVector, CenterVecWithP2second, _SecondAxis);
            
            // Rotating values
            if (_FirstCCW)
            {
                // For CCW arcs every angle from the start is mapped into [0, 2π) in the positive
                // direction so that "before the end angle" means "on the arc".
                if (AngleStartP1_First < 0)
                    AngleStartP1_First = 2 * Math.PI + AngleStartP1_First;
                if (AngleStartEnd_First < 0)
                    AngleStartEnd_First = 2 * Math.PI + AngleStartEnd_First;
                if (AngleStartP2_First < 0)
                    AngleStartP2_First = 2 * Math.PI + AngleStartP2_First;
            }
            else
            {
                // For CW arcs angles are measured the other way: a positive angle becomes 2π minus
                // it and a negative one is negated, giving [0, 2π) clockwise.
                if (AngleStartP1_First > 0)
                    AngleStartP1_First = 2 * Math.PI - AngleStartP1_First;
                else
                    AngleStartP1_First *= -1;

                if (AngleStartEnd_First > 0)
                    AngleStartEnd_First = 2 * Math.PI - AngleStartEnd_First;
                else
                    AngleStartEnd_First *= -1;

                if (AngleStartP2_First > 0)
                    AngleStartP2_First = 2 * Math.PI - AngleStartP2_First;
                else
                    AngleStartP2_First *= -1;

            }
            // Rotating values
            if (_SecondCCW)
            {
                if (AngleStartP1_Second < 0)
                    AngleStartP1_Second = 2 * Math.PI + AngleStartP1_Second;
                if (AngleStartEnd_Second < 0)
                    AngleStartEnd_Second = 2 * Math.PI + AngleStartEnd_Second;
                if (AngleStartP2_Second < 0)
                    AngleStartP2_Second = 2 * Math.PI + AngleStartP2_Second;
            }
            else
            {
                if (AngleStartP1_Second > 0)
                    AngleStartP1_Second = 2 * Math.PI - AngleStartP1_Second;
                else
                    AngleStartP1_Second *= -1;
                if (AngleStartEnd_Second > 0)
                    AngleStartEnd_Second = 2 * Math.PI - AngleStartEnd_Second;
                else
                    AngleStartEnd_Second *= -1;
                if (AngleStartP2_Second > 0)
                    AngleStartP2_Second = 2 * Math.PI - AngleStartP2_Second;
                else
                    AngleStartP2_Second *= -1;
            }

            List<Vector> IntPoints = new List<Vector>();

            if (AngleStartP1_First <= AngleStartEnd_First 
                && AngleStartP1_Second <= AngleStartEnd_Second)
            {
                IntPoints.Add(_P1);
                // The parameter is the fraction of the arc's sweep at the intersection, 0 at the
                // start and 1 at the end; a zero sweep divides by zero.
                _FirstParam.Add(Math.Abs(AngleStartP1_First / AngleStartEnd_First));
                _SecondParam.Add(Math.Abs(AngleStartP1_Second / AngleStartEnd_Second));
            }


            if (IntPoint.Count > 1 && AngleStartP2_First <= AngleStartEnd_First &&
                AngleStartP2_Second <= AngleStartEnd_Second)
            {
                IntPoints.Add(_P2);
                _FirstParam.Add(Math.Abs(AngleStartP2_First / AngleStartEnd_First));
                _SecondParam.Add(Math.Abs(AngleStartP2_Second / AngleStartEnd_Second));
            }
            return IntPoints;
        }

        /// <summary>
        /// It returns the minimum distance to the cycloid specified by alpha
        /// </summary>
        /// <param name="_Alpha"></param>
        /// <returns></returns>
        public static double CalculateMinDistToCycloid(double _Alpha)
        {
            // Only one sample point (x = π) is tested against the two cycloid cusps at ±π; alpha =
            // 1 takes a separate branch because sin(π·alpha) would be zero in the denominator.
            const double PI = 3.1415926535897932384626433832795028841971693993751058209749, PI2 = PI / 2.0;
            double distSq;
            double minDistSq;
            double newVar;
            double cosNewVar;
            double xdiff;
            double ydiff;
            double diff = PI * _Alpha;
            double xVar = PI;
            double yVar = 0;
            if (_Alpha == 1)
            {
                yVar = (xVar - PI2) * (xVar - PI2);
            }
            else
            {
                yVar = ((xVar - diff + Math.Sin(diff)) / (Math.Sin(PI * _Alpha))) + 1.0 - Math.Cos(diff);
            }
            minDistSq = double.MaxValue; // arbitrary huge initial value 
            for (int xrel = -1; xrel <= 1; xrel += 2)
            {
                newVar = PI * xrel;
                cosNewVar = Math.Cos(newVar);
                xdiff = xVar - newVar + Math.Sin(newVar);
                ydiff = yVar - 1.0 + cosNewVar;
                distSq = xdiff * xdiff + ydiff * ydiff;
                if (distSq < minDistSq)
                {
                    minDistSq = distSq;
                }
            }
            return Math.Sqrt(minDistSq);
        }

        /// <summary>
        /// Calculate fresnel integral 
        /// </summary>
        /// <param name="_X"></param>
        /// <param name="_C"></param>
        /// <param name="_S"></param>
        public static void FresnelIntegral(double _X, ref double _C, ref double _S)
        {
            double t;
            double PI = Math.PI;
            double PI_2 = Math.PI / 2.0;
            double xa = _X;
            _X = Math.Abs(_X);
            double x2 = _X * _X;
            // Zero takes sign -1, which is harmless because both integrals are zero at zero.
            double sign = (xa > 0.0) ? 1.0 : -1.0;
            double u;
            double fNum;
            double fDen;
            double gNum;
            double gDen;
            double f;
            double g;
            double cosT;
            double sinT;
            if (x2 < 2.5625)
            {
                t = x2 * x2;
                double sNum = -2.99181919401019853726E3;
                sNum = sNum * t + 7.08840045257738576863E5;
                sNum = sNum * t - 6.29741486205862506537E7;
                sNum = sNum * t + 2.54890880573376359104E9;
                sNum = sNum * t - 4.42979518059697779103E10;
                sNum = sNum * t + 3.18016297876567817986E11;
                double sDen = 1.0;
                sDen = sDen * t + 2.81376268889994315696E2;
                sDen = sDen * t + 4.55847810806532581675E4;
                sDen = sDen * t + 5.17343888770096400730E6;
                sDen = sDen * t + 4.19320245898111231129E8;
                sDen = sDen * t + 2.24411795645340920940E10;
                sDen = sDen * t + 6.07366389490084639049E11;
                double cNum = -4.98843114573573548651E-8;
                cNum = cNum * t + 9.50428062829859605134E-6;
                cNum = cNum * t - 6.45191435683965050962E-4;
                cNum = cNum * t + 1.88843319396703850064E-2;
                cNum = cNum * t - 2.05525900955013891793E-1;
                cNum = cNum * t + 9.99999999999999998822E-1;
                double cDen = 3.99982968972495980367E-12;
                cDen = cDen * t + 9.15439215774657478799E-10;
                cDen = cDen * t + 1.25001862479598821474E-7;
                cDen = cDen * t + 1.22262789024179030997E-5;
                cDen = cDen * t + 8.68029542941784300606E-4;
                cDen = cDen * t + 4.12142090722199792936E-2;
                cDen = cDen * t + 1.00000000000000000118E0;
                // The rational fit gives S(x)/x³ and C(x)/x for |x|² < 2.5625 (|x| < 1.6); the odd
                // symmetry S(-x) = -S(x), C(-x) = -C(x) is restored by sign.
                _S = sign * _X * x2 * sNum / sDen;
                _C = sign * _X * cNum / cDen;
                return;
            }
            // Beyond this magnitude both integrals equal their limit 0.5 to double precision, so
            // the asymptotic series is skipped.
            if (_X > 36974.0)
            {
                _C = sign * .5;
                _S = sign * .5;
                return;
            }
            x2 = _X * _X;
            t = PI * x2;
            u = 1.0 / (t * t);
            t = 1.0 / t;
            fNum = 4.21543555043677546506E-1;
            fNum = fNum * u + 1.43407919780758885261E-1;
            fNum = fNum * u + 1.15220955073585758835E-2;
            fNum = fNum * u + 3.45017939782574027900E-4;
            fNum = fNum * u + 4.63613749287867322088E-6;
            fNum = fNum * u + 3.05568983790257605827E-8;
            fNum = fNum * u + 1.02304514164907233465E-10;
            fNum = fNum * u + 1.72010743268161828879E-13;
            fNum = fNum * u + 1.34283276233062758925E-16;
            fNum = fNum * u + 3.76329711269987889006E-20;
            fDen = 1.0;
            fDen = fDen * u + 7.51586398353378947175E-1;
            fDen = fDen * u + 1.16888925859191382142E-1;
            fDen = fDen * u + 6.44051526508858611005E-3;
            fDen = fDen * u + 1.55934409164153020873E-4;
            fDen = fDen * u + 1.84627567348930545870E-6;
            fDen = fDen * u + 1.12699224763999035261E-8;
            fDen = fDen * u + 3.60140029589371370404E-11;
            fDen = fDen * u + 5.88754533621578410010E-14;
            fDen = fDen * u + 4.52001434074129701496E-17;
            fDen = fDen * u + 1.25443237090011264384E-20;
            gNum = 5.04442073643383265887E-1;
            gNum = gNum * u + 1.97102833525523411709E-1;
            gNum = gNum * u + 1.87648584092575249293E-2;
            gNum = gNum * u + 6.84079380915393090172E-4;
            gNum = gNum * u + 1.15138826111884280931E-5;
            gNum = gNum * u + 9.82852443688422223854E-8;
            gNum = gNum * u + 4.45344415861750144738E-10;
            gNum = gNum * u + 1.08268041139020870318E-12;
            gNum = gNum * u + 1.37555460633261799868E-15;
            gNum = gNum * u + 8.36354435630677421531E-19;
            gNum = gNum * u + 1.86958710162783235106E-22;
            gDen = 1.0;
            gDen = gDen * u + 1.47495759925128324529E0;
            gDen = gDen * u + 3.37748989120019970451E-1;
            gDen = gDen * u + 2.53603741420338795122E-2;
            gDen = gDen * u + 8.14679107184306179049E-4;
            gDen = gDen * u + 1.27545075667729118702E-5;
            gDen = gDen * u + 1.04314589657571990585E-7;
            gDen = gDen * u + 4.60680728146520428211E-10;
            gDen = gDen * u + 1.10273215066240270757E-12;
            gDen = gDen * u + 1.38796531259578871258E-15;
            gDen = gDen * u + 8.39158816283118707363E-19;
            gDen = gDen * u + 1.86958710162783236342E-22;
            // Asymptotic form for large x: C = 0.5 + (f·sin(πx²/2) − g·cos(πx²/2))/(πx), S = 0.5 −
            // (f·cos + g·sin)/(πx), with f and g rational in u = 1/(πx²)².
            f = 1.0 - u * fNum / fDen;
            g = t * gNum / gDen;
            t = PI_2 * x2;
            cosT = Math.Cos(t);
            sinT = Math.Sin(t);
            t = PI * _X;
            _C = 0.5 + (f * sinT - g * cosT) / t;
            _S = 0.5 - (f * cosT + g * sinT) / t;
            _C *= sign;
            _S *= sign;
        }

        /// <summary>
        /// Returns the points of an Euler Spiral from 0 up to _End by using _Factor and _Tolerance
        /// </summary>
        /// <param name="_End"></param>
        /// <param name="_Factor"></param>
        /// <param name="_Tolerance"></param>
        /// <returns></returns>
        public static List<Vector> EulerSpiral(double _End, double _Factor, double _Tolerance)
        {
            List<Vector> Points = new List<Vector>();
            double nn = _End * _Factor;
            int n;
            if (_Tolerance == 0)
            {
                n = 1;
            }
            else
            {
                // The step count is |End·Factor| / Tolerance truncated and kept at least 1, so a
                // product smaller than the tolerance still gives a single step.
                n = Math.Max(1, (int)(Math.Abs(nn) / _Tolerance));
            }
            // Example: End = 2, Factor = 10, Tolerance = 1 gives n = 20 and a parameter step of
            // 0.1, producing 21 points from 0 to 2 inclusive.
            double L = _End / n;
            for (int i = 0; i <= n; i += 1)
            {
                Vector Point = new Vector();
                double t = L * i;
                double x = 0, y = 0;
                FresnelIntegral(t, ref x, ref y);
                // Fresnel values are scaled by Factor so the spiral is sized in the caller's
                // units; the curve always lies in the XY plane starting at the origin.
                Point.SetX(x * _Factor);
                Point.SetY(y * _Factor);
                Point.SetZ(0);
                Points.Add(Point);
            }
            return Points;
        }

        /// <summary>
        /// Check if the two lines given intersected
        /// </summary>
        /// <param name="_FirstLineSegment"></param>
        /// <param name="_SecondLineSegment"></param>
        /// <param name="_IntPoint"></param>
        /// <param name="_Tolerance"></param>
        /// <returns></returns>
        public static int IntersectionBtwLineSegments(LineSegment _FirstLineSegment, LineSegment _SecondLineSegment, ref Vector _IntPoint, double _Tolerance = 1E-3)
        {
            Line _FirstLine = new Line(_FirstLineSegment.GetPoint1(), _FirstLineSegment.GetDirection());
            // Intersect's codes are mapped to this method's own: 2 no intersection, 1 intersection
            // off the segments, 3 or 4 for the remaining cases below.
            int retVal = _FirstLine.Intersect(_SecondLineSegment, ref _IntPoint);

            if (retVal == -2) // Lines are parallel
                return 2;   // No intersection is in the plane defined

            if (retVal == 0) // Lines are colinear
            {
                // For collinear segments 3 means the first segment's start lies on the second
                // segment and 4 means its end does.
                if (_SecondLineSegment.IsPointOnLine(_FirstLineSegment.GetPoint1())) return 3;
                if (_SecondLineSegment.IsPointOnLine(_FirstLineSegment.GetPoint2())) return 4;
                return 2;
            }
            // Unique point
            Vector sp = _FirstLine.GetPointOnLine(_IntPoint);
            if ((sp - _IntPoint).GetLength() > _Tolerance)
                return 1; // The intersection point is In the plane, but return 1 because There is no intersection in the line segments
            if ((sp - _FirstLineSegment.GetPoint1()).GetLength() < _Tolerance || (sp - _FirstLineSegment.GetPoint2()).GetLength() < _Tolerance)
                return 3;
            // A negative dot product means the point lies between the two endpoints; the 0.001
            // threshold also counts points just past an endpoint as inside.
            if (Vector.DotProduct(sp - _FirstLineSegment.GetPoint1(), sp - _FirstLineSegment.GetPoint2()) < 0.001)
                return 3;
            return 4;
        }

        /// <summary>
        /// Calculate the intersection between a line segment and an arc
        /// </summary>
        /// <param name="_LineSegment"></param>
        /// <param name="_CenterVector"></param>
        /// <param name="_StartPoint"></param>
        /// <param name="_EndPoint"></param>
        /// <param name="_Axis"></param>
        /// <param name="_CCW"></param>
        /// <param name="_IntPoints"></param>
        /// <param name="_Params"></param>
        /// <returns></returns>
        public static int IntersectionOfLineSegmentAndArc(LineSegment _LineSegment, Vector _CenterVector, Vector _StartPoint, Vector _EndPoint, Vector _Axis, bool _CCW, ref List<Vector> _IntPoints, ref List<double> _Params)
        {
            Line Line = new Line(_LineSegment.GetPoint1(), _LineSegment.GetDirection());
            Vector PointInLine = Line.GetPointOnLine(_CenterVector);
            double Distance = (PointInLine - _CenterVector).GetLength();
            double Radius = (_StartPoint - _CenterVector).GetLength();

            _IntPoints.Clear();
            _Params.Clear();
            // The line is infinite here; whether the point lies on the segment is tested later
            // with IsPointOnLine.
            if (Distance > Radius)
                return 0; // There is no intersection between the line and the circon inside the plane defined


            // Within 0.001 of the radius the line is treated as tangent and only the foot of the
            // perpendicular from the center is tested.
            if (Math.Abs(Distance - Radius) < 0.001) // Circunference and line are tangent so there is an unique point a solution
            {
                Vector PointWithCenter = Line.GetPointOnLine(_CenterVector);
                Vector IntPointMinusCenterVec = (PointWithCenter - _CenterVector);
                Vector StartPointMinusCenter = (_StartPoint - _CenterVector);
                Vector EndPointMinusCenter = (_EndPoint - _CenterVector);

                double RotAngleStartIntP = GeometryCalculator.RotAngleCalc(StartPointMinusCenter, IntPointMinusCenterVec, _Axis);
                double RotAngleStartEnd = GeometryCalculator.RotAngleCalc(StartPointMinusCenter, EndPointMinusCenter, _Axis);

                if (_LineSegment.IsPointOnLine(PointWithCenter)) // The line segment intersection is an endpoint arc and it is inside the line segment
                {
                    if (_CCW)
                    {
                        if (RotAngleStartIntP < 0)
                            RotAngleStartIntP = 2 * Math.PI + RotAngleStartIntP;
                        if (RotAngleStartEnd < 0)
                            RotAngleStartEnd = 2 * Math.PI + RotAngleStartEnd;
                    }
                    else
                    {
                        if (RotAngleStartIntP > 0)
                            RotAngleStartIntP = 2 * Math.PI - RotAngleStartIntP;
                        else
                            RotAngleStartIntP *= -1;

                        if (RotAngleStartEnd > 0)
                            RotAngleStartEnd = 2 * Math.PI - RotAngleStartEnd;
                        else
                            RotAngleStartEnd *= -1;
                    }

                    if (RotAngleStartEnd >= RotAngleStartIntP) // The intersection is inside the arc
                    {
                        _Params.Add(Math.Abs(RotAngleStartIntP / RotAngleStartEnd));
                        _IntPoints.Add(PointWithCenter);
                    }
                }
                return _IntPoints.Count;
            }
            // The intersection points between the line and circle
            Vector IntPointWithCenter;
            IntPointWithCenter = Line.GetPointOnLine(_CenterVector);
            // Half-chord length by Pythagoras; the line direction must be unit length for the
            // offset to place the points on the circle.
            double Value = Math.Sqrt(Radius * Radius - Distance * Distance);
            Vector IntPoint1 = IntPointWithCenter + Line.GetDirection() * Value;
            Vector IntPoint2 = IntPointWithCenter - Line.GetDirection() * Value;


            // Now, it is necessary to check if the intersection point is contained in the arc
            // First, it is calculated the angle from the start point to the first intersection point
            Vector IntPoint1MinusCenterVec = ((IntPoint1 - _CenterVector));
            Vector StartPointMinusCenterVec = ((_StartPoint - _CenterVector)).GetNormalized();

            Vector EndPointMinusCenterVec = (_EndPoint - _CenterVector).GetNormalized();
            double RATStartIntp = GeometryCalculator.RotAngleCalc(StartPointMinusCenterVec, IntPoint1MinusCenterVec, _Axis);
            double RATStartEnd = GeometryCalculator.RotAngleCalc(StartPointMinusCenterVec, EndPointMinusCenterVec, _Axis);
            // Rat1 holds the end angle mapped for the first point so that RATStartEnd stays
            // unmapped and can be mapped again for the second point.
            double Rat1 = RATStartEnd;
            if (_LineSegment.IsPointOnLine(IntPoint1))
            {
                if (_CCW)
                {
                    if (RATStartIntp < 0)
                        RATStartIntp = 2 * Math.PI + RATStartIntp;
                    if (RATStartEnd < 0)
                        Rat1 = 2 * Math.PI + RATStartEnd;
                }
                else
                {
                    if (RATStartIntp > 0)
                        RATStartIntp = 2 * Math.PI - RATStartIntp;
                    else
                        RATStartIntp *= -1;

                    if (RATStartEnd > 0)
                        Rat1 = 2 * Math.PI - RATStartEnd;
                    else
                        Rat1 *= -1;
                }

                if (Rat1 >= RATStartIntp) // The intersection is inside the arc
                {
                    _Params.Add(Math.Abs(RATStartIntp / Rat1));
                    _IntPoints.Add(IntPoint1);
                }
            }

            // Checking the second intersection
            Vector IntPoint2MinusCenter = (IntPoint2 - _CenterVector);
            // The start vector here is normalized while the point vector is not; RotAngleCalc
            // normalizes both, so the lengths do not matter.
            RATStartIntp = GeometryCalculator.RotAngleCalc(StartPointMinusCenterVec, IntPoint2MinusCenter, _Axis);
            Rat1 = RATStartEnd;
            if (_LineSegment.IsPointOnLine(IntPoint2))
            {
                if (_CCW)
                {
                    if (RATStartIntp < 0)
                        RATStartIntp = 2 * Math.PI + RATStartIntp;
                    if (RATStartEnd < 0)
                        Rat1 = 2 * Math.PI + RATStartEnd;
                }
                else
                {
                    if (RATStartIntp > 0)
                        RATStartIntp = 2 * Math.PI - RATStartIntp;
                    else
                        RATStartIntp *= -1;

                    if (RATStartEnd > 0)
                        Rat1 = 2 * Math.PI - RATStartEnd;
                    else
                        Rat1 *= -1;
                }
                if (Rat1 >= RATStartIntp) // The intersection is inside the arc
                {
                    _Params.Add(Math.Abs(RATStartIntp / Rat1));
                    _IntPoints.Add(IntPoint2);
                }
            }
            return _IntPoints.Count;
        }

        /// <summary>
        /// Calculate arc length 
        /// </summary>
        /// <param name="_X"></param>
        /// <param name="_Y"></param>
        /// <param name="_Radius"></param>
        /// <param name="_ShortestArc"></param>
        /// <returns></returns>
        public static double CalculateArcLength(double _X, double _Y, double _Radius, bool _ShortestArc)
        {
            double arcLength;
            double hyp = Math.Sqrt(_X * _X + _Y * _Y);
            // A chord longer than the diameter cannot be spanned, so the straight distance is
            // returned instead of an arc length.
            if (hyp > 2 * _Radius)
                return hyp;
            // Central angle from the chord: 2·asin(chord / 2R). Example: chord 1, R = 1 gives
            // about 1.047 rad and a short arc length of about 1.047.
            double alpha = Math.Asin(hyp * 0.5 / _Radius) * 2;
            if (_ShortestArc)
                arcLength = alpha * _Radius;
            else
                arcLength = (2 * Math.PI - alpha) * _Radius;
            return arcLength;
        }

        /// <summary>
        /// Interpolation of arc points
        /// </summary>
        /// <param name="_StartPoint"></param>
        /// <param name="_EndPoint"></param>
        /// <param name="_Radius"></param>
        /// <param name="_Axis"></param>
        /// <param name="_CCW"></param>
        /// <param name="_ShortestArc"></param>
        /// <param name="_NumberSteps"></param>
        /// <returns></returns>
        public static List<Vector> InterpolateArc(Vector _StartPoint, Vector _EndPoint, double _Radius, Vector _Axis, bool _CCW, bool _ShortestArc, Int32 _NumberSteps)
        {
            // The arc center is one of the two intersections of the circles of the given radius
            // around the start and end points.
            List<Vector> CenterVecs = IntersectionBtwCircles(_StartPoint, _Radius, _EndPoint, _Radius, _Axis);
            Vector CenterVector = new Vector();
            if (!CenterVecs.Any())
            {
                throw new Exception(XTendedResources.Ents.Rso208ResidualStockCurveOverlyCurved);
            }
            else
            {
                // A single intersection means the chord equals the diameter (within tolerance), so
                // the center is their midpoint.
                if (CenterVecs.Count() == 1)
                {
                    CenterVector = CenterVecs.ElementAt(0);
                }
                else
                {
                    Vector SP1 = (_StartPoint - (CenterVecs.ElementAt(0))).GetNormalized();
                    Vector EP1 = (_EndPoint - (CenterVecs.ElementAt(0))).GetNormalized();
                    // The sign of the turn from start to end about the first candidate center,
                    // together with direction and short/long choice, picks which candidate is the
                    // center.
                    if (GeometryCalculator.RotAngleCalc(SP1, EP1, _Axis) > 0)
                        if (_CCW)
                        {
                            if (_ShortestArc)
                                CenterVector = CenterVecs.ElementAt(0);
                            else
                                CenterVector = CenterVecs.ElementAt(1);
                        }
                        else
                        {
                            if (_ShortestArc)
                                CenterVector = CenterVecs.ElementAt(1);
                            else
                                CenterVector = CenterVecs.ElementAt(0);
                        }
                    else
                    {
                        if (_CCW)
                        {
                            if (_ShortestArc)
                                CenterVector = CenterVecs.ElementAt(1);
                            else
                                CenterVector = CenterVecs.ElementAt(0);
                        }
                        else
                        {
                            if (_ShortestArc)
                                CenterVector = CenterVecs.ElementAt(0);
                            else
                                CenterVector = CenterVecs.ElementAt(1);
                        }
                    }
                }
                Vector Spoint = (_StartPoint - CenterVector);
                Vector EPoint = (_EndPoint - CenterVector);

                double BetalAngle = AngleCalc(Spoint, EPoint); //The angle of the arc
                if (!_ShortestArc)
                    BetalAngle = 2 * Math.PI - BetalAngle;
                // NumberSteps must be at least 1; the result holds NumberSteps + 1 points, with
                // the exact start and end points kept at the ends.
                double BetalAngleIncrement = BetalAngle / _NumberSteps;

                Vector SP = _StartPoint - CenterVector;
                List<Vector> PointsOfArc = new List<Vector>();
                PointsOfArc.Add(_StartPoint);
                Vector NormalVector = _CCW ? _Axis : _Axis * (-1.0);
                for (int i = 1; i < _NumberSteps; i += 1)
                {
                    Vector tmp = Rotate(NormalVector, SP, BetalAngleIncrement * i);
                    Vector Point = CenterVector + tmp.GetNormalized() * _Radius;
                    PointsOfArc.Add(Point);
                }
                PointsOfArc.Add(_EndPoint);
                return PointsOfArc;
            }
        }

        /// <summary>
        /// Interpolation of vectors values between tow given vector
        /// </summary>
        /// <param name="_StartVec"></param>
        /// <param name="_EndVec"></param>
        /// <param name="tol"></param>
        /// <returns></returns>
        public static List<Vector> InterpolateBtwVectors(Vector _StartVec, Vector _EndVec, double tol)
        {
            List<Vector> PointsBeetweenVecs = new List<Vector>();
            Vector RotAxis = (_StartVec.CrossProduct(_EndVec)).GetNormalized();
            double LengthBetwVectors = AngleCalc(_StartVec, _EndVec).GetAbsoluteVal();
            // Adding 1 keeps at least one step, so a zero angle returns just the start and end
            // vectors.
            int NumSteps = (int)(LengthBetwVectors / tol) + 1;
            double IncrementAngleVec = LengthBetwVectors / NumSteps;
            double myIncrementAngleVec = IncrementAngleVec;
            PointsBeetweenVecs.Add(_StartVec);
            for (int i = 1; i < NumSteps; i += 1)
            {
                // Each pass rotates the original start vector by a growing angle rather than
                // rotating the previous result, so rounding does not accumulate.
                PointsBeetweenVecs.Add(Rotate(RotAxis, _StartVec, IncrementAngleVec));
                IncrementAngleVec += myIncrementAngleVec;
            }
            PointsBeetweenVecs.Add(_EndVec);
            return PointsBeetweenVecs;
        }
     
        /// <summary>
        /// Check if the point lies on the arc defined by its center, start and end points around ArcAxis
        /// </summary>
        /// <param name="_Point"></param>
        /// <param name="_Center"></param>
        /// <param name="_StartPoint"></param>
        /// <param name="_EndPoint"></param>
        /// <param name="_ArcAxis"></param>
        /// <param name="_CCW"></param>
        /// <param name="_ShortestArc"></param>
        /// <returns></returns>
        public static bool IsPointOnArc(Vector _Point, Vector _Center, Vector _StartPoint, Vector _EndPoint, Vector _ArcAxis, bool _CCW, bool _ShortestArc)
        {
            double Normalized = (_StartPoint - _Center).GetLength();

            Vector PointMinusCenter = (_Point - _Center);
            // Points farther than 0.001 from the radius are rejected before any angle is tested.
            if (Math.Abs(PointMinusCenter.GetLength() - Normalized) > 0.001)
                return false;

            Vector StartPointMinusCenter = (_StartPoint - _Center).GetNormalized();
            Vector EndPointMinusCenter = (_EndPoint - _Center).GetNormalized();
            double StartToPoint = RotAngleCalc(StartPointMinusCenter, PointMinusCenter, _ArcAxis);
            double StartToEndP = RotAngleCalc(StartPointMinusCenter, EndPointMinusCenter, _ArcAxis);

            if (_CCW)
            {
                if (_ShortestArc)
                {
                    if (StartToPoint <= StartToEndP)
                        return StartToPoint >= 0;
                    return false;
                }
                else
                {
                    if (StartToPoint < 0)
                        StartToPoint = 2 * Math.PI + StartToPoint;
                    if (StartToEndP < 0)
                        StartToEndP = 2 * Math.PI + StartToEndP;
                    if (StartToPoint <= StartToEndP)
                        return StartToPoint >= 0;
                    return false;
                }
            }
            else
            {
                if (_ShortestArc)
                {
                    StartToPoint *= -1;
                    StartToEndP *= -1;
                    if (StartToPoint <= StartToEndP)
                        return StartToPoint >= 0;
                    return false;
                }
                else
                {
                    if (StartToPoint > 0)
                        StartToPoint = 2 * Math.PI - StartToPoint;
                    if (StartToEndP > 0)
                        StartToEndP = 2 * Math.PI - StartToEndP;
                    // For the long clockwise arc a zero or negative angle is kept as it is, so
                    // only the upper bound is checked.
                    return StartToPoint <= StartToEndP;
                }
            }
        }

        /// <summary>
        /// Obnly one should be true, if not it is assumed True if ArcCw is true
        /// </summary>
        /// <param name="_FirstTangentDirVector"></param>
        /// <param name="_SecondTangentDirVector"></param>
        /// <param name="_PlaneNorm"></param>
        /// <param name="_ArcCW"></param>
        /// <returns></returns>
        public static bool IsShortestArc(Vector _FirstTangentDirVector, Vector _SecondTangentDirVector, Vector _PlaneNorm, bool _ArcCW)
        {
            double SignAngle = GeometryCalculator.RotAngleCalc(_FirstTangentDirVector, _SecondTangentDirVector, _PlaneNorm);
            // An exact zero angle means parallel tangents and is reported as not the shortest arc.
            if (SignAngle == 0) 
                return false; // Lines are colinear

            // CW and negative or CCW and positive
            if (SignAngle < 0 && _ArcCW == true)
                return false; // it is not the linearc

            if (SignAngle >= 0 && _ArcCW == false)
                return false;

            // CW and positive or CCW and negative
            if(SignAngle < 0 && _ArcCW == false)
                return true; // linear arc

            return true; //Shortest arc
        }       

        /// <summary>
        /// Get the middle point of the arc
        /// </summary>
        /// <param name="_Center"></param>
        /// <param name="_StartPoint"></param>
        /// <param name="_EndPoint"></param>
        /// <param name="_Axis"></param>
        /// <param name="_CCW"></param>
        /// <returns></returns>
        public static Vector GetMidPoint(Vector _Center, Vector _StartPoint, Vector _EndPoint, Vector _Axis, bool _CCW)
        {
            Vector _SPtmp = _StartPoint - _Center;
            double radius = _SPtmp.GetLength();
            Vector _SP = _SPtmp;
            Vector _EPtmp = (_EndPoint - _Center).GetNormalized();
            double betalAngle = RotAngleCalc(_SP, _EPtmp, _Axis);
            Vector _myPoint;
            // RotAngleCalc never exceeds π, so this branch is never taken by the values it
            // returns.
            if (betalAngle > Math.PI)
            {
                _myPoint = Rotate(_Axis, _SP, betalAngle * 0.5);
                if (!_CCW) _myPoint = _myPoint * (-1.0);
            }
            else
            {
                _myPoint = _CCW ? Rotate(_Axis, _SP, betalAngle >= 0 ? betalAngle * 0.5 : Math.PI + (betalAngle * 0.5)) : Rotate(_Axis, _SP, betalAngle * 0.5);
            }
            return _Center + _myPoint.GetNormalized() * radius;
        }

        /// <summary>
        /// Check if the geometry is ccw
        /// </summary>
        /// <param name="_Points"></param>
        /// <param name="_RotateAxis"></param>
        /// <returns></returns>
        public static int IsCcw(List<Vector> _Points, Vector _RotateAxis)
        {
            double anglesSum = 0;
            // Fewer than three points have no turning angle, and the chain is reported as CCW (1).
            if (_Points.Count() < 3) //To calculate the angle of a point, it is necessary al least three points trying to detect is clokwise or counter clockwise
                return 1;
            Vector vec1;
            bool jump = true;
            Vector ref_vec = new Vector();
            for (int i = 2; i < _Points.Count(); i++)
            {
                // Repeated consecutive points are skipped so no zero-length edge reaches
                // RotAngleCalc.
                if (_Points.ElementAt(i - 1) == _Points.ElementAt(i - 2)) continue; // Skip null length vectors
                {
                    vec1 = _Points.ElementAt(i - 1) - _Points.ElementAt(i - 2);

                    if (jump)
                    {
                        jump = false;
                        // The first non-degenerate edge is kept to close the loop against the last
                        // edge after the loop ends.
                        ref_vec = vec1;
                    }

                    if (_Points.ElementAt(i) == _Points.ElementAt(i - 1)) //Skip null length edges
                    {
                        while (i < _Points.Count())
                        {
                            if (_Points.ElementAt(i) != _Points.ElementAt(i - 1))
                                break;
                            i += 1;
                        }
                    }

                    // If the trailing points were all duplicates, i is pulled back into range so
                    // the last edge can still be formed.
                    if (i == _Points.Count())
                        i -= 1;
                    Vector vec2 = _Points.ElementAt(i) - _Points.ElementAt(i - 1);
                    anglesSum += RotAngleCalc(vec1, vec2, _RotateAxis);
                }
            }
            // A chain that ends where it started (within 0.001) uses its last edge for the closing
            // turn; otherwise the gap from the last point back to the first is used as a closing
            // edge.
            if ((_Points.ElementAt(0) - _Points.ElementAt(_Points.Count() - 1)).GetLength() < 0.001)
            {
                vec1 = _Points.ElementAt(_Points.Count() - 1) - _Points.ElementAt(_Points.Count() - 2);
            }
            else
            {
                vec1 = _Points.ElementAt(0) - _Points.ElementAt(_Points.Count() - 1);
            }
            anglesSum += RotAngleCalc(vec1, ref_vec, _RotateAxis);
            // The signed turning angles add up to about +2π for a CCW loop and −2π for a CW one
            // about RotateAxis; reaching the threshold returns 1, otherwise -1.
            if (anglesSum >= GeometryConstant.PiToRadian)
                return 1;
            return -1;
        }
        #endregion
    }
}
