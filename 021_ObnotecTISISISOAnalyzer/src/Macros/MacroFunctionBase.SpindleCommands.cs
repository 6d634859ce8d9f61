/*
 * Each method builds one spindle or threading function object, gives it the current WorkingUnit,
 * adds word parameters such as "M5" or "S1200", executes it against Mi and passes the results to
 * AddFunctionResults. When IsoMode is on, most methods also write matching words into the shared
 * ISO block. Before the first write, the block is cleared if m_SameBlock is false or m_NewISOBlock
 * is set, and m_NewISOBlock is then re-armed from the "DelimiterMacrosLines" option. Parameters
 * must be added before Execute runs, because that call consumes them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Threading;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Both arguments are optional, and a null M or S leaves that word out of the function and
        /// the ISO block. Only G97 is always written.
        /// </summary>
        protected void SetConstantSurfaceSpeedOff(int? M = null, double? S = null)
        {
            var g97 = new ConstantSurfaceSpeedFunctionOFF();
            g97.SetWorkingUnit(WorkingUnit);

            if (IsoMode)
            {
                // With "DelimiterMacrosLines" at 0, m_NewISOBlock becomes false here. A following
                // call with m_SameBlock true then appends to this block instead of clearing it.
                if (!m_SameBlock || m_NewISOBlock)
                {
                    ClearIsoBlock();
                    m_NewISOBlock = Options.GetInteger("DelimiterMacrosLines") != 0;
                }

                AddToIsoBlock(GetEmptyIsoLine(), "G97");
            }

            if (M != null)
            {
                // M above "MaxMachineTool" still proceeds and only attaches a warning. The message
                // argument is M integer-divided by "MultWZ": for example, M=2003 with MultWZ=1000
                // gives 2.
                if (M > Options.GetInteger("MaxMachineTool"))
                {
                    var isoFunction = g97;
                    var sMsg = Options.GetString("M9001");
                    var iM = (int)M / Options.GetInteger("MultWZ");
                    isoFunction.AddExceptionAsWarn(Utilities.StrFunc.AddFormat(sMsg, iM));
                }

                // The parameter is the letter and value joined as one word with a null value. For
                // example, M=5 gives "M5".
                g97.AddParameter(Utilities.StrFunc.AddFormat("M{0}", M), null);

                if (IsoMode)
                {
                    AddToIsoBlock(GetEmptyIsoLine(), "M", M);
                }
            }

            if (S != null)
            {
                g97.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "S", S), null);

                if (IsoMode)
                {
                    AddToIsoBlock(GetEmptyIsoLine(), "S", S);
                }
            }

            var results = g97.Execute(Mi);
            // A list returned by Execute is reused as is, and any other sequence is materialised
            // once, so the results are not enumerated twice.
            var lstResults = results as IList<InterpreterResult> ?? results.ToList();
            AddFunctionResults(lstResults);
        }

        /// <summary>
        /// Takes no parameters and writes nothing to the ISO block, even in IsoMode. The same holds
        /// for DisableThreadingMode.
        /// </summary>
        protected void EnableThreadingMode()
        {
            var g130 = new EnableThreading();
            g130.SetWorkingUnit(WorkingUnit);

            var results = g130.Execute(Mi);
            var lstResults = results as IList<InterpreterResult> ?? results.ToList();
            AddFunctionResults(lstResults);
        }

        protected void DisableThreadingMode()
        {
            var g131 = new DisableThreading();
            g131.SetWorkingUnit(WorkingUnit);

            var results = g131.Execute(Mi);
            var lstResults = results as IList<InterpreterResult> ?? results.ToList();
            AddFunctionResults(lstResults);
        }

        /// <summary>
        /// Unlike its neighbours, this method only writes to the ISO block and executes no
        /// function. When IsoMode is off it does nothing.
        /// </summary>
        protected void AppendSpindleIndexingOff(int P, int S)
        {
            if (IsoMode)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    ClearIsoBlock();
                    m_NewISOBlock = Options.GetInteger("DelimiterMacrosLines") != 0;
                }

                var sb = AddToIsoBlock(GetEmptyIsoLine(), "M18", P, "S", S);
            }
        }

        /// <summary>
        /// P becomes the M parameter word, so P=19 yields "M19". B is written to both the function
        /// and the ISO block only when it is supplied.
        /// </summary>
        protected void SetSpindleOrientation(int P, double? B = null)
        {
            var m19 = new SpindleIndexing();
            m19.SetWorkingUnit(WorkingUnit);

            if (IsoMode)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    ClearIsoBlock();
                    m_NewISOBlock = Options.GetInteger("DelimiterMacrosLines") != 0;
                }

                var sb = AddToIsoBlock(GetEmptyIsoLine(), "M19", P);
            }

            m19.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "M", P), null);

            if (B != null)
            {
                m19.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "B", B), null);

                if (IsoMode)
                {
                    AddToIsoBlock(GetEmptyIsoLine(), "B", B);
                }
            }

            var results = m19.Execute(Mi);
            var lstResults = results as IList<InterpreterResult> ?? results.ToList();
            AddFunctionResults(lstResults);
        }

        /// <summary>
        /// C is passed to the function as a parameter but is never written to the ISO block.
        /// </summary>
        protected void SetSpindleAxisPto(int P, double? C = null)
        {
            var m15 = new ActivationModeSpindleAxisPto();
            m15.SetWorkingUnit(WorkingUnit);

            if (IsoMode)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    ClearIsoBlock();
                    m_NewISOBlock = Options.GetInteger("DelimiterMacrosLines") != 0;
                }

                var sb = AddToIsoBlock(GetEmptyIsoLine(), "M15", P);
            }

            m15.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "M", P), null);

            if (C != null)
            {
                m15.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "C", C), null);
            }

            var results = m15.Execute(Mi);
            var lstResults = results as IList<InterpreterResult> ?? results.ToList();
            AddFunctionResults(lstResults);
        }

        /// <summary>
        /// P serves twice: as the rs type and as the "P" word. The ISO block gets M29, then the M,
        /// S and P words in that order.
        /// </summary>
        protected void SetRigidTappingSpindleSpeed(int P, int M, int S)
        {
            var m29 = new SetSpindleRotationSpeedTapping();
            m29.SetWorkingUnit(WorkingUnit);

            if (IsoMode)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    ClearIsoBlock();
                    m_NewISOBlock = Options.GetInteger("DelimiterMacrosLines") != 0;
                }

                var sb = AddToIsoBlock(GetEmptyIsoLine(), "M29", M, "S", S, "P", P);
            }

            // The rs type is set from P before any parameter is added.
            m29.SetRsType(P);
            m29.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "M", M), null);
            m29.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "S", S), null);
            m29.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "P", P), null);

            var results = m29.Execute(Mi);
            var lstResults = results as IList<InterpreterResult> ?? results.ToList();
            AddFunctionResults(lstResults);
        }

        protected void SetSpindleClockwisePtoSpeed(int P, double S)
        {
            var m3 = new SetSpindleRotationSpeedClockWisePTO();
            m3.SetWorkingUnit(WorkingUnit);

            if (IsoMode)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    ClearIsoBlock();
                    m_NewISOBlock = Options.GetInteger("DelimiterMacrosLines") != 0;
                }

                var sb = AddToIsoBlock(GetEmptyIsoLine(), "M3", P, "S", S);
            }

            // For example, P=3 and S=1500 set rs type 3 and add the parameters "M3" and "S1500".
            m3.SetRsType(P);
            m3.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "M", P), null);
            m3.AddParameter(Utilities.StrFunc.AddFormat("{0}{1}", "S", S), null);

            var results = m3.Execute(Mi);
            var lstResults = results as IList<InterpreterResult> ?? results.ToList();
            AddFunctionResults(lstResults);
        }
    }
}
