/*
 * Builds an assistant with no logic of its own: the constructor passes its four arguments to
 * ISOAssistantBase and then runs the shared SetupASistant step.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G902_EvoDECO10_CheckOperationSensorAssistant : ISOAssistantBase
    {

        public G902_EvoDECO10_CheckOperationSensorAssistant(ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetupAssistant.SetupAssistant.SetupASistant(this, _Function, _ProgramEditor);
        }
    }
}
