/*
 * Defines the EvoDeco16Pto10 rule set on top of EvoDeco_PartValidationRules. It fills the
 * allowed-value lists of three tables and adds three image entries. The validation, activation,
 * unit and category-activation hooks only defer to the base class, and the machine variables are
 * just forwarded to the base constructor.
 */
using System.Collections.Generic;
using System.Windows;
using Obnotec.TISIS.Database.Tables;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class EvoDeco16Pto10_PartVariableRules : EvoDeco_PartValidationRules
 {
  public EvoDeco16Pto10_PartVariableRules (IDictionary<int, double> _MachineVariables)
   : base (_MachineVariables)
  {
  }
  protected override void InitAllowedValues ()
  {
   // Categorías que dependen de otras
   InitCategoryActivationRules ();
   // Indexer assignment replaces any list already stored for this table. Each entry pairs a text
   // with an integer code, and the codes across all three tables step by 8, from 1032 up to 1136.
   m_AllowedValues [EvoDecoConstants.Tablas.TablaCaracteristicas] = new List <PartVariableAllowedValue>
   {
    new PartVariableAllowedValue (Properties.Resources.CaracteristicasObligatorias, 1032),
    new PartVariableAllowedValue (Properties.Resources.CaracteristicasOpcionales, 1040),
    new PartVariableAllowedValue (Properties.Resources.FuncionOpcional, 1048),
    new PartVariableAllowedValue (Properties.Resources.FuncionesTermostato10, 1056),
    new PartVariableAllowedValue (Properties.Resources.Funciones_de_torneado_segun_geometria, 1064),
   };
   m_AllowedValues [EvoDecoConstants.Tablas.UnidadesMedida] = new List <PartVariableAllowedValue>
   {
    new PartVariableAllowedValue (Properties.Resources.UnidadesTiempo, 1072),
    new PartVariableAllowedValue (Properties.Resources.UnidadesDecimales, 1080),
    new PartVariableAllowedValue (Properties.Resources.FuncionMachihnaOpcional, 1088),
    new PartVariableAllowedValue (Properties.Resources.OpcionalFuncionGeneral, 1096),
    new PartVariableAllowedValue (Properties.Resources.UnidadesAngular, 1104),
   };
   m_AllowedValues [EvoDecoConstants.Tablas.CategoriaIconosUso] = new List <PartVariableAllowedValue>
   {
    new PartVariableAllowedValue (Properties.Resources.IconosRelacionados, 1112),
    new PartVariableAllowedValue (Properties.Resources.IconosGraficasCamara, 1120),
    new PartVariableAllowedValue (Properties.Resources.IconosEstado, 1128),
    new PartVariableAllowedValue (Properties.Resources.IconosProgramacion, 1136),
   };
  }
  /// <summary>
  /// This override and the next three only call the base version, so behaviour matches the base
  /// class.
  /// </summary>
  protected override void InitValidationRules ()
  {
   base.InitValidationRules ();
  }
  protected override void InitActivationRules ()
  {
   base.InitActivationRules ();
  }
  protected override void InitUnitRules ()
  {
   base.InitUnitRules ();
  }
  protected override void InitCategoryActivationRules ()
  {
   base.InitCategoryActivationRules ();
  }
  protected override void InitImageRules ()
  {
   // The base image rules run first, so the three keys below overwrite any base entry with the
   // same key rather than being overwritten.
   base.InitImageRules ();
   m_ImageRules [1144] = "unreadable_1912";
   m_ImageRules [1148] = "unreadable_3160";
   m_ImageRules [1152] = "unreadable_2602";
  }
 }
}
