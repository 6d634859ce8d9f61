// The start-at-block settings under the names the ISO analyzer's G866 cycle reads them
// (021 Cycles/G866_SettingVariablesStartAtBlock.cs); not serialized, the file keeps its element names.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Common.DifferenceVariable
{
	public partial class DifferenceVariableSetting
	{
		[XmlIgnore]
		public int ChannelHeadYpe { get { return this.Channel; } }

		[XmlIgnore]
		public List<StartAtBlockVariable> StartAtBlockVariables { get { return this.ProgramVariables; } }

		[XmlIgnore]
		public List<StartAtBlockVariable> StartAtBlockGlobalVariables { get { return this.GlobalVariables; } }

		[XmlIgnore]
		public List<StartAtBlockVariable> StartAtBlockChannelVariables { get { return this.ChannelVariables; } }

		[XmlIgnore]
		public List<StartAtBlockVariable> StartAtBlockEEPROMVariables { get { return this.UserVariables; } }
	}

	public partial class StartAtBlockVariable
	{
		[XmlIgnore]
		public int Variable { get { return this.Number; } }
	}
}
