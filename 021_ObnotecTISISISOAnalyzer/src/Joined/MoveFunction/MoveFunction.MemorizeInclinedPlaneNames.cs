// Names MoveFunction.MemorizeInclinedPlaneParameter.cs (MemorizeInclinedPlaneParameter) uses: the output state of the inclined plane, its channel and
// the cells of the plane's matrix. The output state is plain data that nothing in the source sets.
using System;
using System.Windows.Media.Media3D;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>Cells of a matrix (MoveFunction.MemorizeInclinedPlaneParameter.cs names this class Vector).</summary>
    internal static class MatrixCells
    {
        /// <summary>Sets the cell of a row and a column.</summary>
        internal static void SetValue(double[,] _Matrix, int _Row, int _Column, double _Value)
        {
            _Matrix[_Row, _Column] = _Value;
        }
    }

    /// <summary>A point of the output state of the inclined plane, with the shift and offset its Z is corrected by.</summary>
    public class OutputStatePoint
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double ZShift { get; set; }

        public double ZOffset { get; set; }
    }

    /// <summary>Centre the inclined plane rotates about.</summary>
    public class OutputStateRotationCenter
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double ZPosition { get; set; }

        public double ZCorrection { get; set; }
    }

    /// <summary>Output state of the inclined plane: the points of the move on the plane and its rotation.</summary>
    public class InclinedPlaneOutputState
    {
        public OutputStateRotationCenter RotationCenter { get; set; } = new OutputStateRotationCenter();

        public double RotationAngle { get; set; }

        public OutputStatePoint StartPoint { get; set; } = new OutputStatePoint();

        public OutputStatePoint EndPoint { get; set; } = new OutputStatePoint();

        public OutputStatePoint CenterPoint { get; set; } = new OutputStatePoint();
    }

    /// <summary>Channel data of the interpretation session.</summary>
    public class InterpretationSession
    {
        private readonly InterpretationDataGeneral m_Data;

        internal InterpretationSession(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        /// <summary>Data of the channel of a number (<see cref="InterpretationDataGeneral.Channels"/>).</summary>
        public InterpretationDataChannel GetChannelData(int _Channel)
        {
            return this.m_Data.Channels[_Channel];
        }
    }

    public abstract partial class MoveFunction
    {
        /// <summary>An inclined plane is active in the channel (<see cref="InterpretationDataChannel.InclinedPlane"/>) for the output state.</summary>
        protected bool InclinedPlaneIsActive(InterpretationDataChannel _ChannelData, InclinedPlaneOutputState _OutputState)
        {
            return _ChannelData != null && _ChannelData.InclinedPlane != null;
        }
    }

    /// <summary>Names MoveFunction.MemorizeInclinedPlaneParameter.cs uses on the data model.</summary>
    internal static class MoveFunction5Names
    {
        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Channel data of the interpretation.</summary>
            internal InterpretationSession Session { get { return new InterpretationSession(_Data); } }
        }

        extension(InclinedPlaneActive _Plane)
        {
            /// <summary>Matrix of the plane (<see cref="InclinedPlaneActive.RotaryMatrix"/>).</summary>
            internal double[,] Matrix { get { return _Plane.RotaryMatrix; } }
        }

        // MoveFunction.MemorizeInclinedPlaneParameter.cs calls these on Channel, the number of the function's channel.
        extension(int _Channel)
        {
            /// <summary>Matrix of the inclined plane of the output state (dP/dz) about the rotation centre; not part of the source.</summary>
            internal Matrix3D CalculateDpdzMatrix(InclinedPlaneOutputState _OutputState, double _RotationCenterX, double _Angle)
            {
                throw new NotSupportedException("Channel.CalculateDpdzMatrix is not in the source.");
            }

            /// <summary>X of the rotation centre in the channel's X units; not part of the source.</summary>
            internal double ConvertX(double _X)
            {
                throw new NotSupportedException("Channel.ConvertX is not in the source.");
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;

    public partial class InterpretationDataGeneral
    {
        /// <summary>Output state of the inclined plane; null while there is none (set by nothing in the source).</summary>
        public InclinedPlaneOutputState OutputState { get; set; }
    }
}
