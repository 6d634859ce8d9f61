/*
 * Holds a reference and a description for a tool support location as tracked XML elements. Every
 * change is logged with its old and new value, and Clone gives a field-by-field copy.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
	public class ToolSupportLocation : TrackableBase, ICloneable
	{
		private string sLocationReference;

		private string sLocationDescription;

		[XmlElement]
		public string LocationReference
		{
			get
			{
				return this.sLocationReference;
			}
			set
			{
				string str = this.sLocationReference;
				this.sLocationReference = value;
				base.LogPropertyChange("LocationReference", str, value);
			}
		}

		[XmlElement]
		public string LocationDescription
		{
			get
			{
				return this.sLocationDescription;
			}
			set
			{
				string str = this.sLocationDescription;
				this.sLocationDescription = value;
				base.LogPropertyChange("LocationDescription", str, value);
			}
		}

		public ToolSupportLocation()
		{
			// Only the reference gets a default; LocationDescription stays null until it is set,
			// and Clone carries that null over.
			this.LocationReference = "";
		}

		public object Clone()
		{
			ToolSupportLocation toolSupportLocation = new ToolSupportLocation();
			toolSupportLocation.LocationReference = this.LocationReference;
			toolSupportLocation.LocationDescription = this.LocationDescription;
			return toolSupportLocation;
		}
	}
}
