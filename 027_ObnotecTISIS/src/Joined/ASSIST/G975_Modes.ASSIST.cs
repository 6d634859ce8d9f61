// The argument values of the G975 external helicoidal milling cycle's choice lists.
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>Machining mode of the cycle.</summary>
    public enum G975_MachiningModes
    {
        ExternalHelicoidalMilling,
        Print
    }

    /// <summary>Direction of work of the cycle.</summary>
    public enum G975_SensOfWorks
    {
        PositiveSense,
        NegativeSense
    }
}
