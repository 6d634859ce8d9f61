namespace Obnotec.ISIS.ISOAnalyzer.Data.Tokens
{
    public partial class CodeElement
    {
        /// <summary>
        /// The value text written under an address, when this element is the word of that address (the SwissDT26_6 dialect
        /// reads the text of a T word by the T address); empty when the element is the word of another address.
        /// </summary>
        public string this[string _Address]
        {
            get { return this.Key.Value == _Address ? this.Value.Value : string.Empty; }
        }
    }
}
