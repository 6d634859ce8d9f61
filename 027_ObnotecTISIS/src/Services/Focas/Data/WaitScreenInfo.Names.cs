namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>
    /// The names NCController and ProgramGetFeature give the wait screen's members: the text
    /// (Message), the progress value (nPercentage, dTimeStart: Value), its end (dTimeEnd: Maximum),
    /// and an info not shown anywhere (Empty); PartProgramLoader counts the progress in bytes
    /// (BytesTransfered: Value, TotalBytesToTransfer: Maximum).
    /// </summary>
    public partial class WaitScreenInfo
    {
        public static WaitScreenInfo Empty
        {
            get { return new WaitScreenInfo(); }
        }

        public string Text
        {
            get { return Message; }
            set { Message = value; }
        }

        public int nPercentage
        {
            get { return Value; }
            set { Value = value; }
        }

        public double dTimeStart
        {
            get { return Value; }
        }

        public double dTimeEnd
        {
            get { return Maximum; }
        }

        public int BytesTransfered
        {
            get { return Value; }
            set { Value = value; }
        }

        public int TotalBytesToTransfer
        {
            get { return Maximum; }
            set { Maximum = value; }
        }
    }
}
