/*
 * Plain settable data for an element entry, holding a name, a path number, an element number and
 * an arrangement type; the axis and spindle subclasses fix the type.
 */
using System;
using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Elements
{
	public abstract partial class ElementParameterBase
	{
        #region Properties
		public string Name { get; set; }

		public int PathNumber { get; set; }
        public int Number { get; set; }

        public EnumParameterArrangeType Type { get; set; }
		#endregion
	}
}
