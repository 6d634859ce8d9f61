/*
 * Tool-set function view: tool and geometry numbers as int parameters, plus CodeElement and Block;
 * unlike IFunction, none of these can be set.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool
{
    public interface IToolSetFunction
    {
        FunctionParameter<int> ToolNumber { get; }

        FunctionParameter<int> GeometryNumber { get; }

        CodeElement CodeElement { get; }

        Block Block { get; }
    }
}
