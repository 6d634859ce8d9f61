using System;
using System.Collections.Generic;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
   public partial class SwissDT13HP_ISO_A:ISOFanucTypeA
    {
        /// <summary>
        /// Maps each instruction type of this dialect to the decoder that handles it. The analyser
        /// looks up a decoder by the instruction's runtime type, so a type missing from the table
        /// gets no handling specific to this dialect.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Starts from the general dialect's table so its entries stay active. Entries added
            // below extend that table, and the override must return it rather than a fresh
            // dictionary or the inherited decoders would be lost.
            Dictionary<Type, FunctionDecoder> retValue = base.GetLanguageSpecificFunctionDecoders();

            // Dictionary.Add throws ArgumentException on a duplicate key. Adding a type that the
            // base table already maps, or adding one twice here, fails at build time instead of
            // replacing the decoder. To replace an inherited decoder, use the indexer instead.
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart.VariableInitializationPart), new FunctionDecoder(DecodeG800Function));  //Inicialización de Variables de Pieza
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut), new FunctionDecoder(AssignFunctionParameters));  //Inicialización de Variables de corte 
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationDwell), new FunctionDecoder(ApplyDwellVariableInitialization));  //Inicialización de Variables de espera
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationElement), new FunctionDecoder(ApplyElementVariableInitialization));  //Inicialización de Variables de Elemento
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.TurboVariables), new FunctionDecoder(DecodeG805Function)); //Inicialización de Variables de cambio turno
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ProgramInitialisationCuttingC1), new FunctionDecoder(DecodeG900C1Function)); //Inicialización programa de corte Canal 1
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel), new FunctionDecoder(DecodeG900C2Function));//Inicialización programa de corte Canal 2
            // G907 axis, G908 coolant, G947 probe, G948 high-frequency spindle and G949
            // user-socket management are registered by cycle type. Several of them share generic
            // parameter decoders rather than having their own.
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G907_PP_ManagementAxis), new FunctionDecoder(ApplyAxisFunctionParameters));//Gestión de eje
            // Coolant management only applies the parameters, with no G-code-specific decoding
            // step.
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G908_PP_BASE_ASIA_CoolantManagement), new FunctionDecoder(ApplyFunctionParameters));//Gestión de refrigeración
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting), new FunctionDecoder(DecodeInitialCuttingFunction));    //Corte de inicialización
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.Macros.PositionCutting), new FunctionDecoder(DecodeG911Function));//Corte de mensura
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding), new FunctionDecoder(DecodePartFeedingFunction));//Cambio de medida o alimentación de pieza
            // The end-of-bar or test instruction only applies its function codes.
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EndOfBarTest), new FunctionDecoder(ApplyFunctionCodes));//Fin de barra o prueba
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning), new FunctionDecoder(ApplyEccentricPolygoning));//Fresado de excéntricas o poligonado
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.Shifting.CalculateShifting), new FunctionDecoder(DecodeG915Function));   //Calcular el desplazamiento
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.StopAnticipated), new FunctionDecoder(ApplyStopAnticipatedParameters));//Parada anticipada
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ExtractionPartInitialization), new FunctionDecoder(ApplyExtractionPartParameters));//Extracción de la pieza
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G923_PP_BASE_BasicExtractor_Management), new FunctionDecoder(ApplyBasicExtractorParameters));//Gestión del eje básico extractor
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.BAxisWorkingPlaneFunction), new FunctionDecoder(DecodeG926Function));//Función de posición de volteo o BAxis
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff), new FunctionDecoder(ApplyPartPickOff));//función para realizar descuelgue de la pieza
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial), new FunctionDecoder(ApplyManageWithoutMaterial));//Función de gestión sin material 
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadingCycle), new FunctionDecoder(DecodeG933Function));  //Sub-comando  Roscado con husillo C
            // Channel 1 and channel 2 versions of one instruction are separate types with separate
            // decoders. Keep both entries in step when adding or changing one.
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.PreparingCuttingChannel1), new FunctionDecoder(DecodeG940C1Funtion)); //Preparación de corte canal1/Preparación de corte
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.PreparingCuttingChannel2), new FunctionDecoder(DecodeG940C2Funtion)); //Preparación de corte canal2
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.BarFeedAndCuttingChannel2), new FunctionDecoder(DecodeG942C2Function));//Alimentación de barra y Corte
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G945_PP_DT_CleaningBackSpindleManagement), new FunctionDecoder(DecodeG945Function));//Gestión de soplado del husillo trasero
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G947_PP_ManagementProbes), new FunctionDecoder(ApplyProbeManagementParameters));//Gestion de sondas
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G948_PP_ManagementHFSpindles), new FunctionDecoder(ApplyHFSpindleManagementParameters));//Gestion de husillos de Alta frecuencia
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G949_PP_ManagementUserSocket), new FunctionDecoder(EmitCycleParameters));//Gestion de toma de usuario
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling), new FunctionDecoder(DecodeG960Function));//Ciclo de fresado de rosca inclinada
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle), new FunctionDecoder(DecodeG962Function));//Ciclo de fresado de hexa/lóbulo
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ChipsBreakerFunction), new FunctionDecoder(DecodeG965Function));// Función de gestión de estranguladorANTIRROTURAS
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.Pecking), new FunctionDecoder(DecodeG977Function));// Sub-comando de pecking
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.Macros.DoubleApproachPositionCycle), new FunctionDecoder(DecodeG980Function));// Ciclo doble aproximación/Posición respecto máquina
            retValue.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InputOutputStateReading), new FunctionDecoder(DecodeG990Function)); //Lectura de estados de entradas/salidas

            // Keys are unique, so each instruction type resolves to exactly one decoder.
            return retValue;
        }
    }
}
