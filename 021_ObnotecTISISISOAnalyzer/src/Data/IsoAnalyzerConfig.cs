namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Settings of one analysis run that every stage reads (tokenizer, syntax analyzer,
    /// interpreter, action calculator, movement timer): the unit of the analysed program and the
    /// analysis switches.
    /// </summary>
    public partial class IsoAnalyzerConfig
    {
        /// <summary>
        /// Unit of the program's lengths; millimetres unless set.
        /// </summary>
        public EnumUnit Unit { get; set; }

        /// <summary>
        /// The analysis writes M codes for the post processor: functions marked for the post
        /// processor keep their blocks, and tool radius compensation may not be active.
        /// </summary>
        public bool WriteMCode { get; set; }

        /// <summary>
        /// Only the data for the post processor is wanted; steps are not interpreted once the post
        /// interpreter is in use.
        /// </summary>
        public bool OnlyPostProcessor { get; set; }

        /// <summary>
        /// Functions of one block that may run in parallel are grouped and interpreted together.
        /// </summary>
        public bool ParallelFunctions { get; set; }

        public void SetUnit(EnumUnit _Unit)
        {
            this.Unit = _Unit;
        }
    }
}
