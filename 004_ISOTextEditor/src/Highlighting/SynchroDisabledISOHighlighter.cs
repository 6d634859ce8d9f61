/*
 * Builds an AvalonEdit highlighting definition whose rules come from a TextEditorSettings object
 * and are rebuilt whenever that object raises PropertyChanged. Assigning Settings subscribes to
 * that event and calls Reload. Reload creates a new main rule set with two entries: a span running
 * from the configured block start string to the end string, and a rule using a regex shared by all
 * instances. Dispose removes the event handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using ISOTextEditor.Settings;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ISOTextEditor.Highlighting
{
    /// <summary>
    /// Highlight iso file for manual sync blocks
    /// </summary>
    public partial class SynchroDisabledISOHighlighter : IHighlightingDefinition, IDisposable
    {
        HighlightingRuleSet m_MainRuleSet;
        IList<HighlightingRuleSet> m_RuleSets;
        IList<HighlightingColor> m_HighlightingColors;
        TextEditorSettings m_Settings;

        /// <summary>
        /// Create standard highlighter
        /// </summary>
        public SynchroDisabledISOHighlighter(TextEditorSettings _Settings)
        {
            m_MainRuleSet = new HighlightingRuleSet();
            m_HighlightingColors = new List<HighlightingColor>();
            m_RuleSets = new List<HighlightingRuleSet>();
            Settings = _Settings;
            Reload();
        }

        /// <summary>
        /// Because the field is static, the pattern is built once, and every instance and every
        /// Reload reuses the same Regex object.
        /// </summary>
        private static Regex SYNCHRO_RULE_REGEX = new Regex(new string((char)0x2400, 10240));


        /// <summary>
        /// Text editor settings
        /// </summary>
        public TextEditorSettings Settings
        {
            get { return m_Settings; }
            set
            {
                // Unsubscribing before the field is replaced means a previous settings object can
                // no longer trigger Reload on this highlighter.
                if (m_Settings != null)
                {
                    m_Settings.PropertyChanged -= m_Settings_PropertyChanged;
                }
                m_Settings = value;
                if (m_Settings != null)
                {
                    m_Settings.PropertyChanged += m_Settings_PropertyChanged;
                    // Any non-null assignment rebuilds the rules at once. Assigning null keeps the
                    // last rule set but stops further reloads.
                    Reload();
                }
            }
        }



        void m_Settings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Reload highlighter from settings
        /// </summary>
        public void Reload()
        {
            // The old rule set is replaced rather than cleared, so MainRuleSet returns the rebuilt
            // rules after each reload. Reload reads Settings directly, so Settings must be
            // non-null when it runs.
            m_MainRuleSet = new HighlightingRuleSet();

            HighlightingColor unmatchedCurlyBracketColor = new HighlightingColor();
            unmatchedCurlyBracketColor.Foreground = new SimpleHighlightingBrush(Settings.UnmatchedCurlyBracketColor);
            m_HighlightingColors.Add(unmatchedCurlyBracketColor);

            HighlightingColor iSOCommentColor = new HighlightingColor();
            iSOCommentColor.Foreground = new SimpleHighlightingBrush(Colors.Gray);
            iSOCommentColor.Background = new SimpleHighlightingBrush(Colors.LightGray);
            iSOCommentColor.FontWeight = FontWeights.Bold;
            m_HighlightingColors.Add(iSOCommentColor);

            HighlightingSpan iSOCommentBlockSpan = new HighlightingSpan();
            // Regex.Escape makes the configured start and end strings match literally, so
            // characters such as braces or asterisks are not treated as regex syntax.
            iSOCommentBlockSpan.StartExpression = new Regex(Regex.Escape(Settings.ISOCommentBlockStartString));
            iSOCommentBlockSpan.EndExpression = new Regex(Regex.Escape(Settings.ISOCommentBlockEndString));
            // The span body and both delimiters are painted with the foreground color taken from
            // settings.
            iSOCommentBlockSpan.SpanColor = unmatchedCurlyBracketColor;
            iSOCommentBlockSpan.StartColor = unmatchedCurlyBracketColor;
            iSOCommentBlockSpan.EndColor = unmatchedCurlyBracketColor;
            m_MainRuleSet.Spans.Add(iSOCommentBlockSpan);

            HighlightingRule unmatchedCurlyBracketRule = new HighlightingRule();
            // Text matched by the shared static regex is shown bold, gray on light gray.
            unmatchedCurlyBracketRule.Color = iSOCommentColor;
            unmatchedCurlyBracketRule.Regex = SYNCHRO_RULE_REGEX;
            m_MainRuleSet.Rules.Add(unmatchedCurlyBracketRule);
        }

        public HighlightingRuleSet GetNamedRuleSet(string name)
        {
            // Returns null when no rule set in the list has the requested name.
            return m_RuleSets.FirstOrDefault(r => r.Name == name);
        }

        public HighlightingColor GetNamedColor(string name)
        {
            return m_HighlightingColors.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>
        /// Highlighter name
        /// </summary>
        public string Name
        {
            // Reports the runtime type name, so a derived class would report its own name.
            get { return this.GetType().Name; }
        }

        /// <summary>
        /// Highlighter main rule set
        /// </summary>
        public HighlightingRuleSet MainRuleSet
        {
            get { return m_MainRuleSet; }
        }

        /// <summary>
        /// Highlighting name colors
        /// </summary>
        public IEnumerable<HighlightingColor> NamedHighlightingColors
        {
            get { return m_HighlightingColors; }
        }

        /// <summary>
        /// Highlighting data properties
        /// </summary>
        public IDictionary<string, string> Properties { get; private set; }

        public void Dispose()
        {
            // Removing the handler stops the settings object from referencing this highlighter and
            // calling Reload on it.
            m_Settings.PropertyChanged -= m_Settings_PropertyChanged;
        }

    }
}
