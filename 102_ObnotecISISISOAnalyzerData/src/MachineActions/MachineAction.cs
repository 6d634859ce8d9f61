 using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
 
 namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
 {
    /// <summary>
    /// Base for all actions; holds the timing and order data shared by every subclass.
    /// </summary>
    public partial class MachineAction
    {
       /// <summary>
       /// Defines the function
       /// </summary>
       private IFunction mFunction;
       /// <summary>
       /// Gets or sets the function
       /// </summary>
       public IFunction Function
       {
          get { return mFunction; }
          set { mFunction = value; }
       }
       /// <summary>
       /// Defines the duration
       /// </summary>
       protected double mDuration;
       /// <summary>
       /// Gets or sets the duration
       /// </summary>
       public virtual double Duration
       {
          get { return mDuration; }
          set { mDuration = value; }
       }
       /// <summary>
       /// Defines the position
       /// </summary>
       private int mPosition;
       /// <summary>
       /// Gets or sets the position
       /// </summary>
       public int Position
       {
          get { return mPosition; }
          set { mPosition = value; }
       }
       /// <summary>
       /// Defines the start time
       /// </summary>
       private double mStartTime;
       /// <summary>
       /// Gets or sets the start time
       /// </summary>
       public double StartTime
       {
          get { return mStartTime; }
          set { mStartTime = value; }
       }
       /// <summary>
       /// Defines the channel number
       /// </summary>
       private int mChannelNumber;
       /// <summary>
       /// Gets or sets the number of the channel the action runs on
       /// </summary>
       public int ChannelNumber
       {
          get { return mChannelNumber; }
          set { mChannelNumber = value; }
       }
    }
 }
