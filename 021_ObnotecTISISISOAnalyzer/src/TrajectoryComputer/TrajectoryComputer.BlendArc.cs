/*
 * Builds a blend between two consecutive straight moves that meet at a middle corner point.
 * ComputeBlendSegment takes the three points and derives the incoming and outgoing directions,
 * their lengths and a corner angle. Then, by the mode in p_axisCount, it works out a cover
 * distance and how far the blend reaches back along the incoming segment and forward along the
 * outgoing one, shrinking the cover distance when a reach would pass its segment. ApplyCircularArc
 * turns a corner and two reach distances into arc start and end points, and writes them, a radius,
 * an arc generation type and a turn direction into a CircularMovement. SampleArcPoints maps
 * generated 2D arc points into the plane of the corner and sums their chord lengths into the cover
 * distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        /// <summary>
        /// Every return value is a flag read from embedded data; the first early exit leaves every
        /// ref output as it was passed in.
        /// </summary>
        private bool ComputeBlendSegment(Vector p_vector1, Vector p_vector2, Vector p_vector3, int p_axisCount, double p_feedRate, ref double p_coverDistance, ref double p_startAngle, ref double p_endAngle, ref Vector p_center, ref Vector p_vertex, ref double p_arcRadius)
        {
            // A repeated point gives a zero-length segment and no corner to blend, so the method
            // exits before anything is written.
            if (InstanceHolder695.AreEqual(p_vector1, p_vector2) || InstanceHolder695.AreEqual(p_vector2, p_vector3))
                return EmbeddedDataReader.ReadInt32(2740) != 0;


            // The incoming direction runs from the first point to the corner; its length is taken
            // before the Normalize call and later bounds the reach back along this segment.
            Vector vertex = InstanceHolder0653.Subtract(p_vector2, p_vector1);
            var length = SingletonHolder0662.Length(vertex);

            Sextant.Normalize(vertex);

            p_center = vertex;

            // The outgoing direction runs from the corner to the last point, and its length bounds
            // the forward reach.
            Vector nextVertex = InstanceHolder0653.Subtract(p_vector3, p_vector2);
            var secondVectorLength = SingletonHolder0662.Length(nextVertex);

            Sextant.Normalize(nextVertex);

            p_vertex = nextVertex;

            // p_arcRadius receives the Wash.Angle result between the reversed incoming direction
            // and the outgoing direction, and every branch below uses it as the corner angle.
            p_arcRadius = Wash.Angle(PlanarLength.Negate(vertex), nextVertex);

            // Below this threshold the method exits with p_center, p_vertex and p_arcRadius set,
            // but the cover distance, start and end values unchanged.
            if (p_arcRadius < EmbeddedDataReader.ReadDouble(2744))
                return EmbeddedDataReader.ReadInt32(2752) != 0;

            Sextant.Normalize(Kunzite.CrossProduct(vertex, nextVertex));

            if (p_axisCount == 0)
            {
                double scaledAngle = p_arcRadius * EmbeddedDataReader.ReadDouble(2756);
                double K = InstanceHolder102.Cosine(scaledAngle);
                p_coverDistance = K * p_feedRate / (EmbeddedDataReader.ReadDouble(2764) - K);

                var expectedFeedRate = p_coverDistance / InstanceHolder0603.Invert(scaledAngle);
                var segmentsDistance = Minimum.Min(length, secondVectorLength);
                // Clamp to the shorter segment: with lengths 4 and 10 and an expected reach of 6,
                // the cover distance becomes 4 times Invert(scaledAngle).
                if (segmentsDistance < expectedFeedRate)
                {
                    p_coverDistance = segmentsDistance * InstanceHolder0603.Invert(scaledAngle);
                }

                // After the clamp this quotient equals the shorter segment length, so the start
                // and end reaches are equal and fit both segments.
                p_endAngle = p_startAngle = p_coverDistance / InstanceHolder0603.Invert(scaledAngle);
            }
            else if (p_axisCount == EmbeddedDataReader.ReadInt32(2772))
            {
                var angle = p_arcRadius;

                // The sweep comes from the corner angle; points sampled for it are compared with a
                // shift point, and the nearest one sets the cover distance.
                double a = InstanceHolder0083.Evaluate((EmbeddedDataReader.ReadDouble(2776) - angle) * EmbeddedDataReader.ReadDouble(2784) / EmbeddedDataReader.ReadDouble(2792));

                double shiftX = EmbeddedDataReader.ReadDouble(2800);
                double shiftY = EmbeddedDataReader.ReadDouble(2808);
                List<Vector> vectors = InstanceHolder335.GeneratePoints(a, EmbeddedDataReader.ReadDouble(2816), EmbeddedDataReader.ReadDouble(2824));
                InstanceHolder743.Resolve(a, ref shiftX, ref shiftY);

                Vector shiftVector;
                // At this one special angle the shiftY term is dropped, and shiftX alone gives the
                // X of the shift point.
                if (angle != EmbeddedDataReader.ReadDouble(2832))
                {
                    shiftVector = InstanceHolder0052.Create(shiftX + shiftY / InstanceHolder0603.Invert(angle), EmbeddedDataReader.ReadDouble(2840), EmbeddedDataReader.ReadDouble(2848));
                }
                else
                {
                    shiftVector = InstanceHolder0052.Create(shiftX, EmbeddedDataReader.ReadDouble(2856), EmbeddedDataReader.ReadDouble(2864));
                }

                double minimumDistance = EmbeddedDataReader.ReadDouble(2872);
                // The initial minimumDistance is an upper bound; if no sampled point is closer, it
                // stays in use as the divisor below.
                for (int i = EmbeddedDataReader.ReadInt32(2880); i < vectors.Count; i += EmbeddedDataReader.ReadInt32(2884))
                {
                    double distance = SingletonHolder0662.Length(InstanceHolder0653.Subtract(Holder113.GetAt(vectors, i), shiftVector));
                    if (distance < minimumDistance)
                    {
                        minimumDistance = distance;
                    }
                }

                p_coverDistance = p_feedRate / minimumDistance;
                double entryLength = SingletonHolder82.GetX(shiftVector) * p_coverDistance;
                double exitLength = shiftY * p_coverDistance / InstanceHolder102.Cosine(angle);
                double segmentsRatio = length / secondVectorLength;
                double blendRatio = entryLength / exitLength;
                // When both reaches overflow, the smaller of length/entryLength and
                // secondVectorLength/exitLength is used. Example: lengths 5 and 8 with reaches 10
                // and 12 give segmentsRatio 0.625, below blendRatio 0.833, so the scale is 0.5,
                // giving reaches 5 and 6.
                if (entryLength > length && exitLength > secondVectorLength)
                {
                    if (segmentsRatio > blendRatio)
                    {
                        p_coverDistance = p_coverDistance * (secondVectorLength / exitLength);
                    }
                    else
                    {
                        p_coverDistance = p_coverDistance * (length / entryLength);
                    }
                }
                else if (entryLength > length)
                {
                    p_coverDistance = p_coverDistance * (length / entryLength);
                }
                else if (exitLength > secondVectorLength)
                {
                    p_coverDistance = p_coverDistance * (secondVectorLength / exitLength);
                }

                // These are recomputed from the clamped cover distance, so an overflowing reach
                // now equals its segment length exactly.
                p_startAngle = SingletonHolder82.GetX(shiftVector) * p_coverDistance;
                p_endAngle = shiftY * p_coverDistance / InstanceHolder102.Cosine(angle);
            }
            else if (p_axisCount == EmbeddedDataReader.ReadInt32(2888))
            {
                // The cover distance starts as the feed rate divided by Tangent.Evaluate of the
                // corner angle, before any clamp.
                var g = Tangent.Evaluate(p_arcRadius);
                p_coverDistance = p_feedRate / g;

                double offset = EmbeddedDataReader.ReadDouble(2892);
                var scaledAngle = p_arcRadius * EmbeddedDataReader.ReadDouble(2900);
                var exitFactor = EmbeddedDataReader.ReadDouble(2908);
                var entryLength = offset - scaledAngle + InstanceHolder102.Cosine(scaledAngle);
                // At this exact angle both the exit factor and the entry reach come from fixed
                // values instead of the trigonometric formulas.
                if (p_arcRadius == EmbeddedDataReader.ReadDouble(2916))
                {
                    exitFactor = EmbeddedDataReader.ReadDouble(2924);
                    entryLength = EmbeddedDataReader.ReadDouble(2932) * p_coverDistance;
                }
                else
                {
                    exitFactor = entryLength / InstanceHolder0603.Invert(p_arcRadius) + EmbeddedDataReader.ReadDouble(2940) - SingletonHolder23.Evaluate(scaledAngle);
                    entryLength *= p_coverDistance / InstanceHolder102.Cosine(p_arcRadius);
                }

                // exitFactor is a reach per unit of cover distance, so it is compared against
                // secondVectorLength / p_coverDistance. When both segments overflow, whichever
                // needs the smaller scale factor sets the scale.
                if (entryLength > length && exitFactor > secondVectorLength / p_coverDistance)
                {
                    // The side with the smaller scale factor is the one that sets the scale, so
                    // after scaling that reach lands exactly on its segment length and the other
                    // one still fits.
                    if (length / entryLength < secondVectorLength / (exitFactor * p_coverDistance))
                    {
                        p_coverDistance = p_coverDistance * (length / entryLength);
                        entryLength = length;
                    }
                    else
                    {
                        entryLength *= secondVectorLength / (exitFactor * p_coverDistance);
                        // This equals the old cover distance times
                        // secondVectorLength/(exitFactor*p_coverDistance), the same factor just
                        // applied to entryLength, so the end reach becomes exactly
                        // secondVectorLength.
                        p_coverDistance = secondVectorLength / exitFactor;
                    }
                } else if (entryLength > length) {
                    p_coverDistance = p_coverDistance * (length / entryLength);
                    entryLength = length;
                }
                else if (exitFactor > secondVectorLength / p_coverDistance) {
                    entryLength *= secondVectorLength / (exitFactor * p_coverDistance);
                    p_coverDistance = secondVectorLength / exitFactor;
                }

                // entryLength is rescaled with the cover distance by every clamp above.
                p_startAngle = entryLength;
                // The end reach is exitFactor times the final cover distance, matching the
                // comparisons above.
                p_endAngle = exitFactor * p_coverDistance;
            }
            return EmbeddedDataReader.ReadInt32(2948) != 0;
        }
        private void ApplyCircularArc(Vector p_Entry, Vector p_Corner, Vector p_Exit, Vector p_Normal, int p_Axis, ref double p_CoverDistance, ref CircularMovement p_objCircularMovement, Vector p_Centre, Vector p_Vertex, double p_Alfa1, double p_Alfa2, double p_Angle, double p_Radio, double p_ArcOutput)
        {
            Vector vector = p_Centre;
            Sextant.Normalize(vector);
            Vector vector2 = p_Vertex;
            Sextant.Normalize(vector2);
            Sextant.Normalize(Kunzite.CrossProduct(vector, vector2));

            // Alfa1 is used as a distance back from the corner along the incoming direction, and
            // Alfa2 as a distance forward along the outgoing one.
            Vector startPoint = InstanceHolder0653.Subtract(p_Corner, InstanceHolder903.Multiply(vector, p_Alfa1));
            Vector endPoint = StaticHolder0702.Add(p_Corner, InstanceHolder903.Multiply(vector2, p_Alfa2));

            AxisRotator data = new AxisRotator(p_Axis);
            AxisVector axis = AxisRotator.ComputeAxisVector(p_objCircularMovement);
            // Both points are converted through the same axis vector taken from the movement
            // before being written into it.
            AxisRotator.ReorderCircularSegments(data.FromVector(startPoint, axis), ref p_objCircularMovement);
            AxisRotator.AdjustSegments(data.FromVector(endPoint, axis), ref p_objCircularMovement);
            Cove.SetRadius(p_objCircularMovement, p_Radio);
            SelfHolder0182.SetArcGenerationType(p_objCircularMovement, (EnumArcGenerationType)EmbeddedDataReader.ReadInt32(2952));

            Vector normal = Kunzite.CrossProduct(p_Normal, vector);
            // The turn is clockwise when the chord from start to end points against p_Normal
            // crossed with the incoming direction, that is, when its dot product falls below the
            // threshold.
            bool bClockwise = InstanceHolder08.DotProduct(InstanceHolder0653.Subtract(endPoint, startPoint), normal) < EmbeddedDataReader.ReadDouble(2956);
            bool isValid = InstanceHolder34.Check(vector, vector2, p_Normal, bClockwise);

            CircularMovement movement = p_objCircularMovement;
            // The arc generation type written earlier is replaced here by one chosen from the
            // InstanceHolder34.Check result.
            int arcType = isValid ? EmbeddedDataReader.ReadInt32(2968) : EmbeddedDataReader.ReadInt32(2964);
            SelfHolder0182.SetArcGenerationType(movement, (EnumArcGenerationType)arcType);

            StaticHolder0172.SetCircularDirection(p_objCircularMovement, (EnumCircularDirection)(bClockwise ? EmbeddedDataReader.ReadInt32(2976) : EmbeddedDataReader.ReadInt32(2972)));
        }

        private List<Vector> SampleArcPoints(Vector p_Entry, Vector p_Corner, Vector p_Exit, ref double p_CoverDistance, Vector p_Centre, Vector p_Vertex, double p_Alfa1, double p_Alfa2, double p_Angle, double p_Radio, double p_ArcOutput)
        {
            List<Vector> points = InstanceHolder0164.Create();
            Vector direction = p_Centre;
            Sextant.Normalize(direction);
            Vector nextDirection = p_Vertex;
            Sextant.Normalize(nextDirection);
            double angle = p_Angle;

            Vector normal = Kunzite.CrossProduct(direction, nextDirection);
            Sextant.Normalize(normal);
            Vector radial = InstanceHolder355.Rotate(normal, direction, EmbeddedDataReader.ReadDouble(2980));

            // The sweep uses the same formula shape as the sampling mode of ComputeBlendSegment,
            // with its own embedded constants.
            double sweep = InstanceHolder0083.Evaluate((EmbeddedDataReader.ReadDouble(2988) - angle) * EmbeddedDataReader.ReadDouble(2996) / EmbeddedDataReader.ReadDouble(3004));
            Vector startPoint = InstanceHolder0653.Subtract(p_Corner, InstanceHolder903.Multiply(direction, p_Alfa1));

            // The list from GeneratePoints replaces the one created above; each point holds local
            // X and Y values that are mapped below.
            points = InstanceHolder335.GeneratePoints(sweep, p_Radio, p_ArcOutput);
            p_CoverDistance = EmbeddedDataReader.ReadDouble(3012);
            // Each local point becomes startPoint plus X along direction plus Y along radial; the
            // point at this embedded index is mapped before the loop.
            Yoke.SetAt(points, EmbeddedDataReader.ReadInt32(3020), StaticHolder0702.Add(StaticHolder0702.Add(startPoint, InstanceHolder903.Multiply(direction, SingletonHolder82.GetX(Holder113.GetAt(points, EmbeddedDataReader.ReadInt32(3024))))), InstanceHolder903.Multiply(radial, Holder100.GetY(Holder113.GetAt(points, EmbeddedDataReader.ReadInt32(3028))))));

            for (int i = EmbeddedDataReader.ReadInt32(3032); i < points.Count; i += EmbeddedDataReader.ReadInt32(3040))
            {
                Yoke.SetAt(points, i, StaticHolder0702.Add(StaticHolder0702.Add(startPoint, InstanceHolder903.Multiply(direction, SingletonHolder82.GetX(Holder113.GetAt(points, i)))), InstanceHolder903.Multiply(radial, Holder100.GetY(Holder113.GetAt(points, i)))));
                // The cover distance grows by the length between point i and the point an embedded
                // offset earlier, so it ends as the sampled arc's polyline length plus its
                // starting value.
                p_CoverDistance = p_CoverDistance + SingletonHolder0662.Length(InstanceHolder0653.Subtract(Holder113.GetAt(points, i), Holder113.GetAt(points, i - EmbeddedDataReader.ReadInt32(3036))));
            }
            return points;
        }
    }
}
