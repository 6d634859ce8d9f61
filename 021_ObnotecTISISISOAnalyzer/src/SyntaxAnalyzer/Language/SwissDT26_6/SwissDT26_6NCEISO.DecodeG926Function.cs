/*
 * Fills a B-axis working-plane function object from the parameters already decoded for its block,
 * then gives each parameter still unset a default. The method walks the dictionary of syntax
 * elements once and matches each key against eight resource strings. A match copies the first
 * element's decoded parameter into the matching property, as a double or an int, and sets that
 * element's IsDecoded flag from an embedded integer. Keys that match none of the eight are passed
 * over. Defaults are applied only after the loop, and only where IsAssigned reports a property as
 * unset.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
	public partial class SwissDT26_6NCEISO : ISOFanucTypeA
	{
		/// <summary>
		/// The function passed in must be a BAxisWorkingPlaneFunction. This method changes the
		/// IsDecoded flags of the elements in the dictionary, and it never reads _ProgramContext.
		/// </summary>
		protected void DecodeG926Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// A function of any other runtime type throws InvalidCastException here, before any
			// property is set.
			BAxisWorkingPlaneFunction bAxisWorkingPlaneFunction = (BAxisWorkingPlaneFunction)_Function;
			// The code stored on the function is read from embedded data rather than taken from
			// the block's own parameters.
			bAxisWorkingPlaneFunction.A3DAxisG926Code = EmbeddedDataReader.ReadInt32(59668);
			// The using block disposes the enumerator. Dictionary keys are unique, so each branch
			// below runs at most once per call.
			using (IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = _SyntaxCodeElements.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, List<SyntaxAnalyserCodeElement>> current = enumerator.Current;
					if (current.Key == StringResources.ReadString(2879))
					{
						// Only the first element under the key is read, and an empty list makes
						// First() throw. Any further elements stay unread and keep their flags.
						bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolZaxisLengthCompensations = GetFunctionParameter<double>(current.Key, current.Value.First().DecodedParameters);
						// Any nonzero embedded integer sets IsDecoded to true, and zero sets it to
						// false.
						current.Value.First().IsDecoded = (EmbeddedDataReader.ReadInt32(59672) != 0);
					}
					else if (current.Key == StringResources.ReadString(2873))
					{
						bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolXaxisRadialCompensations = GetFunctionParameter<double>(current.Key, current.Value.First().DecodedParameters);
						current.Value.First().IsDecoded = (EmbeddedDataReader.ReadInt32(59676) != 0);
					}
					else if (current.Key == StringResources.ReadString(3165))
					{
						bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolZaxisTipPositioningCorrections = GetFunctionParameter<double>(current.Key, current.Value.First().DecodedParameters);
						current.Value.First().IsDecoded = (EmbeddedDataReader.ReadInt32(59680) != 0);
					}
					else if (current.Key == StringResources.ReadString(1480))
					{
						bAxisWorkingPlaneFunction.CPrefiredLoadedToolRadiusOffsetNumber = GetFunctionParameter<int>(current.Key, current.Value.First().DecodedParameters);
						current.Value.First().IsDecoded = (EmbeddedDataReader.ReadInt32(59684) != 0);
					}
					else if (current.Key == StringResources.ReadString(9000))
					{
						bAxisWorkingPlaneFunction.BASAxisWorkingPlaneAngle = GetFunctionParameter<int>(current.Key, current.Value.First().DecodedParameters);
						current.Value.First().IsDecoded = (EmbeddedDataReader.ReadInt32(59688) != 0);
					}
					else if (current.Key == StringResources.ReadString(4855))
					{
						bAxisWorkingPlaneFunction.BMAXTB3Position = GetFunctionParameter<double>(current.Key, current.Value.First().DecodedParameters);
						current.Value.First().IsDecoded = (EmbeddedDataReader.ReadInt32(59692) != 0);
					}
					else if (current.Key == StringResources.ReadString(9003))
					{
						bAxisWorkingPlaneFunction.CWorkingPlaneToNormalToolAngle = GetFunctionParameter<int>(current.Key, current.Value.First().DecodedParameters);
						current.Value.First().IsDecoded = (EmbeddedDataReader.ReadInt32(59696) != 0);
					}
					else if (current.Key == StringResources.ReadString(4852))
					{
						bAxisWorkingPlaneFunction.BMAXWAXPosition = GetFunctionParameter<int>(current.Key, current.Value.First().DecodedParameters);
						current.Value.First().IsDecoded = (EmbeddedDataReader.ReadInt32(59700) != 0);
					}
				}
			}
			// This pass must come after the loop, because IsAssigned has to see the values copied
			// from the block before it decides whether a default is needed.
			if (!IsAssigned(bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolZaxisLengthCompensations))
			{
				bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolZaxisLengthCompensations = GetDefaultValue<double>(StringResources.ReadString(2879));
			}
			if (!IsAssigned(bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolXaxisRadialCompensations))
			{
				bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolXaxisRadialCompensations = GetDefaultValue<double>(StringResources.ReadString(2873));
			}
			if (!IsAssigned(bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolZaxisTipPositioningCorrections))
			{
				bAxisWorkingPlaneFunction.B3DPrefiredLoadedToolZaxisTipPositioningCorrections = GetDefaultValue<double>(StringResources.ReadString(3165));
			}
			if (!IsAssigned(bAxisWorkingPlaneFunction.CPrefiredLoadedToolRadiusOffsetNumber))
			{
				bAxisWorkingPlaneFunction.CPrefiredLoadedToolRadiusOffsetNumber = GetDefaultValue<int>(StringResources.ReadString(1480));
			}
			if (!IsAssigned(bAxisWorkingPlaneFunction.BASAxisWorkingPlaneAngle))
			{
				bAxisWorkingPlaneFunction.BASAxisWorkingPlaneAngle = GetDefaultValue<int>(StringResources.ReadString(9000));
			}
			if (!IsAssigned(bAxisWorkingPlaneFunction.BMAXTB3Position))
			{
				bAxisWorkingPlaneFunction.BMAXTB3Position = GetDefaultValue<double>(StringResources.ReadString(4855));
			}
			if (!IsAssigned(bAxisWorkingPlaneFunction.CWorkingPlaneToNormalToolAngle))
			{
				bAxisWorkingPlaneFunction.CWorkingPlaneToNormalToolAngle = GetDefaultValue<int>(StringResources.ReadString(9614));
			}
			// The last default fills BMAXWAXPosition as an int, the same type the loop uses when
			// it reads this parameter.
			if (!IsAssigned(bAxisWorkingPlaneFunction.BMAXWAXPosition))
			{
				bAxisWorkingPlaneFunction.BMAXWAXPosition = GetDefaultValue<int>(StringResources.ReadString(4852));
			}
		}
	}
}
