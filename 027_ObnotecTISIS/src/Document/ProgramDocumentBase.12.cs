namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase : DocumentBase
    {
    }
}
