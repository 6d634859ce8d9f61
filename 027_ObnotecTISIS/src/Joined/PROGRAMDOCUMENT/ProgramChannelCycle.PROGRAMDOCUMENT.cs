// The cycle program of a program channel as the program document fills it from a PTO
// template (ProgramDocumentBase.PTO.fs.cs): the channel's text, and the template copy kept beside it.
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public static class ProgramChannelCycleExtensions
    {
        private static readonly ConditionalWeakTable<ProgramChannel, StrongBox<string>> s_TemplateCyclePrograms = new ConditionalWeakTable<ProgramChannel, StrongBox<string>>();

        extension(ProgramChannel _Channel)
        {
            /// <summary>The channel's cycle program (its text).</summary>
            public string GetCycleProgram() => _Channel.Text ?? string.Empty;

            /// <summary>Sets the channel's cycle program (its text).</summary>
            public void SetCycleProgram(string _Program) { _Channel.Text = _Program; }

            /// <summary>The cycle program of the template the channel was filled from (null when none).</summary>
            public string TemplateCycleProgram => s_TemplateCyclePrograms.TryGetValue(_Channel, out StrongBox<string> box) ? box.Value : null;

            /// <summary>Keeps the cycle program of the template the channel was filled from.</summary>
            public void SetTemplateCycleProgram(string _Program)
            {
                s_TemplateCyclePrograms.GetValue(_Channel, _ => new StrongBox<string>()).Value = _Program;
            }
        }
    }
}
