/*
 * XML-serializable settings for one channel that group start-at-block variables by scope: program,
 * global, channel and user. XmlSerializer builds it through the parameterless constructor and
 * writes each list as a named array whose items are StartAtBlockVariable elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Common.DifferenceVariable
{
	public partial class DifferenceVariableSetting
	{
		private int channel;

		private List<StartAtBlockVariable> programVariables;

		private List<StartAtBlockVariable> globalVariables;

		private List<StartAtBlockVariable> channelVariables;

		private List<StartAtBlockVariable> userVariables;

		[XmlElement]
		public int Channel
		{
			get
			{
				return this.channel;
			}
			set
			{
				this.channel = value;
			}
		}

		[XmlArray("ProgramVariables")]
		[XmlArrayItem("StartAtBlockVariable")]
		public List<StartAtBlockVariable> ProgramVariables
		{
			get
			{
				return this.programVariables;
			}
			// The setters accept null, so code that replaces a list can leave a property null
			// despite the constructor's empty default.
			set
			{
				this.programVariables = value;
			}
		}

		[XmlArrayItem("StartAtBlockVariable")]
		[XmlArray("GlobalVariables")]
		public List<StartAtBlockVariable> GlobalVariables
		{
			get
			{
				return this.globalVariables;
			}
			set
			{
				this.globalVariables = value;
			}
		}

		[XmlArray("ChannelVariables")]
		[XmlArrayItem("StartAtBlockVariable")]
		public List<StartAtBlockVariable> ChannelVariables
		{
			get
			{
				return this.channelVariables;
			}
			set
			{
				this.channelVariables = value;
			}
		}

		[XmlArrayItem("StartAtBlockVariable")]
		[XmlArray("UserVariables")]
		public List<StartAtBlockVariable> UserVariables
		{
			get
			{
				return this.userVariables;
			}
			set
			{
				this.userVariables = value;
			}
		}

		public DifferenceVariableSetting()
		{
			// These defaults hold when no XML overrides them: channel 1 and empty rather than null
			// lists, so callers can add items without a null check.
			this.Channel = 1;
			this.ProgramVariables = new List<StartAtBlockVariable>();
			this.GlobalVariables = new List<StartAtBlockVariable>();
			this.ChannelVariables = new List<StartAtBlockVariable>();
			this.UserVariables = new List<StartAtBlockVariable>();
		}
	}
}
