using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The function classes name members of the movement model (Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement) by other names than it declares; these join each name to the declared member.
    /// </summary>
    internal static class MovementNames
    {
        extension(Movement _Movement)
        {
            /// <summary><see cref="ConstantCuttingSpeedValue"/> under the name the functions use.</summary>
            internal ConstantCuttingSpeedConfiguration ConstantCuttingSpeed
            {
                get { return _Movement.ConstantCuttingSpeedValue; }
                set { _Movement.ConstantCuttingSpeedValue = value; }
            }

            /// <summary><see cref="Threading"/> under the name the functions use.</summary>
            internal bool IsThreading
            {
                get { return _Movement.Threading; }
                set { _Movement.Threading = value; }
            }

            /// <summary><see cref="Threading"/> under the name the functions use.</summary>
            internal bool HasThread
            {
                get { return _Movement.Threading; }
                set { _Movement.Threading = value; }
            }

            /// <summary><see cref="InchValue"/> under the name the functions use.</summary>
            internal bool IsInchUnit
            {
                get { return _Movement.InchValue; }
                set { _Movement.InchValue = value; }
            }

            /// <summary><see cref="IsRapidMove"/> under the name the functions use.</summary>
            internal bool IsRapid
            {
                get { return _Movement.IsRapidMove; }
                set { _Movement.IsRapidMove = value; }
            }

            /// <summary>Under the name the functions use.</summary>
            internal bool IsCutting
            {
                get { return !_Movement.IsRapidMove; }
            }

            /// <summary><see cref="AxisSegments"/> under the name the functions use.</summary>
            internal IList<AxisSegment> AxesSegments
            {
                get { return _Movement.AxisSegments; }
                set { _Movement.AxisSegments = value; }
            }

            /// <summary><see cref="AxisSegments"/> under the name the functions use.</summary>
            internal IList<AxisSegment> Axis
            {
                get { return _Movement.AxisSegments; }
                set { _Movement.AxisSegments = value; }
            }

            /// <summary><see cref="InclinedPlane"/> under the name the functions use.</summary>
            internal InclinedPlaneActive CustomObject
            {
                get { return _Movement.InclinedPlane; }
                set { _Movement.InclinedPlane = value; }
            }

            /// <summary>Under the name the functions use.</summary>
            internal bool IsCircularType
            {
                get { return _Movement is CircularMovement; }
            }

            /// <summary><see cref="Feed"/> under the name the functions use.</summary>
            internal double NominalFeed
            {
                get { return _Movement.Feed; }
                set { _Movement.Feed = value; }
            }

            /// <summary><see cref="Feed"/> under the name the functions use.</summary>
            internal double FeedRate
            {
                get { return _Movement.Feed; }
                set { _Movement.Feed = value; }
            }

            /// <summary><see cref="Feed"/> under the name the functions use.</summary>
            internal double Feedrate
            {
                get { return _Movement.Feed; }
                set { _Movement.Feed = value; }
            }
        }
    }
}
