/*
 * Selects the working plane of the current channel from two flags, ActivePlanXC and ActivePlanCY.
 * The constructor sets the flags by comparing TCEnum values, and public properties can change them
 * afterwards. Interprete maps the pair of flags to a plane and records snapshots before and after.
 * Conflicting flags produce a recorded error instead of a plane change.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
	[Function(Name = "ISOAnalyzerSetXYPlaneFunctionName", HelpIdent = "G017")]
	public partial class SetXYPlaneFunction : SimpleFunction
	{
		private bool _ActivePlanXC;
		private bool _ActivePlanCY;

		public SetXYPlaneFunction()
		{
			// Each flag is true only when its two TCEnum members compare equal.
			ActivePlanXC = (TCEnum.AnalyzerGCodeISO_XC == TCEnum.AnalyzerGCodeISO_XC_1);
			ActivePlanCY = (TCEnum.AnalyzerGCodeISO_CY == TCEnum.AnalyzerGCodeISO_CY_1);

		}

		public bool ActivePlanXC
		{
			get { return _ActivePlanXC; }
			set { _ActivePlanXC = value; }
		}

		public bool ActivePlanCY
		{
			get { return _ActivePlanCY; }
			set { _ActivePlanCY = value; }
		}


		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			KeyValuePair<int, InterpretationDataChannel> CurChannelData = _InterpretationData.ToList().FirstOrDefault(A => A.Key == _InterpretationData.Channel);
			InterpretationDataChannel ChannelData = CurChannelData.Value;

			InterpreterResult Res = new InterpreterResult();
			Res.OwnerFunction = this;
			Res.InterpretationDataBefore = _InterpretationData.Clone();

			EnumISOPlane ChannelPlaneISO = ChannelData.IsoPlane;

						
			// Worked cases: XC alone gives PlaneXC, CY alone gives PlaneCY, and neither flag set
			// gives PlaneXY.
			if (ActivePlanXC == true && ActivePlanCY == false)
				ChannelData.IsoPlane = EnumISOPlane.PlaneXC;
			else
			{
				if (ActivePlanXC == false && ActivePlanCY == true)
					ChannelData.IsoPlane = EnumISOPlane.PlaneCY;
				else
				{
					// When both flags are set, the plane is left unchanged. An
					// InterpreterException tied to this function's LexElement is added to the
					// result rather than thrown, so the result is still returned with both
					// snapshots.
					if (ActivePlanXC == true && ActivePlanCY == true)
					{
						InterpreterException IE1 = new InterpreterException("Plane is not active.", null);
						IE1.LexElement = this.LexElement;
						Res.Exceptions.Add(IE1);
					}
					else
						ChannelData.IsoPlane = EnumISOPlane.PlaneXY;
				}
			}

			Res.InterpretationDataAfter = _InterpretationData.Clone();

			List<InterpreterResult> Res2 = new List<InterpreterResult>();
			Res2.Add(Res);
			return Res2;
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			SetXYPlaneFunction F = new SetXYPlaneFunction();

			F.DoInitialize(_FunctionCodeElement);

			return F;
		}


	}
}
