/*
 * Decodes the parameters of a G952 hobbing call into a HobbingMode object in two phases. First it
 * walks the dictionary of syntax elements and matches each key against ten resource strings. For a
 * match, it converts the first element of that key's list into the matching property and sets a
 * flag on that element from an embedded integer. Then it checks all ten properties and replaces
 * any value that IsParameterValid rejects with a default built from the same resource key. Values
 * read from the code therefore win over defaults.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    /// <summary>
    /// Maquina de Suiza - EvoDECO32 TISIS.
    /// Método para descodificar la función de Hobbing
    /// </summary>
    public partial class EvoDECO32ISO_10 : TMCChannelLanguage.TMCISOLanguageSwissMachine4Channel
    {
        #region Functions G952 decode methods

        /// <summary>
        /// Decodificador de la función G952 de Hobbing. (Redefinición del método padre)
        /// </summary>
        /// <param name="_Function">Función a la que se han añadido los parámetros a interpretar</param>
        /// <param name="_SyntaxCodeElements">Diccionario con los elementos disponibles</param>
        /// <param name="_ProgramContext">Contexto del programa en el que nos encontramos</param>
        public override void DecodeG952Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The explicit cast throws InvalidCastException if the caller passes a function that
            // is not a HobbingMode; the object is filled in place and nothing is returned.
            Functions.TMCISOLanguageBase.MachiningCycles.HobbingMode _HobbingFunction = (Functions.TMCISOLanguageBase.MachiningCycles.HobbingMode)_Function;

            // Dictionary keys are unique, so the loop sets each property at most once; a key that
            // matches none of the ten resource strings is skipped without error.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Param in _SyntaxCodeElements)
            {

                // Each branch compares the key with a resource string, and the same message id is
                // reused in the default phase below, so a branch and its fallback must stay in
                // step.
                if (_Param.Key == StringResources.GetMessage(4852))
                {
                    // Only the first element of the list is converted and any further elements are
                    // ignored; First throws InvalidOperationException if the list for a matched
                    // key is empty.
                    _HobbingFunction.ToolNumber = this.GetFunctionParameter<int>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    // The flag is true when the embedded integer is nonzero; each branch reads its
                    // own offset, 31376 here and 31380 in the next.
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31376) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(4855))
                {
                    _HobbingFunction.PreviousToolNumber = this.GetFunctionParameter<int>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31380) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(2876))
                {
                    _HobbingFunction.ToolRepetition = this.GetFunctionParameter<int>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31384) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(7801))
                {
                    _HobbingFunction.BarMinDiameter = this.GetFunctionParameter<int>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31388) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(9003))
                {
                    // This branch converts to double, as do the ExecutionStageNumber and
                    // LenSingleProcessInstructions branches; the other seven convert to int, and
                    // the same split decides which default factory is used below.
                    _HobbingFunction.BarMaxDiameter = this.GetFunctionParameter<double>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31392) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(9089))
                {
                    _HobbingFunction.DistanceBarFront = this.GetFunctionParameter<int>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31396) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(8338))
                {
                    _HobbingFunction.ExecutionStageNumber = this.GetFunctionParameter<double>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31400) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(1480))
                {
                    _HobbingFunction.RotationY1 = this.GetFunctionParameter<int>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31404) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(9000))
                {
                    _HobbingFunction.RotationY2 = this.GetFunctionParameter<int>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31408) != 0);
                }
                else if (_Param.Key == StringResources.GetMessage(9101))
                {
                    _HobbingFunction.LenSingleProcessInstructions = this.GetFunctionParameter<double>(_Param.Key, ParameterValueWrapper.Wrap(_Param.Value.First()));
                    BothHolder63.SetFlag(_Param.Value.First(), EmbeddedDataReader.GetInt(31412) != 0);
                }
            }

            //Parámetros base del ciclo
            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.ToolNumber))
                _HobbingFunction.ToolNumber = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4852));

            // The default phase starts only after the whole loop, so a value parsed from the code
            // is kept unless IsParameterValid rejects it; a rejected value is then overwritten
            // just like a missing one.
            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.PreviousToolNumber))
                _HobbingFunction.PreviousToolNumber = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4855));

            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.ToolRepetition))
                _HobbingFunction.ToolRepetition = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(2876));

            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.BarMinDiameter))
                _HobbingFunction.BarMinDiameter = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(7801));
            
            // Double properties get their default from InstanceHolder0745.CreateDefaultValue and
            // int properties from InstanceHolder0774.CreateDefaultToolSet, each keyed by the
            // resource string used to match the parameter.
            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.BarMaxDiameter))
                _HobbingFunction.BarMaxDiameter = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9003));

            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.DistanceBarFront))
                _HobbingFunction.DistanceBarFront = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9089));

            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.ExecutionStageNumber))
                _HobbingFunction.ExecutionStageNumber = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(8338));
            
            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.RotationY1))
                _HobbingFunction.RotationY1 = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(1480));
           
            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.RotationY2))
                _HobbingFunction.RotationY2 = InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000));

            // For example, if the dictionary holds only the key matching message 4852, ToolNumber
            // comes from the code. LenSingleProcessInstructions, like the other eight, keeps its
            // prior value unless IsParameterValid rejects it, in which case this line sets its
            // default.
            if (!UsefulFunctions.IsParameterValid(_HobbingFunction.LenSingleProcessInstructions))
                _HobbingFunction.LenSingleProcessInstructions = InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9101));
        }
        #endregion
    }
}
