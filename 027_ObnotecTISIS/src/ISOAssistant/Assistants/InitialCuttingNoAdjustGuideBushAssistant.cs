/*
 * Initial cutting assistant variant that presets the YourInternalCollet parameter from the machine
 * configuration after the base material combos are filled, then calls Init.
 */
using ISOAnalyzer;
using ISOTextEditor;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class InitialCuttingNoAdjustGuideBushAssistant : InitialCuttingAssistant 
    {
        public InitialCuttingNoAdjustGuideBushAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit,EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit,_FeedMode)
        {
            var parameter = Parameters.FirstOrDefault(a => a.Uid.Equals(ParametersUid.YourInternalCollet));
            if (parameter != null)
            {
                // HasFlag is true only when Mode3 contains every bit of ECoolantUnit. The value is
                // set before Init runs.
                parameter.SetValue(Machine.Configuration.Mode3.HasFlag(ManagementMode3.ECoolantUnit));
            }

            Init(_Function,_ProgramEditor);
        }
    }
}
