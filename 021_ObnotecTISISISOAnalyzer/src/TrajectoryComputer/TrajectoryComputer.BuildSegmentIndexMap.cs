/*
 * Pairs points of two polylines by relative position along their length. Each line's cumulative
 * length is divided by its total, then every second right point is matched to the nearest left
 * point, searching forward from the previous match.
 */
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;


namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        #region OPTIMIZOVANI FUNKCIE

        private List<long> BuildSegmentIndexMap(List<Vector> rightVectors, List<Vector> leftVectors)
        {
            var result = new List<long>();

            result.Add(0);
            double numR = 0;
            double sumR;
            List<double> meanR, meanL;
            double sumL, meanValueR, meanValueL;
            int j, startIndex;

            startIndex = 1;
            // Total right length; segment lengths 1, 1 and 2 give 4.
            while (startIndex < rightVectors.Count)
            {
                numR += (rightVectors[startIndex] - rightVectors[startIndex - 1]).Length();
                startIndex += 1;
            }

            sumR = 0;

            meanR = new List<double>();
            meanR.Add(1);

            j = 1;

            while (j < rightVectors.Count)
            {
                sumR += (rightVectors[j] - rightVectors[j - 1]).Length();

                // With lengths 1, 1 and 2, meanR becomes 1, 0.25, 0.5, 1. A zero total gives NaN
                // fractions, so the break test below never holds.
                meanValueR = sumR / numR;

                meanR.Add(meanValueR);
                j += 1;
            }
            sumL = 0;

            j = 1;
            while (j < leftVectors.Count)
            {
                sumL += (leftVectors[j] - leftVectors[j - 1]).Length();
                j += 1;
            }

            sumR = 0;

            meanL = new List<double>();
            meanL.Add(1);

            j = 1;
            while (j < leftVectors.Count)
            {
                // sumR is reused as the running left length.
                sumR += (leftVectors[j] - leftVectors[j - 1]).Length();

                meanValueL = sumR / sumL;

                meanL.Add(meanValueL);

                j += 1;
                
            }


            var lastMin = 1;
            // Only even right indices up to Count minus 2 are matched, so j + 1 stays inside
            // meanR.
            for (j = 2; j < rightVectors.Count - 1; j += 2)
            {
                Vector b = rightVectors[j];
                double min = 2147483640;
                int minIndex = lastMin;
                for (int l = lastMin; l < leftVectors.Count; l++)
                {
                    double dist = (leftVectors[l] - b).Length();


                    if (min > dist)
                    {
                        min = dist;
                        minIndex = l;
                    }

                    // Stop once the left point is as far along as the next right point; only then
                    // does the next search start from this match.
                    if (meanL[l] >= meanR[j + 1])
                    {
                        lastMin = minIndex;
                        break;
                    }

                }

                result.Add(minIndex);
            }

            // The last entry is fixed at the left count minus three rather than searched.
            result.Add(leftVectors.Count - 3);

            return result;
        }

        #endregion
    }
}
