namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class ActiveToolValue
    {
        /// <summary><see cref="ActiveGeometry"/> (the corrector of the active tool) under the name G951 uses.</summary>
        public int ToolCorrector
        {
            get { return this.ActiveGeometry; }
        }
    }
}
