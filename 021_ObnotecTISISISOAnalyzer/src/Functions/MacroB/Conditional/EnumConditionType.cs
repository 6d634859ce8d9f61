namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Conditional
{
    /// <summary>
    /// How a Macro B conditional or loop block is shaped. Unknown is the value for blocks that
    /// match none of the recognised forms.
    /// </summary>
    public enum EnumConditionType
    {
        /// <summary>
        /// IF [condition] THEN [statement] gets ELSE GOTO n dint ENDIF
        /// </summary>
        ConditionThenEndIf,
        /// <summary>
        /// IF [condition] THEN [statement]
        /// </summary>
        ConditionThenOnly,
        /// <summary>
        /// IF [condition] GOTO n
        /// </summary>
        ConditionGoto,
        /// <summary>
        /// DO n
        /// </summary>
        LoopDo,
        /// <summary>
        /// Tipo desconocido
        /// </summary>
        Unknown,
        GreaterThan
    }
}
