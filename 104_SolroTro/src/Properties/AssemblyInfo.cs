using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TISIS.Tests")]
