/*
 * Each method builds one device function for the current line, optionally writes matching ISO text
 * to the machine's queue, then hands the function to the channel's PLC machine and keeps the
 * processed results in Memory. All six follow the same order: create and Init the function, set
 * its codes, queue ISO text only while ISO is running, process, then store. They share the fields
 * m_SameBlock and m_NewISOBlock, which decide whether a line header is queued before the
 * statement. A header queued by one call therefore changes what the next call in the same block
 * emits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    using M_Function = Obnotec.TISIS.ISOAnalyzer.Functions.Devices.ThreeMCodeFunctionISO;
    using M19Function = Obnotec.TISIS.ISOAnalyzer.Functions.Devices.ThreeMCodeFunctionPTO;
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Wraps a single caller code; the second and third codes are fixed, and only the caller's
        /// code appears in the queued ISO statement.
        /// </summary>
        protected void MCode(int Code, double? Delay = null)
        {
            // The ThreeMCodeFunctionISO type is used when an emulator is attached and the PTO type
            // otherwise; both derive from ThreeMCodeFunctionBase, so the rest of the method treats
            // them the same.
            ThreeMCodeFunctionBase f = Machine.Emulator != null ? new M_Function() : new M19Function();

            f.Init(MyLine);
            f.FirstCode = Code;
            f.SecondCode = 4;
            f.ThirdCode = 20;

            if (Machine.IsISORunning)
            {
                // The header for MyLine is queued only when this call does not continue the same
                // block, or when an earlier call flagged a new block. Example: with m_SameBlock
                // true and m_NewISOBlock false, only the M code statement is queued.
                if (!m_SameBlock || m_NewISOBlock)
                {
                    Machine.QueueISO(IN.Line(MyLine));

                    // This is recomputed only after a header is queued. When _AI.M79.Value is 1,
                    // the next call in the same block queues its own header again; any other value
                    // stops that.
                    m_NewISOBlock = _AI.M79.Value == 1;

                }

                Machine.QueueISO(StatementFormatter.M_Code(Code));

            }

            if (Delay.HasValue)
            {
                // Delay is copied onto the function only when the caller supplies one; otherwise
                // the function keeps its own value.
                f.Delay = Delay.NotNull();

            }

            IEnumerable<InterpreterResult> r = Channel.PLC_SR_Machine.ProcessFunction(this, f);
            // A list result is reused as is; any other sequence is copied once with ToList. Memory
            // then holds a fixed collection rather than a deferred sequence that could be
            // evaluated again on each read.
            Memory = r as IList<InterpreterResult> ?? r.ToList();

        }

        /// <summary>
        /// Same flow as MCode, but with two caller codes and a fixed third code; both caller codes
        /// go into a single ISO statement.
        /// </summary>
        protected void DoubleMCode(int FirstCode, int SecondCode, double? Delay = null)
        {
            ThreeMCodeFunctionBase f = Machine.Emulator != null ? new M_Function() : new M19Function();

            f.Init(MyLine);
            f.FirstCode = FirstCode;
            f.SecondCode = SecondCode;
            f.ThirdCode = 84;

            if (Machine.IsISORunning)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    Machine.QueueISO(IN.Line(MyLine));

                    m_NewISOBlock = _AI.M79.Value == 1;

                }

                Machine.QueueISO(StatementFormatter.M_Code(FirstCode, SecondCode));

            }

            if (Delay.HasValue)
            {
                f.Delay = Delay.NotNull();

            }

            IEnumerable<InterpreterResult> r = Channel.PLC_SR_Machine.ProcessFunction(this, f);
            Memory = r as IList<InterpreterResult> ?? r.ToList();

        }

        /// <summary>
        /// The general form: all three codes come from the caller and all three are formatted into
        /// the ISO statement.
        /// </summary>
        protected void ThreeMCode(int FirstCode, int SecondCode, int ThirdCode, double? Delay = null)
        {
            ThreeMCodeFunctionBase f = Machine.Emulator != null ? new M_Function() : new M19Function();

            f.Init(MyLine);
            f.FirstCode = FirstCode;
            f.SecondCode = SecondCode;
            f.ThirdCode = ThirdCode;

            if (Machine.IsISORunning)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    Machine.QueueISO(IN.Line(MyLine));

                    m_NewISOBlock = _AI.M79.Value == 1;

                }

                Machine.QueueISO(StatementFormatter.M_Code(FirstCode, SecondCode, ThirdCode));

            }

            if (Delay.HasValue)
            {
                f.Delay = Delay.NotNull();

            }

            IEnumerable<InterpreterResult> r = Channel.PLC_SR_Machine.ProcessFunction(this, f);
            Memory = r as IList<InterpreterResult> ?? r.ToList();

        }

        /// <summary>
        /// Uses its own function type instead of the emulator-based choice, and sets fixed codes.
        /// </summary>
        protected void CloseCollet()
        {
            CloseColletFunction f = new CloseColletFunction();

            f.Init(MyLine);
            f.FirstCode = 4;
            f.SecondCode = 20;
            f.ThirdCode = 24;

            if (Machine.IsISORunning)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    Machine.QueueISO(IN.Line(MyLine));

                    m_NewISOBlock = _AI.M79.Value == 1;

                }

                Machine.QueueISO(StatementFormatter.CloseCollet());

            }

            IEnumerable<InterpreterResult> r = Channel.PLC_SR_Machine.ProcessFunction(this, f);
            IList<InterpreterResult> iResults = r as IList<InterpreterResult> ?? r.ToList();

            Memory = iResults;

        }

        /// <summary>
        /// Matches CloseCollet code for code, so open and close differ only in the function type
        /// and the queued statement.
        /// </summary>
        protected void OpenCollet()
        {
            OpenColletFunction f = new OpenColletFunction();

            f.Init(MyLine);
            f.FirstCode = 4;
            f.SecondCode = 20;
            f.ThirdCode = 24;

            if (Machine.IsISORunning)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    Machine.QueueISO(IN.Line(MyLine));

                    m_NewISOBlock = _AI.M79.Value == 1;

                }

                Machine.QueueISO(StatementFormatter.OpenCollet());

            }

            IEnumerable<InterpreterResult> r = Channel.PLC_SR_Machine.ProcessFunction(this, f);
            IList<InterpreterResult> iResults = r as IList<InterpreterResult> ?? r.ToList();

            Memory = iResults;

        }

        /// <summary>
        /// Sets no codes and takes no delay; only the header, the statement and processing steps
        /// apply.
        /// </summary>
        protected void StartTimer()
        {
            StartTimerFunction f = new StartTimerFunction();

            f.Init(MyLine);

            if (Machine.IsISORunning)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    Machine.QueueISO(IN.Line(MyLine));

                    m_NewISOBlock = _AI.M79.Value == 1;

                }

                Machine.QueueISO(StatementFormatter.StartTimer());

            }

            IEnumerable<InterpreterResult> r = Channel.PLC_SR_Machine.ProcessFunction(this, f);
            IList<InterpreterResult> iResults = r as IList<InterpreterResult> ?? r.ToList();

            Memory = iResults;

        }

        protected void StopTimer()
        {
            StopTimerFunction f = new StopTimerFunction();

            f.Init(MyLine);

            if (Machine.IsISORunning)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    Machine.QueueISO(IN.Line(MyLine));

                    m_NewISOBlock = _AI.M79.Value == 1;

                }

                Machine.QueueISO(StatementFormatter.StopTimer());

            }

            // Processed and stored the same way as the other methods, so Memory always reflects
            // the last call made.
            IEnumerable<InterpreterResult> r = Channel.PLC_SR_Machine.ProcessFunction(this, f);
            IList<InterpreterResult> iResults = r as IList<InterpreterResult> ?? r.ToList();

            Memory = iResults;

        }

    }

}
