/*
 * Reads the call parameters of the partial PartIdentificationGraving class into its fields and
 * derives further values from them. Each parameter is first tested with SelfHolder0052.Negate, and
 * only then read through GetFunctionParameterValue using the shared interpretationData and
 * interpreterResult. Errors are never thrown here: an InterpreterException is tied to this
 * function call and appended to the result's exception list, and the method returns at once,
 * leaving every later field unset. Fields read early (auxInt1, GravingMode, defaultInt2,
 * defaultInt3, auxDouble8, auxDouble9) select the branches and formulas used further down, so the
 * order of steps matters.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class PartIdentificationGraving : SimpleFunction
    {
        /// <summary>
        /// Returns a boolean read from embedded data, through a different read on each exit path.
        /// Callers should check interpreterResult's exception list rather than rely on the value
        /// alone, because every error path also returns such a read.
        /// </summary>
        private Boolean EvaluateGravingParameters(InterpretationDataGeneral interpretationData, InterpreterResult interpreterResult)
        {
            // InitialDiameter comes from the parameter when the check passes. Otherwise it is the
            // absolute commanded position of an axis of the selected spindle.
            if (SelfHolder0052.Negate(SingletonHolder0162.GetParameter(this)))
                this.InitialDiameter = this.GetFunctionParameterValue<double>(SingletonHolder0162.GetParameter(this), interpretationData, interpreterResult);
            else
            {
                // The axis direction is an embedded integer cast to EnumAxisDirection. When no
                // register exists for that spindle and direction, InitialDiameter keeps whatever
                // value it held before this call.
                AxisRegister axisRegister = SingletonHolder0945.GetAxisRegister(interpretationData, Sentinel5.SelectSpindle(interpretationData), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(92164));
                if (axisRegister != null)
                    this.InitialDiameter = StaticHolder097.Abs(InstanceHolder395.GetCommandedPosition(axisRegister));
            }

            // Same fallback pattern as InitialDiameter, but it reads a different embedded axis
            // direction, so auxDouble2 may come from another axis.
            if (SelfHolder0052.Negate(Holder101.GetParameter(this)))
                this.auxDouble2 = this.GetFunctionParameterValue<double>(Holder101.GetParameter(this), interpretationData, interpreterResult);
            else
            {
                // A null register leaves auxDouble2 unchanged, with no error recorded.
                AxisRegister axisRegister = SingletonHolder0945.GetAxisRegister(interpretationData, Sentinel5.SelectSpindle(interpretationData), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(92168));
                if (axisRegister != null)
                    this.auxDouble2 = StaticHolder097.Abs(InstanceHolder395.GetCommandedPosition(axisRegister));
            }

            // auxDouble3 follows the same parameter-or-axis rule, with its own embedded direction.
            if (SelfHolder0052.Negate(TokenHolder119.GetParameter(this)))
                this.auxDouble3 = this.GetFunctionParameterValue<double>(TokenHolder119.GetParameter(this), interpretationData, interpreterResult);
            else
            {
                AxisRegister axisRegister = SingletonHolder0945.GetAxisRegister(interpretationData, Sentinel5.SelectSpindle(interpretationData), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(92172));
                if (axisRegister != null)
                    this.auxDouble3 = StaticHolder097.Abs(InstanceHolder395.GetCommandedPosition(axisRegister));
            }

            // auxDouble4 follows the same parameter-or-axis rule. It is the last of the four
            // values that have an axis fallback.
            if (SelfHolder0052.Negate(InstanceHolder0311.GetParameter(this)))
                this.auxDouble4 = this.GetFunctionParameterValue<double>(InstanceHolder0311.GetParameter(this), interpretationData, interpreterResult);
            else
            {
                AxisRegister axisRegister = SingletonHolder0945.GetAxisRegister(interpretationData, Sentinel5.SelectSpindle(interpretationData), (EnumAxisDirection)EmbeddedDataReader.ReadInt32(92176));
                if (axisRegister != null)
                    this.auxDouble4 = StaticHolder097.Abs(InstanceHolder395.GetCommandedPosition(axisRegister));
            }

            // defaultInt1 is optional and has no fallback or error, so without the parameter it
            // keeps its previous value.
            if (SelfHolder0052.Negate(ParameterHolder.GetParameter(this)))
                this.defaultInt1 = this.GetFunctionParameterValue<int>(ParameterHolder.GetParameter(this), interpretationData, interpreterResult);

            // auxInt1 is required because the derived-value block below branches on it. Without
            // it, the error path records an exception and returns.
            if (SelfHolder0052.Negate(SingletonHolder0892.GetParameter(this)))
                this.auxInt1 = this.GetFunctionParameterValue<int>(SingletonHolder0892.GetParameter(this), interpretationData, interpreterResult);
            else
            {
                // Error pattern repeated below: a one-element list holds a string resource naming
                // the parameter, and a message resource is formatted with the joined list. The
                // exception is linked to this call through SetFunctionWithError and then added to
                // the result's list.
                List<Object> parameters = InstanceHolder1006.CreateList();
                MapperHolder.Add(parameters, StringResources.ReadString(4852));
                List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(interpreterResult);
                InterpreterException exception = Holder51.CreateException(StringResources.ReadString(13587), Holder44.JoinParameters(parameters));
                InstanceHolder562.SetFunctionWithError(exception, Sentinel52.ToFunctionCall(this));
                ExceptionListAdder.Add(exceptions, exception);
                // Returning here skips GravingMode and everything after it.
                return EmbeddedDataReader.ReadInt32(92180) != 0;
            }

            // GravingMode is required. A value above the embedded limit is rejected with a
            // different message resource from the one used when the parameter is absent.
            if (SelfHolder0052.Negate(TokenHolder24.GetParameter(this)))
            {
                this.GravingMode = this.GetFunctionParameterValue<int>(TokenHolder24.GetParameter(this), interpretationData, interpreterResult);
                // Only the upper bound is checked here. The later auxInt11 selection simply
                // matches nothing for values it does not list.
                if (this.GravingMode > EmbeddedDataReader.ReadInt32(92184))
                {
                    List<Object> parameters = InstanceHolder1006.CreateList();
                    MapperHolder.Add(parameters, StringResources.ReadString(4855));
                    List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(interpreterResult);
                    InterpreterException exception = Holder51.CreateException(StringResources.ReadString(12915), Holder44.JoinParameters(parameters));
                    InstanceHolder562.SetFunctionWithError(exception, Sentinel52.ToFunctionCall(this));
                    ExceptionListAdder.Add(exceptions, exception);
                    return EmbeddedDataReader.ReadInt32(92188) != 0;
                }
            }
            else
            {
                List<Object> parameters = InstanceHolder1006.CreateList();
                MapperHolder.Add(parameters, StringResources.ReadString(4855));
                List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(interpreterResult);
                InterpreterException exception = Holder51.CreateException(StringResources.ReadString(13587), Holder44.JoinParameters(parameters));
                InstanceHolder562.SetFunctionWithError(exception, Sentinel52.ToFunctionCall(this));
                ExceptionListAdder.Add(exceptions, exception);
                return EmbeddedDataReader.ReadInt32(92192) != 0;
            }

            // GravingMode picks which optional parameter is read: defaultInt2 when it is 0,
            // defaultInt3 otherwise. The other field keeps its previous value, and Holder31.Wrap
            // is applied to whichever one is read.
            if (this.GravingMode == 0)
            {
                if (SelfHolder0052.Negate(SingletonHolder1166.GetParameter(this)))
                    this.defaultInt2 = Holder31.Wrap(this.GetFunctionParameterValue<int>(SingletonHolder1166.GetParameter(this), interpretationData, interpreterResult));
            }
            else if (SelfHolder0052.Negate(LocaleTable.GetParameter(this)))
                this.defaultInt3 = Holder31.Wrap(this.GetFunctionParameterValue<int>(LocaleTable.GetParameter(this), interpretationData, interpreterResult));

            // auxInt1 must equal one of two embedded values. Each branch loads auxInt3 and
            // auxInt10 from embedded data and splits auxInt3 into auxInt4 through auxInt9.
            if (this.auxInt1 == EmbeddedDataReader.ReadInt32(92196))
            {
                auxInt3 = EmbeddedDataReader.ReadInt32(92200);
                // Every term relies on truncating integer division. x / a - x / b * c subtracts a
                // scaled coarser quotient from a finer one, and x - x / a * b keeps what is left
                // below a multiple of b.
                auxInt4 = auxInt3 / EmbeddedDataReader.ReadInt32(92204) - auxInt3 / EmbeddedDataReader.ReadInt32(92208) * EmbeddedDataReader.ReadInt32(92212);
                auxInt5 = auxInt3 - auxInt3 / EmbeddedDataReader.ReadInt32(92216) * EmbeddedDataReader.ReadInt32(92220);
                auxInt6 = auxInt3 / EmbeddedDataReader.ReadInt32(92224) - auxInt3 / EmbeddedDataReader.ReadInt32(92228) * EmbeddedDataReader.ReadInt32(92232);
                auxInt7 = auxInt3 / EmbeddedDataReader.ReadInt32(92236) - auxInt3 / EmbeddedDataReader.ReadInt32(92240) * EmbeddedDataReader.ReadInt32(92244);
                auxInt8 = auxInt3 / EmbeddedDataReader.ReadInt32(92248) - auxInt3 / EmbeddedDataReader.ReadInt32(92252) * EmbeddedDataReader.ReadInt32(92256);
                auxInt9 = auxInt3 / EmbeddedDataReader.ReadInt32(92260) - auxInt3 / EmbeddedDataReader.ReadInt32(92264) * EmbeddedDataReader.ReadInt32(92268);
                auxInt10 = EmbeddedDataReader.ReadInt32(92272);
            }
            else if (this.auxInt1 == EmbeddedDataReader.ReadInt32(92276))
            {
                // In this branch auxInt4 is a plain quotient of auxInt3, and auxInt9 uses the
                // remainder form that auxInt5 uses in the first branch.
                auxInt3 = EmbeddedDataReader.ReadInt32(92280);
                auxInt4 = auxInt3 / EmbeddedDataReader.ReadInt32(92284);
                auxInt5 = auxInt3 / EmbeddedDataReader.ReadInt32(92288) - auxInt3 / EmbeddedDataReader.ReadInt32(92292) * EmbeddedDataReader.ReadInt32(92296);
                auxInt6 = auxInt3 / EmbeddedDataReader.ReadInt32(92300) - auxInt3 / EmbeddedDataReader.ReadInt32(92304) * EmbeddedDataReader.ReadInt32(92308);
                auxInt7 = auxInt3 / EmbeddedDataReader.ReadInt32(92312) - auxInt3 / EmbeddedDataReader.ReadInt32(92316) * EmbeddedDataReader.ReadInt32(92320);
                auxInt8 = auxInt3 / EmbeddedDataReader.ReadInt32(92324) - auxInt3 / EmbeddedDataReader.ReadInt32(92328) * EmbeddedDataReader.ReadInt32(92332);
                auxInt9 = auxInt3 - auxInt3 / EmbeddedDataReader.ReadInt32(92336) * EmbeddedDataReader.ReadInt32(92340);
                auxInt10 = EmbeddedDataReader.ReadInt32(92344);
            }
            else
            {
                // Any other auxInt1 is treated as an invalid value, which uses the same message
                // resource as the GravingMode range error, and the method returns.
                List<Object> parameters = InstanceHolder1006.CreateList();
                MapperHolder.Add(parameters, StringResources.ReadString(4852));
                List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(interpreterResult);
                InterpreterException exception = Holder51.CreateException(StringResources.ReadString(12915), Holder44.JoinParameters(parameters));
                InstanceHolder562.SetFunctionWithError(exception, Sentinel52.ToFunctionCall(this));
                ExceptionListAdder.Add(exceptions, exception);
                return EmbeddedDataReader.ReadInt32(92348) != 0;
            }

            // auxDouble5 is required and stored as an absolute value. Its presence matters below,
            // because auxDouble6 falls back to it.
            if (SelfHolder0052.Negate(InstanceHolder082.GetParameter(this)))
                auxDouble5 = PenRack.Abs(this.GetFunctionParameterValue<double>(InstanceHolder082.GetParameter(this), interpretationData, interpreterResult));
            else
            {
                List<Object> parameters = InstanceHolder1006.CreateList();
                MapperHolder.Add(parameters, StringResources.ReadString(8338));
                List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(interpreterResult);
                InterpreterException exception = Holder51.CreateException(StringResources.ReadString(13587), Holder44.JoinParameters(parameters));
                InstanceHolder562.SetFunctionWithError(exception, Sentinel52.ToFunctionCall(this));
                ExceptionListAdder.Add(exceptions, exception);
                return EmbeddedDataReader.ReadInt32(92352) != 0;
            }

            // auxDouble6 takes its own parameter's absolute value when present. Otherwise it
            // copies auxDouble5, so both end up equal.
            auxDouble6 = SelfHolder0052.Negate(SelfHolder046.GetParameter(this))
                ? PenRack.Abs(this.GetFunctionParameterValue<double>(SelfHolder046.GetParameter(this), interpretationData, interpreterResult))
                : auxDouble5;

            // DiameterDecrement is required and stored as an absolute value.
            if (SelfHolder0052.Negate(InstanceHolder71.GetParameter(this)))
                DiameterDecrement = PenRack.Abs(this.GetFunctionParameterValue<double>(InstanceHolder71.GetParameter(this), interpretationData, interpreterResult));
            else
            {
                List<Object> parameters = InstanceHolder1006.CreateList();
                MapperHolder.Add(parameters, StringResources.ReadString(9098));
                List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(interpreterResult);
                InterpreterException exception = Holder51.CreateException(StringResources.ReadString(13587), Holder44.JoinParameters(parameters));
                InstanceHolder562.SetFunctionWithError(exception, Sentinel52.ToFunctionCall(this));
                ExceptionListAdder.Add(exceptions, exception);
                return EmbeddedDataReader.ReadInt32(92356) != 0;
            }

            // This check and the next one together require exactly one of the two parameters to
            // pass the check. Both absent is reported with the missing-parameter message resource.
            if (!SelfHolder0052.Negate(InstanceHolder1172.GetParameter(this)) && !SelfHolder0052.Negate(InstanceHolder685.GetParameter(this)))
            {
                List<Object> parameters = InstanceHolder1006.CreateList();
                MapperHolder.Add(parameters, StringResources.ReadString(18816));
                List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(interpreterResult);
                InterpreterException exception = Holder51.CreateException(StringResources.ReadString(13587), Holder44.JoinParameters(parameters));
                InstanceHolder562.SetFunctionWithError(exception, Sentinel52.ToFunctionCall(this));
                ExceptionListAdder.Add(exceptions, exception);
                return EmbeddedDataReader.ReadInt32(92360) != 0;
            }

            // Both present is reported with the invalid-value message resource. After this point
            // exactly one of auxDouble8 and auxDouble9 is assigned in this call.
            if (SelfHolder0052.Negate(InstanceHolder1172.GetParameter(this)) && SelfHolder0052.Negate(InstanceHolder685.GetParameter(this)))
            {
                List<Object> parameters = InstanceHolder1006.CreateList();
                MapperHolder.Add(parameters, StringResources.ReadString(18816));
                List<InterpreterException> exceptions = SelfHolder0892.GetExceptions(interpreterResult);
                InterpreterException exception = Holder51.CreateException(StringResources.ReadString(12915), Holder44.JoinParameters(parameters));
                InstanceHolder562.SetFunctionWithError(exception, Sentinel52.ToFunctionCall(this));
                ExceptionListAdder.Add(exceptions, exception);
                return EmbeddedDataReader.ReadInt32(92364) != 0;
            }

            // Only the supplied one of the pair is read, as an absolute value. The other field
            // keeps its previous value.
            if (SelfHolder0052.Negate(InstanceHolder1172.GetParameter(this)))
                auxDouble8 = PenRack.Abs(this.GetFunctionParameterValue<double>(InstanceHolder1172.GetParameter(this), interpretationData, interpreterResult));

            if (SelfHolder0052.Negate(InstanceHolder685.GetParameter(this)))
                auxDouble9 = PenRack.Abs(this.GetFunctionParameterValue<double>(InstanceHolder685.GetParameter(this), interpretationData, interpreterResult));

            // Multiplier uses auxDouble8 divided by defaultDouble2 when auxDouble8 exceeds an
            // embedded threshold. Otherwise it uses auxDouble9 divided by a weighted sum of
            // defaultDouble3, defaultDouble4 and defaultDouble5, with embedded weights.
            Multiplier = auxDouble8 > EmbeddedDataReader.ReadDouble(92368)
                ? auxDouble8 / defaultDouble2
                : auxDouble9 / (EmbeddedDataReader.ReadDouble(92376) * defaultDouble3 + EmbeddedDataReader.ReadDouble(92384) * defaultDouble4 + EmbeddedDataReader.ReadDouble(92392) * defaultDouble5);

            // auxInt11 is chosen by pairing GravingMode 0 with defaultInt2, or other embedded
            // GravingMode values with defaultInt3. The first matching case wins, and if none
            // match, auxInt11 keeps its previous value.
            if (GravingMode == 0 && defaultInt2 == EmbeddedDataReader.ReadInt32(92400))
                auxInt11 = EmbeddedDataReader.ReadInt32(92404);
            else if (GravingMode == 0 && defaultInt2 == EmbeddedDataReader.ReadInt32(92408))
                auxInt11 = EmbeddedDataReader.ReadInt32(92412);
            else if (GravingMode == EmbeddedDataReader.ReadInt32(92416) && defaultInt3 == EmbeddedDataReader.ReadInt32(92420))
                auxInt11 = EmbeddedDataReader.ReadInt32(92424);
            else if (GravingMode == EmbeddedDataReader.ReadInt32(92428) && defaultInt3 == EmbeddedDataReader.ReadInt32(92432))
                auxInt11 = EmbeddedDataReader.ReadInt32(92436);
            else if (GravingMode == EmbeddedDataReader.ReadInt32(92440) && defaultInt3 == EmbeddedDataReader.ReadInt32(92444))
                auxInt11 = EmbeddedDataReader.ReadInt32(92448);
            else if (GravingMode == EmbeddedDataReader.ReadInt32(92452) && defaultInt3 == EmbeddedDataReader.ReadInt32(92456))
                auxInt11 = EmbeddedDataReader.ReadInt32(92460);

            // Success exit, reached only when no error branch returned earlier.
            return EmbeddedDataReader.ReadInt32(92464) != 0;
        }
    }
}
