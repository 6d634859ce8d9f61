/*
 * Runs a fixed initialization sequence for a macro function registered under the help ident G900,
 * with all behaviour delegated to holder objects and constants that are read by offset.
 * CreateInstance obtains an instance from a holder and binds it to its code element.
 * InterpreteFunction first runs two optional blocks, each gated by the same channel-map and
 * string-entry pair it later uses to fetch an action; each block also rescales an axis register.
 * It then derives a flag, runs a fixed chain of calls on this instance, and stores many values
 * into context slots named by constants. It ends with two groups of three calls, each group
 * setting one nullable position at a time.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [FunctionAttribute(HelpIdent = "G900", Name = "ISOAnalyzerG900_C1_InitializationProgram")]
    public partial class G900_C1_InitializationProgram : MacroFunctionBase
    {
        /// <summary>
        /// Together with the three fields below, written only during InterpreteFunction, so these
        /// keep the last run's values on the instance rather than being reset per call.
        /// </summary>
        private Int32 cycleCount = 0;
        private Int32 passCount = 0;
        private double depthStep = 0;
        private double clearanceHeight = 0;

        public G900_C1_InitializationProgram() : base() { }

        /// <summary>
        /// Takes the instance from SingletonHolder1164 instead of the constructor, then binds the
        /// code element to that same object before returning it.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G900_C1_InitializationProgram oReturn = Singletons.SingletonHolder1164.Create();
            InterpreterRuntime.FunctionBinder.Initialize(oReturn, _FunctionCodeElement);

            return oReturn;
        }

        protected override void InterpreteFunction()
        {
            // These two calls run before any channel-map check, so everything later sees their
            // effects.
            Singletons.SingletonHolder0333.Invoke(this);
            Singletons.ContextKeeper.Invoke(this);

            Boolean bPolarAssistantAlphaCalcAllowed;
            VariableValue vvIrrealToolNumberChannel;
            VariableValue vvVarilla;
            double dTemp1;
            double dPlano1;
            AxisRegister orPlano1MainSpindle;
            AxisRegister orPlano1SecondarySpindle;
            double dDivisorIrreal;

            if (Singletons.LogArchive.Execute(Singletons.SingletonHolder0843.Execute(Singletons.InstanceHolder0515.GetChannelMap(InterpreterRuntime.AxisIndexProvider.GetContext(this))), InterpreterRuntime.StringTable.ReadString(21181)))
            {
                dPlano1 = Singletons.Sentinel7.ReadState(this);
                // Offsets into NumericConstants advance by four after each Int32 read and by eight
                // after each double read throughout this method, so adding a read shifts every
                // later offset.
                orPlano1MainSpindle = Singletons.SingletonHolder0945.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189300), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(189304));
                orPlano1SecondarySpindle = Singletons.SingletonHolder0945.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189308), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(189312));

                // Only the main register decides whether this block runs.
                if (orPlano1MainSpindle != null)
                {
                    dDivisorIrreal = InterpreterRuntime.NumericConstants.ReadDouble(189316);
                    if (Singletons.InstanceHolder0035.Execute(Singletons.Bridle.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this))) == InterpreterRuntime.NumericConstants.ReadInt32(189324))
                    {
                        dDivisorIrreal = InterpreterRuntime.NumericConstants.ReadDouble(189328);
                    }

                    Action<List<double>, List<object>> actAssisted = Singletons.InstanceHolder0066.Execute(Singletons.SingletonHolder0843.Execute(Singletons.InstanceHolder0515.GetChannelMap(InterpreterRuntime.AxisIndexProvider.GetContext(this))), InterpreterRuntime.StringTable.ReadString(21181));
                    List<double> lstValues = Singletons.InstanceHolder323.Invoke();
                    Singletons.InstanceHolder0233.Execute(lstValues, dPlano1);
                    List<object> lstRegisters = InterpreterRuntime.ObjectListFactory.CreateList();
                    InterpreterRuntime.ListAdder.Add(lstRegisters, Singletons.SelfHolder023.GetRegisterValue(orPlano1MainSpindle));
                    InterpreterRuntime.ListAdder.Add(lstRegisters, Singletons.SelfHolder023.GetRegisterValue(orPlano1SecondarySpindle));
                    Singletons.InstanceHolder692.Execute(actAssisted, lstValues, lstRegisters);
                    // Floating-point division, so a zero divisor yields infinity or NaN instead of
                    // throwing. For example, a register reading 40 with a chosen divisor of 2
                    // sends 20 to InstanceHolder873.
                    Singletons.InstanceHolder873.Execute(orPlano1MainSpindle, Singletons.InstanceHolder525.ReadRegisterValue(Singletons.SelfHolder023.GetRegisterValue(orPlano1MainSpindle)) / dDivisorIrreal, null);
                }
            }

            double dPlano332;
            AxisRegister orPlano332;
            double dDivisorIrreal32;

            // Mirrors the first block for string entry 38765, with its value taken from
            // InstanceHolder274. It uses one register and its own divisor constants.
            if (Singletons.LogArchive.Execute(Singletons.SingletonHolder0843.Execute(Singletons.InstanceHolder0515.GetChannelMap(InterpreterRuntime.AxisIndexProvider.GetContext(this))), InterpreterRuntime.StringTable.ReadString(38765)))
            {
                dPlano332 = Singletons.InstanceHolder274.Invoke(this);
                orPlano332 = Singletons.SingletonHolder0945.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189336), (EnumAxisDirection)InterpreterRuntime.NumericConstants.ReadInt32(189340));

                if (orPlano332 != null)
                {
                    dDivisorIrreal32 = InterpreterRuntime.NumericConstants.ReadDouble(189344);
                    if (Singletons.InstanceHolder0035.Execute(Singletons.Bridle.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this))) == InterpreterRuntime.NumericConstants.ReadInt32(189352))
                    {
                        dDivisorIrreal32 = InterpreterRuntime.NumericConstants.ReadDouble(189356);
                    }

                    Action<List<double>, List<object>> actAssisted32 = Singletons.InstanceHolder0066.Execute(Singletons.SingletonHolder0843.Execute(Singletons.InstanceHolder0515.GetChannelMap(InterpreterRuntime.AxisIndexProvider.GetContext(this))), InterpreterRuntime.StringTable.ReadString(38765));
                    List<double> lstValues32 = Singletons.InstanceHolder323.Invoke();
                    Singletons.InstanceHolder0233.Execute(lstValues32, dPlano332);
                    List<object> lstRegisters32 = InterpreterRuntime.ObjectListFactory.CreateList();
                    // The register list holds only this single register value, unlike the
                    // two-entry list in the first block.
                    InterpreterRuntime.ListAdder.Add(lstRegisters32, Singletons.SelfHolder023.GetRegisterValue(orPlano332));
                    Singletons.InstanceHolder692.Execute(actAssisted32, lstValues32, lstRegisters32);
                    Singletons.InstanceHolder873.Execute(orPlano332, Singletons.InstanceHolder525.ReadRegisterValue(Singletons.SelfHolder023.GetRegisterValue(orPlano332)) / dDivisorIrreal32, null);
                }
            }

            double? nValue;
            Int32 iTemp;
            // iTemp is computed from the read value when Comparison succeeds, and comes straight
            // from a constant otherwise.
            if (Singletons.Comparison.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189364), InterpreterRuntime.NumericConstants.ReadInt32(189368) != 0))
            {
                nValue = Singletons.SelfInstanceHolder034.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189372), InterpreterRuntime.NumericConstants.ReadInt32(189376) != 0);
                // The expected value is read as an Int32 and widened to double for the equality
                // test.
                double dExpected = InterpreterRuntime.NumericConstants.ReadInt32(189380);
                // The non-short-circuit & means both calls always run, left to right. Because both
                // take nValue by ref, StaticHolder004 sees any change NullableComparer made. iTemp
                // is 1 only when the equality holds and StaticHolder004 returns true.
                iTemp = Singletons.NullableComparer.Invoke(ref nValue) == dExpected & Singletons.StaticHolder004.Invoke(ref nValue) ? 1 : 0;
            }
            else
            {
                iTemp = InterpreterRuntime.NumericConstants.ReadInt32(189384);
            }

            // Any nonzero iTemp gives true, including a nonzero constant from the else branch.
            bPolarAssistantAlphaCalcAllowed = iTemp != 0;

            // The flag goes to the first call of a fixed chain, and the remaining calls each
            // receive this instance in the order written.
            Singletons.InstanceHolder053.Invoke(this, bPolarAssistantAlphaCalcAllowed);
            Singletons.SelfHolder0682.Invoke(this);
            Singletons.SelfHolder034.Invoke(this);
            Singletons.SelfInstanceHolder010.Invoke(this);
            Singletons.InstanceHolder099.Invoke(this);
            Singletons.SingletonHolder0254.Invoke(this);
            Singletons.ModuleHolder.Invoke(this);
            Singletons.InstanceHolder0682.Invoke(this);
            Singletons.StaticHolder057.Invoke(this);

            // cycleCount is wrapped in a VariableValue under a constant id before
            // InstanceHolder726 receives it, while passCount below goes through StoreValue
            // directly.
            cycleCount = InterpreterRuntime.NumericConstants.ReadInt32(189388);
            vvIrrealToolNumberChannel = Singletons.InstanceHolder0511.CreateValue(InterpreterRuntime.NumericConstants.ReadInt32(189392), cycleCount);
            Singletons.InstanceHolder726.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this), vvIrrealToolNumberChannel);

            passCount = InterpreterRuntime.NumericConstants.ReadInt32(189396);
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189400), passCount);

            depthStep = InterpreterRuntime.NumericConstants.ReadDouble(189404);
            vvVarilla = Singletons.InstanceHolder0511.CreateValue(InterpreterRuntime.NumericConstants.ReadInt32(189412), depthStep);
            Singletons.InstanceHolder726.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this), vvVarilla);

            // clearanceHeight is written through SingletonHolder0652 together with a flag taken
            // from a constant, not through the InstanceHolder726 path used for cycleCount and
            // depthStep.
            clearanceHeight = Singletons.Sentinel81.Invoke(this);
            Singletons.SingletonHolder0652.Execute(InterpreterRuntime.AxisIndexProvider.GetContext(this), Singletons.InstanceHolder0511.CreateValue(InterpreterRuntime.NumericConstants.ReadInt32(189416), clearanceHeight), InterpreterRuntime.NumericConstants.ReadInt32(189420) != 0);

            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189424), Singletons.SingletonHolder54.Invoke(this));
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189428), Singletons.Beacon.Invoke(this));
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189432), Singletons.InstanceHolder019.Invoke(this));
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189436), Singletons.InstanceHolder0095.Invoke(this));
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189440), Singletons.StaticHolder0662.Invoke(this));
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189444), Singletons.InstanceHolder1124.Invoke(this));
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189448), Singletons.ValueKeeper.Invoke(this));
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189452), Singletons.FieldHolder.Invoke(InterpreterRuntime.AxisIndexProvider.GetContext(this)));

            // dTemp1 is evaluated once and then added into whichever slot the branch below
            // chooses.
            dTemp1 = InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189456), InterpreterRuntime.NumericConstants.ReadDouble(189460), InterpreterRuntime.NumericConstants.ReadInt32(189468) != 0, InterpreterRuntime.NumericConstants.ReadInt32(189472) != 0);
            // The two branches write different slot ids, and only the true branch adds
            // FieldHolder. For example, with Holder59 at 100, FieldHolder at 5 and dTemp1 at 2,
            // the true branch stores 107 and the other branch stores 102.
            if (Singletons.Sentinel7.ReadState(this) == InterpreterRuntime.NumericConstants.ReadInt32(189476))
            {
                Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189480), Singletons.Holder59.Invoke(InterpreterRuntime.AxisIndexProvider.GetContext(this)) + Singletons.FieldHolder.Invoke(InterpreterRuntime.AxisIndexProvider.GetContext(this)) + dTemp1);
            }
            else
            {
                Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189484), Singletons.Holder59.Invoke(InterpreterRuntime.AxisIndexProvider.GetContext(this)) + dTemp1);
            }

            // Abs is taken after the addition. For example, -3 plus 1 stores 1, whereas -3 plus 5
            // stores 2.
            Singletons.InstanceHolder843.StoreValue(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189488), InterpreterRuntime.MathOps.Abs(Singletons.InstanceHolder0493.Invoke(this) + InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.GetContext(this), InterpreterRuntime.NumericConstants.ReadInt32(189492), InterpreterRuntime.NumericConstants.ReadDouble(189496), InterpreterRuntime.NumericConstants.ReadInt32(189504) != 0, InterpreterRuntime.NumericConstants.ReadInt32(189508) != 0)));

            Singletons.InstanceHolder0994.SetValue(this, InterpreterRuntime.NumericConstants.ReadInt32(189512), InterpreterRuntime.NumericConstants.ReadInt32(189516), InterpreterRuntime.NumericConstants.ReadInt32(189520), null);

            // Each of the three Larch calls sets exactly one of the first three positions and
            // passes null for the rest. The first call passes its double directly, and the later
            // two pass it through nValue.
            Singletons.Larch.Invoke(this, InterpreterRuntime.NumericConstants.ReadDouble(189524), null, null, null);
            nValue = null;
            InterpreterRuntime.NullableAssigner.Assign(ref nValue, InterpreterRuntime.NumericConstants.ReadDouble(189532));
            Singletons.Larch.Invoke(this, null, nValue, null, null);
            InterpreterRuntime.NullableAssigner.Assign(ref nValue, InterpreterRuntime.NumericConstants.ReadDouble(189540));
            Singletons.Larch.Invoke(this, null, null, nValue, null);

            // Repeats the same one-position-per-call pattern through StaticHolder0182.Write, again
            // clearing nValue before reusing it.
            Singletons.StaticHolder0182.Write(this, InterpreterRuntime.NumericConstants.ReadDouble(189548), null, null, null);
            nValue = null;
            InterpreterRuntime.NullableAssigner.Assign(ref nValue, InterpreterRuntime.NumericConstants.ReadDouble(189556));
            Singletons.StaticHolder0182.Write(this, null, nValue, null, null);
            InterpreterRuntime.NullableAssigner.Assign(ref nValue, InterpreterRuntime.NumericConstants.ReadDouble(189564));
            Singletons.StaticHolder0182.Write(this, null, null, nValue, null);
        }
    }
}
