/*
 * Builds a syntax-highlighting definition for ISO-style NC program text from a settings object and
 * keeps its colors in step with later changes to those settings. Assigning Settings subscribes to
 * its PropertyChanged event and calls InitRules, which rebuilds every color, span and regex rule.
 * Each color is registered under both its color property name and its bold property name, so
 * Reload can find and change that one shared HighlightingColor in place without rebuilding the
 * rules. Dispose detaches the event handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Highlighting;
using ISOTextEditor.Settings;

namespace ISOTextEditor.Highlighting
{
	public partial class ISOHighlighter : IHighlightingDefinition, IDisposable
	{
		private HighlightingRuleSet m_MainRuleSet;
		private IList<HighlightingRuleSet> m_RuleSets;
		private IList<HighlightingColor> m_HighlightingColors;
		private TextEditorSettings m_Settings;
		/// <summary>
		/// Maps a Settings color property name, such as "CommentColor", to the HighlightingColor
		/// whose Foreground Reload replaces.
		/// </summary>
		private Dictionary<string, HighlightingColor> m_PropertyNameForegroundColors;
		/// <summary>
		/// Maps a Settings bold property name to the same HighlightingColor instance, whose
		/// FontWeight Reload sets.
		/// </summary>
		private Dictionary<string, HighlightingColor> m_PropertyNameIsBold;

		/// <summary>
		/// Setting this unhooks the old settings object before switching. Assigning null leaves the
		/// current rules and colors as they were.
		/// </summary>
		public TextEditorSettings Settings
		{
			get { return m_Settings; }
			set
			{
				if (m_Settings != null)
				{
					m_Settings.PropertyChanged -= m_Settings_PropertyChanged;
				}
				m_Settings = value;
				if (m_Settings != null)
				{
					m_Settings.PropertyChanged += m_Settings_PropertyChanged;
					// InitRules reads many properties from Settings, so it runs only when Settings
					// is non-null.
					InitRules();
				}
			}
		}

		private void m_Settings_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			Reload(_E.PropertyName);
		}

		/// <summary>
		/// None of these patterns use word boundaries, so they match inside longer text; "G01"
		/// matches whole, and so does the "G1" inside "AG1".
		/// </summary>
		private static Regex SYNCHRO_RULE_REGEX = new Regex("N[0-9]+");
		private static Regex MCODE_RULE_REGEX = new Regex("M[0-9]+");
		private static Regex GCODE_RULE_REGEX = new Regex("G[0-9]+");
		/// <summary>
		/// The sign is optional but there is no decimal point in the pattern, so "X-12" matches
		/// whole while "X1.5" highlights only "X1".
		/// </summary>
		private static Regex AXES_RULE_REGEX = new Regex("[XYZWABCUVQRDEIJK]-?[0-9]+");
		/// <summary>
		/// The ^ anchor means only slashes at the very start of the searched text count; "N10/" is
		/// not matched.
		/// </summary>
		private static Regex BLOCK_NUMBER_RULE_REGEX = new Regex("^/+");
		private static Regex PARAMETER_RULE_REGEX = new Regex("P[0-9]+");
		private static Regex FEED_RULE_REGEX = new Regex("F-?[0-9]+");
		private static Regex TOOL_RULE_REGEX = new Regex("T[0-9]+");
		private static Regex SPINDLE_RULE_REGEX = new Regex("S[0-9]+");
		/// <summary>
		/// The dot takes any one character after V, so "VC12" and "V12" match, but "V1" does not,
		/// since at least one digit must follow that character.
		/// </summary>
		private static Regex VARIABLE_RULE_REGEX = new Regex("V.[0-9]+");
		/// <summary>
		/// Lazy matching makes "[A][B]" two separate matches instead of one spanning both.
		/// </summary>
		private static Regex EXPRESSION_RULE_REGEX = new Regex("\\[.*?\\]");

		/// <summary>
		/// The collections must exist before Settings is assigned, because the setter calls
		/// InitRules, which clears them.
		/// </summary>
		public ISOHighlighter(TextEditorSettings _Settings)
		{
			m_PropertyNameForegroundColors = new Dictionary<string, HighlightingColor>();
			m_PropertyNameIsBold = new Dictionary<string, HighlightingColor>();
			m_MainRuleSet = new HighlightingRuleSet();
			m_HighlightingColors = new List<HighlightingColor>();
			m_RuleSets = new List<HighlightingRuleSet>();
			Settings = _Settings;
		}

		/// <summary>
		/// Everything is cleared first so that assigning Settings again does not leave stale rules,
		/// and so the dictionary Add calls in CreateHighlightingColor do not throw on keys left
		/// from the last run.
		/// </summary>
		private void InitRules()
		{
			m_PropertyNameForegroundColors.Clear();
			m_PropertyNameIsBold.Clear();
			m_MainRuleSet.Rules.Clear();
			m_MainRuleSet.Spans.Clear();
			m_HighlightingColors.Clear();
			m_RuleSets.Clear();
			var commentColor = CreateHighlightingColor(
				/*_Color*/Settings.CommentColor,
				/*_IsBold*/Settings.CommentIsBold,
				/*_ColorPropertyName*/nameof(Settings.CommentColor),
				/*_IsBoldPropertyName*/nameof(Settings.CommentIsBold)
			);
			var synchroColor = CreateHighlightingColor(
				/*_Color*/Settings.SynchroColor,
				/*_IsBold*/Settings.SynchroIsBold,
				/*_ColorPropertyName*/nameof(Settings.SynchroColor),
				/*_IsBoldPropertyName*/nameof(Settings.SynchroIsBold)
			);
			// The program number and label colors are registered for Reload and listed in
			// NamedHighlightingColors, but no rule or span below uses them.
			CreateHighlightingColor(
				/*_Color*/Settings.ProgramNumberColor,
				/*_IsBold*/Settings.ProgramNumberIsBold,
				/*_ColorPropertyName*/nameof(Settings.ProgramNumberColor),
				/*_IsBoldPropertyName*/nameof(Settings.ProgramNumberIsBold)
			);
			CreateHighlightingColor(
				/*_Color*/Settings.LabelColor,
				/*_IsBold*/Settings.LabelIsBold,
				/*_ColorPropertyName*/nameof(Settings.LabelColor),
				/*_IsBoldPropertyName*/nameof(Settings.LabelIsBold)
			);
			var mcodeColor = CreateHighlightingColor(
				/*_Color*/Settings.MCodeColor,
				/*_IsBold*/Settings.MCodeIsBold,
				/*_ColorPropertyName*/nameof(Settings.MCodeColor),
				/*_IsBoldPropertyName*/nameof(Settings.MCodeIsBold)
			);
			var gcodeColor = CreateHighlightingColor(
				/*_Color*/Settings.GCodeColor,
				/*_IsBold*/Settings.GCodeIsBold,
				/*_ColorPropertyName*/nameof(Settings.GCodeColor),
				/*_IsBoldPropertyName*/nameof(Settings.GCodeIsBold)
			);
			var axesColor = CreateHighlightingColor(
				/*_Color*/Settings.AxesColor,
				/*_IsBold*/Settings.AxesIsBold,
				/*_ColorPropertyName*/nameof(Settings.AxesColor),
				/*_IsBoldPropertyName*/nameof(Settings.AxesIsBold)
			);
			var blockNumberColor = CreateHighlightingColor(
				/*_Color*/Settings.BlockNumberColor,
				/*_IsBold*/Settings.BlockNumberIsBold,
				/*_ColorPropertyName*/nameof(Settings.BlockNumberColor),
				/*_IsBoldPropertyName*/nameof(Settings.BlockNumberIsBold)
			);
			var parameterColor = CreateHighlightingColor(
				/*_Color*/Settings.ParameterColor,
				/*_IsBold*/Settings.ParameterIsBold,
				/*_ColorPropertyName*/nameof(Settings.ParameterColor),
				/*_IsBoldPropertyName*/nameof(Settings.ParameterIsBold)
			);
			var feedColor = CreateHighlightingColor(
				/*_Color*/Settings.FeedColor,
				/*_IsBold*/Settings.FeedIsBold,
				/*_ColorPropertyName*/nameof(Settings.FeedColor),
				/*_IsBoldPropertyName*/nameof(Settings.FeedIsBold)
			);
			var toolColor = CreateHighlightingColor(
				/*_Color*/Settings.ToolColor,
				/*_IsBold*/Settings.ToolIsBold,
				/*_ColorPropertyName*/nameof(Settings.ToolColor),
				/*_IsBoldPropertyName*/nameof(Settings.ToolIsBold)
			);
			var spindleColor = CreateHighlightingColor(
				/*_Color*/Settings.SpindleColor,
				/*_IsBold*/Settings.SpindleIsBold,
				/*_ColorPropertyName*/nameof(Settings.SpindleColor),
				/*_IsBoldPropertyName*/nameof(Settings.SpindleIsBold)
			);
			var variableColor = CreateHighlightingColor(
				/*_Color*/Settings.VariableColor,
				/*_IsBold*/Settings.VariableIsBold,
				/*_ColorPropertyName*/nameof(Settings.VariableColor),
				/*_IsBoldPropertyName*/nameof(Settings.VariableIsBold)
			);
			var expressionColor = CreateHighlightingColor(
				/*_Color*/Settings.ExpressionColor,
				/*_IsBold*/Settings.ExpressionIsBold,
				/*_ColorPropertyName*/nameof(Settings.ExpressionColor),
				/*_IsBoldPropertyName*/nameof(Settings.ExpressionIsBold)
			);
			// Text from "{" to "}", including both braces, takes the comment color.
			var startMacro = new HighlightingSpan();
			startMacro.StartExpression = new Regex("\\{");
			startMacro.EndExpression = new Regex("\\}");
			startMacro.SpanColor = commentColor;
			startMacro.StartColor = commentColor;
			startMacro.EndColor = commentColor;
			m_MainRuleSet.Spans.Add(startMacro);

			// Bracketed text gets the expression color here. The expression rule further down
			// matches the same brackets with the same color.
			var startMacro2 = new HighlightingSpan();
			startMacro2.StartExpression = new Regex("\\[");
			startMacro2.EndExpression = new Regex("\\]");
			startMacro2.SpanColor = expressionColor;
			startMacro2.StartColor = expressionColor;
			startMacro2.EndColor = expressionColor;
			m_MainRuleSet.Spans.Add(startMacro2);

			var synchroRule = new HighlightingRule();
			synchroRule.Color = synchroColor;
			synchroRule.Regex = SYNCHRO_RULE_REGEX;
			m_MainRuleSet.Rules.Add(synchroRule);

			var mcodeRule = new HighlightingRule();
			mcodeRule.Color = mcodeColor;
			mcodeRule.Regex = MCODE_RULE_REGEX;
			m_MainRuleSet.Rules.Add(mcodeRule);

			var gcodeRule = new HighlightingRule();
			gcodeRule.Color = gcodeColor;
			gcodeRule.Regex = GCODE_RULE_REGEX;
			m_MainRuleSet.Rules.Add(gcodeRule);

			var axesRule = new HighlightingRule();
			axesRule.Color = axesColor;
			axesRule.Regex = AXES_RULE_REGEX;
			m_MainRuleSet.Rules.Add(axesRule);

			var blockNumberRule = new HighlightingRule();
			blockNumberRule.Color = blockNumberColor;
			blockNumberRule.Regex = BLOCK_NUMBER_RULE_REGEX;
			m_MainRuleSet.Rules.Add(blockNumberRule);

			var parameterRule = new HighlightingRule();
			parameterRule.Color = parameterColor;
			parameterRule.Regex = PARAMETER_RULE_REGEX;
			m_MainRuleSet.Rules.Add(parameterRule);

			var feedRule = new HighlightingRule();
			feedRule.Color = feedColor;
			feedRule.Regex = FEED_RULE_REGEX;
			m_MainRuleSet.Rules.Add(feedRule);

			var toolRule = new HighlightingRule();
			toolRule.Color = toolColor;
			toolRule.Regex = TOOL_RULE_REGEX;
			m_MainRuleSet.Rules.Add(toolRule);

			var spindleRule = new HighlightingRule();
			spindleRule.Color = spindleColor;
			spindleRule.Regex = SPINDLE_RULE_REGEX;
			m_MainRuleSet.Rules.Add(spindleRule);

			var variableRule = new HighlightingRule();
			variableRule.Color = variableColor;
			variableRule.Regex = VARIABLE_RULE_REGEX;
			m_MainRuleSet.Rules.Add(variableRule);

			var expressionRule = new HighlightingRule();
			expressionRule.Color = expressionColor;
			expressionRule.Regex = EXPRESSION_RULE_REGEX;
			m_MainRuleSet.Rules.Add(expressionRule);
		}

		/// <summary>
		/// Registers the color in all three lookups. Dictionary.Add throws ArgumentException on a
		/// repeated key, so each property name may be passed only once per InitRules run.
		/// </summary>
		private HighlightingColor CreateHighlightingColor(Color _Color, bool _IsBold, string _ColorPropertyName, string _IsBoldPropertyName)
		{
			HighlightingColor hc = CreateHighlightingColor(_Color, _IsBold);
			m_HighlightingColors.Add(hc);
			m_PropertyNameForegroundColors.Add(_ColorPropertyName, hc);
			m_PropertyNameIsBold.Add(_IsBoldPropertyName, hc);
			return hc;
		}

		/// <summary>
		/// Turns the bold flag into a font weight: true gives Bold, false gives Normal.
		/// </summary>
		private static HighlightingColor CreateHighlightingColor(Color _Color, bool _IsBold)
		{
			HighlightingColor hc = new HighlightingColor();
			hc.Foreground = new SimpleHighlightingBrush(_Color);
			hc.FontWeight = _IsBold ? FontWeights.Bold : FontWeights.Normal;
			return hc;
		}

		/// <summary>
		/// Reads the changed property's current value by reflection. A name that Settings lacks
		/// gives a null PropertyInfo and a null value, so neither branch acts. For example, a
		/// change to CommentColor swaps the Foreground brush on the one HighlightingColor shared by
		/// the brace span.
		/// </summary>
		public void Reload(string _PropertyName)
		{
			PropertyInfo pi = Settings.GetType().GetProperty(_PropertyName);
			object oldObj = pi?.GetValue(Settings);
			if (m_PropertyNameForegroundColors.ContainsKey(_PropertyName))
			{
				// If a color-named property holds something other than a Color, nothing changes,
				// and the bold branch is not tried.
				if (oldObj is Color clr)
				{
					m_PropertyNameForegroundColors[_PropertyName].Foreground = new SimpleHighlightingBrush(clr);
					return;
				}
			}
			else if (m_PropertyNameIsBold.ContainsKey(_PropertyName)
				&& oldObj is bool isBold)
			{
				// Changing FontWeight on the shared instance updates every rule and span that uses
				// that color.
				m_PropertyNameIsBold[_PropertyName].FontWeight = isBold ? FontWeights.Bold : FontWeights.Normal;
			}
		}


		/// <summary>
		/// Returns null when no set has that name. InitRules empties m_RuleSets and nothing here
		/// adds to it.
		/// </summary>
		public HighlightingRuleSet GetNamedRuleSet(string name)
		{
			return m_RuleSets.FirstOrDefault(r => r.Name == name);
		}

		/// <summary>
		/// Colors built here are given no Name, so a non-null name matches none of them and the
		/// result is null.
		/// </summary>
		public HighlightingColor GetNamedColor(string name)
		{
			return m_HighlightingColors.FirstOrDefault(c => c.Name == name);
		}

		public string Name
		{
			get { return "FANUC"; }
		}

		public HighlightingRuleSet MainRuleSet
		{
			get { return m_MainRuleSet; }
		}

		/// <summary>
		/// Exposes every color InitRules created, including the two that no rule uses.
		/// </summary>
		public IEnumerable<HighlightingColor> NamedHighlightingColors
		{
			get { return m_HighlightingColors; }
		}


		/// <summary>
		/// The constructor leaves this unset, so it starts as null.
		/// </summary>
		public IDictionary<string, string> Properties { get; private set; }

		/// <summary>
		/// Removing the handler stops the settings object from keeping this instance alive through
		/// its event. m_Settings itself stays assigned.
		/// </summary>
		public void Dispose()
		{
			if (m_Settings != null)
			{
				m_Settings.PropertyChanged -= m_Settings_PropertyChanged;
			}
		}
	}
}
