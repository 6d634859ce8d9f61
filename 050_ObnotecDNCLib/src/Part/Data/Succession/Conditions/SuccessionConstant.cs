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
        GreaterThanOrEqual,
        // The operator converter's names.
        Equals = Equal,
        Different = NotEqual,
        LessOrEquals = LessThanOrEqual,
        GreaterOrEquals = GreaterThanOrEqual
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
        OR,
        And = AND,
        Or = OR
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
        Valid,
        // The link editor's name for a value that is accepted with a warning.
        Valid_Warning1 = Warning
    }
}
