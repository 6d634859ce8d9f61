/*
 * Fills a G800 variable-initialization function with values for a fixed set of variable numbers,
 * taken from parsed code elements keyed by those numbers. A first pass walks the dictionary and,
 * for each recognised number, reads the first element of its list with GetFunctionParameter and
 * clears that element's IsVariable flag. A second pass then fills each variable still without a
 * value from the key-only GetFunctionParameter overload. This means a value read from the program
 * is kept, and a default is used only where none was set. Number 48720 is handled in both passes
 * only when the function is the derived VariableInitializationPart type.
 */
#region PUBLIC_NAME_SPACES

using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
 public partial class   SwissDT38_5ISO_A: ISOFanucTypeA
    {
        /// <summary>
        /// Decodifica una función especial de TISIS para soporte de Macros.
        /// </summary>
        /// <param name="_Function">Función que se tiene que decodificar.</param>
        /// <param name="_SyntaxCodeElements">Elementos de entrada.</param>
        /// <param name="_ProgramContext">Contexto del programa.</param>
        protected  void DecodeG800Function(IInterpretableFunction _Function, IDictionary<String,List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            
            // The direct cast throws InvalidCastException when the function is not a
            // VariableInitializationPartBase or a type derived from it, so only such functions may
            // be routed here.
            TMCISOLanguageBase.VariableInitializationPartBase _VariableInitializationPartBase = (TMCISOLanguageBase.VariableInitializationPartBase)_Function;
            
            // Each key is a variable number held as a string, and keys not matched below are
            // ignored. First() throws InvalidOperationException on an empty list, so any matched
            // key needs at least one element.
            foreach (KeyValuePair<string,List<SyntaxAnalyserCodeElement>> _aas in _SyntaxCodeElements)
            {
                if (_aas.Key == "48520")
                {
                    _VariableInitializationPartBase.Variable48520 =
                        GetFunctionParameter<System.Double>(_aas.Key, (_aas.Value.First()));
                    // Only the first element under a key is read and flagged. Any further elements
                    // in the same list are left untouched.
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_aas.Key == "48512")
                {
                    _VariableInitializationPartBase.Variable48512 =
                         GetFunctionParameter<System.Double>(_aas.Key, (_aas.Value.First()));
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_aas.Key == "48516")
                {
                    _VariableInitializationPartBase.Variable48516 =
                         GetFunctionParameter<System.Double>(_aas.Key, (_aas.Value.First()));
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_aas.Key == "48524")
                {
                    _VariableInitializationPartBase.Variable48524 =
                         GetFunctionParameter<System.Double>(_aas.Key, (_aas.Value.First()));
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_aas.Key == "48528")
                {
                    _VariableInitializationPartBase.Variable48528 =
                         GetFunctionParameter<System.Double>(_aas.Key, (_aas.Value.First()));
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_aas.Key == "48532")
                {
                    _VariableInitializationPartBase.Variable48532 =
                         GetFunctionParameter<System.Double>(_aas.Key, (_aas.Value.First()));
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_aas.Key == "48536")
                {
                    _VariableInitializationPartBase.Variable48536 =
                         GetFunctionParameter<System.Double>(_aas.Key, (_aas.Value.First()));
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_aas.Key == "48540")
                {
                    // 48540 and 48704 are read as Int32, while every other number in this chain is
                    // read as Double. The type argument must match the property's type for the
                    // assignment to compile.
                    _VariableInitializationPartBase.Variable48540 =
                         GetFunctionParameter<System.Int32>(_aas.Key, (_aas.Value.First()));
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_aas.Key == "48704")
                {
                    _VariableInitializationPartBase.Variable48704 =
                         GetFunctionParameter<System.Int32>(_aas.Key, (_aas.Value.First()));
                    _aas.Value.First().StateManager.IsVariable = false;
                }
                else if (_Function is TMCISOLanguageBase.InitializePart.VariableInitializationPart)
                {
                    // This branch is reached only for keys not matched by the chain above. For a
                    // plain base instance, 48720 is skipped here entirely.
                    if (_aas.Key == "48720")
                    {
                        (_Function as TMCISOLanguageBase.InitializePart.VariableInitializationPart).Variable48720 =
                            GetFunctionParameter<System.Double>(_aas.Key, _aas.Value.First());
                        _aas.Value.First().StateManager.IsVariable = false;
                    }

                }
            }

            //Se añaden por defecto todos los elementos que no estén ya añadidos por el programa.
            //Son necesarios para la compilación y la ejecución.

            //Elementos de tipo double
            if (!_VariableInitializationPartBase.Variable48520.HasValue)
                _VariableInitializationPartBase.Variable48520 = GetFunctionParameter<System.Double>("48520");
            // Each default is fetched only if the loop left the property without a value. For
            // example, a program supplying 48512 keeps that value, while 48516, absent from the
            // dictionary, is filled by the key-only lookup.
            if (!_VariableInitializationPartBase.Variable48512.HasValue)
                _VariableInitializationPartBase.Variable48512 = GetFunctionParameter<System.Double>("48512");
            if (!_VariableInitializationPartBase.Variable48516.HasValue)
                _VariableInitializationPartBase.Variable48516 = GetFunctionParameter<System.Double>("48516");
            if (!_VariableInitializationPartBase.Variable48524.HasValue)
                _VariableInitializationPartBase.Variable48524 = GetFunctionParameter<System.Double>("48524");
            if (!_VariableInitializationPartBase.Variable48528.HasValue)
                _VariableInitializationPartBase.Variable48528 = GetFunctionParameter<System.Double>("48528");
            if (!_VariableInitializationPartBase.Variable48532.HasValue)
                _VariableInitializationPartBase.Variable48532 = GetFunctionParameter<System.Double>("48532");
            if (!_VariableInitializationPartBase.Variable48536.HasValue)
                _VariableInitializationPartBase.Variable48536 = GetFunctionParameter<System.Double>("48536");

            //Elementos de tipo int
            if (!_VariableInitializationPartBase.Variable48540.HasValue)
                _VariableInitializationPartBase.Variable48540 = GetFunctionParameter<System.Int32>("48540");
            // The same fill-if-missing rule applies to the two integer variables, using the Int32
            // overload.
            if (!_VariableInitializationPartBase.Variable48704.HasValue)
                _VariableInitializationPartBase.Variable48704 = GetFunctionParameter<System.Int32>("48704");

            // Mirrors the loop, so 48720 gets a default only on the derived type, and a base
            // instance ends with no such variable at all.
            if (_Function is TMCISOLanguageBase.InitializePart.VariableInitializationPart)
            {
                // The preceding type test guarantees that this as-cast yields a non-null
                // reference.
                TMCISOLanguageBase.InitializePart.VariableInitializationPart _VariableInitializationPart = _Function as TMCISOLanguageBase.InitializePart.VariableInitializationPart;
                if (!_VariableInitializationPart.Variable48720.HasValue)
                    _VariableInitializationPart.Variable48720 = GetFunctionParameter<System.Double>("48720");
            }

        }
    }
}
