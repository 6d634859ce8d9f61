/*
 * Transfers parsed parameter words onto a several-passages turning cycle object. The method casts
 * the interpretable function to G966_PP_SeveralPassagesTurning, then walks each entry of the
 * parameter dictionary and reads the word that leads its code-element list. A fixed else-if chain
 * of SyntaxTables words picks the matching cycle property. On a match it converts the first
 * parameter element with GetFunctionParameter, stores the result on the cycle, and tags the list's
 * first element with a hidden-parameter label built from the matching RuleGui name. Entries whose
 * word matches no branch leave both the cycle and their elements unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {

        #region Operations

        /// <summary>
        /// Works in place: nothing is returned, and the results are the changed cycle properties
        /// plus the HiddenParameter tags on the parsed elements. The dictionary keys are not read;
        /// only each entry's element list decides what is set.
        /// </summary>
        void ApplyPassageParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext context)
        {
            // This is a direct cast, so passing any function that is not a
            // G966_PP_SeveralPassagesTurning throws InvalidCastException before any parameter is
            // applied.
            G966_PP_SeveralPassagesTurning cycle = (G966_PP_SeveralPassagesTurning)function;
            // Each entry is handled on its own. If two entries carry the same word, both
            // assignments run, and the value from whichever entry is enumerated last is the one
            // the cycle keeps.
            foreach (var entry in parameters)
            {
                // A local copy of the list reference is needed because GetWord and GetParameter
                // take it by ref and may replace it, which a foreach iteration value cannot allow.
                var elements = entry.Value;

                // GetWord is called again in every else-if condition on the list as it stands at
                // that point. Branch order matters only in that the first matching word wins and
                // the rest are not tested.
                if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.RaggioGrezzoDito)
                {
                    // GetParameter's result must hold at least one element, or First throws
                    // InvalidOperationException. The cycle's current value is passed in alongside
                    // the parsed parameter, so the assignment goes through GetFunctionParameter
                    // rather than taking the parsed text directly.
                    cycle.RaggioGrezzo = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.RaggioGrezzo);

                    // The tag is a fixed prefix with the RuleGui name appended, so each recognised
                    // element records which cycle field it fed. This happens after the assignment,
                    // and on an empty list First would throw here too.
                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.RaggioGrezzoDito;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.AngoloPiani)
                {
                    cycle.AngoloPiani = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.AngoloPiani);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.AngoloPiani;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.L4)
                {
                    cycle.NumeroBlocchiProfiloConcavo = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.NumeroBlocchiProfiloConcavo);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.NumeroBlocchiProfiloConcavo;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.SpessoreAggiuntoTornituraGrezza)
                {
                    cycle.SovrametalloBarraGrezza = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.SovrametalloBarraGrezza);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.SovrametalloBarraGrezza;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.EndPointZ)
                {
                    cycle.PisturaConcavaQuotaZ = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.PisturaConcavaQuotaZ);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.PisturaConcavaQuotaZ;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.AngoloSmusso)
                {
                    cycle.AngoloSpigoloSmusso = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.AngoloSpigoloSmusso);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.AngoloSpigoloSmusso;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.LunghezzaSmusso)
                {
                    cycle.LunghezzaSmusso = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.LunghezzaSmusso);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.LunghezzaSmusso;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.F)
                {
                    // The feed word maps to FeedingRate the same way as the geometry words, so a
                    // feed value written on this cycle block is held by the cycle itself.
                    cycle.FeedingRate = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.FeedingRate);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.FeedingRate;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.LatoNumeroInserti)
                {
                    cycle.LatoNInserto = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.LatoNInserto);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.LatoNInserto;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.NumeroPassaggi)
                {
                    cycle.NumeroPassateSgrosso = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.NumeroPassateSgrosso);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.NumeroPassateSgrosso;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.LunghezzaResiduo)
                {
                    cycle.LunghezzaResiduo = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.LunghezzaResiduo);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.LunghezzaResiduo;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.Q1)
                {
                    // The two Q words feed separate distance fields, DistanzApp here and
                    // DistanzDist below; swapping their branches would swap those values.
                    cycle.DistanzApp = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.DistanzApp);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.DistanzApp;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.Q2)
                {
                    cycle.DistanzDist = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.DistanzDist);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.DistanzDist;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.GQ)
                {
                    cycle.QuantitaFinale = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.QuantitaFinale);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.QuantitaFinale;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.AnglqLeadIn)
                {
                    cycle.AngoloLeadIn = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.AngoloLeadIn);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.AngoloLeadIn;

                }
                else if (SyntaxAnalyserCodeElement.GetWord(ref elements) == SyntaxTables.ArrestoCantina)
                {
                    // This is the last word checked; an element list whose leading word matched
                    // none of the branches above falls through without any change.
                    cycle.ArrestoCantina = GetFunctionParameter(SyntaxAnalyserCodeElement.GetParameter(ref elements).First(), cycle.ArrestoCantina);

                    elements.First().HiddenParameter = "HiddenParameter " + RuleGui.ArrestoCantina;

                }

            }
        }

        #endregion
    }
}
