// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Highlighting (not served here): the highlighting
// definition model (rule sets, rules, spans, colours) and the registry of definitions.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    /// <summary>A syntax highlighting: named rule sets and colours.</summary>
    public interface IHighlightingDefinition
    {
        string Name { get; }
        IDictionary<string, string> Properties { get; }
    }

    /// <summary>A brush of a highlighting colour.</summary>
    public abstract class HighlightingBrush
    {
        public abstract Brush GetBrush(ITextRunConstructionContext context);
    }

    /// <summary>The look of highlighted text; null members leave the default.</summary>
    public class HighlightingColor
    {
        public string Name { get; set; }
        public FontWeight? FontWeight { get; set; }
        public HighlightingBrush Foreground { get; set; }
        public HighlightingBrush Background { get; set; }

        public override string ToString()
        {
            return "[HighlightingColor " + Name + "]";
        }
    }

    /// <summary>A rule: text matching the regex gets the colour.</summary>
    public class HighlightingRule
    {
        public Regex Regex { get; set; }
        public HighlightingColor Color { get; set; }
    }

    /// <summary>A span from a start match to an end match, highlighted with its own rule set.</summary>
    public class HighlightingSpan
    {
        public Regex StartExpression { get; set; }
        public Regex EndExpression { get; set; }
        public HighlightingColor StartColor { get; set; }
        public HighlightingColor SpanColor { get; set; }
        public HighlightingColor EndColor { get; set; }
    }

    /// <summary>A set of spans and rules.</summary>
    public class HighlightingRuleSet
    {
        public HighlightingRuleSet()
        {
            Spans = new List<HighlightingSpan>();
            Rules = new List<HighlightingRule>();
        }

        public string Name { get; set; }
        public IList<HighlightingSpan> Spans { get; private set; }
        public IList<HighlightingRule> Rules { get; private set; }
    }

    /// <summary>The registry of highlighting definitions by name and file extension.</summary>
    public class HighlightingManager
    {
        private static readonly HighlightingManager s_Instance = new HighlightingManager();
        private readonly object m_Lock = new object();
        private readonly Dictionary<string, IHighlightingDefinition> m_ByName = new Dictionary<string, IHighlightingDefinition>();
        private readonly Dictionary<string, IHighlightingDefinition> m_ByExtension = new Dictionary<string, IHighlightingDefinition>(StringComparer.OrdinalIgnoreCase);

        public static HighlightingManager Instance { get { return s_Instance; } }

        public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting)
        {
            if (highlighting == null) throw new ArgumentNullException(nameof(highlighting));
            lock (m_Lock)
            {
                if (name != null) m_ByName[name] = highlighting;
                if (extensions != null)
                    foreach (string extension in extensions) m_ByExtension[extension] = highlighting;
            }
        }
    }
}
