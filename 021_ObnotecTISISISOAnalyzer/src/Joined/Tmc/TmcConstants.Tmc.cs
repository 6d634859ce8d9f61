// Stand-ins for the resource strings and packed values the TMC functions read under these names; the values
// are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Translated texts, by number.</summary>
    internal sealed class TranslationsBase
    {
        private static readonly TranslationsBase s_Current = new TranslationsBase();

        /// <summary>Translations of the current language.</summary>
        internal static TranslationsBase Current
        {
            get { return s_Current; }
        }

        /// <summary>Text of the number.</summary>
        internal string GetTranslation(int _Id)
        {
            throw new NotSupportedException("Translation " + _Id + " is not available.");
        }
    }

    /// <summary>Symbols of the machine variables.</summary>
    internal static class Symbols
    {
        /// <summary>Numbers of the system variables.</summary>
        internal static class ScVariables
        {
            internal static int SystemMode { get { throw new NotSupportedException("Packed value ScVariables.SystemMode is not available."); } }
            internal static int ColetLenght { get { throw new NotSupportedException("Packed value ScVariables.ColetLenght is not available."); } }
        }
    }

    /// <summary>Numbers of the machine geometry parameters.</summary>
    internal static class GeometryParameters
    {
        internal static int GeDiGuidBuslg { get { throw new NotSupportedException("Packed value GeometryParameters.GeDiGuidBuslg is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine
{
    /// <summary>Values of the machine's system mode variable.</summary>
    internal static class ModeMachine
    {
        internal static double Cycle { get { throw new NotSupportedException("Packed value ModeMachine.Cycle is not available."); } }
    }
}
