/*
 * Decodes parsed syntax sections into the fields of interpretable function objects. It handles
 * StopAtEndMovementPto, ActivateSwitchingAxesZ and ReleaseSwitchingAxesZ and routes many other
 * function types, all inside the partial ISOLanguageBase. The private DecodeFunction tests the
 * runtime type of a function against a fixed list, in order, and forwards it with the sections and
 * program context to one decoder. StopAtEndMovementPto reaches the virtual DecodeG09PTOFunction
 * this way. Each per-function decoder casts to its concrete type and reads the first element of
 * one named section. It may then overwrite Level with a language constant, depending on a flag on
 * the function object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.StopAtEndMove;
using Obnotec.TISIS.ISOAnalyzer.Functions.NotImplemented;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes;
using Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
   /// <summary>
   /// Implementación base del interface ILanguage que define la API de la dependencia del lenguaje del analizador sintáctico
   /// </summary>
   public abstract partial class ISOLanguageBase : ILanguage
   {
      /// <summary>
      /// Casts to StopAtEndMovementPto, so any other type throws InvalidCastException. Dictionary
      /// keys are unique, so at most one section, "Parameters", is read. After the loop, Level is
      /// replaced by LevelOneAxisPTOF unless IsResetting is true, so the parsed Level survives only
      /// in that case. Element, once set from a parsed Level of 0, is kept either way.
      /// </summary>
      public virtual void DecodeG09PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         //1 - PtoFunction
         var PtoFunction = (StopAtEndMovementPto)_Function;

         //2 - Level
         foreach(var CurrentSection in _SyntaxCodeElements)
            if (CurrentSection.Key.Equals("Parameters"))
            {
               // The parameter is looked up by the name of the section's first element, so First()
               // throws if the Parameters list is empty. When the resulting Level is 0, any
               // nonzero first value makes Element true: a value of 1 gives true and 0 gives
               // false.
               PtoFunction.Level = GetFunctionParameter<Int32>(CurrentSection.Value, CurrentSection.Value.First().Name);

               //3 - Element
               if (PtoFunction.Level == 0)
                  PtoFunction.Element = CurrentSection.Value.First().Value != 0;
            }

         //4 - nothing
         if (!PtoFunction.IsResetting)
            PtoFunction.Level = (this.LevelOneAxisPTOF);
      }

      /// <summary>
      /// Empty in the base class, so a derived language can override it. Unlike the other decoders
      /// it takes a flat element list instead of named sections.
      /// </summary>
      public virtual void DecodeM14xPTOFunction(IInterpretableFunction _Function, List<SyntaxAnalyserCodeElement> _CodeElements, ProgramContext _ProgramContext)
      {
      }

      /// <summary>
      /// Reads only the "Functions" section and only its first element. If that element's name is
      /// interpretable, a nonzero value sets Synchronize. Otherwise an element named Level sets
      /// Level. After the loop, Level is replaced by LevelTwoAxisPTOF whenever IsSynchronized is
      /// false.
      /// </summary>
      public virtual void DecodeM140Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         //1 - Synchronize
         var SyncroFunction = (ActivateSwitchingAxesZ)_Function;

         //2 - Level
         foreach (var CurrentSection in _SyntaxCodeElements)
            if (CurrentSection.Key.Equals("Functions"))
               if (IsInterpretable(CurrentSection.Value.First().Name))
                  SyncroFunction.Synchronize = CurrentSection.Value.First().Value != 0;
               else
               {
                  // The Level == 0 check below runs whether or not this name matched. With a
                  // non-Level name, Element is still set from the first value if the object's
                  // Level is already 0.
                  if (CurrentSection.Value.First().Name.Equals(LanguageKeywords.Level))
                     SyncroFunction.Level = GetFunctionParameter<Int32>(CurrentSection.Value, CurrentSection.Value.First().Name);

                  //3 - Element
                  if (SyncroFunction.Level == 0)
                     SyncroFunction.Element = CurrentSection.Value.First().Value != 0;
               }

         //4 - nothing
         if (!SyncroFunction.IsSynchronized)
            SyncroFunction.Level = (this.LevelTwoAxisPTOF);

      }

      /// <summary>
      /// Follows the same flow as DecodeM140Function but on ReleaseSwitchingAxesZ: Synchronize or
      /// Level comes from the first "Functions" element. Level then falls back to
      /// ReleaseLevelTwoAxisPTOF whenever IsReleased is false.
      /// </summary>
      public virtual void DecodeM141Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
         //1 - Synchronize
         var ReleaseFunction = (ReleaseSwitchingAxesZ)_Function;

         //2 - Level
         foreach (var CurrentSection in _SyntaxCodeElements)
            if (CurrentSection.Key.Equals("Functions"))
               if (IsInterpretable(CurrentSection.Value.First().Name))
                  ReleaseFunction.Synchronize = CurrentSection.Value.First().Value != 0;
               else
               {
                  // As in DecodeM140Function, the following Level == 0 check also runs when the
                  // name is not Level, using whatever Level the object already holds.
                  if (CurrentSection.Value.First().Name.Equals(LanguageKeywords.Level))
                     ReleaseFunction.Level = GetFunctionParameter<Int32>(CurrentSection.Value, CurrentSection.Value.First().Name);

                  //3 - Element
                  if (ReleaseFunction.Level == 0)
                     ReleaseFunction.Element = CurrentSection.Value.First().Value != 0;
               }

         //4 - nothing
         if (!ReleaseFunction.IsReleased)
            ReleaseFunction.Level = (this.ReleaseLevelTwoAxisPTOF);
      }

      /// <summary>
      /// This and the G951 to G953 decoders below do nothing in the base class; a derived language
      /// overrides them to read its own parameters.
      /// </summary>
      public virtual void DecodeG950Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
      }

      public virtual void DecodeG951Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
      }

      public virtual void DecodeG952Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
      }

      public virtual void DecodeG953Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
      {
      }

      /// <summary>
      /// Dispatches on the runtime type of _Function, passing the same sections and context to
      /// exactly one decoder. If no branch matches, the function object is left unchanged.
      /// </summary>
      private void DecodeFunction(ProgramContext _ProgramContext, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements)
      {
         // Branches are tested top to bottom and the first match wins, so an object matching
         // several listed types through inheritance is decoded only by the earliest branch.
         // Reordering branches can change which decoder runs. ActivateSwitchingAxesZ and
         // ReleaseSwitchingAxesZ go to static decoders here, not to the virtual DecodeM140Function
         // and DecodeM141Function.
         if (_Function is SetSpindleRotationSpeedTapping)
            DecodeTappingBase(this, ((SetSpindleRotationSpeedTapping)_Function), _SyntaxCodeElements, _ProgramContext);
         else if (_Function is SetSpindleRotationSpeedClockwiseMachineAsia)
            DecodeRotationSpeed(this, ((SetSpindleRotationSpeedClockwiseMachineAsia)_Function), _SyntaxCodeElements, _ProgramContext);
         else if (_Function is SetSpindleRotationSpeedCounterClockWiseMachineAsia)
            DecodeRotationSpeed(this, ((SetSpindleRotationSpeedCounterClockWiseMachineAsia)_Function), _SyntaxCodeElements, _ProgramContext);
         else if (_Function is SetSpindleRotationSpeed)
            DecodeRotationSpeed(this, ((SetSpindleRotationSpeed)_Function), _SyntaxCodeElements, _ProgramContext);
         else if (_Function is StopSpindle)
            DecodeStopSpindle(this, ((StopSpindle)_Function), _SyntaxCodeElements, _ProgramContext);
         else if (_Function is ActivationModeSpindleAxisBase)
            DecodeSpindleMode(this, ((ActivationModeSpindleAxisBase)_Function), _SyntaxCodeElements, _ProgramContext);
         else if (_Function is SpindleIndexing)
            ISOLanguageBase.DecodeIndexing(this, (SpindleIndexing)_Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is SpindleSynchronization)
            DecodeSyncronization(this, (SpindleSynchronization)_Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is ConstantSurfaceSpeedFunctionON)
            DecodeManageConstantSurfaceSpeedON(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is ConstantSurfaceSpeedFunctionOFF)
            DecodeManageConstantSurfaceSpeedOFF(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is AddingShiftingG52)
            DecodeAddiontaGC52(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is AddingShiftingG52_1)
            DecodeAddiontaGC52_1(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is CancelOriginShifting)
            DecodeCancelShifting(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is SetXYPlaneFunction)
            DecodeManageXYPlane(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is SetZXPlaneFunction)
            DecodeManageZXPlane(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is SetYZPlaneFunction)
            DecodeManageYZPlane(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is ToolCompensationFunctionBase)
            DecodeAddToolCompensation(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is ActivateSwitchingAxesZ)
            ISOLanguageBase.DecodeActivateSwitchingAxesZ(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is ReleaseSwitchingAxesZ)
            ISOLanguageBase.DecodeReleaseSwitchingAxesZ(this, _Function, _SyntaxCodeElements, _ProgramContext);
         else if (_Function is NotImplementedFunction)
         {
            // Every element of every section is scanned, and each one named Support overwrites
            // IsGameOverFunction. With several such elements the last one seen decides; with none,
            // the flag keeps its previous value.
            foreach (var _Section in _SyntaxCodeElements)
               foreach (var _CodeElement in _Section.Value)
                  if (_CodeElement.Name.Equals(LanguageKeywords.Support))
                     ((NotImplementedFunction)_Function).IsGameOverFunction = _CodeElement.Value != 0;
         }
         else if (_Function is StopAtEndMovementPto)
            DecodeG09PTOFunction(_Function, _SyntaxCodeElements, _ProgramContext);
      }
   }
}
