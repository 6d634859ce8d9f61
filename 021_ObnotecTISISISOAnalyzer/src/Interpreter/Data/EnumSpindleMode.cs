namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Declara los modos en el que puede estar funcionando un husillo. En modo posición el husillo 
    /// está en modo sincrono. y por lo tanto no puede estar girando porque estaría perdiendo toda la sincronía.\n
    /// En modo velocidad el husillo gira de forma caontinua.
    /// </summary>
    public enum EnumSpindleMode
    {
        /// <summary>
        /// Position is the value at index 0, so it is what an uninitialised field holds. Moving it
        /// changes that default.
        /// </summary>
        Position, Speed
    }
}
