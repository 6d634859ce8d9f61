using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>
    /// Contains the parameters of an existing inclined plane
    /// </summary>
    public partial class InclinedPlaneActive
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="InclinedPlaneActive"/> class.
        /// </summary>
        public InclinedPlaneActive()
        {
            // The matrix is square, sized by Axis.TOTAL_NUMBER_OF_AXIS on both dimensions, and
            // every cell starts at 0.0, so a new plane holds a zero matrix rather than an
            // identity. The four RegisterData parameters are not created here and stay null until
            // they are assigned.
            this.RotaryMatrix = new double[Axis.TOTAL_NUMBER_OF_AXIS, Axis.TOTAL_NUMBER_OF_AXIS];
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Gets or sets the general parameter of the parameter X
        /// </summary>
        /// <value>
        /// The parameter X.
        /// </value>
        public RegisterData ParameterX { get; set; }

        /// <summary>
        /// Gets or sets the general parameter of the parameter Y
        /// </summary>
        /// <value>
        /// The parameter Y.
        /// </value>
        public RegisterData ParameterY { get; set; }

        /// <summary>
        /// Gets or sets the general parameter of the parameter Z
        /// </summary>
        /// <value>
        /// The parameter Z.
        /// </value>
        public RegisterData ParameterZ { get; set; }

        /// <summary>
        /// Gets or sets the general parameter of the parameter rotary axis
        /// </summary>
        /// <value>
        /// The parameter rotary axis.
        /// </value>
        public RegisterData ParameterRotaryAxis { get; set; }

        /// <summary>
        /// Gets or sets the matrix of rotation
        /// </summary>
        /// <value>
        /// The rotary matrix.
        /// </value>
        public double[,] RotaryMatrix { get; set; }

        #endregion
    }
}
