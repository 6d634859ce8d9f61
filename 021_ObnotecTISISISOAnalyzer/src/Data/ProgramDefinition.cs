/*
 * Carries a program's settings: the ISO, energy optimization and continuous mode flags, the
 * language used, and subprograms keyed by an int, each holding a list of int-and-string pairs.
 */
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramDefinition
    {
        public bool IsIso { get; set; }
        public bool EnergyOptimization { get; set; }
        public bool ContinuousMode { get; set; }

        public Dictionary<int, List<Tuple<int, string>>> SubPrograms { get; set; }

        public ILanguage Language { get; set; }
    }
}
