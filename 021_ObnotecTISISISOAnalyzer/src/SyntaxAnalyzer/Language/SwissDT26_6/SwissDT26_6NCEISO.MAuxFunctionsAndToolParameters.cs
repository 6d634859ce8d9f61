/*
 * Builds the M-function table for this Swiss NCE dialect and decodes tool-setting blocks into
 * ToolSetFunction objects. GetLanguageSpecificMAuxFunctions takes the base dialect's per-channel
 * table and merges a fixed set of NCE handlers into every even channel. The handlers chosen for
 * five of those codes depend on whether the new tool manager feature is active. SetToolParameters
 * builds a tool from the current T element, then calls DecodeGeometryTool to read G900 slot and
 * axis data from the block's code elements, and places the tool first in the block's auxiliary
 * function list.
 */
using Singletons;
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6;

public partial class SwissDT26_6NCEISO : ISOFanucTypeA
{
    /// <summary>
    ///     Retorna las funciones M asociadas al lenguaje
    /// </summary>
    /// <returns>El diccionario de funciones M del lenguaje</returns>
    protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(
        int _NbChannel, FeaturesManagementBase _Features) // Nº Max. of Channels
    {
        // The result is keyed by channel number, and each value maps a function code to its
        // interpreter; the NCE entries are merged into it below.
        Dictionary<int, IDictionary<string, IInterpretableFunction>> aFunctions =
            base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features); // Nº Max. of Channels

        // Funciones específicas del NCE
        Dictionary<string, IInterpretableFunction> aSwissFunctions =
            new();
        // The same five codes are registered in both branches, so the feature flag decides only
        // which handler class interprets them, never which codes exist.
        if (_Features.HasNewToolManager())
        {
            // Dictionary.Add throws on a repeated key, so every FunctionTypes constant added to
            // this table must be distinct.
            aSwissFunctions.Add(FunctionTypes.M11162,
                new MSelectProgram());
            aSwissFunctions.Add(FunctionTypes.M11169,
                new MSelectProgram());
            aSwissFunctions.Add(FunctionTypes.M11176, new MSelectProgram());
            aSwissFunctions.Add(FunctionTypes.M11194,
                new MSelectProgram());
            aSwissFunctions.Add(FunctionTypes.M11230, new MSelectProgram());
        }
        else
        {
            aSwissFunctions.Add(FunctionTypes.M11162,
                new MPreSelectM06());
            aSwissFunctions.Add(FunctionTypes.M11169, new MPreSelectM06());
            aSwissFunctions.Add(FunctionTypes.M11176, new MPreSelectM06());
            aSwissFunctions.Add(FunctionTypes.M11194,
                new MPreSelectM06());
            aSwissFunctions.Add(FunctionTypes.M11230, new MPreSelectM06());
        }

        // These entries are registered whatever the tool manager setting is.
        aSwissFunctions.Add(FunctionTypes.M11071, new MPosMunChC3());
        aSwissFunctions.Add(FunctionTypes.M8356, new MCALFFC3());
        aSwissFunctions.Add(FunctionTypes.M12253, new BeginProgramm());
        aSwissFunctions.Add(FunctionTypes.M12612, new SkipTest());

        aSwissFunctions.Add(FunctionTypes.M8349, new MSetLubrication());
        aSwissFunctions.Add(FunctionTypes.M12619,
            new MLubricationCounter());
        aSwissFunctions.Add(FunctionTypes.M12626,
            new MMantainenceHoursCounter());
        aSwissFunctions.Add(FunctionTypes.M12633,
            new MMantainenceSparkCounterChannel());
        aSwissFunctions.Add(FunctionTypes.M12640,
            new MMantainenceCutCounter24HChannel());
        aSwissFunctions.Add(FunctionTypes.M12647, new MSetCounter());
        aSwissFunctions.Add(FunctionTypes.M12654,
            new MMantainenceProcessHoursCounter());
        aSwissFunctions.Add(FunctionTypes.M12661, new MSparkCounterStart());
        aSwissFunctions.Add(FunctionTypes.M12668,
            new MSparkTimeOutCounter());
        // On/off handlers come in pairs (M3PumpMotor, then M4PumpMotorOff) for several codes, and
        // each Add creates its own instance.
        aSwissFunctions.Add(FunctionTypes.M8796,
            new M3PumpMotor());
        aSwissFunctions.Add(FunctionTypes.M8803,
            new M4PumpMotorOff());
        aSwissFunctions.Add(FunctionTypes.M8817,
            new M3PumpMotor());
        aSwissFunctions.Add(FunctionTypes.M8824, new M4PumpMotorOff());
        aSwissFunctions.Add(FunctionTypes.M8838, new M3PumpMotor());
        aSwissFunctions.Add(FunctionTypes.M8847,
            new M4PumpMotorOff());
        aSwissFunctions.Add(FunctionTypes.M8892,
            new M3PumpMotor());
        aSwissFunctions.Add(FunctionTypes.M8901,
            new M4PumpMotorOff());
        aSwissFunctions.Add(FunctionTypes.M11085,
            new M3PumpMotor());
        aSwissFunctions.Add(FunctionTypes.M11076,
            new M4PumpMotorOff());

        // Nº Max. of Channels
        for (int i = 2; i <= _NbChannel; i += 2) // Canales 2..._NbChannel
        {
            // The loop only visits even channels from 2 upward: with _NbChannel = 5 it touches
            // channels 2 and 4, and with _NbChannel below 2 it adds nothing.
            if (!aFunctions.ContainsKey(i))
            {
                // ToDictionary makes a new dictionary for each channel, but the handler objects in
                // it are the same instances for every even channel.
                aFunctions.Add(i,
                    aSwissFunctions
                        .ToDictionary(k => k.Key,
                            v =>
                                v.Value)); // Todas las funciones específicas del NCE son también para los canales pares
            }
            else
            {
                //Todas las especificas del NCE en los canales pares
                foreach (KeyValuePair<string, IInterpretableFunction> aFunction in aSwissFunctions)
                {
                    // Add does not overwrite, so a code the base table already defines for this
                    // channel must not also appear among the NCE functions.
                    aFunctions[i].Add(aFunction.Key, aFunction.Value);
                }
            }
        }

        return aFunctions;
    }

    /// <summary>
    ///     Decodifica la geometría de la herramienta
    /// </summary>
    /// <param name="_Function">La funcion</param>
    /// <param name="_SyntaxCodeElements">Los elementos léxicos</param>
    /// <param name="_ProgramContext">El contexto del programa</param>
    public void DecodeGeometryTool(ToolSetFunction _Function
        , IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements
        , ProgramContext _ProgramContext)
    {
        // All entries are scanned, but only the one whose key matches G900 is used, and only the
        // first element of its list is read.
        foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeElements in _SyntaxCodeElements)
        {
            if (string.Equals(aCodeElements.Key, FunctionTypes.G900))
            {
                // The visible slots come from the G900 parameter, parsed as an int from the
                // element's text.
                _Function.SetVisibleSlots(GetFunctionParameter<int>(FunctionTypes.G900,
                    ISOFunction.GetCodeElementString(aCodeElements.Value.First())));

                // Introducción de las coordenadas (y C rotatorio)
                ISOFunction.ParseAxis(_ProgramContext, _Function, aCodeElements.Value.First(), Axis.AxisId.X);
                // The C axis is read from the same G900 element as X.
                ISOFunction.ParseAxis(_ProgramContext, _Function, aCodeElements.Value.First(), Axis.AxisId.C,
                    FunctionTypes.G900 != String.Empty);
            }
        }

        // Without a rotating tool, the slot set from G900 is replaced by SLOT1 alone, so this
        // check must run after the axes have been parsed.
        if (!_Function.HasRotatingTool())
        {
            _Function.SetVisibleSlots(
                ((int)ToolSetFunction.SlotEnum.SLOT1));
        }
    }

    /// <summary>
    ///     Asigna los parámetros de la herramienta
    /// </summary>
    /// <param name="_ProgramContext">El programa a interpretar</param>
    /// <param name="_Block">El bloque a analizar</param>
    /// <param name="_SyntaxAnalyserCodeElement">El elemento léxico en curso de análisis</param>
    /// <param name="_CodeElements">Todos los elementos léxicos del bloque</param>
    /// <param name="_AuxFunctions">La lista para añadir la función interpretada</param>
    public override void SetToolParameters(ProgramContext _ProgramContext
        , Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block _Block
        , SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement
        , IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements
        , List<IInterpretableFunction>
            _AuxFunctions)
    {
        // A new tool object is created for each T element, bound to the block it comes from.
        ToolSetFunction aTool = new();
        aTool.SetBlock(_Block);
        // The tool counts as a storage spindle tool only when the T900 entry has a length of
        // exactly 2.
        aTool.SetStorageSpindleTool((_SyntaxAnalyserCodeElement
            .CodeElement[FunctionTypes.T900].Length == 2));
        // The whole text of the current element is kept as the tool program.
        aTool.SetToolProgram
            (ISOFunction
                .GetCodeElementString(
                    _SyntaxAnalyserCodeElement));
        // The corrector number is the D1480 parameter read as an int from the same element text.
        aTool.SetCorrector(GetFunctionParameter<int>(FunctionTypes.D1480,
            ISOFunction.GetCodeElementString(_SyntaxAnalyserCodeElement)));
        // Geometry is decoded from all code elements of the block, not only the current one.
        DecodeGeometryTool(aTool, _CodeElements, _ProgramContext);
        // Inserting at index 0 puts the tool function ahead of any auxiliary functions already
        // collected for this block.
        _AuxFunctions.Insert(0, aTool);
    }
}
