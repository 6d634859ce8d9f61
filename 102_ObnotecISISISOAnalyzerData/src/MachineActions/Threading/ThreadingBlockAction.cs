 using System.Collections.Generic;
 using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
 using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
 using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
 
 namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading
 {
    public partial class ThreadingBlockAction : ThreadingActionBase
    {
       /// <summary>
       /// Defines the axis coordinates
       /// </summary>
       private Dictionary<Axis, AxisCoordinateValue> mAxisCoordinateValues;
       /// <summary>
       /// Gets or sets the axis coordinates
       /// </summary>
       public Dictionary<Axis, AxisCoordinateValue> AxisCoordinateValues
       {
          get { return mAxisCoordinateValues; }
          set { mAxisCoordinateValues = value; }
       }
       /// <summary>
       /// Defines the spindle
       /// </summary>
       private Spindle mSpindle;
       /// <summary>
       /// Gets or sets the spindle
       /// </summary>
       public Spindle Spindle
       {
          get { return mSpindle; }
          set { mSpindle = value; }
       }
       /// <summary>
       /// Defines the spindle speed
       /// </summary>
       private double mSpindleSpeed;
       /// <summary>
       /// Gets or sets the spindle speed
       /// </summary>
       public double SpindleSpeed
       {
          get { return mSpindleSpeed; }
          set { mSpindleSpeed = value; }
       }
       /// <summary>
       /// Defines the machine actions
       /// </summary>
       private List<MachineAction> mMachineActions;
       /// <summary>
       /// Gets or sets the machine actions
       /// </summary>
       public List<MachineAction> MachineActions
       {
          get { return mMachineActions; }
          set { mMachineActions = value; }
       }
       /// <summary>
       /// Defines the threading movements
       /// </summary>
       private List<Movement> mThreadingMovements;
       /// <summary>
       /// Gets or sets the threading movements
       /// </summary>
       public List<Movement> ThreadingMovements
       {
          get { return mThreadingMovements; }
          set { mThreadingMovements = value; }
       }
       /// <summary>
       /// Defines the EnableThreadingBlock action
       /// </summary>
       private EnableThreadingBlockAction mEnableThreadingBlock;
       /// <summary>
       /// Gets or sets the EnableThreadingBlock action
       /// </summary>
       public EnableThreadingBlockAction EnableThreadingBlock
       {
          get { return mEnableThreadingBlock; }
          set { mEnableThreadingBlock = value; }
       }
       /// <summary>
       /// Defines the lock element
       /// </summary>
       private LockElement mLockElement;
       /// <summary>
       /// Gets or sets the lock element
       /// </summary>
       public LockElement LockElement
       {
          get { return mLockElement; }
          set { mLockElement = value; }
       }
       /// <summary>
       /// Defines the channel number
       /// </summary>
       private int mChannelNumber;
       /// <summary>
       /// Gets or sets the channel number
       /// </summary>
       public int ChannelNumber
       {
          get { return mChannelNumber; }
          set { mChannelNumber = value; }
       }
       /// <summary>
       /// Constructor of the class
       /// </summary>
       public ThreadingBlockAction()
          : base()
       {
          // The enable block stays null until assigned, so readers must check it before use.
          mEnableThreadingBlock = null;
          // Collections are created empty here so callers can add entries without null checks.
          mMachineActions = new List<MachineAction>();
          mThreadingMovements = new List<Movement>();
          // Keyed by Axis instance, so lookups depend on how Axis compares equality.
          mAxisCoordinateValues = new Dictionary<Axis, AxisCoordinateValue>();
          mSpindle = null;
          // Channel numbering starts at 1 by default, not 0.
          mChannelNumber = 1;
       }
    }
 }
