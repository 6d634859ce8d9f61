/*
 * Nested predicate classes for MacroFunctionBase, each holding its comparison target in a field
 * and exposing a method that tests one channel entry, axis entry, tool system or tool entry. The
 * channel matchers compare a channel's type with a value that Sentinel5.SelectSpindle derives from
 * generalData. The axis matcher compares names, and the tool matcher compares a system type or a
 * tool number. Fields must be assigned before the match methods run.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using System.Xml.Serialization;

using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
  public abstract partial class MacroFunctionBase : SimpleFunction
  {
    private sealed partial class GeneralChannelMatcher
    {
      internal bool MatchesChannelType(KeyValuePair<int, InterpretationDataChannel> channel)
      {
        return InstanceHolder353.GetChannelType(ref channel) == Sentinel5.SelectSpindle(generalData);
      }
    }

    private sealed class GeneralChannelMatcherCtor
    {
      public InterpretationDataGeneral generalData;

      public GeneralChannelMatcherCtor()
      {
      }

      internal bool MatchesChannelTypeDefault(KeyValuePair<int, InterpretationDataChannel> channel)
      {
        // Gives the same result as MatchesChannelType, but reads this class's own generalData
        // field.
        return InstanceHolder353.GetChannelType(ref channel) == Sentinel5.SelectSpindle(generalData);
      }
    }

    private sealed class AxisNameMatcher
    {
      public string axisName;

      public AxisNameMatcher()
      {
      }

      internal bool MatchesAxisName(KeyValuePair<string, Axis> axisEntry)
      {
        return InstanceHolder992.AreEqual(InstanceHolder345.GetAxisName(InstanceHolder0034.GetAxisKey(ref axisEntry)), axisName);
      }
    }

    private sealed class ToolMatcher
    {
      public int expectedSystemType;
      public int expectedToolNumber;

      public ToolMatcher()
      {
      }

      internal bool MatchesToolSystem(ToolSystemInformation toolSystem)
      {
        // Without a system type, the result ignores expectedSystemType and depends only on whether
        // a stored integer is nonzero.
        if (ToolSystemTypeCheck.HasSystemType(toolSystem))
        {
          return ToolSystemTypeReader.GetSystemType(toolSystem) == expectedSystemType;
        }
        return EmbeddedDataReader.ReadInt32(273876) != 0;
      }

      internal bool MatchesToolNumber(KeyValuePair<int, ToolInformation> toolEntry)
      {
        // The entry's key is not used; only the tool number read from its ToolInformation value is
        // compared.
        return StaticHolder1042.GetToolNumber(ToolEntryReader.GetToolInformation(ref toolEntry)) == expectedToolNumber;
      }
    }
  }
} // End of namespace Obnotec.TISIS.ISOAnalyzer.Macros
