/*
 * Marks an element entry as a spindle by setting its arrangement type when it is built.
 */
using System;
using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.CncParameterDatas.Parameters.Elements
{
	public class SpindleParameter : ElementParameterBase
	{
		public SpindleParameter()
        {
			Type = EnumParameterArrangeType.Spindle;

        }
	}
}
