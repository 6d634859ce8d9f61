namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
	using Singletons;

	/// <summary>
	/// Funkcija G915 za mašine sa više od dva kanala.
	/// </summary>
	[Function(HelpIdent = "G915", Name = "ISOAnalyzerCalculateShifting")]
	public partial class CalculateShiftingMoreThan2Channels : CalculateShifting
	{
		private FunctionParameter<int> z1Channel;

		/// <summary>
		/// Initializes a new instance of the <see cref="CalculateShiftingMoreThan2Channels"/> class.
		/// </summary>
		public CalculateShiftingMoreThan2Channels()
		{
			// The parameter is optional, so it exists with its default name even when the line
			// does not set it.
			this.Z1Channel = new FunctionParameter<int>(StringResources.ReadString(4852));
		}

		/// <summary>
		/// Z1 kanal u mašini.
		/// </summary>
		[FunctionParameter(IsOptional = true, LineOrder = 1, Name = "ISOAnalyzerG915Z1Channel")]
		public FunctionParameter<int> Z1Channel
		{
			get
			{
				return this.z1Channel;
			}

			set
			{
				this.z1Channel = value;
			}
		}

		/// <summary>
		/// Creates instance of interpretable function.
		/// </summary>
		/// <param name="_FunctionCodeElement">Interpretable function's code element.</param>
		/// <returns>Interpretable function.</returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			// Overridden so that the created instance keeps the Z1 channel parameter; the base
			// override would return a plain CalculateShifting.
			var function = new CalculateShiftingMoreThan2Channels();
			function.InitializeFromCodeElement(_FunctionCodeElement);
			return function;
		}
	}
}
