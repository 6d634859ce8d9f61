using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.APSLoader.APS.Interface;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

using ISOTextEditor;

using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Commands.Base;

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO10_10;

public partial class PolygonFunctionAssistantEvoDeco10 : ISOAssistantBase
{
    #region builders
    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="PolygonFunctionAssistantEvoDeco10"/>
    /// </summary>
    /// <param name="_Function"></param>
    /// <param name="_ProgramEditor"></param>
    public PolygonFunctionAssistantEvoDeco10(IFunction _Function, ProgramEditor _ProgramEditor,
        EnumUnit _Unit, EnumFeedMode _FeedMode)
        : base(_Function, _ProgramEditor,_Unit,_FeedMode)
    {
        // Same order as the hobbing assistant: the parameter list must exist before
        // CreateParameters and InitializeParameters use it.
        CreateAssistantParameters();
        InitPresenter();
        CreateParameters(_Function, _ProgramEditor);

        // Inicializamos los parámetros
        InitializeParameters();
    }
    #endregion builders

    #region methods*
    /// <summary>
    /// Actualiza el valor del parámetro del asistente
    /// </summary>
    /// <param name="_Parameter">Parámetro que quiere cambiar</param>
    /// <param name="_Value">Valor del parámetro</param>
    /// <returns></returns>
    public override bool SetParameter(AssistantParameter _Parameter, object _Value)
    {
        // The value is stored before InitializeParameters recalculates the other parameters from
        // it.
        var retVal = base.SetParameter(_Parameter, _Value);

        // Called whatever the base call returned, so the cutting-mode and rotation lists are
        // rebuilt after every edit.
        InitializeParameters();

        return retVal;
    }

    /// <summary>
    /// Inicializa los parámetros E_POLY_CUTTING_MODE
    /// </summary>
    protected void SetActiveModeType()
    {
        // La variable del modo se activa 
        var _Variable = AssistantParameters.FirstOrDefault(c => c.ParameterVariable == "E_POLY_CUTTING_MODE");
        // If E_POLY_CUTTING_MODE is not among the parameters, nothing changes.
        if (_Variable == null)
            return;

        var _Values = new List<AssistantParameterValue>();
        var _Default = new AssistantParameterValue();
        _Default.Description = "AssistantDirectNormal";
        // The short value of the enum as text is what the parameter stores.
        _Default.Value = ((short)EnumCuttingMode.ND).ToString();
        _Values.Add(_Default);

        var _RoughCompressed = new AssistantParameterValue();
        _RoughCompressed.Description = "PolyModeCuttingRoughCompressed";
        _RoughCompressed.Value = ((short)EnumCuttingMode.Rough_Compressed).ToString();
        _Values.Add(_RoughCompressed);
        _Variable.Values = _Values;
    }

    /// <summary>
    /// Define el sentido de la herramienta en función del eje y
    /// </summary>
    protected void SetToolRotationType()
    {
        // La variable del modo se activa 
        var _Variable = AssistantParameters.FirstOrDefault(c => c.ParameterVariable == "E_POLY_TOOL_ROT");
        // Without E_POLY_TOOL_ROT the existing Values stay untouched.
        if (_Variable == null)
            return;


        // An empty first entry lets the rotation remain unset; a fresh list replaces the old one
        // on every call.
        var _Values = new List<AssistantParameterValue>();
        var _Default = new AssistantParameterValue();
        _Default.Description = "";
        _Default.Value = "";
        _Values.Add(_Default);

        var _Right = new AssistantParameterValue();
        _Right.Description = "PolyModeSentidoRotationTypeRight";
        _Right.Value = ((short)EnumToolRotation.Right).ToString();
        _Values.Add(_Right);

        var _Left = new AssistantParameterValue();
        _Left.Description = "PolyModeSentidoRotationTypeLeft";
        _Left.Value = ((short)EnumToolRotation.Left).ToString();
        _Values.Add(_Left);


        // The list replaces Values only once it holds all three entries.
        _Variable.Values = _Values;
    }
    #endregion methods*
}
