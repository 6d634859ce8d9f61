/*
 * Sets the visibility of the G974 alphabetical engraving assistant's parameters from the values
 * currently held in its Parameters collection. DisplayParameters finds each parameter once with a
 * cached predicate, then runs a fixed sequence of rules. Each rule calls either
 * SetReadonlyParameter, with a flag read from ResourceReader, or HideParameter. The character
 * slots form a chain: each slot is offered only when the slot before it is set. Two further pairs
 * of parameters are mutually exclusive. One pair depends on the profile or positioning choice, and
 * the other is stop level against conditional stop.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAssistant.Models;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Recomputes visibility from scratch on each call, so it can be run again after any value
        /// changes. Nothing is cached between calls; every lookup and rule is repeated.
        /// </summary>
        protected void DisplayParameters()
        {
            // Reads the Parameters property once so that all the lookups below search the same
            // collection instance.
            ObservableCollection<AssistantParameter> parameters = Parameters;

            // FirstOrDefault returns the first parameter the predicate accepts, or null when none
            // matches. Every later null check depends on this. If two parameters match one
            // predicate, only the first is seen.
            AssistantParameter profileOrPrecisePositioning = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135078Alt);
            AssistantParameter distance = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135105Alt);
            AssistantParameter stopLevel = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135569);
            AssistantParameter conditionalStop = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135594);
            // The delta parameter is the alternative to distance; the profile or positioning value
            // at the end of the method decides which of the two is offered.
            AssistantParameter delta = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet131664Alt);
            // The engraved characters parameter is the root of the chain that controls the
            // twenty-six character slots.
            AssistantParameter engravedCharacters = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135130Alt);
            // The variable order character1 to character26 defines the chain order. Each slot's
            // visibility below depends on the slot just before it.
            AssistantParameter character1 = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135143Alt);
            AssistantParameter character2 = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135158Alt);
            AssistantParameter character3 = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135173Alt);
            AssistantParameter character4 = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135188Alt);
            AssistantParameter character5 = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135203Alt);
            AssistantParameter character6 = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135218Alt);
            AssistantParameter character7 = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135233Alt);
            AssistantParameter character8 = parameters.FirstOrDefault(PredicateCache.Instance.IsOptionSet135248Alt);
            // Slots 9 to 26 are matched by the IsEngravingRule01 to IsEngravingRule18 predicates
            // rather than option-set predicates. Their place in the chain comes from the variable
            // they are stored in, not from the predicate's name.
            AssistantParameter character9 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule01);
            AssistantParameter character10 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule02);
            AssistantParameter character11 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule03);
            AssistantParameter character12 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule04);
            AssistantParameter character13 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule05);
            AssistantParameter character14 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule06);
            AssistantParameter character15 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule07);
            AssistantParameter character16 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule08);
            AssistantParameter character17 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule09);
            AssistantParameter character18 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule10);
            AssistantParameter character19 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule11);
            AssistantParameter character20 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule12);
            AssistantParameter character21 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule13);
            AssistantParameter character22 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule14);
            AssistantParameter character23 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule15);
            AssistantParameter character24 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule16);
            AssistantParameter character25 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule17);
            AssistantParameter character26 = parameters.FirstOrDefault(PredicateCache.Instance.IsEngravingRule18);


            // The null check comes first, so IsParameterSet is never given a missing parameter. If
            // engraved characters is absent or unset, slot 1 goes to the hide branch.
            if (engravedCharacters != null && IsParameterSet(engravedCharacters))
            {
                // The boolean passed is true when the resource integer is nonzero. Each slot reads
                // a different resource key, so read-only state can be configured per slot.
                SetReadonlyParameter(character1, ResourceReader.ReadInt32(31132) != 0);
            }
            else
            {
                // The else branch also runs when engravedCharacters is null. Only character1 is
                // handled here; later slots are decided by their own checks below.
                HideParameter(character1);
            }

            // Each link tests whether the previous slot is set, not whether it is visible. For
            // example, engraved characters set, slot 1 set and slot 2 unset gives: slot 1 offered,
            // slot 2 offered, slot 3 hidden. Slot 4's rule then depends on whether slot 3 still
            // holds a value.
            if (character1 != null && IsParameterSet(character1))
            {
                SetReadonlyParameter(character2, ResourceReader.ReadInt32(31136) != 0);
            }
            else
            {
                HideParameter(character2);
            }

            if (character2 != null && IsParameterSet(character2))
            {
                SetReadonlyParameter(character3, ResourceReader.ReadInt32(31140) != 0);
            }
            else
            {
                HideParameter(character3);
            }

            if (character3 != null && IsParameterSet(character3))
            {
                SetReadonlyParameter(character4, ResourceReader.ReadInt32(31144) != 0);
            }
            else
            {
                HideParameter(character4);
            }

            if (character4 != null && IsParameterSet(character4))
            {
                SetReadonlyParameter(character5, ResourceReader.ReadInt32(31148) != 0);
            }
            else
            {
                HideParameter(character5);
            }

            if (character5 != null && IsParameterSet(character5))
            {
                SetReadonlyParameter(character6, ResourceReader.ReadInt32(31152) != 0);
            }
            else
            {
                HideParameter(character6);
            }

            if (character6 != null && IsParameterSet(character6))
            {
                SetReadonlyParameter(character7, ResourceReader.ReadInt32(31156) != 0);
            }
            else
            {
                HideParameter(character7);
            }

            if (character7 != null && IsParameterSet(character7))
            {
                SetReadonlyParameter(character8, ResourceReader.ReadInt32(31160) != 0);
            }
            else
            {
                HideParameter(character8);
            }

            // This link is where the chain passes from the option-set predicates to the
            // engraving-rule predicates; the check itself is the same as in the other links.
            if (character8 != null && IsParameterSet(character8))
            {
                SetReadonlyParameter(character9, ResourceReader.ReadInt32(31164) != 0);
            }
            else
            {
                HideParameter(character9);
            }

            if (character9 != null && IsParameterSet(character9))
            {
                SetReadonlyParameter(character10, ResourceReader.ReadInt32(31168) != 0);
            }
            else
            {
                HideParameter(character10);
            }

            if (character10 != null && IsParameterSet(character10))
            {
                SetReadonlyParameter(character11, ResourceReader.ReadInt32(31172) != 0);
            }
            else
            {
                HideParameter(character11);
            }

            if (character11 != null && IsParameterSet(character11))
            {
                SetReadonlyParameter(character12, ResourceReader.ReadInt32(31176) != 0);
            }
            else
            {
                HideParameter(character12);
            }

            if (character12 != null && IsParameterSet(character12))
            {
                SetReadonlyParameter(character13, ResourceReader.ReadInt32(31180) != 0);
            }
            else
            {
                HideParameter(character13);
            }

            if (character13 != null && IsParameterSet(character13))
            {
                SetReadonlyParameter(character14, ResourceReader.ReadInt32(31184) != 0);
            }
            else
            {
                HideParameter(character14);
            }

            if (character14 != null && IsParameterSet(character14))
            {
                SetReadonlyParameter(character15, ResourceReader.ReadInt32(31188) != 0);
            }
            else
            {
                HideParameter(character15);
            }

            if (character15 != null && IsParameterSet(character15))
            {
                SetReadonlyParameter(character16, ResourceReader.ReadInt32(31192) != 0);
            }
            else
            {
                HideParameter(character16);
            }

            if (character16 != null && IsParameterSet(character16))
            {
                SetReadonlyParameter(character17, ResourceReader.ReadInt32(31196) != 0);
            }
            else
            {
                HideParameter(character17);
            }

            if (character17 != null && IsParameterSet(character17))
            {
                SetReadonlyParameter(character18, ResourceReader.ReadInt32(31200) != 0);
            }
            else
            {
                HideParameter(character18);
            }

            if (character18 != null && IsParameterSet(character18))
            {
                SetReadonlyParameter(character19, ResourceReader.ReadInt32(31204) != 0);
            }
            else
            {
                HideParameter(character19);
            }

            if (character19 != null && IsParameterSet(character19))
            {
                SetReadonlyParameter(character20, ResourceReader.ReadInt32(31208) != 0);
            }
            else
            {
                HideParameter(character20);
            }

            if (character20 != null && IsParameterSet(character20))
            {
                SetReadonlyParameter(character21, ResourceReader.ReadInt32(31212) != 0);
            }
            else
            {
                HideParameter(character21);
            }

            if (character21 != null && IsParameterSet(character21))
            {
                SetReadonlyParameter(character22, ResourceReader.ReadInt32(31216) != 0);
            }
            else
            {
                HideParameter(character22);
            }

            if (character22 != null && IsParameterSet(character22))
            {
                SetReadonlyParameter(character23, ResourceReader.ReadInt32(31220) != 0);
            }
            else
            {
                HideParameter(character23);
            }

            if (character23 != null && IsParameterSet(character23))
            {
                SetReadonlyParameter(character24, ResourceReader.ReadInt32(31224) != 0);
            }
            else
            {
                HideParameter(character24);
            }

            if (character24 != null && IsParameterSet(character24))
            {
                SetReadonlyParameter(character25, ResourceReader.ReadInt32(31228) != 0);
            }
            else
            {
                HideParameter(character25);
            }

            // This is the last link in the chain. Slot 26 has no successor, so whether it is set
            // affects nothing else in this method.
            if (character25 != null && IsParameterSet(character25))
            {
                SetReadonlyParameter(character26, ResourceReader.ReadInt32(31232) != 0);
            }
            else
            {
                HideParameter(character26);
            }

            // Unlike the other lookups, this parameter is used without a null check. It must be
            // present in the collection and have a non-null Value, or the call to ToString throws.
            // Its text is compared by ordinal equality against two interned resource strings; a
            // match on either one takes this branch.
            if (string.Equals(profileOrPrecisePositioning.Value.ToString(), StringResources.ReadInternedString(68746)) || string.Equals(profileOrPrecisePositioning.Value.ToString(), StringResources.ReadInternedString(69000)))
            {
                // When one of the two profile or positioning choices matches, distance is offered
                // and delta is hidden. Exactly one of the pair is handled each way.
                SetReadonlyParameter(distance, ResourceReader.ReadInt32(31236) != 0);
                HideParameter(delta);
            }
            else
            {
                // Any other value, including one that matches neither resource string, offers
                // delta and hides distance.
                SetReadonlyParameter(delta, ResourceReader.ReadInt32(31240) != 0);
                HideParameter(distance);
            }

            // Stop level and conditional stop exclude each other. If stop level is set,
            // conditional stop is hidden; otherwise conditional stop is offered.
            if (stopLevel != null && IsParameterSet(stopLevel))
            {
                HideParameter(conditionalStop);
            }
            else
            {
                // This branch also runs when stopLevel is null, so conditional stop is offered
                // whenever no stop level parameter exists.
                SetReadonlyParameter(conditionalStop, ResourceReader.ReadInt32(31244) != 0);
            }

            // This check runs after the one above and may override its result for stop level. For
            // example, with stop level set and conditional stop unset, conditional stop is hidden
            // first and stop level is then offered here. With neither set, both are offered.
            if (conditionalStop != null && IsParameterSet(conditionalStop))
            {
                HideParameter(stopLevel);
            }
            else
            {
                // Stop level is offered whenever conditional stop is missing or unset, whatever
                // the earlier branch decided for conditional stop.
                SetReadonlyParameter(stopLevel, ResourceReader.ReadInt32(31248) != 0);
            }
        }
    }
}
