/*
 * Groups the code elements found at one position in the source text, with Line, StartOffset and
 * Length placing it there. Two blocks are equal when they hold equal elements in the same order,
 * using CodeElement.Equals.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Tokens
{
    public class Block
    {
        public Block()
        {
            // Both start at -1 to mark them unset, so an untouched block has EndOffset equal to
            // StartOffset minus one.
            Line = -1;
            Length = -1;
            CodeElements = new List<CodeElement>();
        }

        public int Line { get; set; }

        public int Length { get; set; }

        public int StartOffset { get; set; }

        /// <summary>
        /// For example, StartOffset 10 and Length 5 give 15.
        /// </summary>
        public int EndOffset { get { return StartOffset + Length; } }

        public List<CodeElement> CodeElements { get; set; }

        public override bool Equals(object obj)
        {
            if (obj != null && this.GetType().Equals(obj.GetType()))
            {
                Block block;
                try
                {
                    block = (Block)obj;

                    // Line and offsets are not compared, so the same elements at different places
                    // in the text count as equal blocks.
                    if (this.CodeElements.Count != block.CodeElements.Count)
                    {
                        return false;
                    }

                    for (int i = 0; i < this.CodeElements.Count; i++)
                    {
                        if (!this.CodeElements[i].Equals(block.CodeElements[i]))
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    return false;
                }

                return true;
            }
            return false;
        }
    }
}
