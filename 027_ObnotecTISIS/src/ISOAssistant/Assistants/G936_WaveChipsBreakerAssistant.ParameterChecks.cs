/*
 * Provides a set of name tests for assistant parameters, each comparing the name that
 * CalmCobble.GetName gives for the parameter with one string read from StringResources by a fixed
 * numeric ID. Every method is a single statement that returns whatever InstanceHolder1182.AreEqual
 * reports for that pair. No method reads or writes a field, so the checks share no state, need no
 * particular call order and can all be applied to the same parameter. The numeric suffix of each
 * method name is the ID that the method passes to ReadInternedString.
 */
using System.Windows;
using System.Windows.Controls;
using Singletons;
using Obnotec.TISIS.ISOAssistant.ProfileApply;
using Obnotec.TISIS.Localization.Keys;
using Obnotec.WPF.Controls;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	public partial class G936_WaveChipsBreakerAssistant : ISOAssistantBase
	{
		internal sealed partial class ParameterChecks
		{
			/// <summary>
			/// Sets the shape that every later check copies: one expression, with no branch and no
			/// local variable. The result is exactly the comparison, and nothing is remembered
			/// between calls.
			/// </summary>
			internal bool CheckCode134187(AssistantParameter parameter)
			{
				// Both arguments are evaluated anew on each call, the parameter name first and the
				// resource string second, before AreEqual decides the outcome.
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134187));
			}

			internal bool CheckCode134192(AssistantParameter parameter)
			{
				// Differs from the previous check only in its ID, 134192, so its lookup reads a
				// different resource entry while the comparison itself is unchanged.
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134192));
			}

			internal bool CheckCode134197(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134197));
			}

			/// <summary>
			/// IDs from 134187 up to 134262 rise in steps of 5, for example 134187, 134192, 134197
			/// and 134202. The step is only a pattern in the literals, since no ID is computed
			/// anywhere in this class.
			/// </summary>
			internal bool CheckCode134202(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134202));
			}

			internal bool CheckCode134207(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134207));
			}

			internal bool CheckCode134212(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134212));
			}

			internal bool CheckCode134217(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134217));
			}

			internal bool CheckCode134222(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134222));
			}

			/// <summary>
			/// If two IDs resolve to strings that AreEqual treats as equal, both checks would be
			/// true for the same parameters. Nothing here keeps the names behind different IDs
			/// distinct.
			/// </summary>
			internal bool CheckCode134227(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134227));
			}

			internal bool CheckCode134232(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134232));
			}

			internal bool CheckCode134237(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134237));
			}

			internal bool CheckCode134242(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134242));
			}

			/// <summary>
			/// Its ID, 70159, sits outside the 134xxx range of its neighbours. Placing it between
			/// 134242 and 134247 has no effect, because each method looks up only its own literal.
			/// </summary>
			internal bool CheckCode70159(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(70159));
			}

			internal bool CheckCode134247(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134247));
			}

			internal bool CheckCode134252(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134252));
			}

			internal bool CheckCode134257(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134257));
			}

			internal bool CheckCode134262(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134262));
			}

			/// <summary>
			/// After a gap of 19 from 134262, the IDs here rise by 11 instead, for example 134281,
			/// 134292 and 134303, continuing up to 134556.
			/// </summary>
			internal bool CheckCode134281(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134281));
			}

			internal bool CheckCode134292(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134292));
			}

			internal bool CheckCode134303(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134303));
			}

			internal bool CheckCode134314(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134314));
			}

			internal bool CheckCode134325(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134325));
			}

			internal bool CheckCode134336(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134336));
			}

			/// <summary>
			/// Changing the literal here without renaming the method would break the match between
			/// suffix and ID that every method in the class keeps, so the method name would no
			/// longer show which entry it reads.
			/// </summary>
			internal bool CheckCode134347(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134347));
			}

			internal bool CheckCode134358(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134358));
			}

			internal bool CheckCode134369(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134369));
			}

			internal bool CheckCode134380(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134380));
			}

			internal bool CheckCode134391(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134391));
			}

			internal bool CheckCode134402(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134402));
			}

			/// <summary>
			/// These are instance members that use no instance data. Calling one needs a
			/// ParameterChecks object, yet the result depends only on the parameter and on what the
			/// called helpers return.
			/// </summary>
			internal bool CheckCode134413(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134413));
			}

			internal bool CheckCode134424(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134424));
			}

			internal bool CheckCode134435(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134435));
			}

			internal bool CheckCode134446(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134446));
			}

			/// <summary>
			/// Returns true only when AreEqual does, so any leniency or strictness in matching,
			/// such as treatment of case or whitespace, comes entirely from that helper and not
			/// from this class.
			/// </summary>
			internal bool CheckCode134457(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134457));
			}

			internal bool CheckCode134468(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134468));
			}

			internal bool CheckCode134479(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134479));
			}

			internal bool CheckCode134490(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134490));
			}

			/// <summary>
			/// A new check would follow the same form, taking its ID as a literal and naming the
			/// method after it. The spacing of neighbouring IDs is not used by any code here, so it
			/// says nothing about the values in between.
			/// </summary>
			internal bool CheckCode134501(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134501));
			}

			internal bool CheckCode134512(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134512));
			}

			internal bool CheckCode134523(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134523));
			}

			internal bool CheckCode134534(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134534));
			}

			internal bool CheckCode134545(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134545));
			}

			internal bool CheckCode134556(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134556));
			}

			/// <summary>
			/// From 134556 onward the step grows to 13, for example 134569, 134582 and 134595, and
			/// that step holds through the last check.
			/// </summary>
			internal bool CheckCode134569(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134569));
			}

			internal bool CheckCode134582(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134582));
			}

			internal bool CheckCode134595(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134595));
			}

			/// <summary>
			/// All 58 checks share this form, so how names are compared is decided in GetName and
			/// AreEqual. Altering the comparison inside one method would make it the sole exception
			/// among them.
			/// </summary>
			internal bool CheckCode134608(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134608));
			}

			internal bool CheckCode134621(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134621));
			}

			internal bool CheckCode134634(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134634));
			}

			internal bool CheckCode134647(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134647));
			}

			/// <summary>
			/// Because each check stands alone, removing or reordering one such as this changes
			/// nothing for the others. Only code that calls it by name would be affected.
			/// </summary>
			internal bool CheckCode134660(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134660));
			}

			internal bool CheckCode134673(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134673));
			}

			internal bool CheckCode134686(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134686));
			}

			internal bool CheckCode134699(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134699));
			}

			internal bool CheckCode134712(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134712));
			}

			internal bool CheckCode134725(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134725));
			}

			internal bool CheckCode134738(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134738));
			}

			/// <summary>
			/// The last check ends the 13-step run at 134751, which is 134556 plus 15 steps of 13.
			/// </summary>
			internal bool CheckCode134751(AssistantParameter parameter)
			{
				return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134751));
			}
		}
	}
}
