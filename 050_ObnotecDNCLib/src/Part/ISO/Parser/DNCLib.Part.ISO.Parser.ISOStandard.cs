/*
 * Parser whose machine type is MachineTypeCodes.Get(2668), cast to EnumMachineType.
 */
namespace Obnotec.DNCLib.Part.ISO.Parser
{
  using Singletons;

  public class ISOStandardDNCParser : DNCParserBase
  {

    protected override EnumMachineType GetMachineType() => (EnumMachineType)MachineTypeCodes.Get(2668);
  }
}
