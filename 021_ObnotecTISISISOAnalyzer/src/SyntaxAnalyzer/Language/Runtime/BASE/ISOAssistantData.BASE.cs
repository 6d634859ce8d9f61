using System.Globalization;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// The base language (ISOLanguageBase.AssistantAndGFunctions.cs) builds the ISO assistant entries from the function tables, where a function
    /// is known by its code text ("G00", "M98"): the text is kept as <see cref="Text"/> and its number part as
    /// <see cref="Number"/>.
    /// </summary>
    public partial struct ISOAssistantData
    {
        private string m_Text;

        public ISOAssistantData(int _Path, string _Code, string _Text, string _LocalizedDescription, IInterpretableFunction _Function)
            : this(_Path, _Code, GetNumber(_Text), _LocalizedDescription, _Function)
        {
            this.m_Text = _Text;
        }

        /// <summary>The code of the function as it is written in a block.</summary>
        public string Text
        {
            get { return this.m_Text; }
            set { this.m_Text = value; }
        }

        /// <summary>The number part of a code text (the text after its address letters); 0 when it has none.</summary>
        private static double GetNumber(string _Text)
        {
            int l_Start = 0;
            while (l_Start < _Text.Length && char.IsLetter(_Text[l_Start]))
            {
                l_Start++;
            }
            double l_Number;
            return double.TryParse(_Text.Substring(l_Start), NumberStyles.Float, CultureInfo.InvariantCulture, out l_Number) ? l_Number : 0;
        }
    }
}
