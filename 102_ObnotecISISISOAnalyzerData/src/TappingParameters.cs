///-------------------------------------------------------------------------------------------------
/// file:	Data/TappingParameters.cs
///
/// summary:	Implements the tapping parameters class
///-------------------------------------------------------------------------------------------------
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Parameters for the tapping: getting out of a hole
    /// </summary>
    public class TappingParameters : FunctionData
    {
        #region Fields

        /// <summary>
        /// The length to end hole
        /// </summary>
        private Double lengthToEndHole;

        /// <summary>
        /// The move to start point
        /// </summary>
        private Double moveToStartPoint;

        /// <summary>
        /// The dwell
        /// </summary>
        private Double dwell;

        /// <summary>
        /// The length one pass
        /// </summary>
        private Int32 lengthOnePass;

        /// <summary>
        /// The feed
        /// </summary>
        private Double feed;

        /// <summary>
        /// The repetition number
        /// </summary>
        private Int32 repetitionNumber;

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets Extra length of the tap out of the hole
        /// </summary>
        ///
        /// <value>
        /// The length to end hole.
        /// </value>
        public Double LengthToEndHole
        {
            get { return this.lengthToEndHole; }
            set { this.lengthToEndHole = value; }
        }

        /// <summary>
        /// Gets or sets The position relative to the start point before the axis moves to retract
        /// </summary>
        ///
        /// <value>
        /// The move to start point.
        /// </value>
        public Double MoveToStartPoint
        {
            get { return this.moveToStartPoint; }
            set { this.moveToStartPoint = value; }
        }

        /// <summary>
        /// Gets or sets Waiting time before retracting the axe
        /// </summary>
        ///
        /// <value>
        /// The dwell.
        /// </value>
        public Double Dwell
        {
            get { return this.dwell; }
            set { this.dwell = value; }
        }

        /// <summary>
        /// Gets or sets Length retracted by the tool before moving to the start point again
        /// </summary>
        ///
        /// <value>
        /// The length one pass.
        /// </value>
        public Int32 LengthOnePass
        {
            get { return this.lengthOnePass; }
            set { this.lengthOnePass = value; }
        }

        /// <summary>
        /// Gets or sets feed
        /// </summary>
        ///
        /// <value>
        /// The feed.
        /// </value>
        public Double Feed
        {
            get { return this.feed; }
            set { this.feed = value; }
        }

        /// <summary>
        /// Gets or sets repetition number
        /// </summary>
        ///
        /// <value>
        /// The repetition number.
        /// </value>
        public Int32 RepetitionNumber
        {
            get { return this.repetitionNumber; }
            set { this.repetitionNumber = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TappingParameters"/> class.
        /// </summary>
        ///
        /// <remarks>
        /// If this object is being deserialized, we need to call the constructor explicitly:
        /// http://social.msdn.microsoft.com/Forums/en/csharpgeneral/thread/9d28a480-01db-43e0-8de8-99dfa209b3b1.
        /// </remarks>
        public TappingParameters()
        {
            //If this object is being deserialized, we need to call the constructor explicitly:
            //http://social.msdn.microsoft.com/Forums/en/csharpgeneral/thread/9d28a480-01db-43e0-8de8-99dfa209b3b1

            this.LengthToEndHole = ResourcesTextsUtility.GetDouble(Global.TextKeys.TappingParameters_Extralengthtapout);
            // Only three of the six settings get a resource default; Dwell, Feed and
            // RepetitionNumber keep the language default of zero.
            this.MoveToStartPoint = ResourcesTextsUtility.GetDouble(Global.TextKeys.TappingParameters_Movetostartpoint);
            // LengthOnePass is an Int32 and read with GetInteger, while the other lengths here are
            // Doubles.
            this.LengthOnePass = ResourcesTextsUtility.GetInteger(Global.TextKeys.TappingParameters_Lengthpass);
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        ///
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            TappingParameters clone;

            // The clone starts from the constructor, so the three resource defaults are read first
            // and then overwritten by the copied values below.
            clone = new TappingParameters();

            // Description is copied here as well, unlike the Clone of MultipleThreadingData and
            // TraspolationsSection, so a cloned tapping setup keeps its text.
            clone.Description = this.Description;
            // All six settings are copied, including the three that have no resource default, so a
            // zero Feed, Dwell or RepetitionNumber stays zero in the copy.
            clone.Feed = this.Feed;
            clone.LengthOnePass = this.LengthOnePass;
            clone.LengthToEndHole = this.LengthToEndHole;
            clone.MoveToStartPoint = this.MoveToStartPoint;
            clone.RepetitionNumber = this.RepetitionNumber;
            clone.Dwell = this.Dwell;

            // The copy is typed as object because Clone overrides the base member; callers have to
            // cast it back to TappingParameters.
            return clone;
        }
        #endregion
    }
}
