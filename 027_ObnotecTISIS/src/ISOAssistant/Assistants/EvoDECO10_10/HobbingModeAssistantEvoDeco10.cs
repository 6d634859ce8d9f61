using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.APSLoader.APS.Interface;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

using ISOTextEditor;

using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Commands.Base;

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO10_10;

/// <summary>
/// Proporciona la capacidad para editar el modo de tallado (hobbing)
/// </summary>
public partial class HobbingModeAssistantEvoDeco10 : ISOAssistantBase
{
    #region builders
    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="HobbingModeAssistantEvoDeco10"/>
    /// </summary>
    /// <param name="_Function"></param>
    /// <param name="_ProgramEditor"></param>
    public HobbingModeAssistantEvoDeco10(IFunction _Function, ProgramEditor _ProgramEditor,
        EnumUnit _Unit, EnumFeedMode _FeedMode)
        : base(_Function, _ProgramEditor,_Unit, _FeedMode)
    {
        // Parameters are created before the presenter and the function's parameters are read, so
        // InitializeParameters below has the full AssistantParameters list to fill.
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
        // The base call stores the new value first; InitializeParameters then recalculates the
        // dependent parameters from it, so the order must stay.
        var retVal = base.SetParameter(_Parameter, _Value);

        // Runs after every change, even when the base call returned false, so the choice lists are
        // rebuilt on each edit.
        InitializeParameters();

        return retVal;
    }

    /// <summary>
    /// Inicializa los parámetros E_HOBBING_METHOD
    /// </summary>
    protected void SetActiveModeType()
    {
        // La variable del modo se activa 
        var _Variable = AssistantParameters.FirstOrDefault(c => c.ParameterVariable == "E_HOBBING_METHOD");
        // With no E_HOBBING_METHOD parameter the method does nothing and the existing Values stay
        // as they are.
        if (_Variable == null)
            return;

        // A new list replaces Values on every call, so repeated initialisation never duplicates
        // entries.
        var _Values = new List<AssistantParameterValue>();
        var _Default = new AssistantParameterValue();
        _Default.Description = "AssistantDirectNormal";
        // Values are stored as the short value of the enum in text form, not as the member name.
        _Default.Value = ((short)EnumHobbingMethod.ND).ToString();
        _Values.Add(_Default);

        var _DirectLeft = new AssistantParameterValue();
        _DirectLeft.Description = "AssistantDirectLeft";
        _DirectLeft.Value = ((short)EnumHobbingMethod.D_Left).ToString();
        _Values.Add(_DirectLeft);
        _Variable.Values = _Values;
    }

    /// <summary>
    /// Define el sentido de la concordacia
    /// </summary>
    protected void SetToolRotationType()
    {
        // La variable del modo se activa 
        var _Variable = AssistantParameters.FirstOrDefault(c => c.ParameterVariable == "E_HOBBING_CONCORDANCE");
        if (_Variable == null)
            return;


        // The first entry has an empty value and description, so no concordance can be chosen;
        // only the mode list starts with a real default.
        var _Values = new List<AssistantParameterValue>();
        var _Default = new AssistantParameterValue();
        _Default.Description = "";
        _Default.Value = "";
        _Values.Add(_Default);

        var _Same = new AssistantParameterValue();
        _Same.Description = "HobbingModeHobbingToolTypeTool";
        _Same.Value = ((short)EnumHobbingConcordance.Same).ToString();
        _Values.Add(_Same);

        var _Opossed = new AssistantParameterValue();
        _Opossed.Description = "HobbingModeHobbingToolTypeOpposed";
        _Opossed.Value = ((short)EnumHobbingConcordance.Opossed).ToString();
        _Values.Add(_Opossed);

        // Assigned after the list is complete, so Values is never seen partly filled.
        _Variable.Values = _Values;
    }
    #endregion methods*
}
