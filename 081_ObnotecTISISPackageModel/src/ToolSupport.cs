/*
 * Models a tool support as a tracked entity with a number, two text descriptions, a machine type
 * and a list of positions, each written to XML as an element. Each setter stores the new value,
 * then reports the change to the TrackableBase layer. InitializeTrackable attaches a command
 * manager to the entity and to its positions list, and Clone builds a deep copy.
 */
using System;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
	public partial class ToolSupport : TrackableBase, ICloneable
	{
		private int iSupportNumber;

		private string sDescription;

		private string sTmiDescription;

		private EnumMachineType eMachineType;

		private ObservableTrackableCollection<ToolSupportPosition> toobsTrackPs;

		[XmlElement]
		public int SupportNumber
		{
			get
			{
				return this.iSupportNumber;
			}
			set
			{
				// The old value is captured before the assignment so LogPropertyChange receives
				// both the old and the new value.
				int num = this.iSupportNumber;
				this.iSupportNumber = value;
				base.LogPropertyChange("SupportNumber", num, value);
			}
		}

		[XmlElement]
		public string Description
		{
			get
			{
				return this.sDescription;
			}
			set
			{
				string str = this.sDescription;
				this.sDescription = value;
				base.LogPropertyChange("Description", str, value);
			}
		}

		[XmlElement]
		public string TmiDescription
		{
			get
			{
				return this.sTmiDescription;
			}
			set
			{
				string str = this.sTmiDescription;
				this.sTmiDescription = value;
				base.LogPropertyChange("TmiDescription", str, value);
			}
		}

		[XmlElement]
		public EnumMachineType MachineType
		{
			get
			{
				return this.eMachineType;
			}
			set
			{
				this.eMachineType = value;
				// Unlike the other setters, this one reports only the property name through
				// MarkAsModified, with no old or new value.
				base.MarkAsModified("MachineType");
			}
		}

		[XmlArray("Positions")]
		[XmlArrayItem("Position")]
		public ObservableTrackableCollection<ToolSupportPosition> Positions
		{
			get
			{
				return this.toobsTrackPs;
			}
			set
			{
				ObservableTrackableCollection<ToolSupportPosition> observableTrackableCollection = this.toobsTrackPs;
				this.toobsTrackPs = value;
				// The new collection is given the current command manager so edits to its items
				// are tracked too. The value must not be null, since SetCommandManager is called
				// on it directly.
				this.toobsTrackPs.SetCommandManager(base.GetCurrentCommandManager());
				base.LogPropertyChange("Positions", observableTrackableCollection, value);
			}
		}

		public ToolSupport()
		{
			// Defaults go through the setters, so each one passes through LogPropertyChange or
			// MarkAsModified like any later edit.
			this.SupportNumber = 1;
			this.Description = "";
			this.TmiDescription = "";
			this.MachineType = EnumMachineType.UNKNOWN;
			this.Positions = new ObservableTrackableCollection<ToolSupportPosition>();
		}

		public override void InitializeTrackable(CommandManager.CommandManager _CommandManager)
		{
			base.InitializeTrackable(_CommandManager);
			// This runs after the base call, so the positions collection picks up the manager as
			// the base has just set it.
			this.toobsTrackPs.SetCommandManager(base.GetCurrentCommandManager());
		}

		public object Clone()
		{
			// Starts from a default instance, whose constructor already supplies an empty
			// Positions collection, then overwrites each scalar property.
			ToolSupport toolSupport = new ToolSupport();
			toolSupport.SupportNumber = this.SupportNumber;
			toolSupport.Description = this.Description;
			toolSupport.TmiDescription = this.TmiDescription;
			toolSupport.MachineType = this.MachineType;
			// Each position is copied through its own Clone, so the copy shares no position
			// objects with this instance. An item that is not ICloneable throws
			// InvalidCastException.
			foreach (object position in this.Positions)
			{
				toolSupport.Positions.Add((ToolSupportPosition)((ICloneable)position).Clone());
			}
			// The copy is not given this instance's command manager; call InitializeTrackable on
			// it to attach one.
			return toolSupport;
		}
	}
}
