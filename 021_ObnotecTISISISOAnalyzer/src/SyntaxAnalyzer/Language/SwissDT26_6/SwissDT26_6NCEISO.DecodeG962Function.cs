/*
 * Decodes a G962 block into a HexaLobeMillingCycle. DecodeG962Function casts the function to that
 * cycle type, which throws InvalidCastException for any other type. It then walks the syntax
 * elements grouped by key, and for each key it recognises it calls SetG962Parameter with a value
 * type (int or double) and a flag read from embedded data. SetG962Parameter takes the first
 * element of the group, sets the parameter on the cycle from the value computed by
 * GetFunctionParameter, and then sets the flag on that element.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Windows.Media.Media3D;
using Singletons;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
	/// <summary>
	/// Codificación ISO para el torno Swiss DT 26:6
	/// </summary>
	public partial class SwissDT26_6NCEISO : ISOFanucTypeA
	{
		/// <summary>
		/// Descodifica la función G962.
		/// </summary>
		/// <param name="_Function"></param>
		/// <param name="_SyntaxCodeElements"></param>
		/// <param name="_ProgramContext"></param>
		public void DecodeG962Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// La función es del tipo HexaLobeMillingCycle
			Functions.Macros.ObnotecCycles.HexaLobeMillingCycle function = (Functions.Macros.ObnotecCycles.HexaLobeMillingCycle)_Function;

			// Dictionary keys are unique, so each parameter is set at most once per call. Keys
			// matching none of the branches are skipped without any error.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> partition in _SyntaxCodeElements)
			{
				// The first matching branch wins. Each branch's generic argument decides whether
				// GetFunctionParameter reads the value as int or double. The flag is true when the
				// embedded integer for that branch is nonzero.
				if (partition.Key == StringResources.ReadString(4852))
					SetG962Parameter<int>(function, StringResources.ReadString(4852), partition.Value, EmbeddedDataReader.ReadInt32(59396) != 0);
				else if (partition.Key == StringResources.ReadString(4855))
					SetG962Parameter<int>(function, StringResources.ReadString(4855), partition.Value, EmbeddedDataReader.ReadInt32(59400) != 0);
				else if (partition.Key == StringResources.ReadString(2876))
					SetG962Parameter<double>(function, StringResources.ReadString(2876), partition.Value, EmbeddedDataReader.ReadInt32(59404) != 0);
				else if (partition.Key == StringResources.ReadString(9000))
					SetG962Parameter<double>(function, StringResources.ReadString(9000), partition.Value, EmbeddedDataReader.ReadInt32(59408) != 0);
				else if (partition.Key == StringResources.ReadString(9089))
					SetG962Parameter<int>(function, StringResources.ReadString(9089), partition.Value, EmbeddedDataReader.ReadInt32(59412) != 0);
				else if (partition.Key == StringResources.ReadString(8338))
					SetG962Parameter<double>(function, StringResources.ReadString(8338), partition.Value, EmbeddedDataReader.ReadInt32(59416) != 0);
				else if (partition.Key == StringResources.ReadString(9074))
					SetG962Parameter<int>(function, StringResources.ReadString(9074), partition.Value, EmbeddedDataReader.ReadInt32(59420) != 0);
				else if (partition.Key == StringResources.ReadString(9077))
					SetG962Parameter<double>(function, StringResources.ReadString(9077), partition.Value, EmbeddedDataReader.ReadInt32(59424) != 0);
				else if (partition.Key == StringResources.ReadString(9080))
					SetG962Parameter<double>(function, StringResources.ReadString(9080), partition.Value, EmbeddedDataReader.ReadInt32(59428) != 0);
				else if (partition.Key == StringResources.ReadString(9083))
					SetG962Parameter<double>(function, StringResources.ReadString(9083), partition.Value, EmbeddedDataReader.ReadInt32(59432) != 0);
				else if (partition.Key == StringResources.ReadString(7801))
					SetG962Parameter<double>(function, StringResources.ReadString(7801), partition.Value, EmbeddedDataReader.ReadInt32(59436) != 0);
				else if (partition.Key == StringResources.ReadString(3165))
					SetG962Parameter<double>(function, StringResources.ReadString(3165), partition.Value, EmbeddedDataReader.ReadInt32(59440) != 0);
			}
		}

		/// <summary>
		/// Asigna un parámetro del ciclo G962 y marca su elemento de código.
		/// </summary>
		private void SetG962Parameter<T>(Functions.Macros.ObnotecCycles.HexaLobeMillingCycle function, string name, List<SyntaxAnalyserCodeElement> elements, bool flag)
		{
			// First() throws InvalidOperationException on an empty list, so every recognised key
			// must carry at least one element. Only this element is wrapped and flagged; the whole
			// list still goes to GetFunctionParameter.
			SyntaxAnalyserCodeElement first = elements.First();
			// The value is computed before SetParameter runs, so an exception while reading it
			// leaves the cycle parameter unchanged.
			ParameterSetter.SetParameter(DateRange.AsCycle(function), name, GetFunctionParameter<T>(elements, ParameterValueWrapper.Wrap(first)));
			// This runs after the parameter is set, so if SetParameter throws, the element's flag
			// is not set.
			BothHolder63.SetFlag(first, flag);
		}
	}
}
