// The G974 engraving assistant counts as repetitive when it generates its code
// repetitively (the program document hides old repetitive assistants, ProgramDocumentBase.ISOAssistants.cs).
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant
    {
        public override bool IsRepetitive
        {
            get { return GeneratingType == EnumGeneratingType.Repetitive; }
        }
    }
}
