/*
 * Reads the parameters of outside whirling machining-cycle codes into an OutsideWhirling function
 * object. DecodeG954Function casts the incoming function, walks the dictionary of parsed code
 * elements keyed by parameter letter, converts the first element of each recognised letter into a
 * typed property through GetFunctionParameter, and marks that element as used. Afterwards, any
 * property that IsNumber rejects is filled with the default that GCodeFunctionParameters holds for
 * the same letter. DecodeG904Function only casts its argument, and DecodeG980Function has an empty
 * body.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Clase de utilidades para el lenguaje ISO de los distintos soportados por la aplicación.</summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region Códigos 900
        /// <summary>Función G904.</summary>
        /// <param name="_Function">[NO USADO EN EL MÉTODO. ASÍ SERÁ LLAMADO A TRAVÉS DEL FDE-DIC]</param>
        /// <param name="_SyntaxCodeElements">Diccionario con los elementos del código.</param>
        /// <param name="_ProgramContext">Contexto del programa en curso.</param>
        public virtual void DecodeG904Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException when _Function is not an OutsideWhirling
            // instance, so callers must pass that concrete type even though the result is never
            // read here.
            Functions.TMCISOLanguageBase.MachiningCycles.OutsideWhirling Function = (Functions.TMCISOLanguageBase.MachiningCycles.OutsideWhirling)_Function;
        }

        /// <summary>Función G954.</summary>
        /// <param name="_Function">Función a decodificar.</param>
        /// <param name="_SyntaxCodeElements">Diccionario con los elementos del código.</param>
        /// <param name="_ProgramContext">Contexto del programa en curso.</param>
        public virtual void DecodeG954Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // All later assignments write into this cast object, so the decoded values reach the
            // caller through the same instance passed in as _Function; a function of another type
            // makes the cast throw before any parameter is read.
            Functions.TMCISOLanguageBase.MachiningCycles.OutsideWhirling Function = (Functions.TMCISOLanguageBase.MachiningCycles.OutsideWhirling)_Function;

            // Keys that match no case are skipped and their elements keep their IsUsed state. For
            // a matching key, only the first element of its list is read and flagged, so repeats
            // of the same letter stay unconsumed; an empty list makes First() throw.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> ParameterElement in _SyntaxCodeElements)
            {
                //Asignamos el valor a la propiedad
                switch (ParameterElement.Key)
                {
                    // A, Q, S and P are read as int and the remaining letters as double; the same
                    // type is used when the default for that letter is requested below, so both
                    // places must change together.
                    case "A":
                        Function.AngleMaxValue = GetFunctionParameter<int>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        // Flagging the element records that this letter was consumed by the cycle,
                        // which separates it from elements no case handles.
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "B":
                        Function.StockYDesviation = GetFunctionParameter<double>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "K":
                        Function.MaximumDepthOfCut = GetFunctionParameter<double>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "L":
                        Function.ReturnVelocity = GetFunctionParameter<double>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "Q":
                        Function.CuttingEdges = GetFunctionParameter<int>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "J":
                        Function.StockXDesviation = GetFunctionParameter<double>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "S":
                        Function.MachiningRpm = GetFunctionParameter<int>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "P":
                        Function.ToolMagazinePosition = GetFunctionParameter<int>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "R":
                        Function.MachiningFeedSpeed = GetFunctionParameter<double>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "D":
                        Function.ToolDiameter = GetFunctionParameter<double>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;
                    case "E":
                        Function.ApproachDistance = GetFunctionParameter<double>(ParameterElement.Key, ParameterElement.Value.First().Value);
                        ParameterElement.Value.First().IsUsed = true;
                        break;

                }

            }

            //Comprobamos que todos los parámetros tengan valores
            if (!IsNumber(Function.AngleMaxValue))
            {
                // Each check runs whether the letter was absent or present but rejected by
                // IsNumber, and overrides only that one property. For example, a block carrying
                // only S with 1200 leaves MachiningRpm at 1200 and gives the other ten properties
                // their defaults for A, B, K, L, Q, J, P, R, D and E.
                Function.AngleMaxValue = GCodeFunctionParameters.GetDefaultValue<int>("A");
            }

            if (!IsNumber(Function.StockYDesviation))
            {
                Function.StockYDesviation = GCodeFunctionParameters.GetDefaultValue<double>("B");
            }

            if (!IsNumber(Function.MaximumDepthOfCut))
            {
                Function.MaximumDepthOfCut = GCodeFunctionParameters.GetDefaultValue<double>("K");
            }

            if (!IsNumber(Function.ReturnVelocity))
            {
                Function.ReturnVelocity = GCodeFunctionParameters.GetDefaultValue<double>("L");
            }

            // CuttingEdges is an int, so this check and its default use the int overloads,
            // matching how Q is parsed in the loop.
            if (!IsNumber(Function.CuttingEdges))
            {
                Function.CuttingEdges = GCodeFunctionParameters.GetDefaultValue<int>("Q");
            }

            if (!IsNumber(Function.StockXDesviation))
            {
                Function.StockXDesviation = GCodeFunctionParameters.GetDefaultValue<double>("J");
            }

            if (!IsNumber(Function.MachiningRpm))
            {
                Function.MachiningRpm = GCodeFunctionParameters.GetDefaultValue<int>("S");
            }

            // The key passed to GetDefaultValue must be the same letter used in the switch, here P
            // for ToolMagazinePosition; a mismatch would fill the property with another
            // parameter's default.
            if (!IsNumber(Function.ToolMagazinePosition))
            {
                Function.ToolMagazinePosition = GCodeFunctionParameters.GetDefaultValue<int>("P");
            }

            if (!IsNumber(Function.MachiningFeedSpeed))
            {
                Function.MachiningFeedSpeed = GCodeFunctionParameters.GetDefaultValue<double>("R");
            }

            if (!IsNumber(Function.ToolDiameter))
            {
                Function.ToolDiameter = GCodeFunctionParameters.GetDefaultValue<double>("D");
            }

            // The checks are independent of one another, so their order does not affect the
            // result, and a new parameter needs both a case in the loop and a check here to get a
            // default.
            if (!IsNumber(Function.ApproachDistance))
            {
                Function.ApproachDistance = GCodeFunctionParameters.GetDefaultValue<double>("E");
            }

        }

        /// <summary>Función G980.</summary>
        /// <param name="_Function">[NO USADO EN EL MÉTODO. ASÍ SERÁ LLAMADO A TRAVÉS DEL FDE-DIC]</param>
        /// <param name="_SyntaxCodeElements">Diccionario con los elementos del código.</param>
        /// <param name="_ProgramContext">Contexto del programa en curso.</param>
        public virtual void DecodeG980Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
        }


        #endregion
    }
}
