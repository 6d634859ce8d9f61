/*
 * Applies an origin shift to the active channel's geometric axes and records a shifting type. Each
 * call first lets the subclass fill the three variable numbers and the type. It then reads one
 * value per variable and passes each to the matching axis register's AddShifting. Finally it
 * writes the type to both a parameter and a variable. In millimetre dimensioning with a particular
 * ISO plane, an exception is added to the result, but the shift still goes ahead.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

    //This is a generic Origin shifting function, the G56, G57, G58 and G59 inherits from this, with the same implementation, but with diferent offsets.
    public abstract class OriginShiftingBase : SimpleFunction
    {
        /// <summary>
        /// Variable numbers passed to ReadValue, plus the type value written at the end. They hold
        /// nothing useful until InitializeShiftingValue has run.
        /// </summary>
        protected int XShiftingVariable;
        protected int YShiftingVariable;
        protected int ZShiftingVariable;
        protected int ShiftingType;

        /// <summary>
        /// Subclasses must set all four fields here. Interprete calls it before any read, on every
        /// call.
        /// </summary>
        protected abstract void InitializeShiftingValue();

        protected OriginShiftingBase()
        {
        }

        #region IInterpretableFunction
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // A FirstOrDefault miss leaves this null. It is dereferenced only inside the
            // millimetre-dimensioning branch.
            InterpretationDataChannel lActiveChannel = _InterpretationData.Channels.FirstOrDefault(e => e.Key == _InterpretationData.ActiveChannelNumber).Value;

            List<InterpreterResult> lResults = InterpreterResult.CreateList();

            InterpreterResult lInterpreterResult = InterpreterResult.Create();
            lInterpreterResult.AddFunctionActive(this);
            lInterpreterResult.InterpreterInformation(_InterpretationData.InterpreterInformation());

            InitializeShiftingValue();

            // The exception is recorded in the result rather than thrown, so interpretation
            // continues.
            if (_InterpretationData.Settings.MMDimensioning)
            {
                if ((int)lActiveChannel.ISOPlane == EmbeddedDataReader.ReadInt32(117328))
                {
                    List<object> lMessageParams = InterpreterExceptionCreator.ListMessageParams();
                    lMessageParams.Add(StringResources.ReadString(25251));
                    List<object> lFinalMessageParams = lMessageParams;

                    var lExceptions = lInterpreterResult.InterpreterExceptions;
                    InterpreterException lException = new(StringResources.ReadString(25258), lFinalMessageParams.ToArray());
                    lException.SetFunctionSource(this.ToFunctionSource());
                    lExceptions.Add(lException);
                }
            }

            // Values are read in X, Z, Y order, the same order subclasses assign the variables.
            double lXValue = _InterpretationData.ReadValue(XShiftingVariable, EmbeddedDataReader.ReadDouble(117332), EmbeddedDataReader.ReadInt32(117340) != 0, EmbeddedDataReader.ReadInt32(117344) != 0);
            double lZValue = _InterpretationData.ReadValue(ZShiftingVariable, EmbeddedDataReader.ReadDouble(117348), EmbeddedDataReader.ReadInt32(117356) != 0, EmbeddedDataReader.ReadInt32(117360) != 0);
            double lYValue = _InterpretationData.ReadValue(YShiftingVariable, EmbeddedDataReader.ReadDouble(117364), EmbeddedDataReader.ReadInt32(117372) != 0, EmbeddedDataReader.ReadInt32(117376) != 0);

            // Each direction comes from an embedded constant. An axis with no register in the
            // active channel is skipped silently, leaving the other axes shifted.
            AxisRegister lAxisRegister = _InterpretationData.GeometricAxisRegister(_InterpretationData.ActiveChannelNumber, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(117380));

            if (lAxisRegister is not null)
            {
                lAxisRegister.AddShifting(lXValue);
            }

            lAxisRegister = _InterpretationData.GeometricAxisRegister(_InterpretationData.ActiveChannelNumber, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(117384));
            if (lAxisRegister is not null)
            {
                lAxisRegister.AddShifting(lZValue);
            }

            lAxisRegister = _InterpretationData.GeometricAxisRegister(_InterpretationData.ActiveChannelNumber, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(117388));
            if (lAxisRegister is not null)
            {
                lAxisRegister.AddShifting(lYValue);
            }

            // The same shifting type goes to a parameter and to a variable. Only the variable call
            // takes the extra flag.
            _InterpretationData.SetParameter(new VariableValue(EmbeddedDataReader.ReadInt32(117392), EmbeddedDataReader.ReadInt32(117396), ShiftingType));
            _InterpretationData.SetVariable(new VariableValue(EmbeddedDataReader.ReadInt32(117400), EmbeddedDataReader.ReadInt32(117404), ShiftingType), EmbeddedDataReader.ReadInt32(117408) != 0);

            // Information after is taken once the shifts and type writes are done.
            lInterpreterResult.InterpreterInformationAfter(_InterpretationData.InterpreterInformation());
            lResults.Add(lInterpreterResult);

            return lResults;
        }
        #endregion IInterpretableFunction
    }
}
