/*
 * Builds the table that maps each interpretable-function type to the delegate that decodes its
 * syntax elements for this language, starting from the base class's table and adding this
 * language's entries on top. When the analyzer meets a function whose runtime type is a key, the
 * paired delegate is the handler chosen for it. One handler, for the threading linear move, is
 * defined here: it casts the function to its concrete type and passes every code-element group to
 * DecodeAxisDestination in turn.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using System;
    using System.Collections.Generic;
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.InclinedPlane;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Threading;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

    public partial class PtoLanguageBase : ISOLanguageBase
    {
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // The base result is extended rather than replaced, so any type the base class
            // registers keeps its decoder. Dictionary.Add throws ArgumentException on a duplicate
            // key, so building the table fails if the base already holds any type added below or
            // if a type is listed twice here.
            Dictionary<Type, FunctionDecoder> retVal = base.GetLanguageSpecificFunctionDecoders();
            retVal.Add(typeof(PauseFunctionIsoC), DecodeG4Function);

            // The key is paired with DecodeG33PtoFunction, which casts to exactly this type, so
            // the key and the cast in that method must stay in step.
            retVal.Add(typeof(ThreadingLinearMovePto), DecodeG33PtoFunction);
            retVal.Add(typeof(ConstantSurfaceSpeedFunctionPtoON), DecodeConstantSurfaceSpeedFunctionON);

            retVal.Add(typeof(InclinedPlaneOn), DecodeG68_3Function);

            retVal.Add(typeof(EnableThreading), DecodeG130Function);
            retVal.Add(typeof(DisableThreading), DecodeG131Function);

            // From here on, each cycle type is bound to its own handler, and dispatch goes only by
            // the key type. Several handler names do not follow the DecodeGxxx pattern, so check
            // which type a handler is registered for before changing it.
            retVal.Add(typeof(G900_C1_InitializationProgram), DecodeG900C1PTOFunction);
            retVal.Add(typeof(G900_C2_InitializationProgram), DecodeG900C2PTOFunction);
            retVal.Add(typeof(G901_ManagementAjustableGuideBush), DecodeG901PTOFunction);
            retVal.Add(typeof(G907_ManagementAxis), DecodeG907AxisParameters);
            retVal.Add(typeof(G909_StartSpindles), DecodeG909PTOFunction);
            retVal.Add(typeof(G910_InitialCutting), DecodeG910InitialCuttingFunction);
            retVal.Add(typeof(G911_PositionForCutting), DecodeG911PTOFunction);
            retVal.Add(typeof(G912_PartFeeding), DecodeG912PartFeedingFunction);
            retVal.Add(typeof(G913_ExtractionEndOfBar), DecodeG913ExtractionEndOfBarFunction);
            retVal.Add(typeof(G914_PreparationNewBar), DecodeG914PreparationNewBarFunction);
            retVal.Add(typeof(G917_DecenteredMovementPolygoning), ApplyPolygoningCycleParameters);
            retVal.Add(typeof(G929_ShiftingOrientationSpindle), ApplyShiftingOrientationParameters);
            retVal.Add(typeof(G930_ManagementWithoutMaterial), ApplyManagementWithoutMaterialParameters);
            retVal.Add(typeof(G933_Threading), TranslateCodeElements);
            retVal.Add(typeof(G935_WaveTurning), DecodeG935PTOFunction);
            retVal.Add(typeof(G936_WaveChipsBreaker), DecodeG936PTOFunction);
            retVal.Add(typeof(G938_TwisterPlus), DecodeG938PTOFunction);
            retVal.Add(typeof(G939_OscillationChipsBreaker), DecodeG939PTOFunction);
            retVal.Add(typeof(G943_ManagementBucketsSelector), DecodeG943PTOFunction);
            retVal.Add(typeof(G947_ManagementProbes), DecodeG947PTOFunction);
            retVal.Add(typeof(G948_ManagementHFSpindles), EmitSpindleCommands);
            retVal.Add(typeof(G949_ManagementUserSocket), ApplyFunctionParameters);
            retVal.Add(typeof(G951_PolygonningMode), ApplyPolygonCycleParameters);
            retVal.Add(typeof(G952_HobbingMode), EmitHobbingParameters);
            retVal.Add(typeof(G953_ThreadMillingMode), AppendThreadMillingParameters);
            retVal.Add(typeof(G954_ExternalThreadWhirling), ApplyCycleParameters2);
            retVal.Add(typeof(G955_TendrilPolygoningAndGearHobbing), ApplyCycleParameters3);
            retVal.Add(typeof(G956_HelicoidalGearHobbing), ApplyHelicoidalGearHobbingParameters);
            retVal.Add(typeof(G960_InclinedThreadMilling), DecodeG960PTOFunction);
            retVal.Add(typeof(G961_InclinedPinsMilling), DecodeG961PTOFunction);
            retVal.Add(typeof(G962_HexaLobeMillingCycle), DecodeG962PTOFunction);
            retVal.Add(typeof(G963_HexagonalMillingCycle), DecodeG963PTOFunction);
            retVal.Add(typeof(G964_TrochoidalTurning), DecodeG964PTOFunction);
            retVal.Add(typeof(G965_ChipsBreaker), DecodeG965PTOFunction);
            retVal.Add(typeof(G966_SeveralPassagesTurning), LoadTurningPassageParameters);
            retVal.Add(typeof(G969_EccentricalTurning), ApplyEccentricalTurning);
            retVal.Add(typeof(G970_EccentricalTurningMode), DecodeG970PTOFunction);
            retVal.Add(typeof(G971_GrooveTurning), ApplyGrooveTurningParameters);
            retVal.Add(typeof(G972_KerfTurning), ApplyKerfTurningParameters);
            retVal.Add(typeof(G973_NumericalEngraving), ApplyNumericalEngravingParameters);
            retVal.Add(typeof(G974_AlphabeticalEngraving), ApplyEngravingParameters);
            retVal.Add(typeof(G975_ExternalHelicoidalMillingCycle), DecodeG975PTOFunction);
            retVal.Add(typeof(G976_InternalHelicoidalMillingCycle), DecodeG976PTOFunction);
            retVal.Add(typeof(G977_Pecking), BindFunctionParameters);
            retVal.Add(typeof(G978_MultipleThreading), BindThreadingParameters);
            retVal.Add(typeof(G980_DoubleApproachPoint), DecodeG980PTOFunction);
            retVal.Add(typeof(G981_LateralMillingCycle), ApplyLateralMillingParameters);
            retVal.Add(typeof(G982_ExternalSpiralPolygonMillingCycle), DecodeG982PTOFunction);
            retVal.Add(typeof(G984_RigidTapping), ApplyCycleParameters);

            // The returned object is the dictionary obtained from the base call, with the entries
            // above added to it.
            return retVal;
        }

        /// <summary>
        /// Decodes a threading linear move by handing every syntax code-element group to the shared
        /// axis-destination decoder, which works on the same function object.
        /// </summary>
        public void DecodeG33PtoFunction(
            IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // A direct cast rather than "as", so a function of any other type throws
            // InvalidCastException here instead of being skipped. The registration above normally
            // ensures only ThreadingLinearMovePto arrives.
            ThreadingLinearMovePto function = (ThreadingLinearMovePto)_Function;
            // No key is filtered out at this point: each key and element-list pair is passed on in
            // the dictionary's enumeration order. If the dictionary is empty, this method makes no
            // call and the function is left untouched.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> codePair in _SyntaxCodeElements)
            {
                DecodeAxisDestination(function, codePair);
            }
        }
    }
}
