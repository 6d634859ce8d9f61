/*
 * Gathers the settings of one machine: motion limits and tolerances, timings, tool data, channels,
 * M-code entries, numbered variables and a set of keyed configuration rules. The constructor
 * creates most collections empty, sets the continuous-mode chord tolerance from a constant and
 * derives five boolean options from bits of one shared byte constant. MCodes and
 * MachineConfigurationRules are not created there and stay null until a caller assigns them.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
	using System.Collections.Generic;
	using System;

	public partial class MachineDefinition
	{

		#region Fields

		/// <summary>
		/// The false initializer is overwritten by the constructor's first-mask test, so the value
		/// seen after construction comes from that test.
		/// </summary>
		private bool testCompatibilityResources = false;
		private double tableSamplingTime;
		private double acceleration;
		private double superExactStopAcceleration;
		private double maxAngularAcceleration;
		private double maxAngularSpeed;
		private double chordToleranceContinuousMode;
		private double toleranceContinuousMode;
		private double maxiAngleContinuousMode;
		/// <summary>
		/// The constructor likewise replaces this false with the result of the second-mask test.
		/// </summary>
		private bool controlRadius = false;
		private double defaultWorkingDiameter;
		private double toolCallTime;
		private List<ToolSystemInformation> toolSystemInformations;
		private List<string> aCBPlusFunctionPossibleAxes;
		private IDictionary<int, Channel> channels;
		/// <summary>
		/// Each long key holds a list, so several M-code channel entries can share one key.
		/// </summary>
		private IDictionary<long, List<MCodeStruture.MCodeChannel>> mCodes;
		private IDictionary<int, double> machineVariables;
		private bool parallelizableFunctions;
		private bool threadingTable;
		private bool ptoPostProcessor;
		private bool withoutToolArticle;
		private string machineTreeFileName;
		private StopCalculationData stopCalculation;
		private int whileNumberLoop;
		private bool partiallyCalculate;
		private double pilotPointFirstCoordinate;
		private double pilotPointSecondCoordinate;
		private IDictionary<int, ToolInformation> toolInformations;

		#endregion Fields	

		#region Properties

		/// <summary>
		/// Each rule pairs a string key with an action over a list of doubles and a list of
		/// objects; the property is virtual, so a derived class can supply its own storage, and
		/// nothing here gives it a value.
		/// </summary>
		public virtual IDictionary<string, Action<List<double>, List<object>>> MachineConfigurationRules { get; set; }

		public bool TestCompatibilityResources { get => testCompatibilityResources; set => testCompatibilityResources = value; }

		public double TableSamplingTime { get => tableSamplingTime; set => tableSamplingTime = value; }

		public double Acceleration { get => acceleration; set => acceleration = value; }

		public double SuperExactStopAcceleration { get => superExactStopAcceleration; set => superExactStopAcceleration = value; }

		public double MaxAngularAcceleration { get => maxAngularAcceleration; set => maxAngularAcceleration = value; }

		public double MaxAngularSpeed { get => maxAngularSpeed; set => maxAngularSpeed = value; }

		public double ChordToleranceContinuousMode { get => chordToleranceContinuousMode; set => chordToleranceContinuousMode = value; }

		public double ToleranceContinuousMode { get => toleranceContinuousMode; set => toleranceContinuousMode = value; }

		public double MaxiAngleContinuousMode { get => maxiAngleContinuousMode; set => maxiAngleContinuousMode = value; }

		public bool ControlRadius { get => controlRadius; set => controlRadius = value; }

		public double DefaultWorkingDiameter { get => defaultWorkingDiameter; set => defaultWorkingDiameter = value; }

		public double ToolCallTime { get => toolCallTime; set => toolCallTime = value; }

		public List<ToolSystemInformation> ToolSystemInformations { get => toolSystemInformations; set => toolSystemInformations = value; }

		public List<string> ACBPlusFunctionPossibleAxes { get => aCBPlusFunctionPossibleAxes; set => aCBPlusFunctionPossibleAxes = value; }

		public IDictionary<int, Channel> Channels { get => channels; set => channels = value; }

		public IDictionary<long, List<MCodeStruture.MCodeChannel>> MCodes { get => mCodes; set => mCodes = value; }

		public IDictionary<int, double> MachineVariables { get => machineVariables; set => machineVariables = value; }

		public bool ParallelizableFunctions { get => parallelizableFunctions; set => parallelizableFunctions = value; }

		public bool ThreadingTable { get => threadingTable; set => threadingTable = value; }

		public bool PtoPostProcessor { get => ptoPostProcessor; set => ptoPostProcessor = value; }

		public bool WithoutToolArticle { get => withoutToolArticle; set => withoutToolArticle = value; }

		public string MachineTreeFileName { get => machineTreeFileName; set => machineTreeFileName = value; }

		public StopCalculationData StopCalculation { get => stopCalculation; set => stopCalculation = value; }

		public int WhileNumberLoop { get => whileNumberLoop; set => whileNumberLoop = value; }

		public bool PartiallyCalculate { get => partiallyCalculate; set => partiallyCalculate = value; }

		public double PilotPointFirstCoordinate { get => pilotPointFirstCoordinate; set => pilotPointFirstCoordinate = value; }

		public double PilotPointSecondCoordinate { get => pilotPointSecondCoordinate; set => pilotPointSecondCoordinate = value; }

		public IDictionary<int, ToolInformation> ToolInformations { get => toolInformations; set => toolInformations = value; }

		#endregion Properties

		public MachineDefinition()
		{
			// Lists and dictionaries start empty so callers can add to them straight away; the
			// axis list and tool-information dictionary are made further down.
			Channels = new Dictionary<int, Channel>();
			MachineVariables = new Dictionary<int, double>();
			ToolSystemInformations = new List<ToolSystemInformation>();
			// Starts from the MINUS_ONE_VALUE constant instead of the double default, so readers
			// see that value until a real tolerance is assigned.
			ChordToleranceContinuousMode = Constantes.MINUS_ONE_VALUE;
			// Each option below is true when its mask and INTEGER_M400_BYTE share at least one set
			// bit: with a byte of 5 and a mask of 1, 5 AND 1 is 1, not zero, so the option is
			// true; with a mask of 2 the AND is 0 and it is false.
			TestCompatibilityResources = (Constantes.INTEGER_M400_BYTE & Constantes.FIRST_MASK) != Constantes.ZERO;
			ControlRadius = (Constantes.INTEGER_M400_BYTE & Constantes.SECOND_MASK) != Constantes.ZERO;
			ParallelizableFunctions = (Constantes.INTEGER_M400_BYTE & Constantes.THIRD_MASK) != Constantes.ZERO;
			ThreadingTable = (Constantes.INTEGER_M400_BYTE & Constantes.FOURTH_MASK) != Constantes.ZERO;
			// A fresh StopCalculationData is made for each definition; its place between the mask
			// tests does not affect them, as each test reads only constants.
			StopCalculation = new StopCalculationData();
			PtoPostProcessor = (Constantes.INTEGER_M400_BYTE & Constantes.FIFTH_MASK) != Constantes.ZERO;
			ACBPlusFunctionPossibleAxes = new List<string>();
			ToolInformations = new Dictionary<int, ToolInformation>();
		}
	}
}
