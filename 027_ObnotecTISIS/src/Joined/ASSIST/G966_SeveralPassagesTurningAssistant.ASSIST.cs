// UpdateParameters of the G966 several passages turning assistant (called after loading, setting and removing
// a parameter): fills the choice lists and shows the parameters that follow from the values.
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G966_SeveralPassagesTurningAssistant
    {
        protected void UpdateParameters()
        {
            SetTurningType();
            SetActiveFinishPasses();
            SetCheapBreakerType();
            DisplayParameters();
        }
    }
}
