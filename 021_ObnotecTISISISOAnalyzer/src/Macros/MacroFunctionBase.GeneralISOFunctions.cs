/*
 * Each protected method turns one ISO G-code call into a function object, registers it on the
 * current ISO block, adds its parameters as coordinates, interprets it into the model and appends
 * the results to Results. When solveNumExpressions() is true, a text marker and parameter values
 * are also appended to the block's NC text. The m_SameBlock and m_NewISOBlock flags decide whether
 * that text starts on a new line. AddISOCommand always runs before InterpretPassToModel.
 */
#region using
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
#endregion using
namespace Obnotec.TISIS.ISOAnalyzer.Macros
	{
	public abstract partial class MacroFunctionBase : SimpleFunction
		{
		#region General ISO functions

		#region G55 Origin shifting
		/// <summary>
		/// Applies the G55 origin shift. It takes no parameters, so the function is interpreted
		/// without coordinates.
		/// </summary>
		protected void G55()
			{
			var origin = new Functions.Shifting.OriginShiftingG55();
			base.ISOBlock.AddISOCommand(origin, "1", this.Context.Name);
			if(solveNumExpressions())
				{
				// A line break is written when this call is not in the same block or a new block
				// was flagged. Clearing m_NewISOBlock afterwards stops later text in the same
				// block from breaking the line again.
				if (!m_SameBlock || m_NewISOBlock)
					{
					this.ISOBlock.m_NCBlock.Append("\r\n");
					m_NewISOBlock = false;
					}
				this.ISOBlock.m_NCBlock.Append(";Offsets:");
				}
			var Res = this.ISOBlock.InterpretPassToModel(origin, this.ISOContext);

			// If Res is already a list it is reused as is. Otherwise it is enumerated once by
			// ToList, so AddRange does not enumerate it a second time.
			var ResL = Res as IList<InterpreterResult> ?? Res.ToList();
			this.Results.AddRange(ResL);
			}
		#endregion
		#region G56 Origin shifting
		/// <summary>
		/// Applies the G56 origin shift. It follows the same steps as G55 but uses the G56 shift
		/// function.
		/// </summary>
		protected void G56()
			{
			var origin = new Functions.Shifting.OriginShiftingG56();
			base.ISOBlock.AddISOCommand(origin, "1", this.Context.Name);
			if(solveNumExpressions())
				{
				if (!m_SameBlock || m_NewISOBlock)
					{
					this.ISOBlock.m_NCBlock.Append("\r\n");
					m_NewISOBlock = false;
					}
				this.ISOBlock.m_NCBlock.Append(";Offsets:");
				}
			var Res = this.ISOBlock.InterpretPassToModel(origin, this.ISOContext);

			var ResL = Res as IList<InterpreterResult> ?? Res.ToList();
			this.Results.AddRange(ResL);
			}
		#endregion
		#region G50.2 Disable polygoning

		/// <summary>
		/// Disables polygoning. No coordinates are attached before interpretation.
		/// </summary>
		protected void G50_2()
            {
            var func = new Functions.Polygoning.DisablePolygoningFunction();
            base.ISOBlock.AddISOCommand(func, "1", this.Context.Name);
            if (solveNumExpressions())
                {
                if (!m_SameBlock || m_NewISOBlock)
                    {
                    this.ISOBlock.m_NCBlock.Append("\r\n");
                    m_NewISOBlock = false;
                    }
                this.ISOBlock.m_NCBlock.Append(";Offsets:");
                }
            var Res = this.ISOBlock.InterpretPassToModel(func, this.ISOContext);
            var ResL = Res as IList<InterpreterResult> ?? Res.ToList();
            this.Results.AddRange(ResL);
			}
		#endregion
		#region G51.2 Enable polygoning
		/// <summary>
		/// Enables polygoning. P and Q are always attached as coordinates, while R and S are
		/// attached and written to the NC text only when they have values.
		/// </summary>
		protected void G51_2(int P, int Q, double? R = null, int? S = null)
			{
            var func = new Functions.Polygoning.EnablePolygoningFunction();
            base.ISOBlock.AddISOCommand(func, "1", this.Context.Name);
            if (solveNumExpressions())
				{
				if(!m_SameBlock || m_NewISOBlock)
					{
					this.ISOBlock.m_NCBlock.Append("\r\n");
					m_NewISOBlock = false;
					}
				this.ISOBlock.m_NCBlock.Append(";CBLK:");
				}
			// The coordinates are added before InterpretPassToModel, so the interpreter sees them.
			func.AddCoordinate('P', new NumberExpression(P));
			func.AddCoordinate('Q', new NumberExpression(Q));
			if(R.HasValue)
				{
				func.AddCoordinate('R', new NumberExpression(R.Value));
				if(solveNumExpressions()) 
					this.ISOBlock.m_NCBlock.Append("R:" + R.Value);
				}
			if(S.HasValue)
				{
				func.AddCoordinate('S', new NumberExpression(S.Value));
				if(solveNumExpressions()) this.ISOBlock.m_NCBlock.Append("S:" + S.Value);
				}
			var Res = this.ISOBlock.InterpretPassToModel(func, this.ISOContext);
			var ResL = Res as IList<InterpreterResult> ?? Res.ToList();
			this.Results.AddRange(ResL);
			}
		#endregion
		#region Set Maximal Spindle Speed "G92"
		/// <summary>
		/// Sets maximal spindle speed"G92"
		/// </summary>
		/// <param name="S">Maximal rotation speed RPM</param>
		protected void G92(double S)
			{
			// For example, G92(3000) writes "S:3000" to the NC text and attaches S = 3000 as a
			// coordinate.
			var func = new SetMaximalSpindleSpeed();
			base.ISOBlock.AddISOCommand(func, "1", this.Context.Name);
			if(solveNumExpressions())
				{
				if (!m_SameBlock || m_NewISOBlock)
					{
					this.ISOBlock.m_NCBlock.Append("\r\n");
					m_NewISOBlock = false;
					}
				this.ISOBlock.m_NCBlock.Append("S:" + S);
				}
			func.AddCoordinate('S', new NumberExpression(S));
			var Res = this.ISOBlock.InterpretPassToModel(func, this.ISOContext);
			var ResL = Res as IList<InterpreterResult> ?? Res.ToList();
			this.Results.AddRange(ResL);
			}
		#endregion
		#region G96s - Constant surface speed ON
		/// <summary>
		/// G96
		/// </summary>
		/// <param name="M">Optional: Rotation Direction
		/// ●If the M value applies, appropriate M3/M4
		///   will be output accordingly
		/// ●If you do not specify this parameter, 
		///   velocity is not specified
		/// </param>
		/// <param name="S">Optional: Rotation speed m/min</param>
		protected void G96(int? M = null, double? S = null)
			{
			var func = new ConstantSurfaceSpeedFunctionON();
			base.ISOBlock.AddISOCommand(func, "1", this.Context.Name);
			if (solveNumExpressions())
				{
				if (!m_SameBlock || m_NewISOBlock)
					{
					this.ISOBlock.m_NCBlock.Append("\r\n");
					m_NewISOBlock = false;
					}
				this.ISOBlock.m_NCBlock.Append(";CBLK:");
				}
			if(M.HasValue)
				{
				// Values above 4 carry a number in their tens digit, which is added as an "S"
				// coordinate using integer division. For example, M = 14 gives "1" and M = 3 adds
				// nothing.
				if (M > 4)
					{
					func.AddCoordinate("S", (M.Value / 10).ToString(CultureInfo.InvariantCulture));
					}
				// The direction defaults to M3 and becomes M4 only when the last digit is 4. So 4
				// and 14 give M4, while 3 and 13 give M3.
				func.M = EnumCircularDirectionG96.M3;
				if(M % 10 == 4)
					func.M = EnumCircularDirectionG96.M4;
				// The full M value is attached unchanged, even when its tens digit was already
				// added as "S" above.
				func.AddCoordinate('M', new NumberExpression(M.Value));
				if(solveNumExpressions()) 
					this.ISOBlock.m_NCBlock.Append("M:" + M.Value);
				}
			if(S.HasValue)
				{
				// If M was above 4, this is a second S coordinate for the same function. What
				// AddCoordinate does with the two depends on its own code.
				func.AddCoordinate('S', new NumberExpression(S.Value));
				if(solveNumExpressions()) 
					this.ISOBlock.m_NCBlock.Append("S:" + S.Value);
				}
			var Res = this.ISOBlock.InterpretPassToModel(func, this.ISOContext);
			var ResL = Res as IList<InterpreterResult> ?? Res.ToList();
			this.Results.AddRange(ResL);
            }
        #endregion
        #endregion
        }
	}
