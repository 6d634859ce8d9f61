// The helper the G923 EvoDECO16 part manipulator assistant reads and sets the programmed state with.
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>Reads and sets whether a parameter is programmed (AssistantParameter.HasValue).</summary>
    internal static class Logical
    {
        internal static bool HasValue(AssistantParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        internal static void SetHasValue(AssistantParameter _Parameter, bool _HasValue)
        {
            if (_Parameter != null)
            {
                _Parameter.HasValue = _HasValue;
            }
        }
    }
}
