using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// A collision test of a machine, as the machines declare it: the axes (usual names) whose
    /// positions the formula reads, the formula (true when the positions collide) and whether a
    /// collision is an error.
    /// </summary>
    public class CollisionCheck
    {
        public string Name { get; set; }

        public List<string> Axes { get; set; } = new List<string>();

        public bool Error { get; set; }

        public Func<Dictionary<string, double>, bool> Formula { get; set; }
    }
}
