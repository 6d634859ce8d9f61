namespace Obnotec.DNCLib.Part.Data.Succession.Conditions
{
    /// <summary>
    /// Operadores de comparación
    /// </summary>
    public enum EnumSuccessionComparisonOperator
    {
        Equal,
        NotEqual,
        LessThan,
        LessThanOrEqual,
        GreaterThan,
        GreaterThanOrEqual
    }

    /// <summary>
    /// Operadores lógicos
    /// </summary>
    public enum EnumSuccessionLogicalOperator
    {
        /// <summary>
        /// None is 0, the default for an unset operator.
        /// </summary>
        None,
        AND,
        OR
    }

    /// <summary>
    /// Resultados de validación
    /// </summary>
    public enum EnumSuccessionValidationResult
    {
        /// <summary>
        /// Error is 0, so an unset or default result reads as Error; values rise with severity
        /// falling, so keep this order.
        /// </summary>
        Error,
        Warning,
        Valid
    }
}
