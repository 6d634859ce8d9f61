/*
 * Fills the choice list of the assistant parameter named "Letter3" with a fixed, ordered set of
 * key/value pairs. The pairs are one blank pair followed by 27 pairs whose text comes from
 * StringResources.ReadInternedString by numeric id. The method only writes to the matching entry
 * in Parameters and shares no other state, so it can run whenever that parameter exists. Each call
 * builds a fresh list and swaps it in whole.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAssistant;
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        #region Protected Methods
        /// <summary>
        /// Looks up the parameter by its name string, not by the method's name, so the method
        /// affects whatever entry in Parameters is called "Letter3". Calling it again gives the
        /// same 28-entry list, and it never appends to an earlier one.
        /// </summary>
        protected void SetLetter10()
        {
            // FirstOrDefault returns the first parameter with that exact, case-sensitive name. If
            // several share the name, only the first is filled, and if none match it yields null.
            AssistantParameter param = Parameters.FirstOrDefault(fod => fod.Name == "Letter3");
            // With no matching parameter the method does nothing: no list is built and no existing
            // values change.
            if (param != null)
            {
                // The order of the Add calls below is the order of the resulting list. The blank
                // pair is at index 0, key2 at index 1, and key28 at index 27, for 28 entries in
                // total.
                List<AssistantParameterValue> ret = new List<AssistantParameterValue>();
                // The first entry has an empty Key and an empty Value, so the list always starts
                // with a pair that carries no text.
                AssistantParameterValue key = new AssistantParameterValue();
                key.Key = "";
                key.Value = "";
                ret.Add(key);
                AssistantParameterValue key2 = new AssistantParameterValue();
                // Each Key and Value is read through ReadInternedString with its own id. Keys and
                // values use separate ids, so changing one pair means changing both of its ids
                // together.
                key2.Key = StringResources.ReadInternedString(45932);
                key2.Value = StringResources.ReadInternedString(68746);
                ret.Add(key2);
                AssistantParameterValue key3 = new AssistantParameterValue();
                key3.Key = StringResources.ReadInternedString(45935);
                key3.Value = StringResources.ReadInternedString(69000);
                ret.Add(key3);
                AssistantParameterValue key4 = new AssistantParameterValue();
                key4.Key = StringResources.ReadInternedString(45938);
                key4.Value = StringResources.ReadInternedString(69377);
                ret.Add(key4);
                AssistantParameterValue key5 = new AssistantParameterValue();
                key5.Key = StringResources.ReadInternedString(71162);
                key5.Value = StringResources.ReadInternedString(68951);
                ret.Add(key5);
                AssistantParameterValue key6 = new AssistantParameterValue();
                key6.Key = StringResources.ReadInternedString(71165);
                key6.Value = StringResources.ReadInternedString(70965);
                ret.Add(key6);
                AssistantParameterValue key7 = new AssistantParameterValue();
                key7.Key = StringResources.ReadInternedString(71168);
                key7.Value = StringResources.ReadInternedString(71171);
                ret.Add(key7);
                AssistantParameterValue key8 = new AssistantParameterValue();
                key8.Key = StringResources.ReadInternedString(71174);
                key8.Value = StringResources.ReadInternedString(71177);
                ret.Add(key8);
                AssistantParameterValue key9 = new AssistantParameterValue();
                key9.Key = StringResources.ReadInternedString(45950);
                key9.Value = StringResources.ReadInternedString(71180);
                ret.Add(key9);
                // From here the pairs follow the same pattern: create a value, set Key and Value
                // from two resource ids, then add it. Any entry can be reordered or removed by
                // moving or dropping its four lines as a block, and the indexes of the entries
                // after it shift by one.
                AssistantParameterValue key10 = new AssistantParameterValue();
                key10.Key = StringResources.ReadInternedString(71183);
                key10.Value = StringResources.ReadInternedString(71186);
                ret.Add(key10);
                AssistantParameterValue key11 = new AssistantParameterValue();
                key11.Key = StringResources.ReadInternedString(71189);
                key11.Value = StringResources.ReadInternedString(71192);
                ret.Add(key11);
                AssistantParameterValue key12 = new AssistantParameterValue();
                key12.Key = StringResources.ReadInternedString(71197);
                key12.Value = StringResources.ReadInternedString(71200);
                ret.Add(key12);
                AssistantParameterValue key13 = new AssistantParameterValue();
                key13.Key = StringResources.ReadInternedString(71205);
                key13.Value = StringResources.ReadInternedString(71208);
                ret.Add(key13);
                AssistantParameterValue key14 = new AssistantParameterValue();
                key14.Key = StringResources.ReadInternedString(71213);
                key14.Value = StringResources.ReadInternedString(71216);
                ret.Add(key14);
                AssistantParameterValue key15 = new AssistantParameterValue();
                key15.Key = StringResources.ReadInternedString(71221);
                key15.Value = StringResources.ReadInternedString(71224);
                ret.Add(key15);
                AssistantParameterValue key16 = new AssistantParameterValue();
                key16.Key = StringResources.ReadInternedString(23945);
                key16.Value = StringResources.ReadInternedString(71229);
                ret.Add(key16);
                // The key ids are not in ascending order, so the list order comes only from where
                // each block sits here, not from the ids.
                AssistantParameterValue key17 = new AssistantParameterValue();
                key17.Key = StringResources.ReadInternedString(47845);
                key17.Value = StringResources.ReadInternedString(71234);
                ret.Add(key17);
                AssistantParameterValue key18 = new AssistantParameterValue();
                key18.Key = StringResources.ReadInternedString(71239);
                key18.Value = StringResources.ReadInternedString(71242);
                ret.Add(key18);
                AssistantParameterValue key19 = new AssistantParameterValue();
                key19.Key = StringResources.ReadInternedString(64392);
                key19.Value = StringResources.ReadInternedString(71247);
                ret.Add(key19);
                AssistantParameterValue key20 = new AssistantParameterValue();
                key20.Key = StringResources.ReadInternedString(71252);
                key20.Value = StringResources.ReadInternedString(71255);
                ret.Add(key20);
                AssistantParameterValue key21 = new AssistantParameterValue();
                key21.Key = StringResources.ReadInternedString(21254);
                key21.Value = StringResources.ReadInternedString(71260);
                ret.Add(key21);
                AssistantParameterValue key22 = new AssistantParameterValue();
                key22.Key = StringResources.ReadInternedString(45941);
                key22.Value = StringResources.ReadInternedString(71265);
                ret.Add(key22);
                AssistantParameterValue key23 = new AssistantParameterValue();
                key23.Key = StringResources.ReadInternedString(45944);
                key23.Value = StringResources.ReadInternedString(71270);
                ret.Add(key23);
                AssistantParameterValue key24 = new AssistantParameterValue();
                key24.Key = StringResources.ReadInternedString(45947);
                key24.Value = StringResources.ReadInternedString(71275);
                ret.Add(key24);
                AssistantParameterValue key25 = new AssistantParameterValue();
                key25.Key = StringResources.ReadInternedString(21842);
                key25.Value = StringResources.ReadInternedString(71280);
                ret.Add(key25);
                AssistantParameterValue key26 = new AssistantParameterValue();
                key26.Key = StringResources.ReadInternedString(21845);
                key26.Value = StringResources.ReadInternedString(71285);
                ret.Add(key26);
                AssistantParameterValue key27 = new AssistantParameterValue();
                key27.Key = StringResources.ReadInternedString(21848);
                key27.Value = StringResources.ReadInternedString(71290);
                ret.Add(key27);
                // This last pair ends up at index 27, the final entry of the list.
                AssistantParameterValue key28 = new AssistantParameterValue();
                key28.Key = StringResources.ReadInternedString(49153);
                key28.Value = StringResources.ReadInternedString(71295);
                ret.Add(key28);
                // The assignment replaces the parameter's ParameterValues with the new list all at
                // once, so nothing kept from an earlier list survives the call. Any selection that
                // pointed into the old list is not carried over here.
                param.ParameterValues = ret;
            }
        }
        #endregion
    }
}
