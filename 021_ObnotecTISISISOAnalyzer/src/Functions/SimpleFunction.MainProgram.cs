// A single function is the block of code an assistant is configured from (ICodeBlock, 102).
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public abstract partial class SimpleFunction : ICodeBlock
    {
    }
}
