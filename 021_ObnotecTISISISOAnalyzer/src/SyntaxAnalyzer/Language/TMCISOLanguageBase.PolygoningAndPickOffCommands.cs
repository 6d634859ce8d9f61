/*
 * Fills the parameters of three interpretable functions (eccentric polygoning,
 * manage-without-material and part pick-off) from parsed code elements grouped by instruction key.
 * Each method casts the executor to its concrete type and walks the dictionary. For each key it
 * recognizes, it parses the first element's expression into the matching property and passes that
 * element, with a boolean from an embedded integer, to BothHolder63.SetFlag; it skips other keys.
 * After the loop, any property whose string form Specifier.IsSpecified rejects is filled from
 * GetFunctionValue for the same instruction, so values written in the program win over that
 * fallback.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Resources;
using Singletons;
using EccentricPolygoning = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.EccentricPolygoning;
using ManageWithoutMaterial = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial;
using PartPickOff = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartPickOff;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
  public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
  {
    private void AddEccentricPolygoningCommands(IInterpretableFunction executor, IDictionary<string, List<SyntaxAnalyserCodeElement>> dictionary, ProgramContext context)
    {
      // This is a direct cast, so any other IInterpretableFunction throws InvalidCastException
      // before any property is set.
      var function = (EccentricPolygoning)executor;
      foreach (var item in dictionary)
      {
        var key = item.Key;
        if (key == Instructions.ECCENTRIC_POLYGONING_ALLOW_THE_MOVE_FLAG)
        {
          // Only the first element under a key is read, and later elements with the same key are
          // ignored; an empty list makes First() throw.
          function.AllowTheMoveFlag = GetFunctionParameter<double>(key, item.Value.First().Expression);
          // The flag's boolean is true when the embedded integer at this index is non-zero; each
          // parameter key reads its own index.
          BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(21900) != 0);
        }
        else if (key == Instructions.ECCENTRIC_POLYGONING_VARIABLE_OF_THE_FIRST_AXIS)
        {
          // This parameter is parsed as int, while the other polygoning parameters are parsed as
          // double.
          function.VariableOfTheFirstAxis = GetFunctionParameter<int>(key, item.Value.First().Expression);
          BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(21904) != 0);
        }
        else if (key == Instructions.ECCENTRIC_POLYGONING_PERIOD_OF_CHANGE_WARNING_OFF)
        {
          function.PeriodOfChangeWarningOff = GetFunctionParameter<double>(key, item.Value.First().Expression);
          BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(21908) != 0);
        }
        else if (key == Instructions.ECCENTRIC_POLYGONING_PERIOD_OF_CHANGE_WARNING_ON)
        {
          function.PeriodOfChangeWarningOn = GetFunctionParameter<double>(key, item.Value.First().Expression);
          BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(21912) != 0);
        }
        else if (key == Instructions.ECCENTRIC_POLYGONING_TOLERANCE_FOR_CHANGE_WARNING_OFF)
        {
          function.ToleranceForChangeWarningOff = GetFunctionParameter<double>(key, item.Value.First().Expression);
          BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(21916) != 0);
        }
      }
      // The fallback runs only after the whole loop, so a value parsed from the program is never
      // overwritten. The test looks at the property's string form, not its numeric value.
      if (!Specifier.IsSpecified(((EccentricPolygoning)executor).AllowTheMoveFlag.ToString()))
        function.AllowTheMoveFlag = GetFunctionValue(Instructions.ECCENTRIC_POLYGONING_ALLOW_THE_MOVE_FLAG);
      // GetFunctionValue's result is explicitly cast so it fits the int property.
      if (!Specifier.IsSpecified(((EccentricPolygoning)executor).VariableOfTheFirstAxis.ToString()))
        function.VariableOfTheFirstAxis = (int)GetFunctionValue(Instructions.ECCENTRIC_POLYGONING_VARIABLE_OF_THE_FIRST_AXIS);
      if (!Specifier.IsSpecified(((EccentricPolygoning)executor).PeriodOfChangeWarningOff.ToString()))
        function.PeriodOfChangeWarningOff = GetFunctionValue(Instructions.ECCENTRIC_POLYGONING_PERIOD_OF_CHANGE_WARNING_OFF);
      if (!Specifier.IsSpecified(((EccentricPolygoning)executor).PeriodOfChangeWarningOn.ToString()))
        function.PeriodOfChangeWarningOn = GetFunctionValue(Instructions.ECCENTRIC_POLYGONING_PERIOD_OF_CHANGE_WARNING_ON);
      if (!Specifier.IsSpecified(((EccentricPolygoning)executor).ToleranceForChangeWarningOff.ToString()))
        function.ToleranceForChangeWarningOff = GetFunctionValue(Instructions.ECCENTRIC_POLYGONING_TOLERANCE_FOR_CHANGE_WARNING_OFF);
    }

    private void AddManageWithoutMaterialCommands(IInterpretableFunction executor, IDictionary<string, List<SyntaxAnalyserCodeElement>> dictionary, ProgramContext context)
    {
      var function = (ManageWithoutMaterial)executor;
      foreach (var item in dictionary)
      {
        var key = item.Key;
        // The parse call for this key gets an extra argument built from this instruction, a comma
        // separator and the test-mode activate instruction.
        if (key == Instructions.MANAGE_WM_ACTIVATE_OR_DEACTIVATE)
        {
          ((ManageWithoutMaterial)executor).Activate = GetFunctionParameter<char>(key, item.Value.First().Expression, Instructions.MANAGE_WM_ACTIVATE_OR_DEACTIVATE + Specifier.COMMA + Instructions.ACTIVATE_TEST_MODE);
          BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(21920) != 0);
        }
      }
      // The fallback works as it does for polygoning: a char whose string form IsSpecified rejects
      // is replaced by GetFunctionValue's result.
      if (!Specifier.IsSpecified(((ManageWithoutMaterial)executor).Activate.ToString()))
        function.Activate = GetFunctionValue(Instructions.MANAGE_WM_ACTIVATE_OR_DEACTIVATE);
    }
    private void AddPartPickOffCommands(IInterpretableFunction executor, IDictionary<string, List<SyntaxAnalyserCodeElement>> dictionary, ProgramContext context)
    {
      var function = (PartPickOff)executor;
      foreach (var item in dictionary)
      {
        var key = item.Key;
        if (key == Instructions.PART_PICK_OFF_CONSIDER_FEED_RATE_FLAG)
        {
          ((PartPickOff)executor).ConsiderFeedRateFlag = GetFunctionParameter<double>(key, item.Value.First().Expression);
          BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(21924) != 0);
        }
        // This is a plain if rather than else if, so this check runs for every key, including one
        // that already matched the feed-rate flag.
        if (key == Instructions.PART_PICK_OFF_TORQUE_LIMIT_SKIP_FLAG)
        {
          ((PartPickOff)executor).TorqueLimitSkipFlag = GetFunctionParameter<double>(key, item.Value.First().Expression);
          BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(21928) != 0);
        }

      }
      // Each pick-off property is checked on its own, so one can come from the program and the
      // other from GetFunctionValue.
      if (!Specifier.IsSpecified(((PartPickOff)executor).ConsiderFeedRateFlag.ToString()))
        function.ConsiderFeedRateFlag = GetFunctionValue(Instructions.PART_PICK_OFF_CONSIDER_FEED_RATE_FLAG);
      if (!Specifier.IsSpecified(((PartPickOff)executor).TorqueLimitSkipFlag.ToString()))
        function.TorqueLimitSkipFlag = GetFunctionValue(Instructions.PART_PICK_OFF_TORQUE_LIMIT_SKIP_FLAG);
    }
  }
}
