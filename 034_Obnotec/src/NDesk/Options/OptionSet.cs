// The screen parses its switches with NDesk's OptionSet; NDesk.Options is not served, its successor
// Mono.Options (same OptionSet: Add(prototype, description, action), Parse) is.
namespace NDesk.Options
{
    public class OptionSet : Mono.Options.OptionSet
    {
    }
}
