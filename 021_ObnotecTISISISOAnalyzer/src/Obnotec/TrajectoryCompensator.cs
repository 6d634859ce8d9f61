using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Linq;
using Obnotec.TISIS.Interpolator;
using Singletons;

namespace Obnotec
{
    namespace TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
    {
        public partial class TrajectoryCompensator
        {
            public static bool IntersectionOfArcAndMovements(Vector _Center, Vector _StartPoint, Vector _EndPoint, int _PlaneIdx, Vector _ArcAxis, Boolean _CCW, List<Movement> _Movements, ref List<AxisVector> _IntPoints, ref List<int> _Positions, ref List<double> _FirstParams, ref List<double> _SecondParams)
            {
                // The four output lists are cleared first and are filled in step, so one index
                // refers to the same intersection in all of them.
                _IntPoints.Clear();
                _Positions.Clear();
                _FirstParams.Clear();
                _SecondParams.Clear();

                AxisRotator decomposer = new AxisRotator(_PlaneIdx);
                Vector LastNotnulAxisChange = new Vector(0, 0, 0);
                // The last movement's axis position is read here; a hit equal to it is skipped
                // only when i equals Count - 2, and that check is repeated for both kinds of
                // movement below.
                AxisVector aux_StartPoint = AxisRotator.ComputeAxisVector(_Movements.ElementAt(_Movements.Count() - 1));

                // Each step tests the piece from the end point of movement i to the end point of
                // movement i + 1, so the last step has i equal to Count - 2.
                for (int i = 0; i < _Movements.Count() - 1; i++)
                {
                    AxisVector aux_Start = AxisRotator.ComputeAxisVector(_Movements[i]);
                    Vector Start = decomposer.ToVector(aux_Start); //Vector inclusion
                    Movement mov_aux_End = _Movements[i + 1];
                    AxisVector aux_End = AxisRotator.ComputeAxisVector(_Movements[i + 1]);
                    Vector End = decomposer.ToVector(aux_End);//Vector inclusion
                    // The kind of movement at i + 1 decides whether the span from i to i + 1 is
                    // treated as a straight segment or as a circular one.
                    if (!(mov_aux_End is CircularMovement))//Linea-Arco o Linea-Linea
                    {
                        // A zero-length segment is skipped; it would also make the division by the
                        // line modulus below zero.
                        if (!Start.Equals(End))//Movimientos de un extremo a otro
                        {
                            LineSegment _Line = new LineSegment(Start, End);
                            List<Vector> IntPoints = new List<Vector>();
                            List<double> FirstParams = new List<double>();
                            if (IntersectionWithArcStartEnd(_Line, _Center, _StartPoint, _EndPoint, _ArcAxis, _CCW, out IntPoints, out FirstParams) > 0)
                            {
                                for (int j = 0; j < IntPoints.Count(); j++)
                                {
                                    AxisVector IntPoint = decomposer.FromVector(IntPoints.ElementAt(j), aux_Start);
                                    if (!IntPoint.Equals(aux_StartPoint) || i != _Movements.Count() - 2)//No añadimos si el punto no es valido.
                                    {
                                        _IntPoints.Add(IntPoint);
                                        _Positions.Add(i);
                                        // The first parameter is the distance from Start over the
                                        // segment length, so a hit halfway along a 10-unit segment
                                        // gives 5 / 10 = 0.5.
                                        Double positionInLine = decomposer.modulus(decomposer.quitaCoords(decomposer.ToVector(IntPoint), Start)) / decomposer.modulus(_Line);
                                        _FirstParams.Add(positionInLine);
                                        _SecondParams.Add(FirstParams.ElementAt(j));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        CircularMovement mov_aux = (CircularMovement)mov_aux_End;
                        // The arc centre of the circular movement is taken in axis space and then
                        // carried into cartesian space, like the end points.
                        Vector Start_Next = decomposer.ToVector(decomposer.AxisCenterOfCircularMovement(mov_aux));//Inclusion del punto a cartesian
                        List<double> FirstParams = new List<double>();
                        List<double> SecondParams = new List<double>();
                        // The arcs are tested only when the circular movement's plane is 0.
                        List<Vector> IntPoints = IntersectionBetweenArcsTangentVectorEndPoint(_Center, _StartPoint, _EndPoint, _ArcAxis, _CCW, Start_Next, decomposer.ToVector(AxisRotator.ReadAxisVector(mov_aux)), End, LastNotnulAxisChange, ((mov_aux.Plane == 0)), out FirstParams, out SecondParams);
                        for (int j = 0; j < IntPoints.Count(); j++)
                        {
                            AxisVector IntPoint = decomposer.FromVector(IntPoints.ElementAt(j), aux_Start);
                            if (!IntPoint.Equals(aux_StartPoint) || i != _Movements.Count() - 2)//No añadimos si el punto no es valido
                            {
                                _IntPoints.Add(IntPoint);
                                _Positions.Add(i);
                                _FirstParams.Add(FirstParams.ElementAt(j));
                                _SecondParams.Add(SecondParams.ElementAt(j));
                            }
                        }
                    }
                }

                if (!_IntPoints.Any())
                    return false;
                else
                {
                    // A hit is taken as a duplicate when it lies within 1e-8 of the entry just
                    // before it; that later entry is removed from all four lists, and i does
                    // not advance, so the new entry at i + 1 is checked next.
                    int i = 0;
                    while (i < _IntPoints.Count() - 1)
                    {
                        Vector int_point1 = decomposer.ToVector(_IntPoints.ElementAt(i));
                        Vector int_point2 = decomposer.ToVector(_IntPoints.ElementAt(i + 1));
                        if (decomposer.modulus(decomposer.quitaCoords(int_point1, int_point2)) < 1.0e-8)
                        {
                            _IntPoints.RemoveAt(i + 1);
                            _Positions.RemoveAt(i + 1);
                            _FirstParams.RemoveAt(i + 1);
                            _SecondParams.RemoveAt(i + 1);
                        }
                        else
                        {
                            i++;
                        }
                    }

                    // An exchange sort on the second parameter, the position along the arc. It
                    // compares and swaps adjacent entries and moves all four lists
                    // together so they stay in step.
                    for (i = 1; i < _SecondParams.Count(); i++)
                    {
                        for (int j = 0; j < _SecondParams.Count() - i; j++)
                        {
                            if (_SecondParams.ElementAt(j) > _SecondParams.ElementAt(j + 1))
                            {
                                Double aux = _SecondParams.ElementAt(j);
                                _SecondParams[j] = _SecondParams.ElementAt(j + 1);
                                _SecondParams[j + 1] = aux;
                                aux = _FirstParams.ElementAt(j);
                                _FirstParams[j] = _FirstParams.ElementAt(j + 1);
                                _FirstParams[j + 1] = aux;
                                Int32 aux1 = _Positions.ElementAt(j);
                                _Positions[j] = _Positions.ElementAt(j + 1);
                                _Positions[j + 1] = aux1;
                                AxisVector int_aux = _IntPoints.ElementAt(j);
                                _IntPoints[j] = _IntPoints.ElementAt(j + 1);
                                _IntPoints[j + 1] = int_aux;
                            }
                        }
                    }

                    return _IntPoints.Any();
                }
            }
        }
    }
}
