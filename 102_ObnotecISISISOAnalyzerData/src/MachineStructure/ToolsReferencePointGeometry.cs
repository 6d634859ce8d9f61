namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
	/// <summary>
	///  Informations sur les origines des revolvers lors du changement d'outils.
	/// </summary>
	public class ToolsReferencePointGeometry
	{
		private double originX;

		private double originY;

		private double originZ;

		private int channel;

		/// <summary>
		/// Nothing is initialised here, so a new reference point sits at 0, 0, 0 on channel 0 until
		/// set.
		/// </summary>
		public ToolsReferencePointGeometry()
		{ }

		/// <summary>
		///  Origine X.
		/// </summary>
		public double OriginX
		{
			get
			{
				return originX;
			}
			set
			{
				originX = value;
			}
		}

		/// <summary>
		///  Origine Y.
		/// </summary>
		public double OriginY
		{
			get
			{
				return originY;
			}
			set
			{
				originY = value;
			}
		}

		/// <summary>
		///  Origine Z.
		/// </summary>
		public double OriginZ
		{
			get
			{
				return originZ;
			}
			set
			{
				originZ = value;
			}
		}

		/// <summary>
		///  Canal courant où l'origine est active.
		/// </summary>
		public int Channel
		{
			get
			{
				return channel;
			}
			set
			{
				// The channel number is stored as given, with no range check against the channels
				// the machine has.
				channel = value;
			}
		}
	}
}
