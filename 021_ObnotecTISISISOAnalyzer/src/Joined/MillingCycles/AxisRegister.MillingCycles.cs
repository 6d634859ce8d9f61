// The user origin of an axis as G961 names it: the origin shift of the register (S30EZ).
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class AxisRegister
    {
        /// <summary><see cref="OriginShifting"/> under the name G961 uses.</summary>
        public double UserOrigin
        {
            get { return this.OriginShifting; }
        }
    }
}
