// What the assistant window of the main program reads on an assistant entry when it filters and searches the
// list: the function code, the description, whether the entry is validated for the local language, and the
// map of assistant messages the search also looks in.
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial struct ISOAssistantData
    {
        /// <summary>The code of the function as it is written in a block (Text).</summary>
        public string CodeFunction
        {
            get { return this.Text; }
        }

        /// <summary>The localized description of the function (LocalizedDescription).</summary>
        public string Description
        {
            get { return this.LocalizedDescription; }
        }

        /// <summary>The description is validated for the local language, so the search may look in it.</summary>
        public bool IsLocalValidation { get; set; }

        /// <summary>The names of the assistant messages of the function, joined by ';'.</summary>
        public string MapAssistantFunction { get; set; }

        /// <summary>The map of assistant messages, read from file on the first search that needs it.</summary>
        public MapAssistantDictionary MapAssistantDictionary { get; set; }
    }
}
