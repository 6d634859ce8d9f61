// Tests of the main program's documents (027): "a template applied" as far as it runs here, the template text
// filled as ProgramDocument.CreateFromTemplate fills it (the template's parameters, then its wildcards replaced,
// with or without the template generator's full blocks and doubled-line removal). The documents themselves
// (ProgramDocumentBase and so PTO, ISO program and CAM documents) subscribe to a WPF view when built, the raw ISO
// document and the template managers read hidden texts when built, and the error checks read packed numbers, so
// the PTO open and save, the ISO open and the error and article-rule checks of a document do not run here.
// The program's assembly repeats some class names of other parts, so it is referenced under an alias.
extern alias MainProgram;

using System;
using Obnotec.DNCLib.Part.Data;
using MainProgram::Obnotec.TISIS.Document;
using Xunit;

namespace TISIS.Tests
{
    public class MainProgramDocumentTests
    {
        // A program template as CreateFromTemplate hands it on: line endings already those of this machine.
        private static readonly string s_Template = string.Join(Environment.NewLine,
            "%", "O%PROGRAMNAME%", "(%DESCRIPTION%)", "G0 X0 Z0", "G0 X0 Z0", "(OP %OPERATOR%)", "M30", "%");

        private static PartTemplate NewTemplate()
        {
            return new PartTemplate { Name = "1234", Description = "D8 h6" };
        }

        [Fact]
        public void Template_WithoutGenerator_FillsItsWildcards_AndLeavesOutLinesWithoutValue()
        {
            PartTemplate lTemplate = NewTemplate();

            string lProgram = ProgramDocumentBase.ReplaceWildcardsWithParameters(s_Template, lTemplate.Name, lTemplate.Parameters, false, false);

            Assert.Equal(string.Join(Environment.NewLine, "%", "O1234", "(D8 h6)", "G0 X0 Z0", "G0 X0 Z0", "M30", "%"), lProgram);
        }

        [Theory]
        [InlineData(true, false, "%|O1234|(D8 h6)|G0 X0 Z0|G0 X0 Z0|(OP )|M30|%")]
        [InlineData(false, true, "%|O1234|(D8 h6)|G0 X0 Z0|M30|%")]
        public void Template_GeneratorFlags_KeepFullBlocks_OrDropDoubledLines(bool _FullBlocks, bool _RemoveDoubled, string _Expected)
        {
            PartTemplate lTemplate = NewTemplate();

            string lProgram = ProgramDocumentBase.ReplaceWildcardsWithParameters(s_Template, lTemplate.Name, lTemplate.Parameters, _FullBlocks, _RemoveDoubled);

            Assert.Equal(_Expected.Replace("|", Environment.NewLine), lProgram);
        }
    }
}
