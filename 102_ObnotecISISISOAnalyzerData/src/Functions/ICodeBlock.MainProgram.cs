// The user socket assistant (G949) configures itself from the function it is built from
// when that function is a block of code (AssistantConfigurator.Configure(this, _Function as ICodeBlock, ...)):
// the single functions of the analyzer (021's SimpleFunction, which holds its Block) are such blocks.
namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    /// <summary>A block of code holding a function (the function the assistant edits).</summary>
    public interface ICodeBlock : IFunction
    {
    }
}
