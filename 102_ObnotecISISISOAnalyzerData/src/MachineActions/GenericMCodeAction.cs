/*
 * A machine action wrapping one M-code channel entry, which stays null until a caller sets it.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
	using MCodeStruture;

	public partial class GenericMCodeAction: MachineAction
	{
		private MCodeStruture.MCodeChannel mCodeActived;

		public MCodeStruture.MCodeChannel MCodeChannel { get => mCodeActived; set => mCodeActived = value; }
	}
}
