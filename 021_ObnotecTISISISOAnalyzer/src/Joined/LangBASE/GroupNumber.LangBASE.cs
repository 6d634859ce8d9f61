// New types for the base language's M-code treatment (ISOLanguageBase.MCodeTreatment.cs), which tests the code elements of a block for
// M codes of a group. They exist nowhere else; the tokenizer creates plain CodeElements, so no element of this type is
// made in this code base. Throws (target not determined): GroupNumber.DefaultMCodeGroup.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>Kind of a numbered M code.</summary>
    public enum NumberType
    {
        LabelFunction,
        OodLabelFunction
    }

    /// <summary>An M-code element of a block that belongs to a group of M codes.</summary>
    public abstract class GroupNumber : CodeElement
    {
        /// <summary>Kind of the M code.</summary>
        public new NumberType Type { get; set; }

        /// <summary>Number of the group the M code belongs to.</summary>
        public int Group { get; set; }

        /// <summary>An element of the default M-code group (the treatment compares its type with the element's type).</summary>
        public GroupNumber DefaultMCodeGroup
        {
            get { throw new NotSupportedException("GroupNumber.DefaultMCodeGroup: target not determined"); }
        }
    }
}
