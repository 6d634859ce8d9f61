/*
 * Builds the table that links each recognized function type to the delegate that decodes it. The
 * table inherited from the Fanuc type C base is extended with entries specific to this language
 * family. Base and language-specific decoders end up in one dictionary, in which a function's type
 * is the key to its handler.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
  using System;
  using System.Collections.Generic;

  using Obnotec.TISIS.ISOAnalyzer.Cycles;
  using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
  using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
  using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
  using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;

  /// <summary>
  /// Analyzes a program based on the syntax described in
  /// "Programming Manual".
  /// </summary>
  public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
  {
    /// <summary>
    /// Derived languages can override this again, call it through base and add their own entries on
    /// top of the ones registered here.
    /// </summary>
    protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
    {
      // Starting from the base result keeps every inherited mapping. Dictionary.Add throws
      // ArgumentException if a type is already a key, so no type registered below may also be
      // registered by the base class.
      Dictionary<Type, ISOLanguageBase.FunctionDecoder> result = base.GetLanguageSpecificFunctionDecoders();

      // Each this-qualified method group becomes a delegate bound to the current instance. Those
      // handlers can therefore use the analyzer's per-instance state when a function is decoded.
      result.Add(typeof(VariableInitializationCut), this.AssignFunctionParameters);
      result.Add(typeof(VariableInitializationDwell), this.ApplyDwellVariableInitialization);
      result.Add(typeof(VariableInitializationElement), this.ApplyIntegerVariableInitialization);
      result.Add(typeof(TurboVariables), DecodeG805Function);

      // Each key type may appear only once in the whole table. A second registration for the same
      // type, here or in a subclass using Add, fails when the table is built.
      result.Add(typeof(G907_PP_ManagementAxis), this.ApplyAxisParameters);
      result.Add(typeof(InitialCutting), this.ApplyInitialCuttingFunction);
      result.Add(typeof(PositionCutting), DecodeG911Function);
      result.Add(typeof(PartFeeding), this.ApplyPartFeedingFunction);
      result.Add(typeof(EndOfBarTest), this.ApplyFunctionCodesToElements);
      result.Add(typeof(EccentricPolygoning), this.AddEccentricPolygoningCommands);
      result.Add(typeof(StopAnticipated), this.ApplyStopAnticipatedFunction);
      result.Add(typeof(ExtractionPartInitialization), this.ApplyExtractionPartFunction);
      result.Add(typeof(PartPickOff), this.AddPartPickOffCommands);
      result.Add(typeof(ManageWithoutMaterial), this.AddManageWithoutMaterialCommands);

      // Insertion order has no effect on dictionary lookup, so these cycle entries can be
      // regrouped or reordered without changing which decoder runs.
      result.Add(typeof(ThreadingCycle), DecodeG933Function);
      result.Add(typeof(G935_PP_WaveTurning), DecodeG935Function);
      result.Add(typeof(G936_PP_WaveChipsBreaker), DecodeG936Function);
      result.Add(typeof(G937_PP_AlternativeThreading), this.ApplyCycleParameters);
      result.Add(typeof(G943_PP_ManagementBucketsSelector), this.ApplyBucketsSelectorFunctions);
      result.Add(typeof(G947_PP_ManagementProbes), this.ApplyProbesManagementFunctions);
      result.Add(typeof(G948_PP_ManagementHFSpindles), this.ApplyHFSpindlesFunctions);
      result.Add(typeof(G949_PP_ManagementUserSocket), this.ApplyFunctionParameters);
      result.Add(typeof(OutsideWhirling), DecodeG954Function);
      result.Add(typeof(InclinedThreadMilling), DecodeG960Function);
      result.Add(typeof(G961_PP_InclinedPinsMilling), DecodeG961Function);
      // The full name is needed because the ObnotecCycles namespace is not among the usings, even
      // though its parent Macros namespace is.
      result.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle), DecodeG962Function);
      result.Add(typeof(G963_PP_HexagonalMillingCycle), DecodeG963Function);
      result.Add(typeof(G964_PP_TrochoidalTurning), DecodeG964Function);
      result.Add(typeof(ChipsBreakerFunction), DecodeG965Function);
      result.Add(typeof(G966_PP_SeveralPassagesTurning), this.ApplyPassageParameters);
      result.Add(typeof(G971_PP_GrooveTurning), this.ApplyGrooveTurningParameters);
      result.Add(typeof(G972_PP_KerfTurning), this.G972FunctionKerfTurning);
      result.Add(typeof(G973_PP_NumericalEngraving), this.ReadEngravingParameters);
      result.Add(typeof(G974_PP_AlphabeticalEngraving), this.ApplyEngravingParameters);
      result.Add(typeof(G975_PP_ExternalHelicoidalMillingCycle), DecodeG975Function);
      result.Add(typeof(G976_PP_InternalHelicoidalMillingCycle), DecodeG976Function);
      result.Add(typeof(G977_PP_Pecking), this.ApplyCycleParameters3);
      result.Add(typeof(G978_PP_MultipleThreading), this.ApplyThreadingParameters);
      result.Add(typeof(DoubleApproachPositionCycle), DecodeG980Function);
      result.Add(typeof(G981_PP_LateralMillingCycle), this.ApplyCycleParameters2);
      result.Add(typeof(G982_PP_ExternalSpiralPolygonMillingCycle), DecodeG982Function);
      result.Add(typeof(G987_PP_TorqueControlMachining), DecodeG987Function);

      // Returns the same dictionary instance that the base call produced, now holding both sets of
      // entries.
      return result;
    }
  }
}
