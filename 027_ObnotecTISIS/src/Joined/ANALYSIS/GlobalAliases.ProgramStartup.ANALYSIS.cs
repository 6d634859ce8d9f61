// The critical path (DocumentAnalyzer.6) takes a program's first analysis result, the one its
// startup is analysed in, as its ProgramStartupResult.
global using ProgramStartupResult = ISOTextEditor.Data.IsoAnalyzerResult;
