/*
 * Records an action that switches axes: the axes involved, an integer path, a text form of the
 * switched axes and whether they are got or released. The constructor starts the axis list empty,
 * so callers can add to it without a null check.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
	using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
	using System.Collections.Generic;

	public partial class AxisSwitchAction :  MachineAction

	{
		/// <summary>
		/// enumerado acciones maquina
		/// </summary>
		public enum EnumSwitchAction : int
		{
			Get,
			Release
		}

		List<MachineStructure.Axis> axes;
		int path;
		string switchAxes;
		EnumSwitchAction switchAction;

		public AxisSwitchAction()
		{
			Axes = new List<Axis>();
		}


		public List<Axis> Axes { get => axes; set => axes = value; }

		public int Path { get => path; set => path = value; }

		public string SwitchAxes { get => switchAxes; set => switchAxes = value; }

		public EnumSwitchAction SwitchAction { get => switchAction; set => switchAction = value; }
	}
}
