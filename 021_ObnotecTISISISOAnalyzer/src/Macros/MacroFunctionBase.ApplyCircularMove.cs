/*
 * Builds a clockwise circular-move function from whichever optional axis, feed, radius and
 * centre-offset values a macro passes, evaluates it against this macro's source code, and adds the
 * resulting interpreter results to the macro. When IsExtendedDescription is set, it also appends a
 * readable text for each supplied value to the extended comment kept under this.PositionKey. The
 * method reads and writes the shared flags m_SameBlock and m_NewISOBlock. A tool is selected
 * through SelectTool before the move itself is evaluated and added.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : Functions.SimpleFunction
    {
        protected void ApplyCircularMove(
            double? X = null, double? Y = null, double? Z = null,
            double? A = null, double? B = null, double? C = null,
            double? U = null, double? V = null, double? W = null,
            double? H = null, double? Ht = null,
            double? F = null,
            double? R = null, double? I = null, double? J = null, double? K = null,
            int? T = null, int? D = null,
            bool _Rapid = false)
        {
            // Method holds the runtime type name of the calling macro, so a derived macro is
            // recorded under its own name rather than under MacroFunctionBase.
            CWCircularMoveFunction l_C = new CWCircularMoveFunction() { Method = this.GetType().ToString() };

            l_C.Rapid = _Rapid;

            if (IsExtendedDescription)
            {
                // A line break is appended to the extended comment unless this call continues the
                // same block and no new ISO block is pending. m_NewISOBlock is then reassigned
                // from an embedded integer, where any nonzero value means true.
                if (!m_SameBlock || m_NewISOBlock)
                {
                    CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendLine();
                    m_NewISOBlock = EmbeddedDataReader.ReadInt32(82844) != 0;
                }
                StringBuilder l_SB = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).Append(StringResources.ReadString(14434));
            }

            // The length unit starts from one embedded value and is replaced by another when the
            // machine type's setting for calculating the length unit is MILLIMETERS. It only
            // affects how numbers are formatted in the description text; the stored positions
            // receive the raw doubles.
            int l_LengthUnit = EmbeddedDataReader.ReadInt32(82848);
            if (Utility.GetProgramForCMPToUseForCalculatingLengthUnit(this.SourceCode.MachineType) == Utility.EProgramForCMPToUseForCalculatingLengthUnit.MILLIMETERS)
            {
                l_LengthUnit = EmbeddedDataReader.ReadInt32(82856);
            }
            // X
            if (X.HasValue)
            {
                // Each supplied axis is stored in Positions under a resource-string key, and the
                // same string is used as the value's name. Axes left null add no entry, so the
                // move holds only the axes the macro supplied. Every value is wrapped together
                // with this.Evaluator.
                l_C.Positions[StringResources.ReadString(2879)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(2879), X.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBX = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedX, Utility.FormatLength(X.Value, l_LengthUnit));
                }
            }
            // Y
            if (Y.HasValue)
            {
                l_C.Positions[StringResources.ReadString(2873)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(2873), Y.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBY = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedY, Utility.FormatLength(Y.Value, l_LengthUnit));
                }
            }

            // Z
            if (Z.HasValue)
            {
                l_C.Positions[StringResources.ReadString(3165)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(3165), Z.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBZ = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedZ, Utility.FormatLength(Z.Value, l_LengthUnit));
                }
            }

            // At
            if (A.HasValue)
            {
                // The A value is written with the IPMExtTeachRelatedAt text, and like the other
                // axes it is formatted as a length with l_LengthUnit.
                l_C.Positions[StringResources.ReadString(4852)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(4852), A.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBA = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedAt, Utility.FormatLength(A.Value, l_LengthUnit));
                }
            }

            // B
            if (B.HasValue)
            {
                l_C.Positions[StringResources.ReadString(4855)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(4855), B.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBB = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedB, Utility.FormatLength(B.Value, l_LengthUnit));
                }
            }

            // C
            if (C.HasValue)
            {
                l_C.Positions[StringResources.ReadString(2876)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(2876), C.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBC = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedC, Utility.FormatLength(C.Value, l_LengthUnit));
                }
            }

            // U
            if (U.HasValue)
            {
                l_C.Positions[StringResources.ReadString(8329)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(8329), U.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBU = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedU, Utility.FormatLength(U.Value, l_LengthUnit));
                }
            }

            // V
            if (V.HasValue)
            {
                l_C.Positions[StringResources.ReadString(8332)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(8332), V.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBV = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedV, Utility.FormatLength(V.Value, l_LengthUnit));
                }
            }

            // W
            if (W.HasValue)
            {
                l_C.Positions[StringResources.ReadString(8335)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(8335), W.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBW = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedW, Utility.FormatLength(W.Value, l_LengthUnit));
                }
            }

            // H
            if (H.HasValue)
            {
                l_C.Positions[StringResources.ReadString(9074)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(9074), H.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBH = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedH, Utility.FormatLength(H.Value, l_LengthUnit));
                }
            }

            // Ht
            if (Ht.HasValue)
            {
                // Ht is stored like the other axes, but unlike them it adds no text to the
                // extended description.
                l_C.Positions[StringResources.ReadString(14411)] = new Data.Position.DoubleWithUnit(StringResources.ReadString(14411), Ht.Value, this.Evaluator);
            }

            // F
            if (F.HasValue)
            {
                // F, R and the I/J/K offsets go into their own properties rather than the
                // Positions dictionary. F is still formatted as a length with l_LengthUnit in the
                // description.
                l_C.F = new Data.Position.DoubleWithUnit(StringResources.ReadString(8338), F.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBF = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedF, Utility.FormatLength(F.Value, l_LengthUnit));
                }
            }

            // R
            if (R.HasValue)
            {
                // R is assigned independently of I, J and K. If a macro supplies both forms, both
                // are stored on the move.
                l_C.R = new Data.Position.DoubleWithUnit(StringResources.ReadString(9101), R.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBR = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedR, Utility.FormatLength(R.Value, l_LengthUnit));
                }
            }

            // I
            if (I.HasValue)
            {
                // The I, J and K values are kept in AuxI, AuxJ and AuxK, each named by its own
                // resource string.
                l_C.AuxI = new Data.Position.DoubleWithUnit(StringResources.ReadString(9077), I.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBI = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedI, Utility.FormatLength(I.Value, l_LengthUnit));
                }
            }

            // J
            if (J.HasValue)
            {
                l_C.AuxJ = new Data.Position.DoubleWithUnit(StringResources.ReadString(9080), J.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBJ = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedJ, Utility.FormatLength(J.Value, l_LengthUnit));
                }
            }

            // K
            if (K.HasValue)
            {
                l_C.AuxK = new Data.Position.DoubleWithUnit(StringResources.ReadString(9083), K.Value, this.Evaluator);
                if (IsExtendedDescription)
                {
                    StringBuilder l_SBK = CMP.Comment.GetCurrentExtendedCommentFor(this.PositionKey).AppendFormat(Resources.IPMExtTeachRelatedK, Utility.FormatLength(K.Value, l_LengthUnit));
                }
            }

            // T
            if (T.HasValue)
            {
                // m_SameBlock is saved, overridden from an embedded value only for the duration of
                // SelectTool, and then restored. Code that runs later in this call, and the next
                // caller, therefore see the original flag.
                bool l_SameBlock = m_SameBlock;
                m_SameBlock = EmbeddedDataReader.ReadInt32(82860) != 0;
                // D is only read when T is given. Without T, a supplied D is ignored, and when T
                // is given without D, an embedded default is used as the second SelectTool
                // argument.
                if (D.HasValue)
                {
                    SelectTool(T.Value, D.Value);
                }
                else
                {
                    SelectTool(T.Value, EmbeddedDataReader.ReadInt32(82864));
                }
                m_SameBlock = l_SameBlock;
            }

            // Evaluation happens only after all fields are set, so the move function sees every
            // supplied value and the Rapid flag.
            IEnumerable<InterpreterResult> l_Results = l_C.EvaluateFunction(this.SourceCode);
            // An existing IList result is reused as it is. Any other sequence is materialised with
            // ToList, which means a lazily produced result is enumerated only once here.
            IList<InterpreterResult> l_Function = l_Results as IList<InterpreterResult>;
            if (!(l_Results is IList<InterpreterResult>))
            {
                l_Function = l_Results.ToList();
            }

            // The evaluated results are appended to this macro's own functions, after any
            // functions that SelectTool may have added.
            this.AddFunctions(l_Function);
        }
    }
}
