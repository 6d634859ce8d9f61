/*
 * Fills two parameter objects from one parsed function's code elements: one holds dwell values and
 * the other holds element values. Each method casts the interpretable function to its concrete
 * initialization type and walks the dictionary of keyed code elements. It matches each key by
 * prefix against known variable names, parses the first element's code into a number and stores
 * it, then flags that element. After the loop, any field whose IsSet check fails is set to zero.
 * CurentProgramContext is accepted by both methods but never read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;

using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// Copies dwell values for six cycle kinds from Function into the dwell object, then sets
        /// any field left unset to zero.
        /// </summary>
        private void InitializeDwellVariables(IInterpretableFunction IinterpretableFunction, IDictionary<String, List<SyntaxAnalyserCodeElement>> Function, ProgramContext CurentProgramContext)
        {
            // A direct cast, so an IinterpretableFunction of any other type throws
            // InvalidCastException instead of being skipped.
            Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell currentDwell = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell) IinterpretableFunction;

            foreach (var command in Function)
            {
                
                 // Prefixes are tested in this order and only the first match applies. A key that
                 // matches no prefix is ignored and its elements stay untouched.
                 if (command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G4G9NCEDwell))
                 {
                     // Only the first element of the key's list is parsed and flagged; First()
                     // throws if that list is empty. If several keys share a prefix, each one
                     // overwrites the field, so the last one enumerated wins.
                     currentDwell.G4G9NCECodeModeDwellField_Set(GetFunctionParameter<double>(command.Key, command.Value.First().GetCode()));
                     // Sets IsCommand on the same element that supplied the value. Any other
                     // elements in the list keep their flag.
                     command.Value.First().IsCommand = true;
                 }
                else if (command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G96ConstanteSurface))
                {
                    currentDwell.G96NCEConstantSurfaceSpeedDwellField_Set(GetFunctionParameter<double>(command.Key, command.Value.First().GetCode()));
                    command.Value.First().IsCommand = true;
                }
                else if (command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G77Dwell))
                {
                    currentDwell.G77NCEDwell_Field_Set(GetFunctionParameter<double>(command.Key, command.Value.First().GetCode()));
                    command.Value.First().IsCommand = true;
                }
                else if(command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G75Dwell))
                {
                    currentDwell.G75NCEDwell_Field_Set(GetFunctionParameter<double>(command.Key, command.Value.First().GetCode()));
                    command.Value.First().IsCommand = true;
                }

                else if (command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G70DwellFinishing))
                {
                    currentDwell.G70FinishingNCEDwellPauseField_Set(GetFunctionParameter<double>(command.Key, command.Value.First().GetCode()));
                    command.Value.First().IsCommand = true;
                }
                else if(command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G72RoughingDwell))
                {
                    currentDwell.G72RoughingNCEDwellField_Set(GetFunctionParameter<double>(command.Key, command.Value.First().GetCode()));
                    command.Value.First().IsCommand = true;
                }
              
                
            }
            // IsSet is given the field's own current value, so the object decides from that value
            // whether it counts as set. For example, if no key began with the G4/G9 prefix and the
            // check fails, the field becomes 0.
            if (!currentDwell.G4G9NCECodeModeDwellField_IsSet(currentDwell.G4G9NCECodeModeDwellField_Get()))
            {
                currentDwell.G4G9NCECodeModeDwellField_Set(0);          
            }
           
            // The same zero default is applied to each remaining dwell field, one by one,
            // independent of the others.
            if (!currentDwell.G96NCEConstantSurfaceSpeedDwellField_IsSet(currentDwell.G96NCEConstantSurfaceSpeedDwellField_Get()))
            {
                currentDwell.G96NCEConstantSurfaceSpeedDwellField_Set(0); 
            }
            if (!currentDwell.G77NCEDwell_Field_IsSet(currentDwell.G77NCEDwell_Field_Get()))
            {
                currentDwell.G77NCEDwell_Field_Set(0);
            }
            if (!currentDwell.G75NCEDwell_Field_IsSet(currentDwell.G75NCEDwell_Field_Get()))
            {
                currentDwell.G75NCEDwell_Field_Set(0);
            }

            if (!currentDwell.G70FinishingNCEDwellPauseField_IsSet(currentDwell.G70FinishingNCEDwellPauseField_Get()))
            {
                currentDwell.G70FinishingNCEDwellPauseField_Set(0);
            }
            if (!currentDwell.G72RoughingNCEDwellField_IsSet(currentDwell.G72RoughingNCEDwellField_Get()))
            {
                currentDwell.G72RoughingNCEDwellField_Set(0);
            }
             
        }

         /// <summary>
         /// Works the same way as the dwell method but fills three fields of the element object:
         /// depth, motion rate and repeat count.
         /// </summary>
         private void InitializeElementVariables(IInterpretableFunction IinterpretableFunction, IDictionary<String, List<SyntaxAnalyserCodeElement>> Function, ProgramContext CurentProgramContext)
        {
            // Throws InvalidCastException when IinterpretableFunction is not a
            // VariableInitializationElement.
            Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement currentElement = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement) IinterpretableFunction;

            foreach (var command in Function)
            {
                
                 // The first matching prefix wins, and keys that match none are skipped.
                 if (command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G73ElementV))
                 {
                     // The depth value is parsed as double.
                     currentElement.G73ElementDepthMotionField_Set(GetFunctionParameter<double>(command.Key, command.Value.First().GetCode()));
                     command.Value.First().IsCommand = true;
                 }
                else if (command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G73ElementF))
                {
                    // The motion rate is parsed as int, unlike the depth, so this key's code must
                    // yield an integer value.
                    currentElement.G73ElementMotionRateField_Set(GetFunctionParameter<int>(command.Key, command.Value.First().GetCode()));
                    command.Value.First().IsCommand = true;
                }
                else if (command.Key.StartsWith(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ISOVariables.G73RepeatCycle))
                {
                    // The repeat count is also parsed as int, from the first element only.
                    currentElement.G73ElementRepeatCycleField_Set(GetFunctionParameter<int>(command.Key, command.Value.First().GetCode()));
                    command.Value.First().IsCommand = true;
                }
                
                
            }
            // After the loop, each of the three fields that fails its IsSet check is set to zero,
            // separately from the others.
            if (!currentElement.G73ElementDepthMotionField_IsSet(currentElement.G73ElementDepthMotionField_Get()))
            {
                currentElement.G73ElementDepthMotionField_Set(0);          
            }
           
            if (!currentElement.G73ElementMotionRateField_IsSet(currentElement.G73ElementMotionRateField_Get()))
            {
                currentElement.G73ElementMotionRateField_Set(0); 
            }
            if (!currentElement.G73ElementRepeatCycleField_IsSet(currentElement.G73ElementRepeatCycleField_Get()))
            {
                currentElement.G73ElementRepeatCycleField_Set(0);
            }
             
        }
    }
}
