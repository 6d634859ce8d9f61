namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

    /// <summary>
    /// Función base para la programación de las velocidades de husillos.
    /// </summary>
    public abstract partial class SpindleSpeedFunctionBase : SimpleFunction
    {
        #region Fields

        /// <summary>
        /// Nombre del husillo.
        /// </summary>
        private string _spindle;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Derived speed functions set Spindle themselves. The base leaves it null until they do.
        /// </summary>
        protected SpindleSpeedFunctionBase()
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Name of the spindle this speed function applies to. It is kept as plain text rather than
        /// a resolved register.
        /// </summary>
        public string Spindle
        {
            get { return _spindle; }
            set { _spindle = value; }
        }

        #endregion Properties
    }
}
