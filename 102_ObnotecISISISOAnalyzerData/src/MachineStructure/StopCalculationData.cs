namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
	/// <summary>
	/// Le rapport nécessaire au traitement axe à axe des temps de reflexions.
	/// </summary>
	public class StopCalculationData
	{
		private System.DateTime startTime;

		private double maximumCalculatorDuration;

		private string demandStoppingText;
		#region Constructors
		/// <summary>
		/// Both constructors pass their values through the same two helpers, so the default and the
		/// explicit forms differ only in the values supplied. Here the text starts empty rather
		/// than null.
		/// </summary>
		public StopCalculationData()
		{
			Support.StreamSwitch.Invoke(this, Support.ArrayDimensionResolver.GetDouble(808));
			Support.Holder014.Invoke(this, "");
		}
		public StopCalculationData(double _Time, string _Text)
		{
			// The time is taken as a number of seconds-style double, while StartTime is a
			// DateTime, so this value is not the start time itself.
			Support.StreamSwitch.Invoke(this, _Time);
			Support.Holder014.Invoke(this, _Text);
		}
		#endregion // Constructors

		#region Properties

		/// <summary>
		///  Temps de départ pour le calcul de l'arrêt demandé (axe à axe).
		/// </summary>
		public System.DateTime StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				startTime = value;
			}
		}

		/// <summary>
		///  Durée de calcul maximal pour approcher l'arrêt demandé (axe à axe).
		/// </summary>
		public double MaximumCalculatorDuration
		{
			get
			{
				return maximumCalculatorDuration;
			}
			set
			{
				maximumCalculatorDuration = value;
			}
		}

		/// <summary>
		///  Texte représentant la valeur d'arrêt demandée (axe à axe).
		/// </summary>
		public string DemandStoppingText
		{
			get
			{
				return demandStoppingText;
			}
			set
			{
				demandStoppingText = value;
			}
		}
		#endregion // Properties
	}
}
