/*
 * Succession events numbered 0 to 13 in declared order; ConditionIso, being 0, is the default.
 */
namespace Obnotec.DNCLib.Part.Data
{
	public enum EnumSuccessionEvent
	{
		ConditionIso,
		Default,
		StopEndCycle,
		EndBar,
		PrepareEndProduction,
		EndProduction,
		WithMaterial,
		WithoutMaterial,
		EndPartCounting,
		EndPartCoountingAndStopEndCycle,
		ResetDuringWithoutMaterial,
		WithoutGuidebush,
		UserSocket,
		StartAtBlock
	}
}
