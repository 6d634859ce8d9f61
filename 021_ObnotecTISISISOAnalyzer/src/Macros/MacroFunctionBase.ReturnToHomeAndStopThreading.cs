/*
 * Runs two macro steps, a move of axes to reference and a stop of threading, through one pattern.
 * Each step creates a child function, applies ToZero with the parent G-code, writes an optional
 * develop-mode trace into the parent's letter G-code, executes the function and passes the
 * materialized results to AddResults. Both methods share the m_SameBlock and m_NewISOBlock fields,
 * which decide whether a trace starts on a new line. Only ReturnToHome forwards values as
 * parameters.
 */
using System;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference;
using Obnotec.TISIS.ISOAnalyzer.Functions.Threading;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {

        /// <summary>
        /// Every value is optional, and only those that have a value become parameters of the move.
        /// A call with no arguments executes the move with no parameters. Values are checked, added
        /// and traced in the fixed order X, Y, Z, A, B, C, U, V, W, H, Ht.
        /// </summary>
        protected void ReturnToHome(double? X = null,
            double? Y = null,
            double? Z = null,
            double? A = null,
            double? B = null,
            double? C = null,
            double? U = null,
            double? V = null,
            double? W = null,
            double? H = null,
            double? Ht = null)
        {
            var moveFunction = new MoveAxesToReferenceFunction();

            // ToZero is applied before any parameter is added or Execute is called, and
            // StopThreading keeps the same order.
            moveFunction.ToZero(ParentGCode);

            if (IsDevelopMode())
            {
                // A new trace line starts when the call is outside the same block or when the flag
                // from the previous step is set. The flag is then reloaded from embedded data,
                // where nonzero means true, and the next traced step reads it.
                if (!m_SameBlock || m_NewISOBlock)
                {
                    GetLetterGCode(ParentGCode).AppendLine();

                    m_NewISOBlock = Singletons.EmbeddedDataReader.ReadInt32(82892) != 0;
                }

                GetLetterGCode(ParentGCode).Append("//Axes returned first and then rotations!");
            }

            // Trace rounding uses one embedded digit count, replaced by another when the parent
            // code number equals a third embedded value.
            int decimals = Singletons.EmbeddedDataReader.ReadInt32(82896);

            if (ParentGCode.Code == Singletons.EmbeddedDataReader.ReadInt32(82900))
                decimals = Singletons.EmbeddedDataReader.ReadInt32(82904);

            if (X.HasValue)
            {
                // The parameter receives the unrounded value, and only the trace text is rounded.
                // Math.Round rounds midpoints to even, so with 0 digits a value of 2.5 is traced
                // as 2.
                moveFunction.Parameters.Add("X", Parsing.Append("X", X.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14312), Math.Round(X.Value, decimals));
            }

            if (Y.HasValue)
            {
                moveFunction.Parameters.Add("Y", Parsing.Append("Y", Y.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14323), Math.Round(Y.Value, decimals));
            }

            if (Z.HasValue)
            {
                moveFunction.Parameters.Add("Z", Parsing.Append("Z", Z.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14334), Math.Round(Z.Value, decimals));
            }

            if (A.HasValue)
            {
                moveFunction.Parameters.Add("A", Parsing.Append("A", A.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14345), Math.Round(A.Value, decimals));
            }

            if (B.HasValue)
            {
                moveFunction.Parameters.Add("B", Parsing.Append("B", B.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14356), Math.Round(B.Value, decimals));
            }

            if (C.HasValue)
            {
                moveFunction.Parameters.Add("C", Parsing.Append("C", C.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14151), Math.Round(C.Value, decimals));
            }

            if (U.HasValue)
            {
                moveFunction.Parameters.Add("U", Parsing.Append("U", U.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14367), Math.Round(U.Value, decimals));
            }

            if (V.HasValue)
            {
                moveFunction.Parameters.Add("V", Parsing.Append("V", V.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14378), Math.Round(V.Value, decimals));
            }

            if (W.HasValue)
            {
                moveFunction.Parameters.Add("W", Parsing.Append("W", W.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14389), Math.Round(W.Value, decimals));
            }

            if (H.HasValue)
            {
                moveFunction.Parameters.Add("H", Parsing.Append("H", H.Value, this));

                if (IsDevelopMode())
                    GetLetterGCode(ParentGCode).AppendFormat(Singletons.StringResources.ReadString(14400), Math.Round(H.Value, decimals));
            }

            if (Ht.HasValue)
            {
                // Ht becomes a parameter like the other values but writes no trace text.
                moveFunction.Parameters.Add("Ht", Parsing.Append("Ht", Ht.Value, this));
            }

            // ToList enumerates Execute's results fully here, so any deferred work finishes before
            // AddResults receives them.
            var results = moveFunction.Execute(ParentGCode).ToList();

            AddResults(results);
        }

        /// <summary>
        /// Follows the same reset, trace, execute and collect sequence as ReturnToHome, with no
        /// parameters. Its new-block flag is read from a different embedded position.
        /// </summary>
        protected void StopThreading()
        {
            var function = new StopThreadingOnTopEncoder();

            function.ToZero(ParentGCode);

            if (IsDevelopMode())
            {
                if (!m_SameBlock || m_NewISOBlock)
                {
                    GetLetterGCode(ParentGCode).AppendLine();

                    m_NewISOBlock = Singletons.EmbeddedDataReader.ReadInt32(82908) != 0;
                }

                GetLetterGCode(ParentGCode).Append("//Axes returned first and then rotations!");
            }

            var results = function.Execute(ParentGCode).ToList();

            AddResults(results);
        }
    }
}
