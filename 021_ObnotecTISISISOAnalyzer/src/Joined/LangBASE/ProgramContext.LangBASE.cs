namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>Names the languages (SyntaxAnalyzer/Language) give the program context.</summary>
    public partial class ProgramContext
    {
        /// <summary>The channel whose function tables the block is analysed with (<see cref="Channel"/>).</summary>
        public int LanguageType { get { return this.Channel; } }

        /// <summary>The channel whose function tables the block is analysed with (<see cref="Channel"/>).</summary>
        public int NbChannel { get { return this.Channel; } }

        /// <summary>Turns off the spindle speed limit check of conditional blocks.</summary>
        public bool DisableConditionalSpindleSpeedsValidations { get; set; }
    }
}
