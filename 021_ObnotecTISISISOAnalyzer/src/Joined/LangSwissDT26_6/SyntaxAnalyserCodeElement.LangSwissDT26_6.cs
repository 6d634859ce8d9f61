using System.Globalization;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>
        /// Identifier of the word in the grammar (SwissDT26_6NCEISO.PartPickOffAndPolygoning.cs compares it with the node identifiers of the Fanuc
        /// grammar): the address of the word.
        /// </summary>
        public string NodeIdentifier { get { return this.CodeElement.Key.Value; } }

        /// <summary>Number of a function word (M4852 gives 4852, SwissDT26_6NCEISO.ProbeAndSpindleManagement.cs).</summary>
        public int FunctionCodeValue { get { return int.Parse(this.CodeElement.Value.Value, NumberStyles.Integer, CultureInfo.InvariantCulture); } }
    }
}
