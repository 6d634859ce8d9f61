using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;

namespace ISOTextEditor.Settings
{
    /// <summary>
    /// The names the highlighters, renderers, margins and editors read the settings by, joined to
    /// the declared options (callers' name on the left, the option in the summary). None of them is
    /// written to the settings file: the options they stand for are. The few that stand for no
    /// declared option say what they give.
    /// </summary>
    public partial class TextEditorSettings
    {
        /// <summary>Raises the change of the property the expression names (e.g. () => CommentColor).</summary>
        protected void NotifyPropertyChanged<T>(Expression<Func<T>> _Property)
        {
            OnPropertyChanged(((MemberExpression)_Property.Body).Member.Name);
        }

        /// <summary>Puts every option back to its default (the declared ResetDefault).</summary>
        public void LoadDefaultValues()
        {
            ResetDefault();
        }

        /// <summary>Default colour of the added empty lines.</summary>
        public static Color GetAddedEmptyLineColor()
        {
            return new TextEditorSettings().AddedEmptyLinesBackgroundColor;
        }

        /// <summary>The declared AddedEmptyLinesBackgroundColor.</summary>
        public Color CreateAddedEmptyLineColor() => AddedEmptyLinesBackgroundColor;

        /// <summary>The declared AddedEmptyLinesWithCodeBackgroundColor.</summary>
        public Color CreateEmptyLineWithCodeBetweenColor() => AddedEmptyLinesWithCodeBackgroundColor;

        #region Colours and bold flags of the highlighting

        [XmlIgnore] public bool CommentIsBold { get => IsCommentColorBold; set => IsCommentColorBold = value; }
        [XmlIgnore] public Color SynchroColor { get => SynchroCodeColor; set => SynchroCodeColor = value; }
        [XmlIgnore] public bool SynchroIsBold { get => IsSynchroCodeColorBold; set => IsSynchroCodeColorBold = value; }
        /// <summary>Program numbers are coloured as block numbers (BlockNumberColor).</summary>
        [XmlIgnore] public Color ProgramNumberColor { get => BlockNumberColor; set => BlockNumberColor = value; }
        [XmlIgnore] public bool ProgramNumberIsBold { get => IsBlockNumberColorBold; set => IsBlockNumberColorBold = value; }
        /// <summary>Labels are coloured as block numbers (BlockNumberColor).</summary>
        [XmlIgnore] public Color LabelColor { get => BlockNumberColor; set => BlockNumberColor = value; }
        [XmlIgnore] public bool LabelIsBold { get => IsBlockNumberColorBold; set => IsBlockNumberColorBold = value; }
        [XmlIgnore] public bool MCodeIsBold { get => IsMCodeColorBold; set => IsMCodeColorBold = value; }
        [XmlIgnore] public bool GCodeIsBold { get => IsGCodeColorBold; set => IsGCodeColorBold = value; }
        [XmlIgnore] public bool AxesIsBold { get => IsAxesColorBold; set => IsAxesColorBold = value; }
        [XmlIgnore] public bool BlockNumberIsBold { get => IsBlockNumberColorBold; set => IsBlockNumberColorBold = value; }
        [XmlIgnore] public bool ParameterIsBold { get => IsParameterColorBold; set => IsParameterColorBold = value; }
        [XmlIgnore] public bool FeedIsBold { get => IsFeedColorBold; set => IsFeedColorBold = value; }
        [XmlIgnore] public bool ToolIsBold { get => IsToolColorBold; set => IsToolColorBold = value; }
        [XmlIgnore] public bool SpindleIsBold { get => IsSpindleColorBold; set => IsSpindleColorBold = value; }
        [XmlIgnore] public bool VariableIsBold { get => IsVariableColorBold; set => IsVariableColorBold = value; }
        [XmlIgnore] public bool ExpressionIsBold { get => IsExpressionColorBold; set => IsExpressionColorBold = value; }
        /// <summary>Comment blocks are coloured as comments (CommentColor).</summary>
        [XmlIgnore] public Color UnmatchedCurlyBracketColor { get => CommentColor; set => CommentColor = value; }

        /// <summary>ISO comments open with "(" and close with ")" (as the editor's comment commands write them).</summary>
        [XmlIgnore] public string ISOCommentBlockStartString => "(";
        [XmlIgnore] public string ISOCommentBlockEndString => ")";

        #endregion

        #region Editor

        [XmlIgnore] public string FontFamily { get => EditorFont; set => EditorFont = value; }
        [XmlIgnore] public double FontSize { get => EditorFontSize; set => EditorFontSize = value; }
        [XmlIgnore] public bool FontBold { get => EditorBoldFont; set => EditorBoldFont = value; }
        [XmlIgnore] public FontName TextEditorFontFamily => new FontName(EditorFont);
        [XmlIgnore] public double TextEditorFontSize { get => EditorFontSize; set => EditorFontSize = value; }
        [XmlIgnore] public Color TextEditorColor { get => BackgroundColor; set => BackgroundColor = value; }
        [XmlIgnore] public Brush TextEditorBackgroundColor => new SolidColorBrush(BackgroundColor);
        /// <summary>Text in the system's window text brush.</summary>
        [XmlIgnore] public Brush TextEditorForegroundColor => SystemColors.WindowTextBrush;
        /// <summary>Caret in the system's window text colour.</summary>
        [XmlIgnore] public Color CaretBrush => SystemColors.WindowTextColor;
        [XmlIgnore] public SettingFlag ShowLineNumbers { get => new SettingFlag(LineNumberVisible); set => LineNumberVisible = value; }
        [XmlIgnore] public ScrollBarVisibility HorizontalScrollBarVisibility { get; set; } = ScrollBarVisibility.Auto;
        [XmlIgnore] public ScrollBarVisibility VerticalScrollBarVisibility { get; set; } = ScrollBarVisibility.Auto;
        /// <summary>Segments end at the text (no virtual space past the line end).</summary>
        [XmlIgnore] public bool EnableVirtualSpace { get; set; }
        /// <summary>Highlights cover the line's text, not the whole width.</summary>
        [XmlIgnore] public bool DoHighLightWholeLine { get; set; }
        /// <summary>Icons are as high as the text (EditorFontSize).</summary>
        [XmlIgnore] public double IconSize => EditorFontSize;
        [XmlIgnore] public bool HighContrastValue { get; set; }

        /// <summary>This object: the colours of the editor's zones under their other names.</summary>
        [XmlIgnore] public TextEditorSettings EditorSetting => this;
        [XmlIgnore] public Color HighlightCaretZoneBackgroundColor => SwitchCodeColor;
        [XmlIgnore] public Color HighlightCaretDottedLineColor => BorderSwitchCodeColor;
        [XmlIgnore] public Color TextZoneHighlightColor => ReadOnlyZoneColor;

        #endregion

        #region Lines

        [XmlIgnore] public SettingColor CurrentLineColor => new SettingColor(CurrentLineBackgroundColor);
        [XmlIgnore] public SettingColor ExecutingLineColor => new SettingColor(CurrentLineBackgroundColor);
        [XmlIgnore] public Color HighlightedCurrentLineColor => CurrentLineBackgroundColor;
        [XmlIgnore] public double HighlightedCurrentLineMargin => 0;
        [XmlIgnore] public Brush HighlightSynchroBrush => new SolidColorBrush(SynchroLineBackgroundColor);
        [XmlIgnore] public Brush HighlightGanttReticleBrush => new SolidColorBrush(CurrentLineBackgroundColor);
        [XmlIgnore] public Color PostProcessorHighlightedLineColor => PostProcessorColor;
        [XmlIgnore] public Color PostProcessorIconColor => PostProcessorColor;
        [XmlIgnore] public LineHighlightSettings CurrentLineHighlightSettings => new LineHighlightSettings(CurrentLineBackgroundColor);
        [XmlIgnore] public LineHighlightSettings HighlightLinesSettings => new LineHighlightSettings(SynchroLineBackgroundColor);
        [XmlIgnore] public LineHighlightSettings HighlightSimulationLinesSettings => new LineHighlightSettings(CurrentLineBackgroundColor);

        #endregion

        #region Margins

        [XmlIgnore] public Color WorkingFeedColor { get => WorkingFeedMarginColor; set => WorkingFeedMarginColor = value; }
        [XmlIgnore] public bool WorkingFeedMarginEnabled { get => WorkingMarginVisible; set => WorkingMarginVisible = value; }
        [XmlIgnore] public Color EnergyOptimization { get => EnergyOptimizationMarginColor; set => EnergyOptimizationMarginColor = value; }
        [XmlIgnore] public bool MarkCriticalPaths { get => ShowTimesMargin; set => ShowTimesMargin = value; }
        [XmlIgnore] public bool ShowTimes { get => ShowLineTimesInMargin; set => ShowLineTimesInMargin = value; }
        [XmlIgnore] public Color SyncCriticalPathMarkColor { get => CriticalPathColor; set => CriticalPathColor = value; }
        [XmlIgnore] public Color SyncOptimalPathMarkColor => CurrentLineBackgroundColor;
        /// <summary>Times are written at the editor's font size (EditorFontSize).</summary>
        [XmlIgnore] public double SyncTimeSize => EditorFontSize;

        #endregion
    }

    /// <summary>A font family name, usable as the name or as the family.</summary>
    public struct FontName
    {
        private readonly string m_Name;

        public FontName(string _Name)
        {
            m_Name = _Name;
        }

        public static implicit operator string(FontName _Name) => _Name.m_Name;

        public static implicit operator FontFamily(FontName _Name) => new FontFamily(_Name.m_Name);
    }

    /// <summary>An on/off option, readable as a flag or as 0/1.</summary>
    public struct SettingFlag
    {
        private readonly bool m_Value;

        public SettingFlag(bool _Value)
        {
            m_Value = _Value;
        }

        public static implicit operator bool(SettingFlag _Flag) => _Flag.m_Value;

        public static implicit operator int(SettingFlag _Flag) => _Flag.m_Value ? 1 : 0;
    }

    /// <summary>A colour option, as the renderers read it.</summary>
    public struct SettingColor
    {
        private readonly Color m_Color;

        public SettingColor(Color _Color)
        {
            m_Color = _Color;
        }

        public Color ToColor() => m_Color;
    }

    /// <summary>How highlighted lines are drawn: over the view's whole width, in the colour given.</summary>
    public class LineHighlightSettings
    {
        private readonly Color m_Color;

        public LineHighlightSettings(Color _Color)
        {
            m_Color = _Color;
        }

        public bool HighlightOnlyTextPart => false;

        public double GetHighlightLeft(double _ViewWidth) => 0;

        public double GetHighlightWidth(double _ViewWidth) => _ViewWidth;

        public Brush HighlightBorderBackgroundBrush => new SolidColorBrush(m_Color);
    }
}
