namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>
    /// Names under which the spindle functions and the exporter read the spindle declared in SpindleSpeedFunctionBase.cs.
    /// </summary>
    public abstract partial class SpindleSpeedFunctionBase
    {
        /// <summary><see cref="Spindle"/> under the name the functions use.</summary>
        public string SpindleName
        {
            get { return this.Spindle; }
            set { this.Spindle = value; }
        }
    }
}
