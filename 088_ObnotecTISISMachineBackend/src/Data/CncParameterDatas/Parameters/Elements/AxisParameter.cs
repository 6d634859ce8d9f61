/*
 * Marks an element entry as an axis by fixing its arrangement type when it is constructed.
 */
using System;
using Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Elements;
using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Elements
{
	public class AxisParameter : ElementParameterBase
	{
		public AxisParameter()
        {
			Type = EnumParameterArrangeType.Axis;
        }
	}
}
