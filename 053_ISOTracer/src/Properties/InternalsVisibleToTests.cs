using System.Runtime.CompilerServices;

// The program's non-UI classes (function builder, moves, parser, helpers) are internal; the
// tests reach them.
[assembly: InternalsVisibleTo("TISIS.Tests")]
