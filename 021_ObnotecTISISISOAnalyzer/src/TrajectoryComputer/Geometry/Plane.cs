using System;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    public class Plane
    {
        #region Constructor & Destructor

        public Plane(Vector _Origin, Vector _Normal)
        {
            // The normal is stored at unit length so that a dot product with it gives a true
            // signed distance, which every distance and projection below depends on.
            mNormal = _Normal.Normalized();
            mOrigin = _Origin;
        }

        public Plane(Plane _OtherPlane)
        {
            mOrigin = _OtherPlane.mOrigin;
            mNormal = _OtherPlane.mNormal;
        }

        #endregion

        #region Public Methods
        
        #region IsOnPlane

        /// <summary>
        /// Determina si un punto pertenece al plano
        /// </summary>
        /// <param name="_Vector"></param>
        /// <returns></returns>
        public bool IsOnPlane(Vector _Vector)
        {
            // A point coinciding with the origin is accepted at once, without computing the dot
            // product.
            if((_Vector - mOrigin).Norm() < 1E-20)
            {
                return true;
            }

            return Math.Abs(((_Vector - mOrigin) * mNormal)) < 1e-12;
        }

        #endregion

        #region GetPointDistToPlane

        /// <summary>
        /// Obtiene la distancia del punto al plano
        /// </summary>
        /// <param name="_Vector"></param>
        /// <returns></returns>
        public double GetPointDistToPlane(Vector _Vector)
        {
            return Math.Abs((_Vector - mOrigin) * mNormal);
        }

        #endregion

        #region IsParallel

        /// <summary>
        /// Determina si un plano es paralelo al plano
        /// </summary>
        /// <param name="_Plane"></param>
        /// <returns></returns>
        public bool IsParallel(Plane _Plane)
        {
            // This compares normals for exact equality. Both are unit length, so parallel planes
            // match only when their normals are identical or opposite.
            if((mNormal == _Plane.mNormal))
            {
                return true;
            }

            return (mNormal == -_Plane.mNormal);
        }

        #endregion

        #region GetIntersectionLine

        /// <summary>
        /// Obtiene la linea de intersección entre dos planos
        /// </summary>
        /// <param name="_Plane"></param>
        /// <returns></returns>
        public Line GetIntersectionLine(Plane _Plane)
        {
            if((_Plane.mNormal == mNormal || -_Plane.mNormal == mNormal))
            {
                // This placeholder line is returned for parallel planes, so callers must test
                // IsParallel first.
                return new Line(new Vector(0, 0, 0), new Vector(1, 0, 0));
            }

            Vector cross = Vector.CrossProduct(_Plane.mNormal, mNormal);
            cross.Normalize();

            double ll = GetPointDistToPlane(_Plane.mOrigin);
            double dd = _Plane.mNormal * mNormal;

            // ll is the perpendicular distance from the other plane's origin to this plane.
            // Dividing by the sine of the angle between the normals gives the in-plane distance to
            // the line. For example, at 60 degrees dd = 0.5, so sqrt(0.75) is about 0.866, and ll
            // = 1 gives d1 of about 1.155. Perpendicular planes (dd = 0) give d1 = ll.
            double d1 = ll / Math.Sqrt(1 - dd * dd);

            Vector f1 = GetProjPoint(_Plane.mOrigin) - _Plane.mOrigin;
            // f2 lies in the other plane and is perpendicular to the intersection direction, so
            // stepping along it stays inside that plane.
            Vector f2 = Vector.CrossProduct(_Plane.mNormal, cross);
            f2.Normalize();
            // f1 points from the other plane's origin toward this plane. Flipping f2 makes the
            // step along the other plane head toward the intersection, not away from it.
            if(f2 * f1 < 0.0)
            {
                f2 = -f2;
            }

            Vector linePt = new Vector(_Plane.mOrigin + f2 * d1);

            return new Line(linePt, cross);
        }

        #endregion

        #region GetIntersectionPoint

        /// <summary>
        /// Obtiene el punto de intersección entre this y una recta
        /// </summary>
        /// <param name="_Line">Recta que tiene que intersecar con el plano</param>
        /// <param name="_IntersectVector">Vector donde se guarda el punto de intersección</param>
        /// <returns>True si hay punto de intersección</returns>
        public bool GetIntersectionPoint(Line _Line, ref Vector _IntersectVector,
                                         double _Tolerance = 0.001)
        {
            if(Math.Abs(_Line.mr * mNormal) < _Tolerance)
            {
                /* No hay punto de intersección */
                return false;
            }

            Vector projPoint = GetProjPoint(_Line.ml);
            Vector w = projPoint - _Line.ml;
            double dist = w.Norm();
            if(dist < _Tolerance/100)
            {
                /* El origen de la recta está sobre el plano */
                _IntersectVector = projPoint;
                return true;
            }

            w.Normalize();
            // w is the unit normal pointing from the line origin toward the plane. The earlier
            // parallel check keeps this projection of the direction away from zero.
            double divisor = _Line.mr * w;
            // s is the parameter at which the line travels the gap dist along the normal.
            double s = dist / divisor;
            _IntersectVector = new Vector(_Line.ml + _Line.mr * s);
            return true;
        }

        /// <summary>
        /// Obtiene el punto de intersección entre this y un segmento de recta
        /// </summary>
        /// <param name="_SegmentLine">Segmento que tiene que intersecar con el plano</param>
        /// <param name="_IntersectVector">Vector donde se guarda el punto de intersección</param>
        /// <returns>True si hay punto de intersección</returns>
        public bool GetIntersectionPoint(LineSegment _SegmentLine, ref Vector _IntersectVector, 
            double _Tolerance=0.001)
        {
            // A segment parallel to the plane intersects only if it lies in it, and then its mp
            // point is returned as the representative point.
            if(Math.Abs(_SegmentLine.mr * mNormal) < _Tolerance/100)
            {
                if(GetPointDistToPlane(_SegmentLine.mp) < _Tolerance)
                {
                    _IntersectVector = _SegmentLine.mp;
                    return true;
                }

                return false;
            }

            // Endpoints lying on the plane are returned directly, before the general line
            // intersection.
            if(GetPointDistToPlane(_SegmentLine.ml) < _Tolerance/100) 
            {
                _IntersectVector = _SegmentLine.ml;
                return true;
            }

            if(GetPointDistToPlane(_SegmentLine.mq) < _Tolerance/100)
            {
                _IntersectVector = _SegmentLine.mq;
                return true;
            }

            Line localLine = new Line(_SegmentLine.ml, _SegmentLine.mr);
            Vector resultVector = new Vector();
            if(GetIntersectionPoint(localLine, ref resultVector, _Tolerance))
            {
                // A non-positive dot product means the two vectors to the endpoints point opposite
                // ways, so the point lies between them, endpoints included.
                if((resultVector - _SegmentLine.ml) * (resultVector - _SegmentLine.mq) <= 0.0)
                {
                    _IntersectVector = resultVector;
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Obtiene punto de intersección entre this, _First y _Second
        /// </summary>
        /// <param name="_Plane">Primer plano a intersecar</param>
        /// <param name="_ThirdPlane">Segundo plano a intersecar</param>
        /// <returns>True si hay punto de intersección</returns>
        public bool GetIntersectionPoint(Plane _Plane, Plane _ThirdPlane, ref Vector _IntersectVector)
        {
            // Parallel pairs are rejected here because GetIntersectionLine returns a fixed
            // placeholder line for them, not a real intersection.
            if(this.IsParallel(_Plane) || this.IsParallel(_ThirdPlane) || _Plane.IsParallel(_ThirdPlane))
            {
                return false;
            }

            Line first = GetIntersectionLine(_Plane);
            Line second = GetIntersectionLine(_ThirdPlane);
            // Any positive result from the line intersection is taken as a found point.
            return first.GetIntersectionPoint(second, ref _IntersectVector) > 0;
        }

        #endregion

        #endregion


        #region Proyections

        /// <summary>
        /// Proyecta un punto sobre el plano 
        /// </summary>
        /// <param name="_Vector">Punto a proyectar</param>
        /// <returns>Vector proyectado sobre el plano</returns>
        public Vector GetProjPoint(Vector _Vector)
        {
            // This is the signed distance, so subtracting normal times dist moves the point onto
            // the plane from either side.
            double dist = ((_Vector - mOrigin) * mNormal);
            return new Vector(_Vector - (mNormal * dist));
        }

        /// <summary>
        /// Proyecta el vector sobre el plano, tomando como punto de referencia el origen del plano
        /// </summary>
        /// <param name="_Vector">Vector a proyectar</param>
        /// <returns>Vector proyectado sobre el plano</returns>
        public Vector GetProjVector(Vector _Vector)
        {
            Vector zeroVector = new Vector(0, 0, 0);
            // Subtracting the projection of the zero vector removes the plane's offset, so the
            // result is a pure direction within the plane.
            Vector dir = GetProjPoint(zeroVector);
            return (GetProjPoint(_Vector) - dir).Normalized();
        }

        #endregion Proyections

        #region Overrides

        public override int GetHashCode()
        {
            int result = mNormal.GetHashCode() + mOrigin.GetHashCode();
            return result;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Vector perpendicular al plano
        /// </summary>
        private readonly Vector mNormal;

        /// <summary>
        /// Origen del plano. 
        /// </summary>
        private readonly Vector mOrigin;

        #endregion
    }
}
