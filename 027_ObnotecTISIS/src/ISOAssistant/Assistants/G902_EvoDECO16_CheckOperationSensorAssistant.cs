/*
 * Builds an assistant by passing the function, editor, unit and feed mode to ISOAssistantBase,
 * then registering the new instance with a singleton holder.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// G902 command specific treatment for DECO16 controller Check Operation Sensor <Check Banana/>.
    /// </summary>
    public class G902_EvoDECO16_CheckOperationSensorAssistant : ISOAssistantBase
    {
        #region Constructors

        public G902_EvoDECO16_CheckOperationSensorAssistant(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function,
            ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Runs after the base constructor, so the instance handed over already has its base
            // state set; unit and feed mode are not passed here.
            Singletons.SingletonHolder0072.Initialize(this, _Function, _ProgramEditor);
        }

        #endregion
    }
}
