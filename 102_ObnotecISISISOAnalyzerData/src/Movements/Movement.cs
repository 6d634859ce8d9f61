/*
 * Movement is the abstract base for machine actions that move axes, and it holds the state a move
 * carries: feed, tool compensation, interpolation plane, polar-coordinate data, axis names,
 * corrector numbers and the axis segments that make up the move. The constructor sets most flags
 * and modes from BaseWordReader.TranslateAddress, reading one EnumISOAddress per value. Subclasses
 * supply GetCurvLength and Clone, and CloneBase copies the shared state into a movement that Clone
 * has already created. Length grows through AddLength as segment lengths are added.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
	public abstract partial class Movement : MachineAction, ICloneable
	{
		#region Private Fields
		
		/// <summary>
		/// Read from FOR_SLO_SLAVE_AXIS_NAME in the constructor as a string, unlike the other
		/// reader-driven fields, which are integers.
		/// </summary>
		private String slaveAxisName;
		private bool sLOModeActivate;
		/// <summary>
		/// Each segment's Movement points back to the movement that owns it, and CloneBase sets
		/// that back-reference again on every copied segment.
		/// </summary>
		IList<AxisSegment> axisSegments;
		/// <summary>
		/// Kept apart from AxisSegments, but CloneBase copies and re-owns it in the same way.
		/// </summary>
		IList<AxisSegment> unUsedAxisSegments;

		private double feed;
		private double rapidFeedRotaryAxis;
		private EnumFeedMode feedMode;
		private bool isRapidMove;
		private bool energyOptimization;
		private bool isEnergyOptimized;

		/// <summary>
		/// Left at 0 by the constructor and copied unchanged by CloneBase.
		/// </summary>
		private double addingTime;

		/// <summary>
		/// Starts at 0 and is changed only through the setter or AddLength.
		/// </summary>
		private double length;

		
		ReferenceSpindleValue referenceSpindleValue;
		/// <summary>
		/// Not set by the constructor, so it stays null until assigned, and CloneBase allows for
		/// that.
		/// </summary>
		ConstantCuttingSpeedConfiguration constantCuttingSpeedValue;

		private EnumToolCompensation toolCompensation;
		private EnumToolCompensationLinkType toolCompensationBinding;

		private bool exactStop;
		/// <summary>
		/// Held as a raw integer, not cast to an enum like toolCompensationBinding.
		/// </summary>
		private int bindingTypeContinuousMode;
		private bool stopAtEnd;
		private EnumISOPlane interpolationPlane;
		private bool rTCP;
		private bool tWPModeActive;
		private bool interpolator5Axes;
		private bool allAxesInDegree;

		private bool threading;
		private bool stopThreadingOnTopEncoder;
		
		private String toolName;
		/// <summary>
		/// The constructor fills this with three empty strings, so code can read indexes 0 to 2
		/// without a bounds check on a fresh movement.
		/// </summary>
		private List<String> thirdAxisName;
		private List<String> rotaryAxesNames;
		/// <summary>
		/// Keyed by Axis. CloneBase copies the dictionary itself but copies the values as they are,
		/// without cloning them.
		/// </summary>
		Dictionary<Axis, CorrectorNumberInformation> correctorNumbers;
		private bool polarCoordinate;
		private int polarCoordinateIdentifier;
		private double shiftingValuePolarCoordinate;
		private double startRotaryAxisPositionPolarCoordinate;
		private bool inchValue;

		/// <summary>
		/// Filled from an integer reader result, so a fresh movement holds a whole number here.
		/// </summary>
		private double tuningAccelerationFactor;
		#endregion

		#region Properties
		public String SlaveAxisName
		{
			get
			{
				return slaveAxisName;
			}
			set
			{
				slaveAxisName = value;
			}
		}
		
		public bool SLOModeActivate
		{
			get
			{
				return sLOModeActivate;
			}
			set
			{
				sLOModeActivate = value;
			}
		}
		public IList<AxisSegment> AxisSegments
		{
			get
			{
				return axisSegments;
			}
			set
			{
				axisSegments = value;
			}
		}

		public IList<AxisSegment> UnUsedAxisSegments
		{
			get
			{
				return unUsedAxisSegments;
			}
			set
			{
				unUsedAxisSegments = value;
			}
		}
	
		public double Feed
		{
			get
			{
				return feed;
			}
			set
			{
				feed = value;
			}
		}
		public double RapidFeedRotaryAxis
		{
			get
			{
				return rapidFeedRotaryAxis;
			}
			set
			{
				rapidFeedRotaryAxis = value;
			}
		}
		public EnumFeedMode FeedMode
		{
			get
			{
				return feedMode;
			}
			set
			{
				feedMode = value;
			}
		}

		public bool IsRapidMove
		{
			get
			{
				return isRapidMove;
			}
			set
			{
				isRapidMove = value;
			}
		}

		public bool EnergyOptimization
		{
			get
			{
				return energyOptimization;
			}
			set
			{
				energyOptimization = value;
			}
		}

		public bool IsEnergyOptimized
		{
			get
			{
				return isEnergyOptimized;
			}
			set
			{
				isEnergyOptimized = value;
			}
		}

		public double AddingTime
		{
			get
			{
				return addingTime;
			}
			set
			{
				addingTime = value;
			}
		}

	
		
		public double Length
		{
			get
			{
				return this.length;
			}
			set
			{
				this.length = value;
			}
		}

		
		
		public ReferenceSpindleValue ReferenceSpindleValue
		{
			get
			{
				return referenceSpindleValue;
			}
			set
			{
				referenceSpindleValue = value;
			}
		}
		public ConstantCuttingSpeedConfiguration ConstantCuttingSpeedValue
		{
			get
			{
				return constantCuttingSpeedValue;
			}
			set
			{
				constantCuttingSpeedValue = value;
			}
		}

		public EnumToolCompensation ToolCompensation
		{
			get
			{
				return toolCompensation;
			}
			set
			{
				toolCompensation = value;
			}
		}
		public EnumToolCompensationLinkType ToolCompensationBinding
		{
			get
			{
				return toolCompensationBinding;
			}
			set
			{
				toolCompensationBinding = value;
			}
		}

		public bool ExactStop
		{
			get
			{
				return exactStop;
			}
			set
			{
				exactStop = value;
			}
		}
		public int BindingTypeContinuousMode
		{
			get
			{
				return bindingTypeContinuousMode;
			}
			set
			{
				bindingTypeContinuousMode = value;
			}
		}
		public bool StopAtEnd
		{
			get
			{
				return stopAtEnd;
			}
			set
			{
				stopAtEnd = value;
			}
		}
		public EnumISOPlane InterpolationPlane
		{
			get
			{
				return interpolationPlane;
			}
			set
			{
				interpolationPlane = value;
			}
		}
		public bool RTCP
		{
			get
			{
				return rTCP;
			}
			set
			{
				rTCP = value;
			}
		}
		public bool TWPModeActive
		{
			get
			{
				return tWPModeActive;
			}
			set
			{
				tWPModeActive = value;
			}
		}

		public bool Interpolator5Axes
		{
			get
			{
				return interpolator5Axes;
			}
			set
			{
				interpolator5Axes = value;
			}
		}
		
		public bool AllAxesInDegree
		{
			get
			{
				return allAxesInDegree;
			}
			set
			{
				allAxesInDegree = value;
			}
		}

		public bool Threading
		{
			get
			{
				return threading;
			}
			set
			{
				threading = value;
			}
		}
		
		public bool StopThreadingOnTopEncoder
		{
			get
			{
				return stopThreadingOnTopEncoder;
			}
			set
			{
				stopThreadingOnTopEncoder = value;
			}
		}

		
		public String ToolName
		{
			get
			{
				return toolName;
			}
			set
			{
				toolName = value;
			}
		}

		public List<String> ThirdAxisName
		{
			get
			{
				return thirdAxisName;
			}
			set
			{
				thirdAxisName = value;
			}
		}
		public List<String> RotaryAxesNames
		{
			get
			{
				return rotaryAxesNames;
			}
			set
			{
				rotaryAxesNames = value;
			}
		}

		public Dictionary<Axis, CorrectorNumberInformation> CorrectorNumbers
		{
			get
			{
				return correctorNumbers;
			}
			set
			{
				correctorNumbers = value;
			}
		}

		public bool PolarCoordinate
		{
			get
			{
				return polarCoordinate;
			}
			set
			{
				polarCoordinate = value;
			}
		}
		public int PolarCoordinateIdentifier
		{
			get
			{
				return polarCoordinateIdentifier;
			}
			set
			{
				polarCoordinateIdentifier = value;
			}
		}
		public double ShiftingValuePolarCoordinate
		{
			get
			{
				return shiftingValuePolarCoordinate;
			}
			set
			{
				shiftingValuePolarCoordinate = value;
			}
		}
		public double StartRotaryAxisPositionPolarCoordinate
		{
			get
			{
				return startRotaryAxisPositionPolarCoordinate;
			}
			set
			{
				startRotaryAxisPositionPolarCoordinate = value;
			}
		}

		public bool InchValue
		{
			get
			{
				return inchValue;
			}
			set
			{
				inchValue = value;
			}
		}
		
		public double TuningAccelerationFactor
		{
			get
			{
				return tuningAccelerationFactor;
			}
			set
			{
				tuningAccelerationFactor = value;
			}
		}

		
		private double memoRadius;
		public double MemoRadius {
			get { return memoRadius; }
			set { memoRadius = value; }
		}

		/// <summary>
		/// The constructor sets this to null on purpose, so null means no inclined plane.
		/// </summary>
		private InclinedPlaneActive inclinedPlane;
		public InclinedPlaneActive InclinedPlane {
			get { return inclinedPlane; }
			set { inclinedPlane = value; }
		}
		
		private bool adaptFeedToolCompensation;
		public bool AdaptFeedToolCompensation {
			get { return adaptFeedToolCompensation; }
			set { adaptFeedToolCompensation = value; }
		}
		
		private bool withOutToolCompensationTrajectory;
		public bool WithOutToolCompensationTrajectory {
			get { return withOutToolCompensationTrajectory; }
			set { withOutToolCompensationTrajectory = value; }
		}
		
		#endregion
		/// <summary>
		/// Protected because Movement is abstract, so only subclasses run this to get their default
		/// state before they set their own values.
		/// </summary>
		protected Movement()
		{
			// Both segment lists start empty, not null, so callers can add to them or iterate them
			// straight away.
			axisSegments = new List<AxisSegment>();
			unUsedAxisSegments = new List<AxisSegment>();
			referenceSpindleValue = new ReferenceSpindleValue();
			// The reader's integer result is cast to the enum, and a value with no matching member
			// still passes the cast unchecked.
			toolCompensation = (EnumToolCompensation)BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_TOOL_COMPENSATION);
			toolCompensationBinding = (EnumToolCompensationLinkType)BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_TOOL_COMPENSATION_BINDING);
			// Flags use the rule that any nonzero result is true, so 1 gives an exact stop and 0
			// gives none.
			exactStop = BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_EXACT_STOP) != 0;
			stopAtEnd = BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_STOP_AT_END) != 0;
			rTCP = BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_RTCP) != 0;
			tWPModeActive = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_TWP_MODE_ACTIVE) != 0;
			threading = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_THREADING) != 0;
			interpolator5Axes = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_5_AXES_INTERP) != 0;
			// The integer is stored as it is, with no nonzero test.
			bindingTypeContinuousMode = BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_BINDING_CONTINUOUS_MODE);
			
			allAxesInDegree = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_ALL_AXES_DEGREES) != 0;
			toolName = "";
			rotaryAxesNames = new List<string>();
			// Three empty placeholders are built so that ThirdAxisName always has three slots at
			// the start.
			var tempList = new List<string>();
			tempList.Add("");
			tempList.Add("");
			tempList.Add("");
			this.thirdAxisName = tempList;
			correctorNumbers = new Dictionary<Axis, CorrectorNumberInformation>();
			polarCoordinate = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_PLAT_COORDINATE) != 0;
			interpolationPlane = (EnumISOPlane)Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_INTERPOLATION_PLAN);
			energyOptimization = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_ENERGY_OPTIMIZATION_ACTIVE) != 0;
			// The integer result becomes a double, so a reader value of 2 gives a factor of 2.0.
			tuningAccelerationFactor = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_TUNING_ACCELERATION_FACTOR);
			inchValue = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_INCH_VALUE) != 0;
			inclinedPlane = null;
			sLOModeActivate = Data.BaseWordReader.TranslateAddress((int)EnumISOAddress.FOR_SLO_MODE_ACTIVATE) != 0;
			// The slave axis name comes through TranslateAddressString, not the integer
			// TranslateAddress.
			slaveAxisName = Data.BaseWordReader.TranslateAddressString((int)EnumISOAddress.FOR_SLO_SLAVE_AXIS_NAME);
		}
		
		/// <summary>
		/// Each subclass works out its own path length.
		/// </summary>
		public abstract double GetCurvLength() ;
		/// <summary>
		/// Adds the length of one interpolated segment of the movement to its Length.
		/// </summary>
		public void AddLength(double _Length)
		{
			// Length starts at 0, so adding segments of 2.5 and 1.5 gives a Length of 4.0.
			this.Length += _Length;
		}

		/// <summary>
		/// Subclasses create the concrete instance here and can hand it to CloneBase to copy the
		/// shared state.
		/// </summary>
		public abstract object Clone();
		/// <summary>
		/// Copies this movement's state onto an instance the caller has already built, cloning some
		/// members and sharing others by reference. Feed, flags and numbers are copied by value.
		/// </summary>
		public void CloneBase(Movement _Movement)
		{
			// A fresh list replaces whatever the target held, so cloned segments are never added
			// next to old ones.
			_Movement.AxisSegments = new List<AxisSegment>();
			// Deep-cloned when present, and null when this movement has none.
			_Movement.ConstantCuttingSpeedValue=(this.ConstantCuttingSpeedValue != null) ? (ConstantCuttingSpeedConfiguration)this.ConstantCuttingSpeedValue.Clone() : null;
			_Movement.SlaveAxisName = this.SlaveAxisName;
			_Movement.SLOModeActivate = this.SLOModeActivate;
			_Movement.IsRapidMove = this.IsRapidMove;
			_Movement.EnergyOptimization = this.EnergyOptimization;
			_Movement.IsEnergyOptimized = this.IsEnergyOptimized;
			_Movement.InterpolationPlane = this.InterpolationPlane;
			// Only the reference is copied, so both movements share the same InclinedPlaneActive
			// object.
			_Movement.InclinedPlane = this.InclinedPlane;
			_Movement.ExactStop = this.ExactStop;
			Movement mv = _Movement;
			// Cloned so the copy can change its spindle settings without touching this movement,
			// and null stays null.
			ReferenceSpindleValue rsp = (this.ReferenceSpindleValue != null) ? (ReferenceSpindleValue)this.ReferenceSpindleValue.Clone() : null;
		   
			mv.ReferenceSpindleValue = rsp;
			
			// BindingTypeContinuousMode and StopAtEnd are not assigned anywhere in this method, so
			// the copy keeps the values its own constructor read.
			_Movement.ToolCompensation = this.ToolCompensation;
			_Movement.ToolCompensationBinding = this.ToolCompensationBinding;
			// ChannelNumber comes from the MachineAction base and is copied with the rest.
			_Movement.ChannelNumber  = this.ChannelNumber;
			_Movement.RTCP = this.RTCP;
			_Movement.TWPModeActive = this.TWPModeActive;
			_Movement.Threading = this.Threading;
			_Movement.Interpolator5Axes = this.Interpolator5Axes;
			_Movement.StopThreadingOnTopEncoder = this.StopThreadingOnTopEncoder;
			_Movement.AllAxesInDegree = this.AllAxesInDegree;
			_Movement.PolarCoordinate = this.PolarCoordinate;
			_Movement.InchValue = this.InchValue;
			_Movement.TuningAccelerationFactor = this.TuningAccelerationFactor;
			_Movement.MemoRadius = this.MemoRadius;
			_Movement.AdaptFeedToolCompensation = this.AdaptFeedToolCompensation;
			_Movement.WithOutToolCompensationTrajectory = this.WithOutToolCompensationTrajectory;
			foreach (AxisSegment axisSegment in this.AxisSegments)
			{
				AxisSegment grp = (AxisSegment)axisSegment.Clone();
				// Setting the back-reference to the new owner keeps the cloned segments tied to
				// the copy instead of to this movement.
				grp.Movement = _Movement;
				_Movement.AxisSegments.Add(grp);
			}
			// The unused list is rebuilt the same way, with every entry cloned and re-owned.
			_Movement.UnUsedAxisSegments = new List<AxisSegment>();
			
			foreach (AxisSegment axisSegment in this.UnUsedAxisSegments)
			{
				AxisSegment grp = (AxisSegment)axisSegment.Clone();
				grp.Movement = _Movement;
				_Movement.UnUsedAxisSegments.Add(grp);
			}
			_Movement.Feed = this.Feed;
			_Movement.RapidFeedRotaryAxis = this.RapidFeedRotaryAxis;
			_Movement.FeedMode = this.FeedMode;
			_Movement.AddingTime = this.AddingTime;
			_Movement.Length = this.Length;
			_Movement.PolarCoordinateIdentifier = this.PolarCoordinateIdentifier;
			_Movement.ShiftingValuePolarCoordinate = this.ShiftingValuePolarCoordinate;
			_Movement.StartRotaryAxisPositionPolarCoordinate = this.StartRotaryAxisPositionPolarCoordinate;
			_Movement.ToolName = this.ToolName;
			// Gets a new list, so changes to the copy's rotary names do not reach this movement,
			// and a null source becomes an empty list.
			_Movement.RotaryAxesNames = (this.RotaryAxesNames != null) ? new List<string>(this.RotaryAxesNames) : new List<string>();
			// The same list instance is assigned, so changing an entry such as ThirdAxisName[0]
			// affects both movements.
			_Movement.ThirdAxisName = this.ThirdAxisName;
			// The Dictionary copy constructor needs a non-null source, so CorrectorNumbers must
			// not be null when this runs. The new dictionary has the same keys and value
			// references.
			_Movement.CorrectorNumbers = new Dictionary<Axis, CorrectorNumberInformation>(this.CorrectorNumbers);
		}
	}
}
