/*
 * Chooses a DNC parser in one of three ways: from a file name, from file content, or from a
 * machine type. The file-name and content paths each turn their input into a value with one helper
 * call. Both then pass that value to the same SentinelHolder0312.Invoke, so they share one final
 * selection step. The machine-type path compares the enum's integer value with codes read from
 * MachineTypeCodes and calls the Invoke of the matching parser. An exception type for parser
 * failures sits alongside.
 */
namespace Obnotec.DNCLib.Part.ISO.Parser
{
  using Singletons;
  using System;

  /// <summary>
  /// Exception for parser failures, with the three usual constructors: no arguments, a message, or
  /// a message plus an inner exception.
  /// </summary>
  public class DNCParserException : Exception
  {
    public DNCParserException()
    {
    }

    public DNCParserException(string message) : base(message)
    {
    }

    public DNCParserException(string message, Exception innerException) : base(message, innerException)
    {
    }
  }

  public static class DNCParserFactory
  {
    /// <summary>
    /// Walnut.Invoke turns the file name into the input that SentinelHolder0312.Invoke takes, and
    /// whatever that call returns is passed back unchecked.
    /// </summary>
    public static DNCParserBase GetParserForFile(string _FileName)
    {
      return SentinelHolder0312.Invoke(Walnut.Invoke(_FileName));
    }

    /// <summary>
    /// Ends in the same step as GetParserForFile, but SingletonHolder112.Invoke prepares the raw
    /// content instead of a file name.
    /// </summary>
    public static DNCParserBase GetParserForContent(string _FileContent)
    {
      return SentinelHolder0312.Invoke(SingletonHolder112.Invoke(_FileContent));
    }

    public static DNCParserBase GetParserForMachineType(EnumMachineType
                                                          _MachineType)
    {
      // The tests below run top to bottom, and each one calls MachineTypeCodes.Get again, so the
      // first code that equals this value decides which parser is returned.
      int machineType = (int)_MachineType;

      if (machineType == MachineTypeCodes.Get(2528))
        return ValueHolder05.Invoke();
      if (machineType == MachineTypeCodes.Get(2532))
        return Sentinel011.Invoke();
      if (machineType == MachineTypeCodes.Get(2536))
        return SingletonHolder065.Invoke();
      if (machineType == MachineTypeCodes.Get(2548))
        return Nook.Invoke();
      if (machineType == MachineTypeCodes.Get(2552))
        return SentinelHolder1242.Invoke();
      if (machineType == MachineTypeCodes.Get(2632))
        return StaticHolder041.Invoke();
      if (machineType == MachineTypeCodes.Get(2640))
        return Elm.Invoke();
      if (machineType == MachineTypeCodes.Get(2560))
        return SelfInstanceHolder123.Invoke();
      if (machineType == MachineTypeCodes.Get(2568))
        return StaticHolder125.Invoke();
      if (machineType == MachineTypeCodes.Get(2572))
        return SentinelHolder056.Invoke();
      if (machineType == MachineTypeCodes.Get(2644))
        return ValueHolder108.Invoke();
      // The accepted value here is the code read for 2644 plus 3: if that lookup gave 40, a
      // machine type of 43 would match.
      if (machineType == MachineTypeCodes.Get(2644) + 3)
        return Sentinel018.Invoke();
      if (machineType == MachineTypeCodes.Get(2644) + 4)
        return Vista.Invoke();
      if (machineType == MachineTypeCodes.Get(2572) + 1)
        return Nectar.Invoke();
      if (machineType == MachineTypeCodes.Get(2572) + 2)
        return SentinelHolder061.Invoke();
      if (machineType == MachineTypeCodes.Get(2576))
        return SentinelHolder101.Invoke();
      if (machineType == MachineTypeCodes.Get(2580))
        return Holder08.Invoke();
      if (machineType == MachineTypeCodes.Get(2652))
        return SelfInstanceHolder102.Invoke();
      if (machineType == MachineTypeCodes.Get(2656))
        return Holder086.Invoke();
      if (machineType == MachineTypeCodes.Get(2660))
        return Quartzite.Invoke();
      if (machineType == MachineTypeCodes.Get(2664))
        return Sentinel058.Invoke();
      if (machineType == MachineTypeCodes.Get(2596))
        return Tor.Invoke();
      if (machineType == MachineTypeCodes.Get(2592))
        return Sentinel079.Invoke();
      if (machineType == MachineTypeCodes.Get(2600))
        return SingletonHolder051.Invoke();
      if (machineType == MachineTypeCodes.Get(2608))
        return Sentinel063.Invoke();
      if (machineType == MachineTypeCodes.Get(2612))
        return ValueHolder27.Invoke();
      if (machineType == MachineTypeCodes.Get(2616))
        return StaticHolder071.Invoke();
      if (machineType == MachineTypeCodes.Get(2620))
        return Holder038.Invoke();
      if (machineType == MachineTypeCodes.Get(2636))
        return Holder089.Invoke();
      if (machineType == MachineTypeCodes.Get(2508))
        return ValueHolder103.Invoke();
      if (machineType == MachineTypeCodes.Get(2512))
        return SingletonHolder072.Invoke();
      if (machineType == MachineTypeCodes.Get(2516))
        return SentinelHolder1022.Invoke();
      if (machineType == MachineTypeCodes.Get(2524))
        return InstanceHolder45.Invoke();
      if (machineType == MachineTypeCodes.Get(2556))
        return SentinelHolder0942.Invoke();

      // A machine type that matches no code gives null rather than an exception, so callers must
      // check the result.
      return null;
    }
  }
}
