// Localization keys of the PELDANIX program initialisation functions (ProgramInitialisationC1/C2), read under
// ISOAnalyzerFunctionsRes in their Function and FunctionParameter attributes. Each key is its own name, as the current
// copies (ProgramInitialisationCuttingC1, ProgramInitialisationCounterSpindleChannel) spell them out; the texts stay in
// the resources.
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    internal static partial class ISOAnalyzerFunctionsRes
    {
        internal const string ISOAnalyzerProgramInitialisationC1FunctionName = nameof(ISOAnalyzerProgramInitialisationC1FunctionName);
        internal const string ISOAnalyzerProgramInitialisationC1FunctionDescription = nameof(ISOAnalyzerProgramInitialisationC1FunctionDescription);
        internal const string ISOAnalyzerProgramInitialisationC1FunctionShortName = nameof(ISOAnalyzerProgramInitialisationC1FunctionShortName);
        internal const string ISOAnalyzerProgramInitialisationC2FunctionName = nameof(ISOAnalyzerProgramInitialisationC2FunctionName);
        internal const string ISOAnalyzerProgramInitialisationC2FunctionDescription = nameof(ISOAnalyzerProgramInitialisationC2FunctionDescription);
        internal const string ISOAnalyzerProgramInitialisationC2FunctionShortName = nameof(ISOAnalyzerProgramInitialisationC2FunctionShortName);
        internal const string ISOAnalyzerProgramInitialisationC2CounterSpindleToolNumberName = nameof(ISOAnalyzerProgramInitialisationC2CounterSpindleToolNumberName);
        internal const string ISOAnalyzerProgramInitialisationC2CounterSpindleToolNumberDescription = nameof(ISOAnalyzerProgramInitialisationC2CounterSpindleToolNumberDescription);
    }
}
