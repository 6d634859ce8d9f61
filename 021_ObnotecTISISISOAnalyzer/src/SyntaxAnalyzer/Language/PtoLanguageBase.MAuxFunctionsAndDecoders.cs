/*
 * Registers auxiliary M functions for channels 2 and up, and decodes the parameters of tool
 * geometry, G68_3 and G130 blocks. Each decoder walks the address/element map of a block, converts
 * the first element of each address it recognises through GetFunctionParameter, and marks that
 * element interpreted so other addresses stay available for later handling. When an expected
 * address is missing, the decoder assigns a new FunctionParameter carrying only the address name.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	using Data;
	using Obnotec.TISIS.ISOAnalyzer.Data;
	using Functions;
	using System.Collections.Generic;
	using System;
	using Obnotec.TISIS.ISOAnalyzer.Data.Features;
	using System.Linq;
	using Functions.Tool.TMCC;
	using ctl = Functions.InclinedPlane;
	using Functions.Threading;
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

	public partial class PtoLanguageBase : ISOLanguageBase
	{
		/// <summary>
		/// Returns a map from channel number to function table. Channel 1 never gets an entry, and
		/// if _NbChannel is below 2 the map is empty.
		/// </summary>
		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
		{
			Dictionary<int, IDictionary<string, IInterpretableFunction>> d = new Dictionary<int, IDictionary<string, IInterpretableFunction>>();

			Dictionary<string, IInterpretableFunction> df = new Dictionary<string, IInterpretableFunction>();
			// Each key is "M" followed by the 32 hex digits of a new Guid, so keys are distinct
			// within a call and differ between calls. The 24 entries cycle through the three
			// function types eight times.
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new ToolSetFunction());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new MoveB());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new RapidValueR());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new ToolSetFunction());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new MoveB());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new RapidValueR());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new ToolSetFunction());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new MoveB());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new RapidValueR());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new ToolSetFunction());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new MoveB());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new RapidValueR());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new ToolSetFunction());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new MoveB());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new RapidValueR());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new ToolSetFunction());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new MoveB());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new RapidValueR());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new ToolSetFunction());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new MoveB());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new RapidValueR());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new ToolSetFunction());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new MoveB());
			df.Add("M" + Guid.NewGuid().ToString().Replace("-", ""), new RapidValueR());
			// Because d starts empty here, each channel enters the first branch once.
			for (int nCh = 2; nCh <= _NbChannel; nCh += 1)
			{
				if (!d.ContainsKey(nCh))
				{
					// ToDictionary copies the key/value pairs into a new dictionary per channel.
					// The function objects themselves are not cloned, so every channel shares the
					// same instances.
					d.Add(nCh, df.ToDictionary(e => e.Key, e => e.Value));
				}
				else
				{
					foreach (KeyValuePair<string, IInterpretableFunction> t in df)
					{
						d[nCh].Add(t.Key, t.Value);
					}
				}
			}
			return d;
		}

		/// <summary>
		/// Reads the integer value written under the "G91" address into GeometryId. All other
		/// addresses are left uninterpreted.
		/// </summary>
		public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			using (var r = _SyntaxCodeElements.GetEnumerator())
			{
				while (r.MoveNext())
				{
					var s = r.Current;
					switch (s.Key)
					{
						case "G91":
							// Only the first element in the list for this address is read and
							// marked. Repeated occurrences stay uninterpreted.
							_Function.GeometryId = this.GetFunctionParameter<int>("G91", s.Value.First().Parameter);
							s.Value.First().IsInterpreted = true;
							break;
						default:
							break;
					}
				}
			}

			// Ensures GeometryId is always assigned after decoding, even when the block has no G91
			// address.
			if (!_Function.GeometryId.IsSet)
			{
				_Function.GeometryId = new FunctionParameter<int>("G91");
			}
		}

		/// <summary>
		/// Fills the I, J and K doubles of an InclinedPlaneOn from the matching addresses.
		/// </summary>
		protected void DecodeG68_3Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// The cast throws InvalidCastException if the caller passes any other function type.
			ctl::InclinedPlaneOn ip = (ctl::InclinedPlaneOn)_Function;

			using (var r = _SyntaxCodeElements.GetEnumerator())
			{
				while (r.MoveNext())
				{
					var s = r.Current;
					switch (s.Key)
					{
						case "I":
							ip.I = this.GetFunctionParameter<double>(s.Key, s.Value.First().Parameter);
							s.Value.First().IsInterpreted = true;
							break;
						case "J":
							ip.J = this.GetFunctionParameter<double>(s.Key, s.Value.First().Parameter);
							s.Value.First().IsInterpreted = true;
							break;
						case "K":
							ip.K = this.GetFunctionParameter<double>(s.Key, s.Value.First().Parameter);
							s.Value.First().IsInterpreted = true;
							break;
						default:
							break;
					}
				}
			}

			if (!ip.I.IsSet)
			{
				ip.I = new FunctionParameter<double>("I");
			}
			if (!ip.J.IsSet)
			{
				ip.J = new FunctionParameter<double>("J");
			}
			if (!ip.K.IsSet)
			{
				ip.K = new FunctionParameter<double>("K");
			}
		}

		/// <summary>
		/// Reads the integer C address into an EnableThreading function. The cast fails for any
		/// other function type.
		/// </summary>
		protected void DecodeG130Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			EnableThreading et = (Functions.Threading.EnableThreading)_Function;

			using (var r = _SyntaxCodeElements.GetEnumerator())
			{
				while (r.MoveNext())
				{
					var s = r.Current;
					switch (s.Key)
					{
						case "C":
							et.C = this.GetFunctionParameter<int>(s.Key, s.Value.First().Parameter);
							s.Value.First().IsInterpreted = true;
							break;
						default:
							break;
					}
				}
			}

			// Assigned when C is absent, so C is never left as the unset value.
			if (!et.C.IsSet)
			{
				et.C = new FunctionParameter<int>("C");
			}
		}
	}
}
