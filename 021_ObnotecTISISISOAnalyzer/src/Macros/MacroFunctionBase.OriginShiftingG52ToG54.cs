/*
 * Macro helpers that build origin-shifting function objects (G52, G52.1, G53 cancel, G54) for the
 * current Block, fill in whichever axes the caller passed, run them against SVG and hand the
 * results to SetExecError. G52, G53 and G54 also echo the call into the ISO trace when TraceISO is
 * on, sharing the m_SameBlock and m_NewISOBlock flags to decide when a new trace line starts.
 * G52_1 writes no trace. Each helper materialises its results into a list before reporting errors.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Añade un G52 al gestor de traslación
        /// </summary>
        protected void G52(double? X = null, double? Y = null, double? Z = null, double? C = null)
        {
            // The shifting object is bound to the macro's current Block before any axis is set, so
            // the results it produces belong to that block.
            AddingShiftingG52 shiftingG52 = new AddingShiftingG52();
            shiftingG52.Block = Block;

            AddingShiftingG52 newOrigin = shiftingG52;

            // Trace output is built only when TraceISO is set; the shifting itself runs either
            // way.
            if (TraceISO)
            {
                // A new trace line starts when this call is not in the same block, or when the
                // previous call left m_NewISOBlock set.
                if (!m_SameBlock || m_NewISOBlock)
                {
                    GetITrace(this).AppendLine();
                    // m_NewISOBlock is re-armed only if IncISOBlocks is non-zero, so with that
                    // setting at zero, later calls in the same block stay on one line.
                    m_NewISOBlock = Interpreter.Config.Default.IncISOBlocks != 0;
                }

                // This indent separates the echoed axes from what is already on the line; G54 uses
                // a single space instead.
                GetITrace(this).Append("    ");
            }

            char identifierCoordinate = 'X';

            // The trace tag is 'R' only when the active G code in SVG is G52, otherwise 'X'. For
            // example, G52(X: 10) under G52 calls GetSignos(N: 10, Number: 'R').
            if (SVG.Value == GCode.G52)
            {
                identifierCoordinate = 'R';
            }

            // A null argument leaves that axis unassigned on newOrigin, so only the axes given are
            // shifted and traced.
            if (X is double XN)
            {
                // G52 passes null as Number to GetCodeG, whereas G53 passes GetSignos(this).
                newOrigin.X = GetCodeG(G: 'X', N: XN, Number: null);

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" X{0}", GetSignos(N: XN, Number: identifierCoordinate));
                }
            }

            if (Y is double YN)
            {
                newOrigin.Y = GetCodeG(G: 'Y', N: YN, Number: null);

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" Y{0}", GetSignos(N: YN, Number: identifierCoordinate));
                }
            }

            if (Z is double ZN)
            {
                newOrigin.Z = GetCodeG(G: 'Z', N: ZN, Number: null);

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" Z{0}", GetSignos(N: ZN, Number: identifierCoordinate));
                }
            }

            if (C is double CN)
            {
                newOrigin.C = GetCodeG(G: 'C', N: CN, Number: null);

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" C{0}", GetSignos(N: CN, Number: identifierCoordinate));
                }
            }

            // The results depend on the shifting object and on SVG, the macro's current G state.
            IEnumerable<InterpreterResult> GetResults = newOrigin.GetActualFunction(SVG);
            // The cast reuses the sequence if it is already a list; otherwise ToList runs a lazy
            // sequence exactly once here, so SetExecError receives a finished list.
            IList<InterpreterResult> enteredResults = GetResults as IList<InterpreterResult> ?? GetResults.ToList();

            // Any error in the results is passed to SetExecError rather than thrown here.
            this.SetExecError(enteredResults);
        }

        /// <summary>
        /// Añade un G52.1 al gestor de traslación
        /// </summary>
        protected void G52_1(double? X = null, double? Y = null, double? Z = null, double? C = null)
        {
            // G52.1 follows the same build-and-run path as G52, but without trace output and
            // without the 'R'/'X' tag choice.
            AddingShiftingG52_1 addingShiftingG52 = new AddingShiftingG52_1();
            addingShiftingG52.Block = Block;

            AddingShiftingG52_1 newOrigin = addingShiftingG52;

            // As in G52, only the non-null axes are assigned.
            if (X is double XN)
            {
                newOrigin.X = GetCodeG(G: 'X', N: XN, Number: null);
            }

            if (Y is double YN)
            {
                newOrigin.Y = GetCodeG(G: 'Y', N: YN, Number: null);
            }

            if (Z is double ZN)
            {
                newOrigin.Z = GetCodeG(G: 'Z', N: ZN, Number: null);
            }

            if (C is double CN)
            {
                newOrigin.C = GetCodeG(G: 'C', N: CN, Number: null);
            }

            // Results are materialised and reported exactly as in G52.
            IEnumerable<InterpreterResult> GetResults = newOrigin.GetActualFunction(SVG);
            IList<InterpreterResult> enteredResults = GetResults as IList<InterpreterResult> ?? GetResults.ToList();

            this.SetExecError(enteredResults);
        }

        /// <summary>
        /// Añade un G53 al gestor de traslación
        /// </summary>
        protected void G53(double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null)
        {
            // G53 uses a CancelOriginShifting object and, unlike G52, accepts the A and B axes as
            // well as X, Y, Z and C.
            CancelOriginShifting shifting = new CancelOriginShifting();
            shifting.Block = Block;

            CancelOriginShifting newOrigin = shifting;

            if (TraceISO)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    GetITrace(this).AppendLine();
                    m_NewISOBlock = Interpreter.Config.Default.IncISOBlocks != 0;
                }

                GetITrace(this).Append("    ");
            }

            // The default tag here is 'G' rather than 'X'; it becomes 'R' only when SVG holds G52.
            char identifierCoordinate = 'G';

            if (SVG.Value == GCode.G52)
            {
                identifierCoordinate = 'R';
            }

            if (X is double XN)
            {
                // Each axis value is passed to GetCodeG together with GetSignos(this) as Number.
                newOrigin.X = GetCodeG(G: 'X', N: XN, Number: GetSignos(this));

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" X{0}", GetSignos(N: XN, Number: identifierCoordinate));
                }
            }

            if (Y is double YN)
            {
                newOrigin.Y = GetCodeG(G: 'Y', N: YN, Number: GetSignos(this));

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" Y{0}", GetSignos(N: YN, Number: identifierCoordinate));
                }
            }

            if (Z is double ZN)
            {
                newOrigin.Z = GetCodeG(G: 'Z', N: ZN, Number: GetSignos(this));

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" Z{0}", GetSignos(N: ZN, Number: identifierCoordinate));
                }
            }

            // A and B are handled like the other axes, assigned only when a value is supplied.
            if (A is double AN)
            {
                newOrigin.A = GetCodeG(G: 'A', N: AN, Number: GetSignos(this));

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" A{0}", GetSignos(N: AN, Number: identifierCoordinate));
                }
            }

            if (B is double BN)
            {
                newOrigin.B = GetCodeG(G: 'B', N: BN, Number: GetSignos(this));

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" B{0}", GetSignos(N: BN, Number: identifierCoordinate));
                }
            }

            if (C is double CN)
            {
                newOrigin.C = GetCodeG(G: 'C', N: CN, Number: GetSignos(this));

                if (TraceISO)
                {
                    GetITrace(this).AppendFormat(" C{0}", GetSignos(N: CN, Number: identifierCoordinate));
                }
            }

            // The cancel object runs against SVG, and its results reach SetExecError as in the
            // other helpers.
            IEnumerable<InterpreterResult> getResults = newOrigin.GetActualFunction(SVG);
            IList<InterpreterResult> enteredResults = getResults as IList<InterpreterResult> ?? getResults.ToList();

            this.SetExecError(enteredResults);
        }

        /// <summary>
        /// Añade un G54 al gestor de traslación
        /// </summary>
        protected void G54()
        {
            // G54 takes no axis arguments, so the object is run with only its Block set.
            OriginShiftingG54 originShifting = new OriginShiftingG54();
            originShifting.Block = Block;

            if (TraceISO)
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    GetITrace(this).AppendLine();
                    m_NewISOBlock = Interpreter.Config.Default.IncISOBlocks != 0;
                }

                // Only the separator is written to the trace; no axis values follow it.
                GetITrace(this).Append(" ");
            }

            // The results are materialised and reported in the same way as the axis-based helpers.
            IEnumerable<InterpreterResult> getResults = originShifting.GetActualFunction(SVG);
            IList<InterpreterResult> enteredResults = getResults as IList<InterpreterResult> ?? getResults.ToList();

            this.SetExecError(enteredResults);
        }
    }
}
