namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    public partial class ToolSetFunction
    {
        /// <summary>The slots of a tool, by number of slots shown (SwissDT26_6NCEISO.MAuxFunctionsAndToolParameters.cs shows only the first one).</summary>
        public enum SlotEnum
        {
            SLOT1 = 1
        }
    }
}
