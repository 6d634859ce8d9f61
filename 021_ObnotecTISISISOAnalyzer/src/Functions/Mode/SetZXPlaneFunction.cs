/*
 * Sets the current channel's plane to PlaneZC or PlaneZX depending on ActivePlaneZC. It returns
 * one result with clones of the interpretation data taken before and after the change.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
	[Function(Name = "ISOAnalyzerSetZXPlaneFunctionName", HelpIdent = "G018")]
	public partial class SetZXPlaneFunction : SimpleFunction
	{
		private bool _ActivePlaneZC;

		public SetZXPlaneFunction()
		{
			// ActivePlaneZC starts true only when TCEnum.AnalyzerGCodeISO_ZC equals
			// AnalyzerGCodeISO_ZC_1; Interprete reads the property at call time, so later changes
			// through the setter take effect.
			ActivePlaneZC = (TCEnum.AnalyzerGCodeISO_ZC == TCEnum.AnalyzerGCodeISO_ZC_1);
		}

		public bool ActivePlaneZC
		{
			get { return _ActivePlaneZC; }
			set { _ActivePlaneZC = value; }
		}

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			KeyValuePair<int, InterpretationDataChannel> CurChannelData = _InterpretationData.ToList().FirstOrDefault(A => A.Key == _InterpretationData.Channel);
			InterpretationDataChannel ChannelData = CurChannelData.Value;
			InterpreterResult Res = new InterpreterResult();
			Res.OwnerFunction = this;
			Res.InterpretationDataBefore = _InterpretationData.Clone();

			EnumISOPlane ChannelPlaneISO = ChannelData.IsoPlane;

			// Unlike the XY variant, there is no conflict case here: one flag gives two outcomes,
			// and any earlier plane is overwritten.
			ChannelData.IsoPlane = ((ActivePlaneZC == true) ? EnumISOPlane.PlaneZC : EnumISOPlane.PlaneZX);

			Res.InterpretationDataAfter = _InterpretationData.Clone();

			List<InterpreterResult> Res2 = new List<InterpreterResult>();
			Res2.Add(Res);
			return Res2;
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			// Each code element gets a fresh instance, so the flag starts again from the TCEnum
			// comparison rather than being copied from this object.
			SetZXPlaneFunction F = new SetZXPlaneFunction();

			F.DoInitialize(_FunctionCodeElement);

			return F;
		}
	}
}
