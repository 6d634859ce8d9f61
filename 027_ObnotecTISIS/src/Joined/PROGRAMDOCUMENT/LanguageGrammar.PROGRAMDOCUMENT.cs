// The grammar the document's editor configuration and assistant engine are made for
// (ProgramDocumentBase.ISOAssistants.cs: EditorLanguageManager.Instance.GetEditorConfigurationFor(type,
// iSOLanguageMill_.GrammarFile), new ISOAssistantEngine2(EditorLanguageManager.Instance.GetGrammar(type,
// iSOLanguageMill_.GrammarFile))). The grammar file name of a language stands nowhere in the code: it stays a
// throwing stand-in; the grammar of a machine type and grammar file is the editor configuration made of them.
using System;
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.Document
{
    public static class LanguageGrammarD1Extensions
    {
        extension(ISOLanguageBase _Language)
        {
            /// <summary>The grammar file of the language.</summary>
            public string GrammarFile
            {
                get { throw new NotSupportedException("ISOLanguageBase.GrammarFile"); }
            }
        }

        extension(EditorLanguageManager _Manager)
        {
            /// <summary>The grammar of the machine type with the grammar file (its editor configuration).</summary>
            public object GetGrammar(EnumMachineType _MachineType, string _GrammarFile)
            {
                return _Manager.GetEditorConfigurationFor(_MachineType, _GrammarFile);
            }
        }
    }
}
