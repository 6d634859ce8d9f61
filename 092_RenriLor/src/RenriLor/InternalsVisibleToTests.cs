using System.Runtime.CompilerServices;

// The tests reach the internal 2D geometry (GeometryHelper, MovementSegment).
[assembly: InternalsVisibleTo("TISIS.Tests")]
