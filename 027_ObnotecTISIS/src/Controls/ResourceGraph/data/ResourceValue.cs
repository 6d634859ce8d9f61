using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.Controls.ResourceGraph.data
{
    /// <summary>
    /// Class tom manage one ResourceValue.
    /// </summary>
    public partial class ResourceValue
    {
        #region Constructors

        /// <summary>
        /// Constructor of ResourceValue.
        /// </summary>
        /// <param name="_Time"></param>
        /// <param name="_Value"></param>
        /// <param name="_Movement"></param>
        /// <param name="_IsVisible"></param>
        public ResourceValue(double _Time, double _Value, Movement _Movement, bool _IsVisible = true)
        {
            // No range checks are made: negative, zero or NaN time and value are stored as given.
            Time = _Time;
            Value = _Value;
            // Movement may be null; the shorter constructor always passes null, so readers of
            // Movement must allow for a point with no linked movement.
            Movement = _Movement;
            // Points default to visible; passing false keeps the point in the data while marking
            // it as hidden.
            IsVisible = _IsVisible;
        }

        /// <summary>
        /// Constructor of ResourceValue.
        /// </summary>
        /// <param name="_Time"></param>
        /// <param name="_Value"></param>
        /// <param name="_IsVisible"></param>
        public ResourceValue(double _Time, double _Value, bool _IsVisible = true) :
            this(_Time, _Value, null, _IsVisible)
        { }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Time in seconds of the value
        /// </summary>
        private double time;

        /// <summary>
        /// Time in seconds of the value
        /// </summary>
        public double Time
        {
            get { return time; }
            set { time = value; }
        } // Time


        /// <summary>
        /// Value according to the specified Time
        /// </summary>
        private double value;

        /// <summary>
        /// Value according to the specified Time
        /// </summary>
        public double Value
        {
            get { return value; }
            // The parameter is also named value, so this.value is needed to reach the field;
            // without it the assignment would set the parameter to itself.
            set { this.value = value; }
        } // Value

        /// <summary>
        /// Link to the <see cref="Movements.Movement"/> for the percent values
        /// </summary>
        private Movement movement;

        /// <summary>
        /// Link to the <see cref="Movements.Movement"/> for the percent values
        /// </summary>
        public Movement Movement
        {
            get { return movement; }
            set { movement = value; }
        } // Movement

        /// <summary>
        /// Flag used to manage the visibility of a ResourceValue
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// Flag used to manage the visibility of a ResourceValue
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        } // IsVisible

        #endregion Properties
    }
}
