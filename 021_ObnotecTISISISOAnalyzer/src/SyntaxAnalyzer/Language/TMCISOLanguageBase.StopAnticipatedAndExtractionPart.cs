/*
 * Copies the parsed parameters of two interpreter assignment events onto their function objects,
 * then fills every component the program left out from the program context's configuration. In
 * each method, every recognized address takes only the first code element of its list, converts it
 * to the component's type with GetFunctionParameter, and flags that element through BothHolder63
 * with a value read from embedded data. Keys that match no address are ignored. The configuration
 * defaults run only after the loop and only where the matching IsUsed property is false.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region -- VariableAssignment eventos no observables - Not observable events --

        /// <summary>
        /// Evento de asignación de valor para $STOP_APPROACH (intérprete)
        /// </summary>
        void ApplyStopAnticipatedFunction(Functions.IInterpretableFunction lastCodeLine, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // The direct cast throws InvalidCastException if the caller passes a function of
            // another type, so this handler must be bound only to StopAnticipated lines.
            Functions.TMCISOLanguageBase.StopAnticipated stopAnticipated = (Functions.TMCISOLanguageBase.StopAnticipated)lastCodeLine;

            // Parameter order does not matter: each key is matched by ordinal string equality
            // against the address constants, and if a key is repeated the last one written wins.
            foreach (var p in parameters)
            {
                if (p.Key.Equals(Obnotec.TISIS.ISOAnalyzer.SR.AddressX))
                {
                    // First() throws if an address arrives with an empty element list, and any
                    // elements after the first are ignored.
                    stopAnticipated.X = GetFunctionParameter<int>(p.Key, Singletons.ParameterValueWrapper.Wrap(p.Value.First()));
                    // The flag is true when the embedded integer at the given offset is nonzero;
                    // each address reads its own offset.
                    Singletons.BothHolder63.SetFlag(p.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(21932) != 0);
                }
                else if (p.Key.Equals(Obnotec.TISIS.ISOAnalyzer.SR.AddressY))
                {
                    stopAnticipated.Y = GetFunctionParameter<int>(p.Key, Singletons.ParameterValueWrapper.Wrap(p.Value.First()));
                    Singletons.BothHolder63.SetFlag(p.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(21936) != 0);
                }
                else if (p.Key.Equals(Obnotec.TISIS.ISOAnalyzer.SR.AddressZ))
                {
                    stopAnticipated.Z = GetFunctionParameter<int>(p.Key, Singletons.ParameterValueWrapper.Wrap(p.Value.First()));
                    Singletons.BothHolder63.SetFlag(p.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(21940) != 0);
                }
            }

            // Each axis the program did not set falls back to the StopApproach configuration
            // value, so a call with only Z keeps Z and takes X and Y from configuration.
            if (!stopAnticipated.IsUsedX)
                stopAnticipated.X = (int)context.StopAnticipatedConfiguration.GetValue(Obnotec.TISIS.ISOAnalyzer.SR.StopApproach, Obnotec.TISIS.ISOAnalyzer.SR.AddressX);
            if (!stopAnticipated.IsUsedY)
                stopAnticipated.Y = (int)context.StopAnticipatedConfiguration.GetValue(Obnotec.TISIS.ISOAnalyzer.SR.StopApproach, Obnotec.TISIS.ISOAnalyzer.SR.AddressY);
            if (!stopAnticipated.IsUsedZ)
                stopAnticipated.Z = (int)context.StopAnticipatedConfiguration.GetValue(Obnotec.TISIS.ISOAnalyzer.SR.StopApproach, Obnotec.TISIS.ISOAnalyzer.SR.AddressZ);
        }

        /// <summary>
        /// Evento de asignación de valor para $EXTRACTION_PART_INIT (intérprete)
        /// </summary>
        void ApplyExtractionPartFunction(Functions.IInterpretableFunction lastCodeLine, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // This uses the same pattern as the stop handler, but X and Y are doubles while C and
            // Anticipation are integers, and the cast throws unless the line is an
            // ExtractionPartInitialization.
            var extractionPartInitialization = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization)lastCodeLine; 
            // An unrecognized key is skipped silently instead of raising an error.
            foreach (var p in parameters)
            {
                if (p.Key.Equals(Obnotec.TISIS.ISOAnalyzer.SR.AddressX))
                {
                    // The type argument must match the property's type, so changing a component's
                    // type means changing both this call and its default cast below.
                    extractionPartInitialization.X = GetFunctionParameter<double>(p.Key, Singletons.ParameterValueWrapper.Wrap(p.Value.First()));
                    Singletons.BothHolder63.SetFlag(p.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(21944) != 0);
                }
                else if (p.Key.Equals(Obnotec.TISIS.ISOAnalyzer.SR.AddressY))
                {
                    extractionPartInitialization.Y = GetFunctionParameter<double>(p.Key, Singletons.ParameterValueWrapper.Wrap(p.Value.First()));
                    Singletons.BothHolder63.SetFlag(p.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(21948) != 0);
                }
                else if (p.Key.Equals(Obnotec.TISIS.ISOAnalyzer.SR.AddressC))
                {
                    // C is converted as an int, unlike X and Y, so its parameter goes through the
                    // integer conversion path.
                    extractionPartInitialization.C = GetFunctionParameter<int>(p.Key, Singletons.ParameterValueWrapper.Wrap(p.Value.First()));
                    Singletons.BothHolder63.SetFlag(p.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(21952) != 0);
                }
                else if (p.Key.Equals(Obnotec.TISIS.ISOAnalyzer.SR.AddressAnticipation))
                {
                    extractionPartInitialization.Anticipation = GetFunctionParameter<int>(p.Key, Singletons.ParameterValueWrapper.Wrap(p.Value.First()));
                    Singletons.BothHolder63.SetFlag(p.Value.First(), Singletons.EmbeddedDataReader.ReadInt32(21956) != 0);
                }
            }
            // Defaults come from the ExtractionPartInit section and are cast to the same types
            // used in the loop: double for X and Y, int for C and Anticipation.
            if (!extractionPartInitialization.IsUsedX)
                extractionPartInitialization.X = (double)context.ExtractionPartInitConfiguration.GetValue(Obnotec.TISIS.ISOAnalyzer.SR.ExtractionPartInit, Obnotec.TISIS.ISOAnalyzer.SR.AddressX);
            if (!extractionPartInitialization.IsUsedY)
                extractionPartInitialization.Y = (double)context.ExtractionPartInitConfiguration.GetValue(Obnotec.TISIS.ISOAnalyzer.SR.ExtractionPartInit, Obnotec.TISIS.ISOAnalyzer.SR.AddressY);
            // Each component is checked on its own, so the program may set any subset and only the
            // unset components take configuration values.
            if (!extractionPartInitialization.IsUsedC)
                extractionPartInitialization.C = (int)context.ExtractionPartInitConfiguration.GetValue(Obnotec.TISIS.ISOAnalyzer.SR.ExtractionPartInit, Obnotec.TISIS.ISOAnalyzer.SR.AddressC);
            if (!extractionPartInitialization.IsUsedAnticipation)
                extractionPartInitialization.Anticipation = (int)context.ExtractionPartInitConfiguration.GetValue(Obnotec.TISIS.ISOAnalyzer.SR.ExtractionPartInit, Obnotec.TISIS.ISOAnalyzer.SR.AddressAnticipation);
        }
        #endregion
    }
}
