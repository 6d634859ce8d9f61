/*
 * Builds one rapid-move (G0) function from whichever axis targets the caller supplies and runs it
 * against the current program. Each supplied axis value is registered on the move through
 * ISIOMachineOption.AddPosition. When GenerateISOCode is set, the same values are also appended as
 * text to the ISO block of the program's start file, which is assumed to be a MacroFile. An
 * optional tool selection and rotary axis are applied before the move is executed. Its results are
 * then passed to WriteISO.
 */
using System;
using System.Linq;
using ExpressionInterpreter;
using Obnotec.ISIS.ISOAnalyzer.Data;
using MachineProcess = Obnotec.ISIS.ISOAnalyzer.Data.Database.Machine;
using System.Text;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        #region Functions
        /// <summary>
        /// Method that build the G0 function as it has to be with all its parameters.
        /// </summary>
        /// <param name="X">X coordinate position.</param>
        /// <param name="Y">Y coordinate position.</param>
        /// <param name="Z">Z coordinate position.</param>
        /// <param name="A">A coordinate position.</param>
        /// <param name="B">B coordinate position.</param>
        /// <param name="C">C coordinate position.</param>
        /// <param name="U">U coordinate position.</param>
        /// <param name="V">V coordinate position.</param>
        /// <param name="W">W coordinate position.</param>
        /// <param name="H">H coordinate position.</param>
        /// <param name="Ht">Height of the tool in the axis.</param>
        /// <param name="T">Tool number.</param>
        /// <param name="D">Geometry Number.</param>
        /// <param name="RotaryAxis">Rotary Axis involved.</param>
        protected void EmitRapidMove(Double? X = null, Double? Y = null,  Double? Z = null, Double? A = null, 
                          Double? B = null, Double? C = null,  Double? U = null, Double? V = null, 
                          Double? W = null, Double? H = null,  Double? Ht = null, 
                          Int32? T = null, Int32? D = null, Axis RotaryAxis = null)
        {
            //We build the G0 function
            RapidMoveFunction oReturn = new RapidMoveFunction(this);

            //Start of the ISO block.
            if (this.GenerateISOCode)
            {
                // A line break starts a fresh ISO line only when the macro is not in same-block
                // mode or a new block has been requested; otherwise the text continues on the
                // current line.
                if (!this.m_SameBlock || this.m_NewISOBlock)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendLine();
                    // The new-block request is reset from a stored integer (nonzero means true),
                    // so whether the next call starts a new line depends on that stored value and
                    // on m_SameBlock.
                    this.m_NewISOBlock = EmbeddedDataReader.ReadInt32(82796) != 0;
                }
                ((MacroFile)Program.StartFile).ISOBlock.Append(Resources.GetString(Resources.Message.TheaxisPositioningisinthesameblock));
            }

            // iAxisValue is the number of decimal places passed to Math.Round for every axis value
            // written to the ISO text; with 3, X = 12.34567 would be written as 12.346.
            Int32 iAxisValue = EmbeddedDataReader.ReadInt32(82800);
            // When the program type matches a stored code, a different stored precision replaces
            // the default.
            if (Program.ProgramType == EmbeddedDataReader.ReadInt32(82804))
            {
                iAxisValue = EmbeddedDataReader.ReadInt32(82808);
            }

            //Position in X
            if (X.HasValue)
            {
                // The position is recorded on the move even when no ISO text is generated, so the
                // move's execution does not depend on GenerateISOCode.
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("X"), X.Value, this);
                // Axes are appended in the fixed order X, Y, Z, A, B, C, U, V, W, H, whatever
                // order the caller names the arguments in.
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14312), Math.Round(X.Value, iAxisValue));
                }
            }

            //Position in Y.
            if (Y.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("Y"), Y.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14323), Math.Round(Y.Value, iAxisValue));
                }
            }

            //Position in Z.
            if (Z.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("Z"), Z.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14334), Math.Round(Z.Value, iAxisValue));
                }
            }

            //Position in A.
            if (A.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("A"), A.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14345), Math.Round(A.Value, iAxisValue));
                }
            }

            //Position in B.
            if (B.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("B"), B.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14356), Math.Round(B.Value, iAxisValue));
                }
            }

            //Position in C.
            if (C.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("C"), C.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14151), Math.Round(C.Value, iAxisValue));
                }
            }

            //Position in U.
            if (U.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("U"), U.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14367), Math.Round(U.Value, iAxisValue));
                }
            }

            //Position in V.
            if (V.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("V"), V.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14378), Math.Round(V.Value, iAxisValue));
                }
            }

            //Position in W.
            if (W.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("W"), W.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14389), Math.Round(W.Value, iAxisValue));
                }
            }

            //Position in H.
            if (H.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("H"), H.Value, this);
                if (this.GenerateISOCode)
                {
                    ((MacroFile)Program.StartFile).ISOBlock.AppendFormat(StringResources.ReadString(14400), Math.Round(H.Value, iAxisValue));
                }
            }

            // Ht is registered as a position on the axis named "DIST" but, unlike the other axes,
            // no ISO text is appended for it.
            if (Ht.HasValue)
            {
                ISIOMachineOption.AddPosition(oReturn, MachineProcess.GetAxisByName("DIST"), Ht.Value, this);
            }

            //We add the tool.
            if (T.HasValue)
            {
                // The caller's same-block mode is saved so it can be overridden only for the tool
                // selection below.
                Boolean bSameBlock = this.m_SameBlock;
                // During SelectTool, m_SameBlock takes a stored setting, so any ISO output from
                // the tool selection uses that mode rather than the caller's.
                this.m_SameBlock = EmbeddedDataReader.ReadInt32(82812) != 0;
                if (D.HasValue)
                {
                    // An explicit geometry number is used when the caller gives one.
                    this.SelectTool(T.Value, D.Value);
                }
                else
                {
                    // Without D, a stored default geometry number is passed instead.
                    this.SelectTool(T.Value, EmbeddedDataReader.ReadInt32(82816));
                }
                // The saved mode is restored so later moves in this macro keep the caller's block
                // behaviour.
                this.m_SameBlock = bSameBlock;
            }

            //Set the rotary axis.
            if (RotaryAxis != null)
            {
                // Only a non-null axis is assigned, so the move otherwise keeps whatever rotary
                // axis it had after construction.
                oReturn.RotaryAxis = RotaryAxis;
            }

            // Exec runs after all positions, the tool selection and the rotary axis are in place;
            // ToList evaluates its results once, before they are written.
            var lResults = oReturn.Exec(this.Program).ToList();
            // WriteISO receives the executed move's results.
            this.WriteISO(lResults);            
        }
        #endregion
    }
}
