/*
 * Copies a channel's active inclined-plane state onto a movement. When the interpretation data has
 * an output state and InclinedPlaneIsActive reports the plane as active, the method copies a
 * matrix from Channel.CalculateDpdzMatrix cell by cell into a new InclinedPlaneActive. It adds
 * four register points built from the output state and attaches the result to the movement's
 * CustomObject. The boolean result comes from one of two values read from embedded data, and which
 * one depends on whether the active branch ran.
 */
#region Using

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Singletons;
using Vector = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.MatrixCells;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    public abstract partial class MoveFunction : MoveFunctionBase
    {
        /// <summary>
        /// Returns true when the chosen embedded value is nonzero. The movement changes only on the
        /// active branch; otherwise its CustomObject stays as it was.
        /// </summary>
        public bool MemorizeInclinedPlaneParameter(InterpretationDataGeneral _InterpretationData, Movement _Movement)
        {
            // The channel data is looked up by the interpretation's channel number and is used
            // only for the activity check below.
            var _ChannelData = _InterpretationData.Session.GetChannelData(_InterpretationData.ChannelNumber);

            // This is the default result, kept when there is no output state or when the plane is
            // inactive.
            var _Memorized = EmbeddedDataReader.ReadInt32(118420) != 0;

            // The null check comes first, so InclinedPlaneIsActive and every OutputState access
            // below never see a null state.
            if (_InterpretationData.OutputState != null)
                if (InclinedPlaneIsActive(_ChannelData, _InterpretationData.OutputState))
                {
                    // The rotation angle is passed negated, and the rotation center's X goes
                    // through Channel.ConvertX before the call. The resulting matrix supplies all
                    // sixteen cells written below.
                    var _dPdzMatrix = Channel.CalculateDpdzMatrix(
                        _InterpretationData.OutputState,
                        Channel.ConvertX(_InterpretationData.OutputState.RotationCenter.X),
                        -_InterpretationData.OutputState.RotationAngle);

                    // This replaces the default result whenever the active branch runs, so the
                    // returned flag depends on the branch taken.
                    _Memorized = EmbeddedDataReader.ReadInt32(118424) != 0;

                    var _InclinedPlane = new InclinedPlaneActive();

                    // Each call writes one matrix field into _InclinedPlane.Matrix at a position
                    // given by a pair of embedded values. The sixteen calls cover M11 to M34, the
                    // three offsets and M44, so dropping one leaves that cell unwritten.
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118428), EmbeddedDataReader.ReadInt32(118432), _dPdzMatrix.M11);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118436), EmbeddedDataReader.ReadInt32(118440), _dPdzMatrix.M12);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118444), EmbeddedDataReader.ReadInt32(118448), _dPdzMatrix.M13);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118452), EmbeddedDataReader.ReadInt32(118456), _dPdzMatrix.M14);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118460), EmbeddedDataReader.ReadInt32(118464), _dPdzMatrix.M21);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118468), EmbeddedDataReader.ReadInt32(118472), _dPdzMatrix.M22);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118476), EmbeddedDataReader.ReadInt32(118480), _dPdzMatrix.M23);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118484), EmbeddedDataReader.ReadInt32(118488), _dPdzMatrix.M24);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118492), EmbeddedDataReader.ReadInt32(118496), _dPdzMatrix.M31);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118500), EmbeddedDataReader.ReadInt32(118504), _dPdzMatrix.M32);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118508), EmbeddedDataReader.ReadInt32(118512), _dPdzMatrix.M33);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118516), EmbeddedDataReader.ReadInt32(118520), _dPdzMatrix.M34);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118524), EmbeddedDataReader.ReadInt32(118528), _dPdzMatrix.OffsetX);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118532), EmbeddedDataReader.ReadInt32(118536), _dPdzMatrix.OffsetY);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118540), EmbeddedDataReader.ReadInt32(118544), _dPdzMatrix.OffsetZ);
                    Vector.SetValue(_InclinedPlane.Matrix, EmbeddedDataReader.ReadInt32(118548), EmbeddedDataReader.ReadInt32(118552), _dPdzMatrix.M44);

                    var _EndpointRegister = new RegisterData();

                    // X and Y are copied unchanged, while Z folds the shift and offset into one
                    // value: Z 10, ZShift 2 and ZOffset 0.5 give 12.5.
                    _EndpointRegister.X = _InterpretationData.OutputState.EndPoint.X;
                    _EndpointRegister.Y = _InterpretationData.OutputState.EndPoint.Y;
                    _EndpointRegister.Z = _InterpretationData.OutputState.EndPoint.Z + _InterpretationData.OutputState.EndPoint.ZShift + _InterpretationData.OutputState.EndPoint.ZOffset;

                    _InclinedPlane.EndpointRegister = _EndpointRegister;

                    var _AdditionalRegister = new RegisterData();

                    // The start point fills the additional register, and its Z is summed the same
                    // way as the end point's.
                    _AdditionalRegister.X = _InterpretationData.OutputState.StartPoint.X;
                    _AdditionalRegister.Y = _InterpretationData.OutputState.StartPoint.Y;
                    _AdditionalRegister.Z = _InterpretationData.OutputState.StartPoint.Z + _InterpretationData.OutputState.StartPoint.ZShift + _InterpretationData.OutputState.StartPoint.ZOffset;

                    _InclinedPlane.AdditionalRegister = _AdditionalRegister;

                    var _CenterRegister = new RegisterData();

                    // The center point uses the same Z sum of Z, ZShift and ZOffset.
                    _CenterRegister.X = _InterpretationData.OutputState.CenterPoint.X;
                    _CenterRegister.Y = _InterpretationData.OutputState.CenterPoint.Y;
                    _CenterRegister.Z = _InterpretationData.OutputState.CenterPoint.Z + _InterpretationData.OutputState.CenterPoint.ZShift + _InterpretationData.OutputState.CenterPoint.ZOffset;

                    _InclinedPlane.CenterRegister = _CenterRegister;

                    var _RotationCenterRegister = new RegisterData();

                    _RotationCenterRegister.X = _InterpretationData.OutputState.RotationCenter.X;
                    _RotationCenterRegister.Y = _InterpretationData.OutputState.RotationCenter.Y;
                    // The rotation center's Z is ZPosition plus ZCorrection plus the end point's
                    // ZOffset, so 40, 1 and 0.5 give 41.5.
                    _RotationCenterRegister.Z = _InterpretationData.OutputState.RotationCenter.ZPosition + _InterpretationData.OutputState.RotationCenter.ZCorrection + _InterpretationData.OutputState.EndPoint.ZOffset;

                    _InclinedPlane.RotationCenterRegister = _RotationCenterRegister;

                    // Attaching the filled object is the only change this method makes to the
                    // movement.
                    _Movement.CustomObject = _InclinedPlane;
                }

            return _Memorized;
        }
    }
}
