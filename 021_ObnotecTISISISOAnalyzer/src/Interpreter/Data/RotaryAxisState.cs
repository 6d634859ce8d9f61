/*
 * Tracks the state of a rotary axis together with its paired X axis and rotary axis and a part
 * radius. The constructor sets the state to None and the radius to 0, while both axis references
 * stay null until a caller assigns them.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public class RotaryAxisState
    {
        private EnumRotaryAxisState state;

        private Axis xAxis;

        private Axis rotaryAxis;

        /// <summary>
        /// Zero is the starting value set by the constructor.
        /// </summary>
        private double partRadius;
        
        /// <summary>
        /// XAxis and RotaryAxis are not set here, so readers must allow for null.
        /// </summary>
        public RotaryAxisState()
        {
            State = EnumRotaryAxisState.None;
            PartRadius = 0;
        }

        public EnumRotaryAxisState State
        {
            get
            {
                return state;
            }

            set
            {
                state = value;
            }
        }

        public Axis XAxis
        {
            get
            {
                return xAxis;
            }

            set
            {
                xAxis = value;
            }
        }

        public Axis RotaryAxis
        {
            get
            {
                return rotaryAxis;
            }

            set
            {
                rotaryAxis = value;
            }
        }

        public double PartRadius
        {
            get
            {
                return partRadius;
            }

            set
            {
                partRadius = value;
            }
        }
    }
}
