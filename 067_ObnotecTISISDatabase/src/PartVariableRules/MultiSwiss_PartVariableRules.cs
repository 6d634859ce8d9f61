/*
 * Defines the MultiSwiss rule set, which derives directly from PartVariableRulesBase and forwards
 * the machine variables to it. Every setup hook is overridden with an empty body.
 */
using System.Collections.Generic;
using Obnotec.TISIS.Database.Tables;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class MultiSwiss_PartVariableRules:PartVariableRulesBase
 {
  public MultiSwiss_PartVariableRules (IDictionary<int, double> _MachineVariables) : base (_MachineVariables)
  {
  }
  /// <summary>
  /// None of these overrides calls base, so no setup from the base versions runs and no rules are
  /// added.
  /// </summary>
  protected override void InitAllowedValues ()
  {
  }
  protected override void InitValidationRules ()
  {
  }
  protected override void InitActivationRules ()
  {
  }
  protected override void InitUnitRules ()
  {
  }
  protected override void InitCategoryActivationRules ()
  {
  }
  protected override void InitImageRules ()
  {
  }
 }
}
