using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>
    /// Relaciones de un movimiento de ejes, construido especificamente para la ejecución de funciones
    /// </summary>
    public abstract partial class MoveFunction : MoveFunctionBase
    {
        /// <summary>
        /// Obtiene el husillo porta material de referencia del canal actual
        /// </summary>
        protected internal Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle SetSpeedReferenceMaterialSpindle(InterpretationDataGeneral _Interpretation, MachineDefinition _MachineDefinition)
        {
            // A reference spindle is returned only when the channel has no spindle register yet.
            // Otherwise the result is null, so callers must treat null as "already assigned" and
            // not as a lookup failure.
            if (_Interpretation.Channels[_Interpretation.NumberOfChannel].SpindleRegister == null)
            {
                // Se intenta obtener el husillo de referencia del canal
                return _MachineDefinition.Channels[_Interpretation.NumberOfChannel].SpindleReference;
            }
            else
                return null;
        }

        /// <summary>
        /// Calcula la posición final del eje a partir del segmento del movimiento en la dirección indicada
        /// </summary>
        private void ApplyAxisMovement(InterpretationDataGeneral _Interpretation, Movement _Movement, EnumAxisDirection _EnumAxisDirection)
        {
            // The same channel index selects both the channel data and its axis register, so they
            // must stay aligned.
            InterpretationDataChannel _InterpretationDataChannel = _Interpretation.Channels[_Interpretation.NumberOfChannel];

            AxisRegister _AxisRegister = _Interpretation.GetAxisRegister(_Interpretation.NumberOfChannel, _EnumAxisDirection);

            // Obtiene el segmento que realiza el movimiento respecto al eje que ostenta el valor de dirección que, por lo tanto, define
            // que se trata de un movimiento dado por el eje en concreto
            AxisSegment _AxisSegment = _Movement.Segments.
                            FirstOrDefault(K => K.Axis.Direction == _EnumAxisDirection);

            // If either the register or the segment for this direction is missing, nothing is
            // stored and the axis keeps its previous position.
            if (_AxisRegister != null && _AxisSegment != null)
            {
                // The stored position is the register value minus the segment end, both converted
                // first. For example, 100 and 30 give 70.
                double _AddressPosition = MFirst.From(_AxisRegister.AddressPosition);
                double _AddressMovement = MEnd.From(_AxisSegment.End);

                // Calcular la nueva posición del eje
                _InterpretationDataChannel.AxisRegisters.SetValuesPosition(_EnumAxisDirection, _AddressPosition - _AddressMovement);
            }
        }
    }
}
