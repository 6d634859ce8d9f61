/*
 * Maps multi-axis machine positions (AxisVector with X, Y, Z, C, A and B) onto a two-coordinate
 * working plane chosen by an integer index. This lets planar geometry run on any of seven axis
 * pairs, and the results are mapped back while the axes outside the plane keep their values. The
 * instance members all depend on the stored plane index: WrapToVector and WrapToAxisVector convert
 * in each direction, CompareNonIntValue, ScalarProduct and Length work on the chosen pair, and
 * GetCircularMoveCenter combines them to locate an arc centre. The static members read start and
 * end positions from a Movement's moving axis segments, fall back to its unused axis segments,
 * pick a plane index from the declared plane or from which axes change, and write new start or end
 * positions back into those segment lists. The static plane getters use the same 0 to 6 numbering
 * as the instance methods, with -1 when no plane applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Êxception;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    /// <summary>
    /// Clase para tratar los vectores como si fuesen vectores 2D en realidad
    /// estas clases se emplean para hacer cálculos y usar la geomtría 2D y realizar los mismo cálculos para 3D que para 2D
    /// </summary>
    class AxisVectorWrapper
    {

        /// <summary>
        ///  Indice del plano de interpolación
        /// 0-> plano XY
        /// 1-> plano ZX
        /// 2-> plano YZ
        /// </summary>
        private int m_PlaneIdx;

        /// <summary>
        ///  Indice del plano de interpolación
        /// 0-> plano XY
        /// 1-> plano ZX
        /// 2-> plano YZ
        /// </summary>
        public int PlaneIdx
        {
            // Every switch in the instance methods reads this value on each call, so changing it
            // after construction changes later wraps, products and lengths. Besides the three
            // documented planes, 3 selects X–C, 4 selects Y–C, 5 selects Z–C and 6 selects C–Z.
            get { return m_PlaneIdx; }
            // No range check: any integer is stored, and values outside 0 to 6 send the instance
            // methods to their default branches.
            set { m_PlaneIdx = value; }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_PlaneIdx"> Indice del plano de interpolación
        /// 0-> plano XY
        /// 1-> plano ZX
        /// 2-> plano YZ
        /// </param>
        public AxisVectorWrapper(int _PlaneIdx)
        {
            // Stored unchecked. Out-of-range indexes make WrapToVector, ScalarProduct and Length
            // use plain X, Y, Z arithmetic. They make WrapToAxisVector either copy X, Y, Z from
            // the vector (for -1) or return the position it was given.
            m_PlaneIdx = _PlaneIdx;
        }

        /// <summary>
        /// Convierte un <see cref="AxisVector"/> 3d en uno 2D
        /// </summary>
        /// <param name="_AxisVector"><see cref="AxisVector"/> 3D original</param>
        /// <returns></returns>
        public Vector WrapToVector(AxisVector _AxisVector)
        {
            // The first axis of the pair becomes the vector's X component and the second its Y,
            // with the third component set to 0. For example, plane 1 maps X=3, Z=7 to (7, 3, 0),
            // and plane 6 maps C=90, Z=5 to (90, 5, 0). Any index outside 0 to 6, including -1,
            // keeps X, Y and Z as a true 3D vector. A and B never reach the result, and C only
            // does for planes 3 to 6.
            switch (PlaneIdx)
            {
                case 0: return new Vector(_AxisVector.CoordinateX, _AxisVector.CoordinateY, 0);
                case 1: return new Vector(_AxisVector.CoordinateZ, _AxisVector.CoordinateX, 0);
                case 2: return new Vector(_AxisVector.CoordinateY, _AxisVector.CoordinateZ, 0);
                case 3: return new Vector(_AxisVector.CoordinateX, _AxisVector.CoordinateC, 0);
                case 4: return new Vector(_AxisVector.CoordinateY, _AxisVector.CoordinateC, 0);
                case 5: return new Vector(_AxisVector.CoordinateZ, _AxisVector.CoordinateC, 0);
                case 6: return new Vector(_AxisVector.CoordinateC, _AxisVector.CoordinateZ, 0);
                default: return new Vector(_AxisVector.CoordinateX, _AxisVector.CoordinateY, _AxisVector.CoordinateZ);
            }
        }

        /// <summary>
        /// Convierte un <see cref="AxisVector"/> 3d en uno 2D
        /// </summary>
        /// <param name="_Vector"><see cref="AxisVector"/>2D Modificado que se implementará sobre el original</param>
        /// <param name="_OriginalVector"><see cref="AxisVector"/> 3D original</param>
        /// <returns></returns>
        public AxisVector WrapToAxisVector(Vector _Vector, AxisVector _OriginalVector)
        {

            // This is the inverse of WrapToVector. The vector's X and Y go back to the same two
            // axes WrapToVector took them from, and every other axis is copied from
            // _OriginalVector. For plane 1, vector (7, 3) with an original Y of 5 gives X=3, Y=5,
            // Z=7. Index -1 takes X, Y and Z from the vector and C, A, B from the original. Any
            // index outside -1 to 6 ignores _Vector and returns _OriginalVector itself.
            switch (PlaneIdx)
            {
                case 0: return new AxisVector(_Vector.CoordinateX, _Vector.CoordinateY, _OriginalVector.CoordinateZ
                                        , _OriginalVector.CoordinateC, _OriginalVector.CoordinateA, _OriginalVector.CoordinateB);

                case 1: return new AxisVector(_Vector.CoordinateY, _OriginalVector.CoordinateY, _Vector.CoordinateX
                                       , _OriginalVector.CoordinateC, _OriginalVector.CoordinateA, _OriginalVector.CoordinateB);

                case 2: return new AxisVector(_OriginalVector.CoordinateX, _Vector.CoordinateX, _Vector.CoordinateY
                                        , _OriginalVector.CoordinateC, _OriginalVector.CoordinateA, _OriginalVector.CoordinateB);

                case 3: return new AxisVector(_Vector.CoordinateX, _OriginalVector.CoordinateY, _OriginalVector.CoordinateZ
                                     , _Vector.CoordinateY, _OriginalVector.CoordinateA, _OriginalVector.CoordinateB);

                case 4: return new AxisVector(_OriginalVector.CoordinateX, _Vector.CoordinateX, _OriginalVector.CoordinateZ
                                      , _Vector.CoordinateY, _OriginalVector.CoordinateA, _OriginalVector.CoordinateB);

                case 5: return new AxisVector(_OriginalVector.CoordinateX, _OriginalVector.CoordinateY, _Vector.CoordinateX
                                       , _Vector.CoordinateY, _OriginalVector.CoordinateA, _OriginalVector.CoordinateB);

                case 6: return new AxisVector(_OriginalVector.CoordinateX, _OriginalVector.CoordinateY, _Vector.CoordinateY
                                       , _Vector.CoordinateX, _OriginalVector.CoordinateA, _OriginalVector.CoordinateB);

                case -1: return new AxisVector(_Vector.CoordinateX, _Vector.CoordinateY, _Vector.CoordinateZ
                                      , _OriginalVector.CoordinateC, _OriginalVector.CoordinateA, _OriginalVector.CoordinateB);
                default: return _OriginalVector;
            }
        }


        /// <summary>
        /// Chequea que en un plano de dos ejes los valores de los ejes que no son el plano de interpolación son iguales
        /// </summary>
        /// <param name="_FirstAxisVector"></param>
        /// <param name="_SecondAxisVector"></param>
        /// <returns></returns>
        public bool CompareNonIntValue(AxisVector _FirstAxisVector, AxisVector _SecondAxisVector)
        {
            // Exact equality, with no tolerance, of the two axes among X, Y, Z and C that lie
            // outside the plane. A and B are never compared, so two positions differing only in A
            // still count as equal. Planes 5 and 6 check the same pair, X and Y. Any other index
            // falls back to the == operator applied to the two whole vectors.
            switch (PlaneIdx)
            {
                case 0: // plano XY
                    return _FirstAxisVector.CoordinateZ == _SecondAxisVector.CoordinateZ && _FirstAxisVector.CoordinateC == _SecondAxisVector.CoordinateC;
                case 1: // plano ZX
                    return _FirstAxisVector.CoordinateY == _SecondAxisVector.CoordinateY && _FirstAxisVector.CoordinateC == _SecondAxisVector.CoordinateC;
                case 2: // plano YZ
                    return _FirstAxisVector.CoordinateX == _SecondAxisVector.CoordinateX && _FirstAxisVector.CoordinateC == _SecondAxisVector.CoordinateC;
                case 3: // plano XC
                    return _FirstAxisVector.CoordinateY == _SecondAxisVector.CoordinateY && _FirstAxisVector.CoordinateZ == _SecondAxisVector.CoordinateZ;
                case 4: // plano YC
                    return _FirstAxisVector.CoordinateX == _SecondAxisVector.CoordinateX && _FirstAxisVector.CoordinateZ == _SecondAxisVector.CoordinateZ;
                case 5:  // plano ZC
                    return _FirstAxisVector.CoordinateX == _SecondAxisVector.CoordinateX && _FirstAxisVector.CoordinateY == _SecondAxisVector.CoordinateY;
                case 6: // plano CZ
                    return _FirstAxisVector.CoordinateX == _SecondAxisVector.CoordinateX && _FirstAxisVector.CoordinateY == _SecondAxisVector.CoordinateY;
                default: return _FirstAxisVector == _SecondAxisVector;
            }
        }

        /// <summary>
        /// Calcula el producto escalar de dos vectores en el plano de interpolación
        /// </summary>
        /// <param name="_FirstVector"></param>
        /// <param name="_SecondVector"></param>
        /// <returns></returns>
        public double ScalarProduct(AxisVector _FirstVector, AxisVector _SecondVector)
        {
            // Sums the products of the two in-plane coordinates read straight from the
            // AxisVectors, so it equals the dot product of the wrapped vectors. For plane 0, X,Y
            // of (1, 2) and (3, 4) give 1*3 + 2*4 = 11, whatever Z, C, A and B hold. Planes 5 and
            // 6 both use Z and C. An index outside 0 to 6 uses X, Y and Z together.
            switch (m_PlaneIdx)
            {
                case 0: // plano XY
                    return _FirstVector.CoordinateX * _SecondVector.CoordinateX +
                    _FirstVector.CoordinateY * _SecondVector.CoordinateY;
                case 1: // plano ZX
                    return _FirstVector.CoordinateX * _SecondVector.CoordinateX +
                     _FirstVector.CoordinateZ * _SecondVector.CoordinateZ;
                case 2: // plano YZ
                    return _FirstVector.CoordinateY * _SecondVector.CoordinateY +
                     _FirstVector.CoordinateZ * _SecondVector.CoordinateZ;
                case 3: // plano XC
                    return _FirstVector.CoordinateX * _SecondVector.CoordinateX +
                     _FirstVector.CoordinateC * _SecondVector.CoordinateC;
                case 4: // plano YC
                    return _FirstVector.CoordinateY * _SecondVector.CoordinateY +
                     _FirstVector.CoordinateC * _SecondVector.CoordinateC;
                case 5:  // plano ZC
                    return _FirstVector.CoordinateZ * _SecondVector.CoordinateZ +
                     _FirstVector.CoordinateC * _SecondVector.CoordinateC;
                case 6: // plano CZ
                    return _FirstVector.CoordinateZ * _SecondVector.CoordinateZ +
                    _FirstVector.CoordinateC * _SecondVector.CoordinateC;
                default: return _FirstVector.CoordinateX * _SecondVector.CoordinateX +
                         _FirstVector.CoordinateY * _SecondVector.CoordinateY + _FirstVector.CoordinateZ * _SecondVector.CoordinateZ;
            }
        }

        /// <summary>
        /// Calcula la longitud del vector en el plano de interpolación
        /// </summary>
        /// <param name="_AxisVector"></param>
        /// <returns></returns>
        public double Length(AxisVector _AxisVector)
        {
            // Euclidean norm over the same in-plane coordinates that ScalarProduct uses. For plane
            // 3, X=3 and C=4 give 5, and Y, Z, A, B do not contribute. An index outside 0 to 6
            // measures X, Y and Z together, so X=1, Y=2, Z=2 gives 3.
            switch (m_PlaneIdx)
            {
                case 0: // plano XY
                    return Math.Sqrt(_AxisVector.CoordinateX * _AxisVector.CoordinateX +
                    _AxisVector.CoordinateY * _AxisVector.CoordinateY);
                case 1: // plano ZX
                    return Math.Sqrt(_AxisVector.CoordinateX * _AxisVector.CoordinateX +
                     _AxisVector.CoordinateZ * _AxisVector.CoordinateZ);
                case 2: // plano YZ
                    return Math.Sqrt(_AxisVector.CoordinateY * _AxisVector.CoordinateY +
                     _AxisVector.CoordinateZ * _AxisVector.CoordinateZ);
                case 3: // plano XC
                    return Math.Sqrt(_AxisVector.CoordinateX * _AxisVector.CoordinateX +
                     _AxisVector.CoordinateC * _AxisVector.CoordinateC);
                case 4: // plano YC
                    return Math.Sqrt(_AxisVector.CoordinateY * _AxisVector.CoordinateY +
                     _AxisVector.CoordinateC * _AxisVector.CoordinateC);
                case 5:  // plano ZC
                    return Math.Sqrt(_AxisVector.CoordinateZ * _AxisVector.CoordinateZ +
                     _AxisVector.CoordinateC * _AxisVector.CoordinateC);
                case 6: // plano CZ
                    return Math.Sqrt(_AxisVector.CoordinateZ * _AxisVector.CoordinateZ +
                     _AxisVector.CoordinateC * _AxisVector.CoordinateC);
                default: return Math.Sqrt(_AxisVector.CoordinateX * _AxisVector.CoordinateX +
                                         _AxisVector.CoordinateY * _AxisVector.CoordinateY + _AxisVector.CoordinateZ * _AxisVector.CoordinateZ);
            }
        }

        /// <summary>
        /// Obtiene en un vector en 2D perpendicular al plano en que se realiza el movimiento circular
        /// </summary>
        /// <param name="_Movement"></param>
        /// <returns></returns>
        static public Vector GetCircularMoveAxis(CircularMovement _Movement)
        {
            // Returns +Z in three of the four combinations of direction and arc type. It returns
            // -Z only when the move is not clockwise and its arc is not defined by radius; a
            // counter-clockwise arc given by centre, for instance, yields (0, 0, -1). Neither the
            // endpoints nor the radius of the movement are read, and the static method does not
            // depend on any plane index.
            Vector axis = new Vector(0,0,1);
            bool isG2 = (_Movement.Direction == EnumCircularDirection.Clockwise);
            bool isRadio = (_Movement.ArcGenerationType == EnumArcGenerationType.CircularRadius);

            if (isG2 && isRadio)
                return axis;
            if (!isG2 && isRadio)
                return axis;
            if (isG2 && !isRadio)
                return axis;
            return -axis;

        }

        /// <summary>
        /// Obtiene la posición de inicio del movimiento <see cref="Movement"/>
        /// </summary>
        /// <param name="_Movement"><see cref="Movement"/> del cual obtemos el movimiento de inicio</param>
        /// <returns></returns>
        static public AxisVector GetMoveStart(Movement _Movement)
        {
            // Start values come first from the segments of the axes that move in this Movement.
            IList<AxisSegment> axis = _Movement.AxisSegments;

            // An axis found in neither list keeps 0.0 in the result. The found flags record which
            // axes the moving list supplied, so the fallback below cannot overwrite them.
            double x = 0.0, y = 0.0, z = 0.0, a = 0.0, c = 0.0, b = 0.0;
            bool xFound = false, yFound = false, zFound = false;
            bool aFound = false, bFound = false, cFound = false;

            foreach (AxisSegment curAxis in axis)
            {
                // Names are matched in upper and lower case, and C also accepts CT. Any other axis
                // name is skipped. If the same axis appears twice, the later segment's value is
                // the one kept.
                string axisName = curAxis.Axis.Name;
                if (axisName == "X" || axisName == "x")
                {
                    // A moving axis's start is the machine coordinate of its StartCoordinateValue,
                    // not the program coordinate.
                    x = curAxis.StartCoordinateValue.MachineCoordinate;
                    xFound = true;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    y = curAxis.StartCoordinateValue.MachineCoordinate;
                    yFound = true;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    z = curAxis.StartCoordinateValue.MachineCoordinate;
                    zFound = true;                    
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    c = curAxis.StartCoordinateValue.MachineCoordinate;
                    cFound = true;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    a = curAxis.StartCoordinateValue.MachineCoordinate;
                    aFound = true;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    b = curAxis.StartCoordinateValue.MachineCoordinate;
                    bFound = true;
                }
            }

            // Axes without a moving segment are filled from the EndValue of their unused segment,
            // because an axis that does not move starts where it ends. For example, a move with
            // segments for X and Y only and an unused Z whose EndValue is 50 starts at Z = 50. The
            // loop is entered only when at least one of the six axes is still missing.
            if (!xFound || !yFound || !zFound || !cFound || !aFound || !bFound)
                foreach (AxisSegment curAxis in _Movement.UnUsedAxisSegments)
                {
                    string axisName = curAxis.Axis.Name;
                    if (axisName == "X" || axisName == "x")
                    {
                        if (!xFound)
                            x = curAxis.EndValue;
                    }
                    else if (axisName == "Y" || axisName == "y")
                    {
                        if (!yFound) 
                            y = curAxis.EndValue;
                    }
                    else if (axisName == "Z" || axisName == "z")
                    {
                        if (!zFound)
                            z = curAxis.EndValue;                       
                    }
                    else if (axisName == "C" || axisName == "c" || axisName == "CT")
                    {
                        if (!cFound)
                            c = curAxis.EndValue;
                    }
                    else if (axisName == "A" || axisName == "a")
                    {
                        if (!aFound)
                            a = curAxis.EndValue;
                    }
                    else if (axisName == "B" || axisName == "b")
                    {
                        if (!bFound)
                            b = curAxis.EndValue;
                    }
                }

            // Constructor arguments are ordered X, Y, Z, C, A, B, so C sits before A and B.
            return new AxisVector(x, y, z, c, a, b);
        }    

        /// <summary>
        /// Obtiene el plano de interpolación
        /// </summary>
        /// <param name="move"></param>
        /// <returns></returns>
        static public int GetInterpolatePlaneIndex(Movement move)
        {
            // Remains -1 for any InterpolationPlane outside the seven listed cases.
            int planeIdx = -1;

            // Translates the declared plane into the numbering used by the instance methods. CY
            // maps to 4, which those methods treat as the pair Y then C. ZC and CZ give different
            // indexes even though both work on Z and C.
            switch (move.InterpolationPlane)
            {
                case EnumISOPlane.XY: planeIdx = 0; break;
                case EnumISOPlane.ZX: planeIdx = 1; break;
                case EnumISOPlane.YZ: planeIdx = 2; break;
                case EnumISOPlane.XC: planeIdx = 3; break;
                case EnumISOPlane.CY: planeIdx = 4; break;
                case EnumISOPlane.ZC: planeIdx = 5; break;
                case EnumISOPlane.CZ: planeIdx = 6; break;
            }

            return planeIdx;
        }

         /// <summary>
        /// Obtiene el plano de interpolación a partir del movimiento
        /// </summary>
        /// <param name="move"></param>
        /// <returns></returns>
        static public int GetInterpolatePlaneByMoveDirection(Movement move)
        {
            // Returned only when exactly two axes change but they form none of the recognised
            // pairs.
            int planeIdx = -1;

            // Start and end both use the unused-segment fallback. An axis outside the move
            // therefore has the same value at both ends and is not counted as changed.
            AxisVector firstVector = GetMoveStart(move);
            AxisVector secVector = GetMovePosition(move);

            // An axis counts as changed only when it moves by more than 0.001. A is never
            // examined, but B is counted.
            bool xMod = Math.Abs(firstVector.CoordinateX - secVector.CoordinateX) > 0.001;
            bool yMod = Math.Abs(firstVector.CoordinateY - secVector.CoordinateY) > 0.001;
            bool zMod = Math.Abs(firstVector.CoordinateZ - secVector.CoordinateZ) > 0.001;
            bool cMod = Math.Abs(firstVector.CoordinateC - secVector.CoordinateC) > 0.001;
            bool bMod = Math.Abs(firstVector.CoordinateB - secVector.CoordinateB) > 0.001;

            // Si se modifican un eje obtenemos se toma el plano a partir del seleccionado
            int axisCount = 0;
            // Counts the changed axes among X, Y, Z, C and B. For example, X 0→10 with Y 0→5 gives
            // 2, and adding a B change gives 3.
            if (xMod)
                ++axisCount;
            if (yMod)
                ++axisCount;
            if (zMod)
                ++axisCount;
            if (cMod)
                ++axisCount;
            if (bMod)
                ++axisCount;

            // With zero or one changed axis the motion alone does not define a plane, so the
            // declared InterpolationPlane decides. A move that changes only X and is declared XY
            // therefore returns 0.
            if (axisCount < 2)
                return GetInterpolatePlaneIndex(move);


            // si se modifica mas de dos eje ignoramos
            if (axisCount > 2)
                return -1;

            // Exactly two axes changed at this point. Pairs are tested in a fixed order: X with Y
            // gives 0, and X 0→10 with Y 0→5 and the rest fixed returns 0. A pair that includes B
            // matches none of the tests and falls through to the final -1.
            if (xMod && yMod)
                return 0;
            if (zMod && xMod)
                return 1;
            if (yMod && zMod)
                return 2;
            if (xMod && cMod)
                return 3;
            if (yMod && cMod)
                return 4;
            // Z with C fits both plane 5 and plane 6, so the declared plane settles it. The result
            // is 5 only when InterpolationPlane equals ZC_Plane, and 6 otherwise.
            if (zMod && cMod)
                if (move.InterpolationPlane == EnumISOPlane.ZC_Plane)
                    return 5;
                else
                    return 6;
            // esto es un error
            return planeIdx;
        }

        /// <summary>
        ///  Obtiene los ejes que se mueven en el movimiento <see cref="Movement"/>
        /// </summary>
        /// <param name="_Movement"><see cref="Movement"/> del que obtenemos la información</param>
        /// <param name="xFound">Se mueve el eje X</param>
        /// <param name="yFound">Se mueve el eje Y</param>
        /// <param name="zFound">Se mueve el eje Z</param>
        /// <param name="cFound">Se mueve el eje C</param>
        static public void GetUsedAxes(Movement _Movement, out bool xFound, out bool yFound, out bool zFound, out bool cFound)
        {
            // Reports only axes that have a segment in AxisSegments. Unused segments are not
            // consulted, and A and B are not reported. Having a segment is what counts, not
            // whether its start and end differ.
            IList<AxisSegment> axis = _Movement.AxisSegments;

            // All four outputs start false, so an empty segment list yields four false values.
            xFound = false;
            yFound = false;
            zFound = false;
            cFound = false;

            foreach (AxisSegment curAxis in axis)
            {
                // Name matching is the same as in GetMoveStart: both letter cases, and CT also
                // counts as C.
                string axisName = curAxis.Axis.Name;
                if (axisName == "X" || axisName == "x")
                {
                    xFound = true;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    yFound = true;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    zFound = true;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    cFound = true;
                }
            }
        }
        
        /// <summary>
        /// Obtiene la posición final en el movimiento <see cref="Movement"/>
        /// </summary>
        /// <param name="_Movement"><see cref="Movement"/> del cual obtemos el movimiento de inicio</param>        
        /// <returns> <see cref="AxisVector"/>  con las posiciones objetivo en cada posición</returns>
        static public AxisVector GetMovePosition(Movement _Movement)
        {
            // Mirror of GetMoveStart. A moving axis contributes the machine coordinate of its
            // EndCoordinateValue instead of its start.
            IList<AxisSegment> axis = _Movement.AxisSegments;

            // An axis missing from both lists ends at 0.0.
            double x = 0.0, y = 0.0, z = 0.0, a = 0.0, c = 0.0, b = 0.0;

            bool xFound = false, yFound = false, zFound = false, aFound = false, bFound = false, cFound = false;

            // Repeated axis names keep the last segment's value. Unrecognised names are skipped.
            foreach (AxisSegment curAxis in axis)
            {
                string axisName = curAxis.Axis.Name;
                if (axisName == "X" || axisName == "x")
                {
                    x = curAxis.EndCoordinateValue.MachineCoordinate;
                    xFound = true;                    
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    y = curAxis.EndCoordinateValue.MachineCoordinate;
                    yFound = true;                    
                }
                else if (axisName == "Z" || axisName == "z")
                {                   
                    z = curAxis.EndCoordinateValue.MachineCoordinate;
                    zFound = true;

                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    c = curAxis.EndCoordinateValue.MachineCoordinate;
                    cFound = true;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    a = curAxis.EndCoordinateValue.MachineCoordinate;
                    aFound = true;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    b = curAxis.EndCoordinateValue.MachineCoordinate;
                    bFound = true;
                }
            }

            // Try to fill with not modify axis value
            if (!xFound || !yFound || !zFound || !cFound || !aFound || !bFound)
                foreach (AxisSegment curAxis in _Movement.UnUsedAxisSegments)
                {
                    string axisName = curAxis.Axis.Name;
                    if (axisName == "X" || axisName == "x")
                    {                       
                        if (!xFound)
                            x = curAxis.EndValue;
                    }
                    else if (axisName == "Y" || axisName == "y")
                    {
                        if (!yFound) 
                            y = curAxis.EndValue;
                    }
                    else if (axisName == "Z" || axisName == "z")
                    {                        
                        if (!zFound)
                            z = curAxis.EndValue;
                    }
                    else if (axisName == "C" || axisName == "c" || axisName == "CT")
                    {
                        if (!cFound)
                            c = curAxis.EndValue;
                    }
                    else if (axisName == "A" || axisName == "a")
                    {
                        if (!aFound)
                            a = curAxis.EndValue;
                    }
                    else if (axisName == "B" || axisName == "b")
                    {
                        if (!bFound)
                            b = curAxis.EndValue;
                    }
                }
            
            // Same X, Y, Z, C, A, B argument order as in GetMoveStart.
            return new AxisVector(x, y, z, c, a, b);
        }

        /// <summary>
        /// Chequea si el movimiento se realiza en el plano de interpolación
        /// </summary>
        /// <param name="_Movement"></param>
        /// <returns></returns>
        static public bool IsMoveInPlane(Movement _Movement)
        {
            // Start and end are compared with the same 0.001 tolerance used by
            // GetInterpolatePlaneByMoveDirection. A and B are never compared.
            AxisVector start = AxisVectorWrapper.GetMoveStart(_Movement);
            AxisVector end = AxisVectorWrapper.GetMovePosition(_Movement);
            
            bool linearX = Math.Abs(start.CoordinateX - end.CoordinateX) > 0.001;
            bool linearY = Math.Abs(start.CoordinateY - end.CoordinateY) > 0.001;
            bool linearZ = Math.Abs(start.CoordinateZ - end.CoordinateZ) > 0.001;
            bool linearC = Math.Abs(start.CoordinateC - end.CoordinateC) > 0.001;

            // The move is rejected only when one of the two X, Y, Z or C axes outside the declared
            // plane changes. For XY, a Z change of 0.002 returns false while a change of 0.0005
            // does not. ZC and CZ share one check. Any other declared plane skips every check and
            // returns true.
            switch (_Movement.InterpolationPlane)
            {
                case EnumISOPlane.XY:
                    if (linearZ || linearC) return false;
                    break;
                case EnumISOPlane.ZX:
                    if (linearY || linearC) return false;
                    break;
                case EnumISOPlane.YZ:
                    if (linearX || linearC) return false;
                    break;
                case EnumISOPlane.XC:
                    if (linearZ || linearY) return false;
                    break;
                case EnumISOPlane.CY:
                    if (linearZ || linearX) return false;
                    break;
                case EnumISOPlane.ZC:
                case EnumISOPlane.CZ:
                    if (linearX || linearY) return false;
                    break;
            }

            return true;
        }
        
        /// <summary>
        /// Obtiene la posición del centro del movimiento circular
        /// </summary>
        /// <param name="_Movement"></param>
        /// <returns></returns>
        public AxisVector GetCircularMoveCenter(CircularMovement _Movement)
        {

            // Uses the current PlaneIdx for wrapping and unwrapping, so the wrapper has to be set
            // to the move's plane before this call.
            AxisVector start = AxisVectorWrapper.GetMoveStart(_Movement);
            AxisVector end = AxisVectorWrapper.GetMovePosition(_Movement);

            // Posiciones iniciales y finales en el plano de interpolación
            Vector intStart = WrapToVector(start);
            // Both endpoints are projected into the plane, and the centre search runs entirely in
            // 2D.
            Vector intEnd = WrapToVector(end);

            // Disminuimos el radio en un 0.0001 para que ambos posibles centros estén en el mismo sitio
            double tolerance = 0.0001;
            // The circles intersected below have the move's radius minus this tolerance. For
            // example, a radius of 10 gives circles of radius 9.9999 around each endpoint.
            double radio = _Movement.Radius - tolerance;

            // Rotation axis passed to the geometry helpers, +Z in the wrapped frame.
            Vector axis = new Vector(0,0,1);

            // El centro se busca como la intersección de dos circunferencias cuyo radio es el del movimiento
            // menos una tolerancia (para que se corten o =) y el centro se encuentre en los puntos inicial y final
            List<Vector> centers = GeometryCalculator.IntersectionBtwCircles(intStart, radio, intEnd, radio, axis);

            // Used only by the two-candidate branch, where every path assigns it.
            var circCenter = new Vector();
            // Each candidate centre lies at the reduced radius from both endpoints. No candidates
            // throws InterpolatorException with a resource key and the move's Block. This happens,
            // for example, when the endpoints are further apart than twice the reduced radius,
            // where the two circles cannot meet. A single candidate is unwrapped and returned
            // without any direction check.
            if (centers.Count() < 1)
                throw new InterpolatorException("ISOAnalyzerInterpolatorExceptionToolCompensationNoCircleCenter")
                          { Block = _Movement.Function.Block};
            else if (centers.Count() == 1)

                return WrapToAxisVector(centers[0], end);
            else
            {
                // The two candidates are mirror images across the chord from start to end. The
                // choice depends on the move direction, the arc type, and which way start turns
                // into end around the first candidate.
                bool isG2 = (_Movement.Direction == EnumCircularDirection.Clockwise);
                bool isRadio = (_Movement.ArcGenerationType == EnumArcGenerationType.CircularRadius); ;

                // Escogemos el centro dependiendo si el cálculo es por radio o por centro
                Vector startV = (intStart - centers[0]).Normalized();
                // Unit vectors from the first candidate to each endpoint. Only the sign of the
                // angle between them is used.
                Vector endV = (intEnd - centers[0]).Normalized();

                // A positive angle picks centres[0] for clockwise-by-radius and
                // counter-clockwise-by-centre, and centres[1] for the other two combinations. A
                // zero or negative angle swaps every choice. So the chosen centre flips both when
                // the direction flips and when the arc type flips.
                if (GeometryCalculator.RotAngleCalc(startV, endV, axis) > 0)
                {
                    if (isG2)
                        circCenter = isRadio ? centers[0] : centers[1];
                    else
                        circCenter = isRadio ? centers[1] : centers[0];
                }
                else
                {
                    if (isG2)
                        circCenter = isRadio ? centers[1] : centers[0];
                    else
                        circCenter = isRadio ? centers[0] : centers[1];
                }

                // The 2D centre is merged into the end position, so the axes outside the plane
                // take the end point's values.
                return WrapToAxisVector(circCenter, end);
            }
        }

        /// <summary>
        /// Obtiene la posición final del movimiento de roscado
        /// </summary>
        /// <param name="_Movement"></param>
        /// <returns></returns>
        static public AxisVector GetThreadingMovePosition(Movement _Movement)
        {
            // Moves not flagged as threading fall through to GetMovePosition and its segment-based
            // result.
            if (_Movement.Threading)
            {
                // Parameter values are read from the function's AxisValues, not from the axis
                // segments.
                FunctionParameter<double> x21, z11, y11, c;

                bool x21Found, z11Found, y11Found, cFound;

                // Requires Function to be a ThreadingLinearMovePto. The end target is looked up by
                // the keys X21, Z11, Y11 and C.
                x21Found = (_Movement.Function as ThreadingLinearMovePto).AxisValues.TryGetValue("X21", out x21);
                z11Found = (_Movement.Function as ThreadingLinearMovePto).AxisValues.TryGetValue("Z11", out z11);
                y11Found = (_Movement.Function as ThreadingLinearMovePto).AxisValues.TryGetValue("Y11", out y11);
                cFound = (_Movement.Function as ThreadingLinearMovePto).AxisValues.TryGetValue("C", out c);

                // A missing key contributes 0 for its axis.
                double vx = x21Found ? x21.Value : 0;
                double vz = z11Found ? z11.Value : 0;
                double vy = y11Found ? y11.Value : 0;
                double vc = cFound ? c.Value : 0;

                // Only X is scaled, by one half, so X21 = 40 gives X = 20. This constructor takes
                // four values, X, Y, Z and C, and leaves A and B to it. Unlike GetMovePosition,
                // axes without a key are 0 instead of being filled from unused segments.
                return new AxisVector(0.5 * vx, vy, vz, vc);
            }
            else
                return GetMovePosition (_Movement);
        }   

        /// <summary>
        /// Establece en el movimiento <see cref="Movement"/> como posición objetivo la <see cref="AxisVector"/>
        /// </summary>
        /// <param name="_Position">Nueva posición del movimiento <see cref="Movement"/></param>
        /// <param name="_Move">Movimiento <see cref="Movement"/> a modificar </param>
        public static void SetMovePosition(AxisVector _Position, ref Movement _Move)
        {
            // First phase: each moving segment gets the new end machine coordinate. Its program
            // coordinate and EndValue stay unchanged.
            IList<AxisSegment> axis = _Move.AxisSegments;

            // The flags record which of the six axes have a moving segment, under either name
            // spelling.
            bool xFound = false, yFound = false, zFound = false, aFound = false, bFound = false, cFound = false;

            for (int i = 0; i < axis.Count(); ++i)
            {
                string axisName = axis[i].Axis.Name;
                if (axisName == "X" || axisName == "x")
                {
                    xFound = true;
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateX;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    yFound = true;
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateY;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    zFound = true;
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateZ;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    cFound = true;
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateC;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    aFound = true;
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateA;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    bFound = true;
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateB;
                }
            }

            // Eliminamos los ejes que no se mueven si ya se encuentran en los ejes que se mueven
            for (int i = 0; i < _Move.UnUsedAxisSegments.Count(); ) 
            {
                // The index advances only when nothing is removed, because Remove shifts the
                // following items down into slot i, and advancing after a removal would skip one.
                // Unused segments for axes that already move are dropped here so the next loop
                // does not clone them.
                AxisSegment curAxis = _Move.UnUsedAxisSegments[i];
                string axisName = curAxis.Axis.Name;

                if ((xFound && (axisName == "x" || axisName == "X")) ||
                    (yFound && (axisName == "y" || axisName == "Y")) ||
                    (zFound && (axisName == "z" || axisName == "Z")) ||
                    (cFound && (axisName == "c" || axisName == "C" || axisName == "CT")) ||
                    (aFound && (axisName == "a" || axisName == "A")) ||
                    (bFound && (axisName == "b" || axisName == "B")))
                    _Move.UnUsedAxisSegments.Remove(curAxis);
                else
                    ++i;
            }

            // Nos quedamos con todos los eje que no se mueven
            foreach (AxisSegment curAxis in _Move.UnUsedAxisSegments)
            {
                // Each surviving unused segment is cloned into AxisSegments with its end set to
                // the target. This turns a still axis into a moving one, while the uncloned
                // segment stays in UnUsedAxisSegments.
                string axisName = curAxis.Axis.Name;
                AxisSegment curAxisClone = (AxisSegment) curAxis.Clone();
                // The lookup matches names exactly, unlike the case-insensitive checks. After the
                // removal above, a recognised axis name never has a moving match, so only other
                // names can reach the replace branch.
                var axisSegment = axis.FirstOrDefault<AxisSegment> ((_Ax) => _Ax.Axis.Name == axisName);
                // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                if (axisSegment == null)
                    axis.Add(curAxisClone);
                else  // Sustituimos la posición del eje que se mueve
                {
                    int idx = axis.IndexOf(axisSegment);
                    axis[idx] = curAxisClone;
                }

                // Coordinates are written after insertion. The list entry is this same clone, so
                // the change shows there. Both machine and program coordinates are set here,
                // unlike the first phase. A name outside X, Y, Z, C, A, B is inserted with its
                // cloned values unchanged.
                if (axisName == "X" || axisName == "x")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateX;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateX;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateY;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateY;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateZ;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateZ;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateC;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateC;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateA;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateA;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateB;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateB;
                }
            }
        }

        /// <summary>
        /// Establece en el movimiento <see cref="Movement"/> como las posiciones de inicio y fin la <see cref="AxisVector"/>
        /// </summary>
        /// <param name="_Position">Nueva posición del movimiento <see cref="Movement"/></param>
        /// <param name="_PreviousPosition">Nueva posición del movimiento <see cref="Movement"/></param>
        /// <param name="_Move">Movimiento <see cref="Movement"/> a modificar </param>
        public static void SetMovePosition(AxisVector _Position, AxisVector _PreviousPosition, ref Movement _Move)
        {
            // Rewrites start and end of the moving segments only, setting both the machine
            // coordinate and the plain StartValue/EndValue. UnUsedAxisSegments is neither read nor
            // changed, so axes without a moving segment keep their old values. Unrecognised names
            // are skipped.
            IList<AxisSegment> axis = _Move.AxisSegments;

            for (int i = 0; i < axis.Count(); ++i)
            {
                string axisName = axis[i].Axis.Name;
                if (axisName == "X" || axisName == "x")
                {
                    // For example, _PreviousPosition X=0 and _Position X=10 leave the X segment
                    // running from 0 to 10 in both of its representations.
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateX;
                    axis[i].EndValue = _Position.CoordinateX;

                    axis[i].StartCoordinateValue.MachineCoordinate = _PreviousPosition.CoordinateX;
                    axis[i].StartValue = (_PreviousPosition.CoordinateX);
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateY;
                    axis[i].EndValue = _Position.CoordinateY;

                    axis[i].StartCoordinateValue.MachineCoordinate = _PreviousPosition.CoordinateY;
                    axis[i].StartValue = (_PreviousPosition.CoordinateY);
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateZ;
                    axis[i].EndValue = _Position.CoordinateZ;

                    axis[i].StartCoordinateValue.MachineCoordinate = _PreviousPosition.CoordinateZ;
                    axis[i].StartValue = (_PreviousPosition.CoordinateZ);
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateC;
                    axis[i].EndValue = _Position.CoordinateC;

                    axis[i].StartCoordinateValue.MachineCoordinate = _PreviousPosition.CoordinateC;
                    axis[i].StartValue = (_PreviousPosition.CoordinateC);
                }
                else if (axisName == "A" || axisName == "a")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateA;
                    axis[i].EndValue = _Position.CoordinateA;

                    axis[i].StartCoordinateValue.MachineCoordinate = _PreviousPosition.CoordinateA;
                    axis[i].StartValue = (_PreviousPosition.CoordinateA);
                }
                else if (axisName == "B" || axisName == "b")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateB;
                    axis[i].EndValue = _Position.CoordinateB;

                    axis[i].StartCoordinateValue.MachineCoordinate = _PreviousPosition.CoordinateB;
                    axis[i].StartValue = (_PreviousPosition.CoordinateB);
                }
            }
        }
        
        /// <summary>
        /// Establece la posición de final en el movimiento circular <see cref="CircularMovement"/>
        /// </summary>
        /// <param name="_Position">Nueva posición del movimiento <see cref="Movement"/></param>
        /// <param name="_Move">Movimiento <see cref="CircularMovement"/> a modificar </param>
        public static void SetCircularMoveEnd(AxisVector _Position, ref CircularMovement _Move)
        {
            // Follows the same three phases as the single-position SetMovePosition, on a
            // CircularMovement. Moving segments get the end machine coordinate, unused segments of
            // moving axes are pruned, and the remaining unused axes are cloned into AxisSegments
            // with end machine and program coordinates set.
            IList<AxisSegment> axis = _Move.AxisSegments;

            // The flags decide which unused segments are pruned below. They count an axis under
            // any of its accepted spellings.
            bool xFound = false, yFound = false, zFound = false, aFound = false, bFound = false, cFound = false;

            for (int i = 0; i < axis.Count(); ++i)
            {
                string axisName = axis[i].Axis.Name;
                if (axisName == "X" || axisName == "x")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateX;
                    xFound = true;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateY;
                    yFound = true;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateZ;
                    zFound = true;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateC;
                    cFound = true;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateA;
                    aFound = true;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    axis[i].EndCoordinateValue.MachineCoordinate = _Position.CoordinateB;
                    bFound = true;
                }
            }

            // The index is advanced only when no removal happened, since Remove moves the next
            // item into slot i.
            for (int i = 0; i < _Move.UnUsedAxisSegments.Count(); )
            {
                AxisSegment curAxis = _Move.UnUsedAxisSegments[i];
                string axisName = curAxis.Axis.Name;

                if ((xFound && (axisName == "x" || axisName == "X")) ||
                    (yFound && (axisName == "y" || axisName == "Y")) ||
                    (zFound && (axisName == "z" || axisName == "Z")) ||
                    (cFound && (axisName == "c" || axisName == "C" || axisName == "CT")) ||
                    (aFound && (axisName == "a" || axisName == "A")) ||
                    (bFound && (axisName == "b" || axisName == "B")))
                    _Move.UnUsedAxisSegments.Remove(curAxis);
                else
                    ++i;
            }

            // Nos quedamos con todos los eje que no se mueven
            foreach (AxisSegment curAxis in _Move.UnUsedAxisSegments)
            {
                // Each clone is inserted into AxisSegments before its end coordinates are set.
                // This works because the list holds that same clone object.
                string axisName = curAxis.Axis.Name;
                AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                // Exact-name lookup. After pruning, only names outside the six recognised axes can
                // find a match and take the replace branch.
                var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                if (axisSegment == null)
                    axis.Add(curAxisClone);
                else  // Sustituimos la posición del eje que se mueve
                {
                    int idx = axis.IndexOf(axisSegment);
                    axis[idx] = curAxisClone;
                }

                if (axisName == "X" || axisName == "x")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateX;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateX;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateY;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateY;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateZ;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateZ;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateC;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateC;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateA;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateA;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    curAxisClone.EndCoordinateValue.MachineCoordinate = _Position.CoordinateB;
                    curAxisClone.EndCoordinateValue.ProgramCoordinate = _Position.CoordinateB;
                }
            }
        }

        /// <summary>
        /// Establece la posición de inicio en el movimiento circular <see cref="CircularMovement"/>
        /// </summary>
        /// <param name="_AxisVector">Nueva posición del movimiento <see cref="Movement"/></param>
        /// <param name="_Move">Movimiento <see cref="CircularMovement"/> a modificar </param>
        public static void SetCircularMoveStart(AxisVector _AxisVector, ref CircularMovement _Move)
        {
            // Moving segments get the new start machine coordinate only. StartValue and the start
            // program coordinate are not touched.
            IList<AxisSegment> axis = _Move.AxisSegments;

            // The flags keep the loop below from cloning an axis that already has a moving
            // segment.
            bool xFound = false, yFound = false, zFound = false, aFound = false, bFound = false, cFound = false;

            for (int i = 0; i < axis.Count(); ++i)
            {
                string axisName = axis[i].Axis.Name;
                if (axisName == "X" || axisName == "x")
                {
                    xFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateX;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    yFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateY;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    zFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateZ;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    cFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateC;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    aFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateA;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    bFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateB;
                }
            }

            // Nos quedamos con todos los eje que no se mueven
            foreach (AxisSegment curAxis in _Move.UnUsedAxisSegments)
            {
                // Unlike the end setters, UnUsedAxisSegments is not pruned. An unused axis is
                // skipped when it already moves or when its start already equals the target
                // exactly, compared with plain == and no tolerance. Names outside the six axes
                // match no branch and are ignored.
                string axisName = curAxis.Axis.Name;

                if (axisName == "X" || axisName == "x")
                {
                    if (xFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateX)
                        continue; 

                    // Otherwise a clone is appended to AxisSegments, or replaces an exact-name
                    // match, and gets the new start while keeping the end copied from the unused
                    // segment. For example, an unused Z starting at 50 with a target Z of 40 adds
                    // a Z segment whose start is 40.
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                   // Set after insertion, since the list entry is this same clone.
                   curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateX;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    // Y and every following axis repeat the X pattern, each with its own found
                    // flag and target coordinate.
                    if (yFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateY)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateY;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    if (zFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateZ)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateZ;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    if (cFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateC)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateC;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    if (aFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateA)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateA;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    if (bFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateB)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateB;
                }
            }
        }

        /// <summary>
        /// Establece la posición de inicio en el movimiento circular <see cref="Movement"/>
        /// </summary>
        /// <param name="_AxisVector">Nueva posición del movimiento <see cref="Movement"/></param>
        /// <param name="_Move">Movimiento <see cref="Movement"/> a modificar </param>
        public static void SetMoveStart(AxisVector _AxisVector, ref Movement _Move)
        {
            new AxisSegment();
            // Same logic as SetCircularMoveStart, for a plain Movement. Start machine coordinates
            // are set on the moving segments, then clones are added for the unused axes whose
            // start differs from the target.
            IList<AxisSegment> axis = _Move.AxisSegments;

            // The flags mark axes with a moving segment, which the loop over unused segments below
            // then leaves alone.
            bool xFound = false, yFound = false, zFound = false, aFound = false, bFound = false, cFound = false;

            for (int i = 0; i < axis.Count(); ++i)
            {
                string axisName = axis[i].Axis.Name;
                if (axisName == "X" || axisName == "x")
                {
                    xFound = true;
                    // Only the machine coordinate of the start is written. The program coordinate
                    // and StartValue keep their previous values.
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateX;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    yFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateY;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    zFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateZ;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    cFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateC;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    aFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateA;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    bFound = true;
                    axis[i].StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateB;
                }
            }

            // Nos quedamos con todos los eje que no se mueven
            foreach (AxisSegment curAxis in _Move.UnUsedAxisSegments)
            {
                // UnUsedAxisSegments itself is left as it is. Clones go into AxisSegments, and the
                // unused entries stay in place.
                string axisName = curAxis.Axis.Name;

                if (axisName == "X" || axisName == "x")
                {
                    // Exact comparison: a start of 10.0000001 against a target of 10 still
                    // produces a clone, while a start of exactly 10 is skipped.
                    if (xFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateX)
                        continue;

                    // The clone is appended, or replaces an exact-name match, then receives the
                    // new start. Its end value is the one copied from the unused segment.
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    // Written after insertion; the list holds this same clone, so AxisSegments
                    // sees the new start.
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateX;
                }
                else if (axisName == "Y" || axisName == "y")
                {
                    if (yFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateY)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateY;
                }
                else if (axisName == "Z" || axisName == "z")
                {
                    if (zFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateZ)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateZ;
                }
                else if (axisName == "C" || axisName == "c" || axisName == "CT")
                {
                    if (cFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateC)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateC;
                }
                else if (axisName == "A" || axisName == "a")
                {
                    if (aFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateA)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateA;
                }
                else if (axisName == "B" || axisName == "b")
                {
                    if (bFound || curAxis.StartCoordinateValue.MachineCoordinate == _AxisVector.CoordinateB)
                        continue;
                    AxisSegment curAxisClone = (AxisSegment)curAxis.Clone();
                    var axisSegment = axis.FirstOrDefault<AxisSegment>((_Ax) => _Ax.Axis.Name == axisName);
                    // El eje no existe en la lista de ejes que se mueven luego lo añadimos
                    if (axisSegment == null)
                        axis.Add(curAxisClone);
                    else  // Sustituimos la posición del eje que se mueve
                    {
                        int idx = axis.IndexOf(axisSegment);
                        axis[idx] = curAxisClone;
                    }
                    curAxisClone.StartCoordinateValue.MachineCoordinate = _AxisVector.CoordinateB;
                }
            }
        }
    }
}
