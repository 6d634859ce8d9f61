/*
 * Defines the EvoDeco2032Pto10 rule set on top of EvoDeco_PartValidationRules. It mirrors the
 * 16Pto10 layout with its own codes, and the measurement-units table has one entry fewer. Only the
 * image hook adds anything beyond the base setup, and the machine variables are just forwarded to
 * the base constructor.
 */
using System.Collections.Generic;
using System.Windows;
using Obnotec.TISIS.Database.Tables;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class EvoDeco2032Pto10_PartVariableRules : EvoDeco_PartValidationRules
 {
  public EvoDeco2032Pto10_PartVariableRules (IDictionary<int, double> _MachineVariables)
   : base (_MachineVariables)
  {
  }
  protected override void InitAllowedValues ()
  {
   // Categorías que dependen de otras
   InitCategoryActivationRules ();
   // Codes run from 1156 to 1188 in steps of 8. Two labels here are literal strings rather than
   // resource lookups, so resource edits leave them unchanged.
   m_AllowedValues [EvoDecoConstants.Tablas.TablaCaracteristicas] = new List <PartVariableAllowedValue>
   {
                    new PartVariableAllowedValue (Properties.Resources.CaracteristicasObligatorias, 1156),
                    new PartVariableAllowedValue ("unreadable_3394", 1164),
                    new PartVariableAllowedValue ("unreadable_3413", 1172),
                    new PartVariableAllowedValue (Properties.Resources.FuncionesTermostato10, 1180),
                    new PartVariableAllowedValue (Properties.Resources.Funciones_de_torneado_segun_geometria, 1188),
   };
   // This table has four entries, yet its codes still step by 8, from 1196 to 1220.
   m_AllowedValues [EvoDecoConstants.Tablas.UnidadesMedida] = new List <PartVariableAllowedValue>
   {
    new PartVariableAllowedValue (Properties.Resources.UnidadesTiempo, 1196),
    new PartVariableAllowedValue (Properties.Resources.UnidadesDecimales, 1204),
                    new PartVariableAllowedValue (Properties.Resources.OpcionalFuncionGeneral, 1212),
                    new PartVariableAllowedValue (Properties.Resources.UnidadesAngular, 1220),
   };
   m_AllowedValues [EvoDecoConstants.Tablas.CategoriaIconosUso] = new List <PartVariableAllowedValue>
   {
                    new PartVariableAllowedValue ("unreadable_3432", 1228),
                    new PartVariableAllowedValue ("unreadable_3527", 1236),
                    new PartVariableAllowedValue (Properties.Resources.IconosEstado, 1244),
                    new PartVariableAllowedValue (Properties.Resources.IconosProgramacion, 1252),
   };
  }
  /// <summary>
  /// These four overrides only call the base version.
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
   // Base image rules run first, so keys 1260, 1264 and 1268 overwrite any base entry with the
   // same key.
   base.InitImageRules ();
   m_ImageRules [1260] = "unreadable_1912";
   m_ImageRules [1264] = "unreadable_3616";
   m_ImageRules [1268] = "unreadable_2602";
  }
 }
}
