using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// Post-processor generator (038): the text clean-up that runs without the generator's hidden
    /// constants.
    /// </summary>
    public class GeneratorTests
    {
        private class TextGenerator : global::TISIS.Generator.Generator
        {
            internal string Clean(string _Value) => RemoveEmptyLinesAndSpaces(_Value);
        }

        [Theory]
        [InlineData("G1 X5 <a b>", "G1X5<a b>")]                 // spaces go, except inside tags
        [InlineData("G1 X5\n   \n\nM30 ", "G1X5\nM30")]          // blank lines go, the last newline is trimmed
        [InlineData("G1\tX5\r\nM30", "G1\tX5\r\nM30")]           // tabs and carriage returns stay
        [InlineData("<a> b <c d> e", "<a>b<c d>e")]
        [InlineData(" \n\t\n", "")]
        public void RemoveEmptyLinesAndSpaces_KeepsTagsAndTabs(string _Value, string _Expected)
        {
            Assert.Equal(_Expected, new TextGenerator().Clean(_Value));
        }
    }
}
