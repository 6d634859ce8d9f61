/*
 * Fills the value list of this assistant's "Text" parameter with a fixed set of choices. It looks
 * up the parameter by name, builds a fresh list with one entry whose names are both empty, then
 * adds 27 entries whose display and internal names come from StringResources by numeric id. It
 * then assigns the list to the parameter's Values, replacing whatever was there. If the parameter
 * is absent, nothing is changed.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.ISOMachine.Integration.Base;
using Obnotec.TISIS.Machine.Integration.Machine;
using Obnotec.TISIS.Machine.Integration.Collections;
using System.Linq;
using Singletons;
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	/// <summary>
	/// G974 assistant
	/// </summary>
	public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
	{
		#region Protected Methods


		/// <summary>
		/// Builds all 28 entries before touching the parameter, so Values is set in a single
		/// assignment at the end. Each call creates new entry objects, so calling it twice gives
		/// equal content but new instances.
		/// </summary>
		protected void SetLetter5()
		{
			// The match uses string ==, which is ordinal and case-sensitive, so only a parameter
			// named exactly "Text" is found. If several parameters share that name, only the first
			// in Parameters is updated.
			AssistantParameter assistantParameter = Parameters.FirstOrDefault(p => p.InternalName == "Text");
			// A missing parameter is not an error here: the method returns quietly and leaves
			// every parameter as it was.
			if (assistantParameter == null)
				return;

			// A new list is built instead of adding to the current Values. This keeps earlier
			// entries from piling up when the method runs more than once.
			List<AssistantParameterValue> values = new List<AssistantParameterValue>();

			// This entry takes index 0, ahead of all the resource-backed entries, because List
			// keeps insertion order.
			AssistantParameterValue _5Blank = new AssistantParameterValue();
			_5Blank.DisplayName = "";
			_5Blank.InternalName = "";
			values.Add(_5Blank);

			// From here on, each entry reads its DisplayName and InternalName with two separate
			// StringResources lookups by different ids. The text a user sees and the value kept
			// internally can therefore differ for the same entry.
			AssistantParameterValue _5ad = new AssistantParameterValue();
			_5ad.DisplayName = StringResources.ReadInternedString(45932);
			_5ad.InternalName = StringResources.ReadInternedString(68746);
			values.Add(_5ad);

			AssistantParameterValue _5ae = new AssistantParameterValue();
			_5ae.DisplayName = StringResources.ReadInternedString(45935);
			_5ae.InternalName = StringResources.ReadInternedString(69000);
			values.Add(_5ae);

			AssistantParameterValue _5af = new AssistantParameterValue();
			_5af.DisplayName = StringResources.ReadInternedString(45938);
			_5af.InternalName = StringResources.ReadInternedString(69377);
			values.Add(_5af);

			AssistantParameterValue _5ag = new AssistantParameterValue();
			_5ag.DisplayName = StringResources.ReadInternedString(71162);
			_5ag.InternalName = StringResources.ReadInternedString(68951);
			values.Add(_5ag);

			AssistantParameterValue _5ah = new AssistantParameterValue();
			_5ah.DisplayName = StringResources.ReadInternedString(71165);
			_5ah.InternalName = StringResources.ReadInternedString(70965);
			values.Add(_5ah);

			AssistantParameterValue _5ai = new AssistantParameterValue();
			_5ai.DisplayName = StringResources.ReadInternedString(71168);
			_5ai.InternalName = StringResources.ReadInternedString(71171);
			values.Add(_5ai);

			AssistantParameterValue _5aj = new AssistantParameterValue();
			_5aj.DisplayName = StringResources.ReadInternedString(71174);
			_5aj.InternalName = StringResources.ReadInternedString(71177);
			values.Add(_5aj);

			// The order of the Add calls is the order of the entries in Values. Inserting,
			// removing or moving a block shifts the index of every entry after it.
			AssistantParameterValue _5ak = new AssistantParameterValue();
			_5ak.DisplayName = StringResources.ReadInternedString(45950);
			_5ak.InternalName = StringResources.ReadInternedString(71180);
			values.Add(_5ak);

			AssistantParameterValue _5al = new AssistantParameterValue();
			_5al.DisplayName = StringResources.ReadInternedString(71183);
			_5al.InternalName = StringResources.ReadInternedString(71186);
			values.Add(_5al);

			AssistantParameterValue _5am = new AssistantParameterValue();
			_5am.DisplayName = StringResources.ReadInternedString(71189);
			_5am.InternalName = StringResources.ReadInternedString(71192);
			values.Add(_5am);

			AssistantParameterValue _5an = new AssistantParameterValue();
			_5an.DisplayName = StringResources.ReadInternedString(71197);
			_5an.InternalName = StringResources.ReadInternedString(71200);
			values.Add(_5an);

			AssistantParameterValue _5ao = new AssistantParameterValue();
			_5ao.DisplayName = StringResources.ReadInternedString(71205);
			_5ao.InternalName = StringResources.ReadInternedString(71208);
			values.Add(_5ao);

			AssistantParameterValue _5ap = new AssistantParameterValue();
			_5ap.DisplayName = StringResources.ReadInternedString(71213);
			_5ap.InternalName = StringResources.ReadInternedString(71216);
			values.Add(_5ap);

			AssistantParameterValue _5aq = new AssistantParameterValue();
			_5aq.DisplayName = StringResources.ReadInternedString(71221);
			_5aq.InternalName = StringResources.ReadInternedString(71224);
			values.Add(_5aq);

			// The display ids are not in numeric sequence; each pair of ids is tied only to its
			// own entry. Editing one entry's ids does not affect its neighbours.
			AssistantParameterValue _5ar = new AssistantParameterValue();
			_5ar.DisplayName = StringResources.ReadInternedString(23945);
			_5ar.InternalName = StringResources.ReadInternedString(71229);
			values.Add(_5ar);

			AssistantParameterValue _5as = new AssistantParameterValue();
			_5as.DisplayName = StringResources.ReadInternedString(47845);
			_5as.InternalName = StringResources.ReadInternedString(71234);
			values.Add(_5as);

			AssistantParameterValue _5at = new AssistantParameterValue();
			_5at.DisplayName = StringResources.ReadInternedString(71239);
			_5at.InternalName = StringResources.ReadInternedString(71242);
			values.Add(_5at);

			AssistantParameterValue _5au = new AssistantParameterValue();
			_5au.DisplayName = StringResources.ReadInternedString(64392);
			_5au.InternalName = StringResources.ReadInternedString(71247);
			values.Add(_5au);

			AssistantParameterValue _5av = new AssistantParameterValue();
			_5av.DisplayName = StringResources.ReadInternedString(71252);
			_5av.InternalName = StringResources.ReadInternedString(71255);
			values.Add(_5av);

			AssistantParameterValue _5aw = new AssistantParameterValue();
			_5aw.DisplayName = StringResources.ReadInternedString(21254);
			_5aw.InternalName = StringResources.ReadInternedString(71260);
			values.Add(_5aw);

			AssistantParameterValue _5ax = new AssistantParameterValue();
			_5ax.DisplayName = StringResources.ReadInternedString(45941);
			_5ax.InternalName = StringResources.ReadInternedString(71265);
			values.Add(_5ax);

			AssistantParameterValue _5ay = new AssistantParameterValue();
			_5ay.DisplayName = StringResources.ReadInternedString(45944);
			_5ay.InternalName = StringResources.ReadInternedString(71270);
			values.Add(_5ay);

			AssistantParameterValue _5az = new AssistantParameterValue();
			_5az.DisplayName = StringResources.ReadInternedString(45947);
			_5az.InternalName = StringResources.ReadInternedString(71275);
			values.Add(_5az);

			AssistantParameterValue _5ba = new AssistantParameterValue();
			_5ba.DisplayName = StringResources.ReadInternedString(21842);
			_5ba.InternalName = StringResources.ReadInternedString(71280);
			values.Add(_5ba);

			AssistantParameterValue _5bb = new AssistantParameterValue();
			_5bb.DisplayName = StringResources.ReadInternedString(21845);
			_5bb.InternalName = StringResources.ReadInternedString(71285);
			values.Add(_5bb);

			AssistantParameterValue _5bc = new AssistantParameterValue();
			_5bc.DisplayName = StringResources.ReadInternedString(21848);
			_5bc.InternalName = StringResources.ReadInternedString(71290);
			values.Add(_5bc);

			// This is the last entry, at index 27. The list holds 28 entries in all: the empty one
			// plus 27 from resources.
			AssistantParameterValue _5bd = new AssistantParameterValue();
			_5bd.DisplayName = StringResources.ReadInternedString(49153);
			_5bd.InternalName = StringResources.ReadInternedString(71295);
			values.Add(_5bd);

			// Assigning the whole list at once replaces any previous value set on the parameter.
			// Code that reads Values afterwards sees only these 28 entries.
			assistantParameter.Values = values;
		}



		#endregion
	}
}
