/*
 * Sets up a parameter-editing assistant for one ISO program function: it fills fixed choice lists
 * for five parameters found by name, loads the function's values, then sets IsRequired on the
 * dependent parameters. Every lookup matches AssistantParameter.Name against a string read from
 * StringResources, and a list builder whose name is not found does nothing. The flags depend on
 * each other: the working side picks which movement parameter gets a fixed flag, both movement
 * values together decide the secondary parameter, and the presence of the tertiary parameter
 * decides the quaternary one. SetParameter and RemoveParameter re-run that calculation after each
 * edit so the flags follow the current values.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	public class G956_HelicoidalGearHobbingAssistant : ISOAssistantBase
	{
		/// <summary>
		/// Constructeur pour l'assitant G956_HelicoidalGearHobbing
		/// </summary>
		public G956_HelicoidalGearHobbingAssistant(global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, global::ISOTextEditor.ProgramEditor _ProgramEditor, global::Obnotec.DNCLib.EnumUnit _Unit, global::Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
			: base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
			// The five choice lists are attached before LoadParameters runs; each builder touches
			// only the Values of its own parameter.
			SetMaterialOrderRotation();
			SetToolRotationType();
			SetWorkingSidePosition();
			SetMouvementXType();
			SetMouvementYType();
			LoadParameters(_Function, _ProgramEditor);
			// Runs after LoadParameters so the flags are computed from the loaded values.
			DisplayParameters();
		}

		/// <summary>
		/// Delegates the change to the base class, then refreshes the flags; the base result is
		/// returned unchanged whatever the refresh does.
		/// </summary>
		public override bool SetParameter(AssistantParameter _Parameter, object _Value)
		{
			bool result = base.SetParameter(_Parameter, _Value);
			DisplayParameters();
			return result;
		}

		/// <summary>
		/// Same pattern as SetParameter: a removal can change IsPresent, which DisplayParameters
		/// reads for the dependent parameters.
		/// </summary>
		public override bool RemoveParameter(AssistantParameter _Parameter)
		{
			bool result = base.RemoveParameter(_Parameter);
			DisplayParameters();
			return result;
		}

		/// <summary>
		/// Builds four display/value pairs with no empty entry, unlike the other four lists, so
		/// this parameter offers no blank choice.
		/// </summary>
		protected void SetMaterialOrderRotation()
		{
			AssistantParameter parameter;
			// FirstOrDefault takes the first parameter with a matching name, so a duplicate name
			// later in Parameters never gets this list; with no match the method does nothing.
			if ((parameter = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(136976))) != null)
			{
				global::System.Collections.Generic.List<AssistantParameterValue> list = new global::System.Collections.Generic.List<AssistantParameterValue>();
				AssistantParameterValue value1 = new AssistantParameterValue();
				value1.Display = global::Singletons.StringResources.ReadInternedString(71485);
				value1.Value = global::Singletons.StringResources.ReadInternedString(71494);
				list.Add(value1);
				AssistantParameterValue value2 = new AssistantParameterValue();
				value2.Display = global::Singletons.StringResources.ReadInternedString(71501);
				value2.Value = global::Singletons.StringResources.ReadInternedString(71510);
				list.Add(value2);
				AssistantParameterValue value3 = new AssistantParameterValue();
				value3.Display = global::Singletons.StringResources.ReadInternedString(71517);
				value3.Value = global::Singletons.StringResources.ReadInternedString(71526);
				list.Add(value3);
				AssistantParameterValue value4 = new AssistantParameterValue();
				value4.Display = global::Singletons.StringResources.ReadInternedString(71533);
				value4.Value = global::Singletons.StringResources.ReadInternedString(71542);
				list.Add(value4);
				// The new list replaces whatever Values the parameter had; nothing is merged.
				parameter.Values = list;
			}
		}

		/// <summary>
		/// Lists a blank choice first, then two valued choices whose value strings are reused as
		/// the third and fourth values of the working side list.
		/// </summary>
		protected void SetToolRotationType()
		{
			AssistantParameter parameter;
			if ((parameter = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137019))) != null)
			{
				global::System.Collections.Generic.List<AssistantParameterValue> list = new global::System.Collections.Generic.List<AssistantParameterValue>();
				AssistantParameterValue value1 = new AssistantParameterValue();
				// Empty Display and Value together form the blank choice.
				value1.Display = global::System.String.Empty;
				value1.Value = global::System.String.Empty;
				list.Add(value1);
				AssistantParameterValue value2 = new AssistantParameterValue();
				value2.Display = global::Singletons.StringResources.ReadInternedString(71549);
				value2.Value = global::Singletons.StringResources.ReadInternedString(69377);
				list.Add(value2);
				AssistantParameterValue value3 = new AssistantParameterValue();
				value3.Display = global::Singletons.StringResources.ReadInternedString(71592);
				value3.Value = global::Singletons.StringResources.ReadInternedString(68951);
				list.Add(value3);
				parameter.Values = list;
			}
		}

		/// <summary>
		/// Four choices: blank, then three valued ones; DisplayParameters treats the third and
		/// fourth values as one case and everything else, blank included, as the other.
		/// </summary>
		protected void SetWorkingSidePosition()
		{
			AssistantParameter parameter;
			if ((parameter = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137052))) != null)
			{
				global::System.Collections.Generic.List<AssistantParameterValue> list = new global::System.Collections.Generic.List<AssistantParameterValue>();
				AssistantParameterValue value1 = new AssistantParameterValue();
				value1.Display = global::System.String.Empty;
				value1.Value = global::System.String.Empty;
				list.Add(value1);
				AssistantParameterValue value2 = new AssistantParameterValue();
				value2.Display = global::Singletons.StringResources.ReadInternedString(71637);
				value2.Value = global::Singletons.StringResources.ReadInternedString(68746);
				list.Add(value2);
				AssistantParameterValue value3 = new AssistantParameterValue();
				value3.Display = global::Singletons.StringResources.ReadInternedString(71656);
				value3.Value = global::Singletons.StringResources.ReadInternedString(69377);
				list.Add(value3);
				AssistantParameterValue value4 = new AssistantParameterValue();
				value4.Display = global::Singletons.StringResources.ReadInternedString(71675);
				value4.Value = global::Singletons.StringResources.ReadInternedString(68951);
				list.Add(value4);
				parameter.Values = list;
			}
		}

		/// <summary>
		/// Movement X and Y share the same value strings for their three non-blank choices; only
		/// the display strings differ.
		/// </summary>
		protected void SetMouvementXType()
		{
			AssistantParameter parameter;
			if ((parameter = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137085))) != null)
			{
				global::System.Collections.Generic.List<AssistantParameterValue> list = new global::System.Collections.Generic.List<AssistantParameterValue>();
				AssistantParameterValue value1 = new AssistantParameterValue();
				value1.Display = global::System.String.Empty;
				value1.Value = global::System.String.Empty;
				list.Add(value1);
				AssistantParameterValue value2 = new AssistantParameterValue();
				value2.Display = global::Singletons.StringResources.ReadInternedString(71696);
				value2.Value = global::Singletons.StringResources.ReadInternedString(68746);
				list.Add(value2);
				AssistantParameterValue value3 = new AssistantParameterValue();
				value3.Display = global::Singletons.StringResources.ReadInternedString(71719);
				// This third value is the one DisplayParameters checks on both movement
				// parameters.
				value3.Value = global::Singletons.StringResources.ReadInternedString(68743);
				list.Add(value3);
				AssistantParameterValue value4 = new AssistantParameterValue();
				value4.Display = global::Singletons.StringResources.ReadInternedString(71742);
				value4.Value = global::Singletons.StringResources.ReadInternedString(71022);
				list.Add(value4);
				parameter.Values = list;
			}
		}

		protected void SetMouvementYType()
		{
			AssistantParameter parameter;
			if ((parameter = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137110))) != null)
			{
				global::System.Collections.Generic.List<AssistantParameterValue> list = new global::System.Collections.Generic.List<AssistantParameterValue>();
				AssistantParameterValue value1 = new AssistantParameterValue();
				value1.Display = global::System.String.Empty;
				value1.Value = global::System.String.Empty;
				list.Add(value1);
				AssistantParameterValue value2 = new AssistantParameterValue();
				value2.Display = global::Singletons.StringResources.ReadInternedString(71767);
				value2.Value = global::Singletons.StringResources.ReadInternedString(68746);
				list.Add(value2);
				AssistantParameterValue value3 = new AssistantParameterValue();
				value3.Display = global::Singletons.StringResources.ReadInternedString(71790);
				value3.Value = global::Singletons.StringResources.ReadInternedString(68743);
				list.Add(value3);
				AssistantParameterValue value4 = new AssistantParameterValue();
				value4.Display = global::Singletons.StringResources.ReadInternedString(71813);
				value4.Value = global::Singletons.StringResources.ReadInternedString(71022);
				list.Add(value4);
				parameter.Values = list;
			}
		}

		/// <summary>
		/// Recomputes IsRequired for up to five parameters from current values; it reads the
		/// working side, both movements, secondary and quaternary parameters directly, so those
		/// must be present in Parameters.
		/// </summary>
		protected void DisplayParameters()
		{
			AssistantParameter workingSide = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137052));
			AssistantParameter secondary = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137135));
			AssistantParameter tertiary = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(20366));
			AssistantParameter quaternary = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137156));
			AssistantParameter movementX = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137085));
			AssistantParameter movementY = global::System.Linq.Enumerable.FirstOrDefault<AssistantParameter>(Parameters, (AssistantParameter item) => item.Name == global::Singletons.StringResources.ReadInternedString(137110));
			// For example, if the working side holds the value of its third or fourth choice,
			// movement X gets a fixed flag and movement Y's flag follows whether it is present;
			// any other working side value, the blank choice included, swaps the two roles.
			if (global::System.Convert.ToString(workingSide.Value) == global::Singletons.StringResources.ReadInternedString(69377) || global::System.Convert.ToString(workingSide.Value) == global::Singletons.StringResources.ReadInternedString(68951))
			{
				// Each flag in this class comes from an integer read through ResourceReader and
				// compared with zero.
				movementX.IsRequired = global::Singletons.ResourceReader.ReadInt32(31468) != 0;
				DisplayArgumentOnlyIfPresent(movementY);
			}
			else
			{
				movementY.IsRequired = global::Singletons.ResourceReader.ReadInt32(31472) != 0;
				DisplayArgumentOnlyIfPresent(movementX);
			}
			// Both movements must hold their third choice for this branch; if either holds
			// anything else, the secondary parameter's flag falls back to its presence.
			if (global::System.Convert.ToString(movementX.Value) == global::Singletons.StringResources.ReadInternedString(68743) && global::System.Convert.ToString(movementY.Value) == global::Singletons.StringResources.ReadInternedString(68743))
			{
				secondary.IsRequired = global::Singletons.ResourceReader.ReadInt32(31476) != 0;
			}
			else
			{
				DisplayArgumentOnlyIfPresent(secondary);
			}
			// Unlike the other lookups here, tertiary is tested for null, so a missing tertiary
			// parameter sends quaternary down the presence branch.
			if (tertiary != null && tertiary.IsPresent)
			{
				quaternary.IsRequired = global::Singletons.ResourceReader.ReadInt32(31480) != 0;
			}
			else
			{
				DisplayArgumentOnlyIfPresent(quaternary);
			}
		}

		/// <summary>
		/// Sets IsRequired from one of two resource flags depending on IsPresent; a null argument
		/// leaves everything unchanged.
		/// </summary>
		protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
		{
			if (Argument != null && Argument.IsPresent)
			{
				Argument.IsRequired = global::Singletons.ResourceReader.ReadInt32(31484) != 0;
			}
			else if (Argument != null)
			{
				// Reached only for a non-null argument that is not present.
				Argument.IsRequired = global::Singletons.ResourceReader.ReadInt32(31488) != 0;
			}
		}
	}
}
