// The critical path (DocumentAnalyzer.ComputeCriticalPath) takes a program's first analysis result, the one its
// startup is analysed in, as its ProgramStartupResult.
global using ProgramStartupResult = ISOTextEditor.Data.IsoAnalyzerResult;
