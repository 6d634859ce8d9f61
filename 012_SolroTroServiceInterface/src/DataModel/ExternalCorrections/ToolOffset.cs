namespace SolroTro.ServiceInterface.DataModel.ExternalCorrections
{
	/// <summary>
	/// Define a ToolOffset class.
	/// </summary>
	public class ToolOffset
	{
		#region private attributes

		/// <summary>
		/// Plain XML-serialized holder with no validation; missing elements leave the default
		/// values of null, 0 or 0.0.
		/// </summary>
		private string idValue;

		private int toolNumberValue;

		private int geometryNumberValue;

		private int channelValue;

		private string directionValue;

		/// <summary>
		/// XmlSerializer reads this as an xs:double, so the XML text must use a period as the
		/// decimal separator, whatever the current culture.
		/// </summary>
		private double offsetValueValue;

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		/// <value>
		/// The identifier.
		/// </value>
		[System.Xml.Serialization.XmlElement]
		public string Id
		{
			get
			{
				return this.idValue;
			}

			set
			{
				this.idValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the tool number.
		/// </summary>
		/// <value>
		/// The tool number.
		/// </value>
		[System.Xml.Serialization.XmlElement]
		public int ToolNumber
		{
			get
			{
				return this.toolNumberValue;
			}

			set
			{
				this.toolNumberValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the geometry number.
		/// </summary>
		/// <value>
		/// The geometry number.
		/// </value>
		[System.Xml.Serialization.XmlElement]
		public int GeometryNumber
		{
			get
			{
				return this.geometryNumberValue;
			}

			set
			{
				this.geometryNumberValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the channel.
		/// </summary>
		/// <value>
		/// The channel.
		/// </value>
		[System.Xml.Serialization.XmlElement]
		public int Channel
		{
			get
			{
				return this.channelValue;
			}

			set
			{
				this.channelValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the direction.
		/// </summary>
		/// <value>
		/// The direction.
		/// </value>
		[System.Xml.Serialization.XmlElement]
		public string Direction
		{
			get
			{
				return this.directionValue;
			}

			set
			{
				this.directionValue = value;
			}
		}

		/// <summary>
		/// Gets or sets the offset value.
		/// </summary>
		/// <value>
		/// The offset value.
		/// </value>
		[System.Xml.Serialization.XmlElement]
		public double OffsetValue
		{
			get
			{
				return this.offsetValueValue;
			}

			set
			{
				this.offsetValueValue = value;
			}
		}

		#endregion
	}
}
