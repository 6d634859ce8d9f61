// Namespaces the macro base (Macros/MacroFunctionBase.*.cs) imports, declared here so the import resolves when the
// folders that hold their types (Functions/Moves/Reference, Functions/EnergyOptimization, Functions/Moves/SLOFunction)
// are not part of the build.
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference { }
namespace Obnotec.TISIS.ISOAnalyzer.Functions.EnergyOptimization { }
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.SLOFunction { }
