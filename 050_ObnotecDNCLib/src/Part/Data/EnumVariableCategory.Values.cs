/*
 * Variable categories numbered 0 to 11 in order; ElementMachine is the default.
 */
namespace Obnotec.DNCLib.Part.Data
{
	public enum EnumVariableCategory
	{
		ElementMachine,
		Part,
		Cut,
		Dwell,
		MachineBehavior,
		InitialSpinleSpeed,
		EndWhilePosition,
		ChangeBar,
		IntergratedBarLoader,
		User,
		General,
		UserVariable
	}
}
