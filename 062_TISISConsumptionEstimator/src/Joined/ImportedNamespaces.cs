// Namespaces the part imports that declare nothing in the code base: the imports stand, they
// bring no type in.
namespace Obnotec.ISIS.ISOAnalyzer.Data.Interfaces { }
