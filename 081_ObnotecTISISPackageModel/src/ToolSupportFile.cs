/*
 * Serves as the XML root document holding a list of tool supports, written as a ToolSupports
 * element with one ToolSupport child per entry. The constructor creates an empty list,
 * InitializeTrackable passes the command manager down to it, and Clone deep-copies every entry.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
	[XmlRoot]
	public class ToolSupportFile : TrackableBase, ICloneable
	{
		private ObservableTrackableCollection<ToolSupport> oobsTrackTs;

		[XmlArray("ToolSupports")]
		[XmlArrayItem("ToolSupport")]
		public ObservableTrackableCollection<ToolSupport> ToolSupports
		{
			get
			{
				return this.oobsTrackTs;
			}
			set
			{
				ObservableTrackableCollection<ToolSupport> observableTrackableCollection = this.oobsTrackTs;
				this.oobsTrackTs = value;
				// Unlike ToolSupport.Positions, this setter does not hand the command manager to
				// the new collection; that happens only in InitializeTrackable.
				base.LogPropertyChange("ToolSupports", observableTrackableCollection, value);
			}
		}

		public ToolSupportFile()
		{
			this.ToolSupports = new ObservableTrackableCollection<ToolSupport>();
		}

		public override void InitializeTrackable(CommandManager.CommandManager _CommandManager)
		{
			base.InitializeTrackable(_CommandManager);
			this.oobsTrackTs.SetCommandManager(base.GetCurrentCommandManager());
		}

		public object Clone()
		{
			ToolSupportFile toolSupportFile = new ToolSupportFile();
			foreach (object toolSupport in this.ToolSupports)
			{
				toolSupportFile.ToolSupports.Add((ToolSupport)((ICloneable)toolSupport).Clone());
			}
			return toolSupportFile;
		}
	}
}
