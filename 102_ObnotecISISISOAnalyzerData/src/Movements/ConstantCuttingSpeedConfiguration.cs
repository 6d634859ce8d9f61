using System;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    public partial class ConstantCuttingSpeedConfiguration : ICloneable
    {
        private double feed;
        private EnumFeedMode feedMode;
        private int maximumSpindleSpeed;
        private Spindle spindle;
        private EnumAxisDirection referenceAxisDirection;
        private double shiftingPosition;
        private double surfaceSpeed;
        private int identifier;

        public ConstantCuttingSpeedConfiguration()
        {
        }

        //
        // Summary:
        //     Gets the feed of this move.
        public double Feed { get { return this.feed; } set { this.feed = value; } }
        //
        // Summary:
        //     Gets the feed mode of this move.
        public EnumFeedMode FeedMode { get { return this.feedMode; } set { this.feedMode = value; } }
        //
        // Summary:
        //     Gets the maximum spindle speed of this move.
        public int MaximumSpindleSpeed { get { return this.maximumSpindleSpeed; } set { this.maximumSpindleSpeed = value; } }
        //
        // Summary:
        //     Gets the spindle of this move.
        public Spindle Spindle { get { return this.spindle; } set { this.spindle = value; } }
        //
        // Summary:
        //     Gets the direction used for the reference axis in this move.
        public EnumAxisDirection ReferenceAxisDirection { get { return this.referenceAxisDirection; } set { this.referenceAxisDirection = value; } }
        //
        // Summary:
        //     Gets the shifting position of the tool.
        public double ShiftingPosition { get { return this.shiftingPosition; } set { this.shiftingPosition = value; } } 
        //
        // Summary:
        //     Gets the surface speed of the tool.
        public double SurfaceSpeed { get { return this.surfaceSpeed; } set { this.surfaceSpeed = value; } }
        //
        // Summary:
        //     Gets the identifier of this configuration.
        public int Identifier { get { return this.identifier; } set { this.identifier = value; } }

        public object Clone()
        {
            var newObject = new ConstantCuttingSpeedConfiguration();
            
            // The casts change nothing; all fields are value types except the spindle.
            newObject.feed = feed;
            newObject.feedMode = feedMode;
            newObject.maximumSpindleSpeed = maximumSpindleSpeed;
            // Only the reference is copied, so the clone shares the same Spindle instance as the
            // original.
            newObject.spindle = spindle;
            newObject.referenceAxisDirection = referenceAxisDirection;
            newObject.shiftingPosition = shiftingPosition;
            newObject.surfaceSpeed = surfaceSpeed;
            newObject.identifier = identifier;

            return newObject;
        }
    }
}
