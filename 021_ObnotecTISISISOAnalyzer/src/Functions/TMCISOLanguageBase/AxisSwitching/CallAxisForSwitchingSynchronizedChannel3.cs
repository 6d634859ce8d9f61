/*
 * Handles the G920 axis-switching function for channel 3. CreateInstance makes a fresh object per
 * code element and fills its parameters, and TestSwitchingAxis then turns each given parameter
 * into an interpretation error instead of accepting it. Tangential and ShiftingPenetration are the
 * exception: they are only reported when their value differs from FMV.TypeInt0. The static
 * CalculateShiftingValueChannel3 works apart from any instance: it asks C3Shifting for a shifting
 * value and stores it on the channel's ParallelA axis. The class always reports NotSynchronized as
 * its synchronization constraint.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using MachineAxis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// Función G920. Conmutación de eje en canal 3
    /// </summary>
    [Function(HelpIdent="G920")]
    public partial class CallAxisForSwitchingSynchronizedChannel3 : AxisSwitchingSynchronizedBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CallAxisForSwitchingSynchronizedChannel3()
            : base()
        {
        }

        /// <summary>
        /// Crear una instancia de la función a partir del parámetro
        /// </summary>
        /// <param name="_FunctionCodeElement">Elemento de código</param>
        /// <returns>Instancia de la función</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object is built for every code element, so the parsed parameter values live on
            // their own instance rather than on the one used as a factory.
            CallAxisForSwitchingSynchronizedChannel3 result = new CallAxisForSwitchingSynchronizedChannel3();
            // Fills the nullable parameter properties (Axis, SynchronizedAxis, Spindle0, Spindle1,
            // Tangential, ShiftingPenetration) that TestSwitchingAxis later reads.
            SetParameters(result, _FunctionCodeElement);
            return result;
        }

        /// <summary>
        /// Comprobar que el eje que se desea conmutar sea un eje correcto
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretación</param>
        /// <param name="_Result">Resultado de la interpretación actual</param>
        protected override void TestSwitchingAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            // Errors are appended to _Result rather than thrown, so every offending parameter in
            // the block is reported in one pass. For example, a block with both Axis and Spindle0
            // set yields two exceptions.
            if ((Axis).HasValue)
            {
                List<object> loListParameters;

                // The message's first argument is a double quote, then the mode description, then
                // this number. With Axis equal to 2 it reads as the quote, the Shifting
                // description and "2"; the second argument is the current channel index.
                int liAxis = (int)Axis;
                loListParameters = new List<object>() {
                    "\"" + Enumeration.GetDescription(EnumModeMachineTypeFunction.Shifting) + liAxis,
                    _InterpretationData.IndexChannel
                    };

                // All six checks use the same message key and differ only in the description and
                // the parameter attached as source.
                InterpreterException loException = new InterpreterException("COMF_LNG_CADENADERROR3INTERPRETACION", loListParameters.ToArray());
                // Attaching the parameter ties the error to that parameter rather than to the
                // whole block.
                loException.AddSourceFounds(Axis);
                _Result.InterpretationExceptions.Add(loException);
            }

            // Same check as above, using the Synchronized description for the synchronized axis.
            if ((SynchronizedAxis).HasValue)
            {
                List<object> loListParameters;

                int liAxis = (int)SynchronizedAxis;
                loListParameters = new List<object>() {
                    "\"" + Enumeration.GetDescription(EnumModeMachineTypeFunction.Synchronized) + liAxis,
                    _InterpretationData.IndexChannel
                    };

                InterpreterException loException = new InterpreterException("COMF_LNG_CADENADERROR3INTERPRETACION", loListParameters.ToArray());
                loException.AddSourceFounds(SynchronizedAxis);
                _Result.InterpretationExceptions.Add(loException);
            }

            // Spindle0 uses the MasterSpindle description and Spindle1 uses the FirstSpindle
            // description; both follow the same pattern.
            if ((Spindle0).HasValue)
            {
                List<object> loListParameters;

                int liAxis = (int)Spindle0;
                loListParameters = new List<object>() {
                    "\"" + Enumeration.GetDescription(EnumModeMachineTypeFunction.MasterSpindle) + liAxis,
                    _InterpretationData.IndexChannel
                    };

                InterpreterException loException = new InterpreterException("COMF_LNG_CADENADERROR3INTERPRETACION", loListParameters.ToArray());
                loException.AddSourceFounds(Spindle0);
                _Result.InterpretationExceptions.Add(loException);
            }

            if ((Spindle1).HasValue)
            {
                List<object> loListParameters;

                int liAxis = (int)Spindle1;
                loListParameters = new List<object>() {
                    "\"" + Enumeration.GetDescription(EnumModeMachineTypeFunction.FirstSpindle) + liAxis,
                    _InterpretationData.IndexChannel
                    };

                InterpreterException loException = new InterpreterException("COMF_LNG_CADENADERROR3INTERPRETACION", loListParameters.ToArray());
                loException.AddSourceFounds(Spindle1);
                _Result.InterpretationExceptions.Add(loException);
            }

            // Unlike the four checks above, a value equal to FMV.TypeInt0 passes without error.
            // The message list here carries no channel index, so the message gets one argument
            // only.
            if ((Tangential).HasValue)
            {
                if ((int)(Tangential) != FMV.TypeInt0)
                {
                    List<object> loListParameters;

                    int liSpindle = (int)Tangential;
                    loListParameters = new List<object>() {
                        "\"" + Enumeration.GetDescription(EnumModeMachineTypeFunction.Tangential) + liSpindle
                        };

                    InterpreterException loException = new InterpreterException("COMF_LNG_CADENADERROR3INTERPRETACION", loListParameters.ToArray());
                    loException.AddSourceFounds(Tangential);
                    _Result.InterpretationExceptions.Add(loException);
                }
            }

            // Follows the Tangential rule: only a value other than FMV.TypeInt0 is reported, with
            // a single message argument.
            if ((ShiftingPenetration).HasValue)
            {
                if ((int)(ShiftingPenetration) != FMV.TypeInt0)
                {
                    List<object> loListParameters;

                    int liShiftingPenetration = (int)ShiftingPenetration;
                    loListParameters = new List<object>() {
                        "\"" + Enumeration.GetDescription(EnumModeMachineTypeFunction.ShiftingPenetration) + liShiftingPenetration
                        };

                    InterpreterException loException = new InterpreterException("COMF_LNG_CADENADERROR3INTERPRETACION", loListParameters.ToArray());
                    loException.AddSourceFounds(ShiftingPenetration);
                    _Result.InterpretationExceptions.Add(loException);
                }
            }
        }

        /// <summary>
        /// Calcular el desplazamiento del eje Z en el canal 3
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretación</param>
        /// <param name="_Result">Resultado de la interpretación actual</param>
        /// <param name="_AxisZ">Eje Z</param>
        public static void CalculateShiftingValueChannel3( InterpretationDataGeneral _InterpretationData,
                                                            InterpreterResult _Result,
                                                            FunctionParameter<int> _AxisZ)
        {

            // Nothing happens unless _AxisZ is present and equals C3Shifting.ZAxis; any other
            // value leaves the interpretation data untouched.
            if (((_AxisZ).HasValue) &&
                ((_AxisZ).Value == C3Shifting.ZAxis))
            {
                // Obtener el valor de desplazamiento
                double ldShiftingValue = C3Shifting.GetShiftingValue(
                    _InterpretationData,
                    C3Shifting.SectionIndex1,
                    C3Shifting.ActiveIndex1,
                    C3Shifting.OriginOffset,
                    C3Shifting.HasCompensationFixer1);

                // Encontrar el eje. Tiene que ser el eje del canal 3
                MachineAxis loAxis = _InterpretationData.MachineStructure.SelectedMode.Channels[_InterpretationData.IndexChannel].
                                        Axes.FirstOrDefault((AxisPair) => AxisPair.Value.IndexMode == EnumModeAxisFunction.ParallelA).Value;
                // When the channel has no ParallelA axis, FirstOrDefault yields a default pair
                // whose Value is null. In that case the computed value is dropped without any
                // error being added to _Result.
                if (loAxis != null)
                {
                    // Overwrites whatever shifting value was stored earlier for this axis index,
                    // so the last call made for this axis index determines the stored value.
                    _InterpretationData.OverwriteHoleCardShiftingValue(loAxis.AxisIndex, ldShiftingValue);
                }
            }
        }

        /// <summary>
        /// Sincronización posible
        /// </summary>
        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            get
            {
                // The value is fixed and does not depend on any parameter of the block.
                return EnumSynchronizationConstraint.NotSynchronized;
            }
        }        
    }
}
