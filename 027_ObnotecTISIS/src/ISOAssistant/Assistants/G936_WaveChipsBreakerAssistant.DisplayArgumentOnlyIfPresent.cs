/*
 * Sets a parameter's Display flag to match its Present flag, so arguments that are not present
 * stay hidden.
 */
using Obnotec.TISIS.Common.ISOAssistant;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G936_WaveChipsBreakerAssistant : ISOAssistantBase
    {
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // A null argument is skipped and nothing is changed.
            if (Argument != null)
            {
                if (Argument.Present)
                    Argument.Display = true;
                else
                    Argument.Display = false;
            }
        }
    }
}
