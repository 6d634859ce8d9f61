/*
 * Converts an angle in degrees and a radius into an x/y point around the origin; 90° with radius
 * 10 gives about (0, 10).
 */
using System;
using System.Windows;

namespace TISIS.i40.Controls.PieChart
{
    internal class Utils
    {
        public static Point ComputeCartesianCoordinate(double _Phi, double _Radius)
        {
            double x = _Radius * Math.Cos(_Phi * Math.PI / 180);
            double y = _Radius * Math.Sin(_Phi * Math.PI / 180);
            return new Point(x, y);
        }
    }
}
