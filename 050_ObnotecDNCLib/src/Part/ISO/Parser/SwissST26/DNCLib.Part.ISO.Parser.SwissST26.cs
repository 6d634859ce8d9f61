/*
 * Parser built on SwissST26DNCParserBase that reports MachineTypeCodes.Get(2672) as its
 * EnumMachineType.
 */
namespace Obnotec.DNCLib.Part.ISO.Parser.SwissST26
{
  using Singletons;

  public class SwissST26DNCParser : SwissST26DNCParserBase
  {
    protected override EnumMachineType GetMachineType() => (EnumMachineType)MachineTypeCodes.Get(2672);
  }
}
