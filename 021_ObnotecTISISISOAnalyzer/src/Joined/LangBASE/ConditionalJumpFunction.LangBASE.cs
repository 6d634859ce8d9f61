namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Conditional
{
    /// <summary>Values the languages give the conditional jump (IF) that its class does not declare.</summary>
    public partial class ConditionalJumpFunction
    {
        /// <summary>The expression after THEN (IF ... THEN expression).</summary>
        public string ThenExpression { get; set; }

        /// <summary>The line numbers the condition names.</summary>
        public int[] LineNumbers { get; set; }
    }
}
