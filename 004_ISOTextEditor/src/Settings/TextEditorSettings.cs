/*
 * Holds the text editor's display settings as public properties that XmlSerializer can write and
 * read: 25 colors, a bold flag paired by name with each color, margin and line-number switches,
 * font name, weight and size, and a synchronization interval. Each property wraps a private field,
 * and its setter stores the value and then calls NotifyPropertyChanged from SettingBase. The
 * constructor runs ResetDefault, so every new instance starts from fixed values; when
 * XmlSerializer creates one, it overwrites only the properties whose elements appear in the XML.
 * Clone returns a shallow MemberwiseClone, and UpgradeVersion leaves all values as loaded.
 */
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Media;

using Obnotec.TISIS.Common.Settings;

namespace ISOTextEditor.Settings
{
    public partial class TextEditorSettings : SettingBase
    {
        #region Fields

        /// <summary>
        /// Private backing field, like every m_ field here, so XmlSerializer ignores it and writes
        /// only the public property below. The constructor's call to ResetDefault gives it a value
        /// before any caller can read it.
        /// </summary>
        Color m_AddedEmptyLinesBackgroundColor;
        /// <summary>
        /// [XmlElement] writes the property as a child element named after the property. Renaming
        /// the property renames the element, so an older file no longer fills it and the value
        /// keeps its ResetDefault default.
        /// </summary>
        [XmlElement]
        public Color AddedEmptyLinesBackgroundColor
        {
            get
            {
                return m_AddedEmptyLinesBackgroundColor;
            }
            // Every setter in this class follows the same order: store the field, then notify.
            // Anything reacting to the notification therefore reads the new value through the
            // getter. There is no equality check, so assigning the value the property already
            // holds still makes the call.
            set
            {
                m_AddedEmptyLinesBackgroundColor = value;
                // The property is passed as a lambda, not as a string. A compiler-checked rename
                // therefore keeps the notified name in step with the property name.
                NotifyPropertyChanged(() => AddedEmptyLinesBackgroundColor);
            }
        }

        /// <summary>
        /// Paired by name with IsAddedEmptyLinesWithCodeBackgroundColorBold further down. The two
        /// are stored, serialized and reset independently.
        /// </summary>
        Color m_AddedEmptyLinesWithCodeBackgroundColor;
        [XmlElement]
        public Color AddedEmptyLinesWithCodeBackgroundColor
        {
            get
            {
                return m_AddedEmptyLinesWithCodeBackgroundColor;
            }
            set
            {
                m_AddedEmptyLinesWithCodeBackgroundColor = value;
                NotifyPropertyChanged(() => AddedEmptyLinesWithCodeBackgroundColor);
            }
        }


        /// <summary>
        /// Nothing in this class ties this color to WorkingMarginVisible. Each is set and
        /// serialized on its own, so a color can be kept while the margin flag is false.
        /// </summary>
        Color m_WorkingFeedMarginColor;
        [XmlElement]
        public Color WorkingFeedMarginColor
        {
            get
            {
                return m_WorkingFeedMarginColor;
            }
            set
            {
                m_WorkingFeedMarginColor = value;
                NotifyPropertyChanged(() => WorkingFeedMarginColor);
            }
        }

        /// <summary>
        /// Independent of EnergyOptimizationMarginVisible in the same way as the working-feed color
        /// above. Both are reset separately in ResetDefault.
        /// </summary>
        Color m_EnergyOptimizationMarginColor;
        [XmlElement]
        public Color EnergyOptimizationMarginColor
        {
            get
            {
                return m_EnergyOptimizationMarginColor;
            }
            set
            {
                m_EnergyOptimizationMarginColor = value;
                NotifyPropertyChanged(() => EnergyOptimizationMarginColor);
            }
        }

        Color m_CurrentLineBackgroundColor;
        [XmlElement]
        public Color CurrentLineBackgroundColor
        {
            get
            {
                return m_CurrentLineBackgroundColor;
            }
            set
            {
                m_CurrentLineBackgroundColor = value;
                NotifyPropertyChanged(() => CurrentLineBackgroundColor);
            }
        }

        /// <summary>
        /// Paired with IsSynchroLineBackgroundColorBold. ResetDefault gives it an opaque value of
        /// 161, 252, 194.
        /// </summary>
        Color m_SynchroLineBackgroundColor;
        [XmlElement]
        public Color SynchroLineBackgroundColor
        {
            get
            {
                return m_SynchroLineBackgroundColor;
            }
            set
            {
                m_SynchroLineBackgroundColor = value;
                NotifyPropertyChanged(() => SynchroLineBackgroundColor);
            }
        }

        Color m_CommentColor;
        [XmlElement]
        public Color CommentColor
        {
            get
            {
                return m_CommentColor;
            }
            set
            {
                m_CommentColor = value;
                NotifyPropertyChanged(() => CommentColor);
            }
        }

        Color m_SynchroCodeColor;
        [XmlElement]
        public Color SynchroCodeColor
        {
            get
            {
                return m_SynchroCodeColor;
            }
            set
            {
                m_SynchroCodeColor = value;
                NotifyPropertyChanged(() => SynchroCodeColor);
            }
        }

        Color m_SwitchCodeColor;
        [XmlElement]
        public Color SwitchCodeColor
        {
            get
            {
                return m_SwitchCodeColor;
            }
            set
            {
                m_SwitchCodeColor = value;
                NotifyPropertyChanged(() => SwitchCodeColor);
            }
        }

        /// <summary>
        /// Has its own bold flag, IsBorderSwitchCodeColorBold, separate from the one for
        /// SwitchCodeColor. Each color here carries exactly one flag.
        /// </summary>
        Color m_BorderSwitchCodeColor;
        [XmlElement]
        public Color BorderSwitchCodeColor
        {
            get
            {
                return m_BorderSwitchCodeColor;
            }
            set
            {
                m_BorderSwitchCodeColor = value;
                NotifyPropertyChanged(() => BorderSwitchCodeColor);
            }
        }

        Color m_ReadOnlyZoneColor;
        [XmlElement]
        public Color ReadOnlyZoneColor
        {
            get
            {
                return m_ReadOnlyZoneColor;
            }
            set
            {
                m_ReadOnlyZoneColor = value;
                NotifyPropertyChanged(() => ReadOnlyZoneColor);
            }
        }

        Color m_ReadOnlyZoneBorderColor;
        [XmlElement]
        public Color ReadOnlyZoneBorderColor
        {
            get
            {
                return m_ReadOnlyZoneBorderColor;
            }
            set
            {
                m_ReadOnlyZoneBorderColor = value;
                NotifyPropertyChanged(() => ReadOnlyZoneBorderColor);
            }
        }

        /// <summary>
        /// The field name lacks the Color suffix, but XmlSerializer uses the property name, so the
        /// element is PostProcessorColor. The matching bold flag is named IsPostProcColorBold, not
        /// IsPostProcessorColorBold, so a search by full name misses it.
        /// </summary>
        Color m_PostProcessor;
        [XmlElement]
        public Color PostProcessorColor
        {
            get
            {
                return m_PostProcessor;
            }
            set
            {
                m_PostProcessor = value;
                NotifyPropertyChanged(() => PostProcessorColor);
            }
        }

        Color m_MCodeColor;
        [XmlElement]
        public Color MCodeColor
        {
            get
            {
                return m_MCodeColor;
            }
            set
            {
                m_MCodeColor = value;
                NotifyPropertyChanged(() => MCodeColor);
            }
        }

        Color m_GCodeColor;
        [XmlElement]
        public Color GCodeColor
        {
            get
            {
                return m_GCodeColor;
            }
            set
            {
                m_GCodeColor = value;
                NotifyPropertyChanged(() => GCodeColor);
            }
        }

        Color m_AxesColor;
        [XmlElement]
        public Color AxesColor
        {
            get
            {
                return m_AxesColor;
            }
            set
            {
                m_AxesColor = value;
                NotifyPropertyChanged(() => AxesColor);
            }
        }

        /// <summary>
        /// BlockNumberColor, ParameterColor and VariableColor share the same opaque black default
        /// in ResetDefault. They remain separate settings that a user can change one at a time.
        /// </summary>
        Color m_BlockNumberColor;
        [XmlElement]
        public Color BlockNumberColor
        {
            get
            {
                return m_BlockNumberColor;
            }
            set
            {
                m_BlockNumberColor = value;
                NotifyPropertyChanged(() => BlockNumberColor);
            }
        }

        Color m_ParameterColor;
        [XmlElement]
        public Color ParameterColor
        {
            get
            {
                return m_ParameterColor;
            }
            set
            {
                m_ParameterColor = value;
                NotifyPropertyChanged(() => ParameterColor);
            }
        }

        Color m_FeedColor;
        [XmlElement]
        public Color FeedColor
        {
            get
            {
                return m_FeedColor;
            }
            set
            {
                m_FeedColor = value;
                NotifyPropertyChanged(() => FeedColor);
            }
        }

        Color m_SpindleColor;
        [XmlElement]
        public Color SpindleColor
        {
            get
            {
                return m_SpindleColor;
            }
            set
            {
                m_SpindleColor = value;
                NotifyPropertyChanged(() => SpindleColor);
            }
        }

        Color m_VariableColor;
        [XmlElement]
        public Color VariableColor
        {
            get
            {
                return m_VariableColor;
            }
            set
            {
                m_VariableColor = value;
                NotifyPropertyChanged(() => VariableColor);
            }
        }

        Color m_ExpressionColor;
        [XmlElement]
        public Color ExpressionColor
        {
            get
            {
                return m_ExpressionColor;
            }
            set
            {
                m_ExpressionColor = value;
                NotifyPropertyChanged(() => ExpressionColor);
            }
        }

        Color m_ToolColor;
        [XmlElement]
        public Color ToolColor
        {
            get
            {
                return m_ToolColor;
            }
            set
            {
                m_ToolColor = value;
                NotifyPropertyChanged(() => ToolColor);
            }
        }

        /// <summary>
        /// Stored and reset like the other colors. IsBackgroundColorBold is its paired flag, even
        /// though this color is not tied to a text category.
        /// </summary>
        Color m_BackgroundColor;
        [XmlElement]
        public Color BackgroundColor
        {
            get
            {
                return m_BackgroundColor;
            }
            set
            {
                m_BackgroundColor = value;
                NotifyPropertyChanged(() => BackgroundColor);
            }
        }

        /// <summary>
        /// Line-number switch, defaulted to true in ResetDefault. Like the other bools it is
        /// written as its own element, so a file without this element leaves it true.
        /// </summary>
        bool m_LineNumberVisible;
        [XmlElement]
        public bool LineNumberVisible
        {
            get
            {
                return m_LineNumberVisible;
            }
            set
            {
                m_LineNumberVisible = value;
                NotifyPropertyChanged(() => LineNumberVisible);
            }
        }

        bool m_WorkingMarginVisible;
        [XmlElement]
        public bool WorkingMarginVisible
        {
            get
            {
                return m_WorkingMarginVisible;
            }
            set
            {
                m_WorkingMarginVisible = value;
                NotifyPropertyChanged(() => WorkingMarginVisible);
            }
        }

        bool m_EnergyOptimizationMarginVisible;
        [XmlElement]
        public bool EnergyOptimizationMarginVisible
        {
            get
            {
                return m_EnergyOptimizationMarginVisible;
            }
            set
            {
                m_EnergyOptimizationMarginVisible = value;
                NotifyPropertyChanged(() => EnergyOptimizationMarginVisible);
            }
        }

        /// <summary>
        /// Holds a font family name as plain text. Nothing here checks that the font exists, and
        /// null or any other string is stored as given.
        /// </summary>
        string m_EditorFont;
        [XmlElement]
        public string EditorFont
        {
            get
            {
                return m_EditorFont;
            }
            set
            {
                m_EditorFont = value;
                NotifyPropertyChanged(() => EditorFont);
            }
        }

        /// <summary>
        /// A single editor-wide weight switch, separate from the per-color Is...Bold flags below.
        /// ResetDefault sets it and all those flags to false.
        /// </summary>
        bool m_EditorBoldFont;
        [XmlElement]
        public bool EditorBoldFont
        {
            get
            {
                return m_EditorBoldFont;
            }
            set
            {
                m_EditorBoldFont = value;
                NotifyPropertyChanged(() => EditorBoldFont);
            }
        }

        /// <summary>
        /// Font size in the units the consumer applies. It is the only property in this class whose
        /// setter changes the incoming value.
        /// </summary>
        double m_EditorFontSize;
        [XmlElement]
        public double EditorFontSize
        {
            get
            {
                return m_EditorFontSize;
            }
            set
            {
                // Clamps to the range 7 to 20 before storing. For example, 5 becomes 7, 25 becomes
                // 20, and 14 or 7.5 pass unchanged. Because this runs inside the setter, it also
                // clamps an out-of-range size loaded by XmlSerializer. NaN fails both comparisons
                // and is stored as it came.
                if (value < 7)
                {
                    value = 7;
                }
                else if (value > 20)
                {
                    value = 20;
                }
                // The clamped value is both stored and notified, so a caller that sets 25 reads
                // back 20 right away.
                m_EditorFontSize = value;
                NotifyPropertyChanged(() => EditorFontSize);
            }
        }

        /// <summary>
        /// ShowTimesMargin and ShowLineTimesInMargin are independent flags. Nothing here stops the
        /// second from being true while the first is false.
        /// </summary>
        bool m_ShowTimesMargin;
        [XmlElement]
        public bool ShowTimesMargin
        {
            get
            {
                return m_ShowTimesMargin;
            }
            set
            {
                m_ShowTimesMargin = value;
                NotifyPropertyChanged(() => ShowTimesMargin);
            }
        }

        bool m_ShowLineTimesInMargin;
        [XmlElement]
        public bool ShowLineTimesInMargin
        {
            get
            {
                return m_ShowLineTimesInMargin;
            }
            set
            {
                m_ShowLineTimesInMargin = value;
                NotifyPropertyChanged(() => ShowLineTimesInMargin);
            }
        }

        /// <summary>
        /// Defaults to false in ResetDefault. Like the other flags it only holds the choice and
        /// does not filter anything itself.
        /// </summary>
        bool m_ShowOnlyUserProgramCode;
        [XmlElement]
        public bool ShowOnlyUserProgramCode
        {
            get
            {
                return m_ShowOnlyUserProgramCode;
            }
            set
            {
                m_ShowOnlyUserProgramCode = value;
                NotifyPropertyChanged(() => ShowOnlyUserProgramCode);
            }
        }

        /// <summary>
        /// Declared after the bool group, but it is an ordinary color with a paired
        /// IsCriticalPathColorBold flag. ResetDefault sets it among the non-bold options, to opaque
        /// 255, 0, 0.
        /// </summary>
        Color m_CriticalPathColor;
        [XmlElement]
        public Color CriticalPathColor
        {
            get
            {
                return m_CriticalPathColor;
            }
            set
            {
                m_CriticalPathColor = value;
                NotifyPropertyChanged(() => CriticalPathColor);
            }
        }

        bool m_IsSynchronizationDisabled;

        /// <summary>
        /// Plain switch with no side effect here, defaulted to true.
        /// </summary>
        bool m_ShowCalculationProgressBar;
        [XmlElement]
        public bool ShowCalculationProgressBar
        {
            get
            {
                return m_ShowCalculationProgressBar;
            }
            set
            {
                m_ShowCalculationProgressBar = value;
                NotifyPropertyChanged(() => ShowCalculationProgressBar);
            }
        }

        bool m_IsoFormatAdvanced;
        [XmlElement]
        public bool IsoFormatAdvanced
        {
            get
            {
                return m_IsoFormatAdvanced;
            }
            set
            {
                m_IsoFormatAdvanced = value;
                NotifyPropertyChanged(() => IsoFormatAdvanced);
            }
        }

        /// <summary>
        /// Unlike EditorFontSize, it accepts any int. Zero or negative values are stored and
        /// serialized unchanged, so any range check must be made by the consumer. ResetDefault sets
        /// it to 100.
        /// </summary>
        int m_SynchronizationInterval;
        [XmlElement]
        public int SynchronizationInterval
        {
            get
            {
                return m_SynchronizationInterval;
            }
            set
            {
                m_SynchronizationInterval = value;
                NotifyPropertyChanged(() => SynchronizationInterval);
            }
        }

        /// <summary>
        /// First of 25 Is...Bold flags, one for each color property, matched by name. Each is a
        /// separate element, so a file can set bold for one category without touching the others.
        /// </summary>
        bool m_IsAddedEmptyLinesBackgroundColorBold;
        [XmlElement]
        public bool IsAddedEmptyLinesBackgroundColorBold
        {
            get
            {
                return m_IsAddedEmptyLinesBackgroundColorBold;
            }
            set
            {
                m_IsAddedEmptyLinesBackgroundColorBold = value;
                NotifyPropertyChanged(() => IsAddedEmptyLinesBackgroundColorBold);
            }
        }

        /// <summary>
        /// Same pattern as the flag above. It has no link to CurrentLineBackgroundColor beyond the
        /// shared name.
        /// </summary>
        bool m_IsCurrentLineBackgroundColorBold;
        [XmlElement]
        public bool IsCurrentLineBackgroundColorBold
        {
            get
            {
                return m_IsCurrentLineBackgroundColorBold;
            }
            set
            {
                m_IsCurrentLineBackgroundColorBold = value;
                NotifyPropertyChanged(() => IsCurrentLineBackgroundColorBold);
            }
        }

        bool m_IsSynchroLineBackgroundColorBold;
        [XmlElement]
        public bool IsSynchroLineBackgroundColorBold
        {
            get
            {
                return m_IsSynchroLineBackgroundColorBold;
            }
            set
            {
                m_IsSynchroLineBackgroundColorBold = value;
                NotifyPropertyChanged(() => IsSynchroLineBackgroundColorBold);
            }
        }

        bool m_IsCommentColorBold;
        [XmlElement]
        public bool IsCommentColorBold
        {
            get
            {
                return m_IsCommentColorBold;
            }
            set
            {
                m_IsCommentColorBold = value;
                NotifyPropertyChanged(() => IsCommentColorBold);
            }
        }

        bool m_IsSynchroCodeColorBold;
        [XmlElement]
        public bool IsSynchroCodeColorBold
        {
            get
            {
                return m_IsSynchroCodeColorBold;
            }
            set
            {
                m_IsSynchroCodeColorBold = value;
                NotifyPropertyChanged(() => IsSynchroCodeColorBold);
            }
        }

        bool m_IsMCodeColorBold;
        [XmlElement]
        public bool IsMCodeColorBold
        {
            get
            {
                return m_IsMCodeColorBold;
            }
            set
            {
                m_IsMCodeColorBold = value;
                NotifyPropertyChanged(() => IsMCodeColorBold);
            }
        }

        bool m_IsGCodeColorBold;
        [XmlElement]
        public bool IsGCodeColorBold
        {
            get
            {
                return m_IsGCodeColorBold;
            }
            set
            {
                m_IsGCodeColorBold = value;
                NotifyPropertyChanged(() => IsGCodeColorBold);
            }
        }

        bool m_IsAxesColorBold;
        [XmlElement]
        public bool IsAxesColorBold
        {
            get
            {
                return m_IsAxesColorBold;
            }
            set
            {
                m_IsAxesColorBold = value;
                NotifyPropertyChanged(() => IsAxesColorBold);
            }
        }

        bool m_IsBlockNumberColorBold;
        [XmlElement]
        public bool IsBlockNumberColorBold
        {
            get
            {
                return m_IsBlockNumberColorBold;
            }
            set
            {
                m_IsBlockNumberColorBold = value;
                NotifyPropertyChanged(() => IsBlockNumberColorBold);
            }
        }

        bool m_IsParameterColorBold;
        [XmlElement]
        public bool IsParameterColorBold
        {
            get
            {
                return m_IsParameterColorBold;
            }
            set
            {
                m_IsParameterColorBold = value;
                NotifyPropertyChanged(() => IsParameterColorBold);
            }
        }

        bool m_IsFeedColorBold;
        [XmlElement]
        public bool IsFeedColorBold
        {
            get
            {
                return m_IsFeedColorBold;
            }
            set
            {
                m_IsFeedColorBold = value;
                NotifyPropertyChanged(() => IsFeedColorBold);
            }
        }

        bool m_IsToolColorBold;
        [XmlElement]
        public bool IsToolColorBold
        {
            get
            {
                return m_IsToolColorBold;
            }
            set
            {
                m_IsToolColorBold = value;
                NotifyPropertyChanged(() => IsToolColorBold);
            }
        }

        bool m_IsSpindleColorBold;
        [XmlElement]
        public bool IsSpindleColorBold
        {
            get
            {
                return m_IsSpindleColorBold;
            }
            set
            {
                m_IsSpindleColorBold = value;
                NotifyPropertyChanged(() => IsSpindleColorBold);
            }
        }

        bool m_IsVariableColorBold;
        [XmlElement]
        public bool IsVariableColorBold
        {
            get
            {
                return m_IsVariableColorBold;
            }
            set
            {
                m_IsVariableColorBold = value;
                NotifyPropertyChanged(() => IsVariableColorBold);
            }
        }

        bool m_IsExpressionColorBold;
        [XmlElement]
        public bool IsExpressionColorBold
        {
            get
            {
                return m_IsExpressionColorBold;
            }
            set
            {
                m_IsExpressionColorBold = value;
                NotifyPropertyChanged(() => IsExpressionColorBold);
            }
        }

        bool m_IsReadOnlyZoneColorBold;
        [XmlElement]
        public bool IsReadOnlyZoneColorBold
        {
            get
            {
                return m_IsReadOnlyZoneColorBold;
            }
            set
            {
                m_IsReadOnlyZoneColorBold = value;
                NotifyPropertyChanged(() => IsReadOnlyZoneColorBold);
            }
        }

        bool m_IsReadOnlyZoneBorderColorBold;
        [XmlElement]
        public bool IsReadOnlyZoneBorderColorBold
        {
            get
            {
                return m_IsReadOnlyZoneBorderColorBold;
            }
            set
            {
                m_IsReadOnlyZoneBorderColorBold = value;
                NotifyPropertyChanged(() => IsReadOnlyZoneBorderColorBold);
            }
        }

        /// <summary>
        /// Paired with PostProcessorColor despite the shorter name. Keep both names in mind when
        /// adding or renaming a color.
        /// </summary>
        bool m_IsPostProcColorBold;
        [XmlElement]
        public bool IsPostProcColorBold
        {
            get
            {
                return m_IsPostProcColorBold;
            }
            set
            {
                m_IsPostProcColorBold = value;
                NotifyPropertyChanged(() => IsPostProcColorBold);
            }
        }

        bool m_IsSwitchCodeColorBold;
        [XmlElement]
        public bool IsSwitchCodeColorBold
        {
            get
            {
                return m_IsSwitchCodeColorBold;
            }
            set
            {
                m_IsSwitchCodeColorBold = value;
                NotifyPropertyChanged(() => IsSwitchCodeColorBold);
            }
        }

        bool m_IsBorderSwitchCodeColorBold;
        [XmlElement]
        public bool IsBorderSwitchCodeColorBold
        {
            get
            {
                return m_IsBorderSwitchCodeColorBold;
            }
            set
            {
                m_IsBorderSwitchCodeColorBold = value;
                NotifyPropertyChanged(() => IsBorderSwitchCodeColorBold);
            }
        }

        bool m_IsBackgroundColorBold;
        [XmlElement]
        public bool IsBackgroundColorBold
        {
            get
            {
                return m_IsBackgroundColorBold;
            }
            set
            {
                m_IsBackgroundColorBold = value;
                NotifyPropertyChanged(() => IsBackgroundColorBold);
            }
        }

        bool m_IsAddedEmptyLinesWithCodeBackgroundColorBold;
        [XmlElement]
        public bool IsAddedEmptyLinesWithCodeBackgroundColorBold
        {
            get
            {
                return m_IsAddedEmptyLinesWithCodeBackgroundColorBold;
            }
            set
            {
                m_IsAddedEmptyLinesWithCodeBackgroundColorBold = value;
                NotifyPropertyChanged(() => IsAddedEmptyLinesWithCodeBackgroundColorBold);
            }
        }

        bool m_IsWorkingFeedMarginColorBold;
        [XmlElement]
        public bool IsWorkingFeedMarginColorBold
        {
            get
            {
                return m_IsWorkingFeedMarginColorBold;
            }
            set
            {
                m_IsWorkingFeedMarginColorBold = value;
                NotifyPropertyChanged(() => IsWorkingFeedMarginColorBold);
            }
        }

        bool m_IsEnergyOptimizationMarginColorBold;
        [XmlElement]
        public bool IsEnergyOptimizationMarginColorBold
        {
            get
            {
                return m_IsEnergyOptimizationMarginColorBold;
            }
            set
            {
                m_IsEnergyOptimizationMarginColorBold = value;
                NotifyPropertyChanged(() => IsEnergyOptimizationMarginColorBold);
            }
        }

        /// <summary>
        /// Last bold flag. It matches CriticalPathColor and, like all the others, is set to false
        /// in ResetDefault.
        /// </summary>
        bool m_IsCriticalPathColorBold;
        [XmlElement]
        public bool IsCriticalPathColorBold
        {
            get
            {
                return m_IsCriticalPathColorBold;
            }
            set
            {
                m_IsCriticalPathColorBold = value;
                NotifyPropertyChanged(() => IsCriticalPathColorBold);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// SettingBase's constructor runs first, then ResetDefault fills every property.
        /// XmlSerializer needs this public parameterless constructor, and it then sets only the
        /// elements found in the XML, so elements missing from a file keep these defaults.
        /// ResetDefault is virtual, so a subclass override would run here before that subclass's
        /// own constructor body.
        /// </summary>
        public TextEditorSettings() : base()
        {
            ResetDefault();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Assigns every public property of this class through its setter, so each assignment calls
        /// NotifyPropertyChanged and EditorFontSize passes through its clamp. It does not call
        /// base.ResetDefault, and it does not touch the backing fields directly.
        /// </summary>
        public override void ResetDefault()
        {
            // Color.FromArgb takes alpha first, then red, green and blue, each a byte from 0 to
            // 255. Every default here uses alpha 255, fully opaque; for example, 178, 178, 178 is
            // an opaque grey.
            AddedEmptyLinesBackgroundColor = Color.FromArgb(255, 178, 178, 178);
            AddedEmptyLinesWithCodeBackgroundColor = Color.FromArgb(255, 235, 206, 169);
            CurrentLineBackgroundColor = Color.FromArgb(255, 211, 211, 252);
            SynchroLineBackgroundColor = Color.FromArgb(255, 161, 252, 194);
            WorkingFeedMarginColor = Color.FromArgb(255, 255, 169, 49);
            EnergyOptimizationMarginColor = Color.FromArgb(255, 66, 194, 255);
            CommentColor = Color.FromArgb(255, 6, 130, 20);
            SynchroCodeColor = Color.FromArgb(255, 1, 150, 20);
            MCodeColor = Color.FromArgb(255, 0, 0, 255);
            GCodeColor = Color.FromArgb(255, 111, 0, 236);
            AxesColor = Color.FromArgb(255, 214, 36, 180);
            // BlockNumberColor, ParameterColor and VariableColor all start as 0, 0, 0, opaque
            // black.
            BlockNumberColor = Color.FromArgb(255, 0, 0, 0);
            ParameterColor = Color.FromArgb(255, 0, 0, 0);
            FeedColor = Color.FromArgb(255, 255, 106, 0);
            SpindleColor = Color.FromArgb(255, 0, 170, 255);
            VariableColor = Color.FromArgb(255, 0, 0, 0);
            ExpressionColor = Color.FromArgb(255, 0, 180, 0);
            ToolColor = Color.FromArgb(255, 160, 102, 22);
            SwitchCodeColor = Color.FromArgb(255, 255, 181, 179);
            BorderSwitchCodeColor = Color.FromArgb(255, 249, 20, 8);
            ReadOnlyZoneColor = Color.FromArgb(255, 255, 255, 0);
            ReadOnlyZoneBorderColor = Color.FromArgb(255, 245, 213, 1);
            PostProcessorColor = Color.FromArgb(255, 147, 112, 219);
            // With red, green and blue all at 250, the default background is an opaque near-white.
            BackgroundColor = Color.FromArgb(255, 250, 250, 250);

            // The three visibility switches default to on, so a new instance shows the line
            // numbers and both margins until a file or a user turns them off.
            LineNumberVisible = true;
            WorkingMarginVisible = true;
            EnergyOptimizationMarginVisible = true;
            // The default font is given only by name. Nothing here checks that a font with that
            // name exists.
            EditorFont = "Roboto";
            EditorBoldFont = false;
            // 14 lies inside the 7 to 20 range, so the setter stores it unchanged.
            EditorFontSize = 14;
            ShowTimesMargin = true;
            ShowLineTimesInMargin = true;
            ShowOnlyUserProgramCode = false;
            ShowCalculationProgressBar = true;
            IsoFormatAdvanced = false;
            // Stored as given, since this setter has no check. The unit is not expressed in this
            // class.
            SynchronizationInterval = 100;
            // Set among the non-bold options, not with the colors above. Each setter stands alone,
            // so only the order of notifications depends on where this line sits.
            CriticalPathColor = Color.FromArgb(255, 255, 0, 0);

            // Bold items
            IsAddedEmptyLinesBackgroundColorBold = false;
            // With the line above, the following lines reset all 25 bold flags to false. Together
            // with EditorBoldFont, a reset instance has no bold option turned on.
            IsCurrentLineBackgroundColorBold = false;
            IsSynchroLineBackgroundColorBold = false;
            IsCommentColorBold = false;
            IsSynchroCodeColorBold = false;
            IsMCodeColorBold = false;
            IsGCodeColorBold = false;
            IsAxesColorBold = false;
            IsBlockNumberColorBold = false;
            IsParameterColorBold = false;
            IsFeedColorBold = false;
            IsToolColorBold = false;
            IsSpindleColorBold = false;
            IsVariableColorBold = false;
            IsExpressionColorBold = false;
            IsReadOnlyZoneColorBold = false;
            IsReadOnlyZoneBorderColorBold = false;
            IsPostProcColorBold = false;
            IsSwitchCodeColorBold = false;
            IsBorderSwitchCodeColorBold = false;
            IsBackgroundColorBold = false;
            IsAddedEmptyLinesWithCodeBackgroundColorBold = false;
            IsWorkingFeedMarginColorBold = false;
            IsEnergyOptimizationMarginColorBold = false;
            IsCriticalPathColorBold = false;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy of the whole object, including SettingBase's
        /// fields. The fields declared here are Color, bool, int, double and string. Changing a
        /// property on the copy therefore leaves the original's value unchanged, and the shared
        /// EditorFont string cannot be changed in place.
        /// </summary>
        public override object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Overrides the base hook with an empty body. Moving from _CurrentVersion to _NewVersion
        /// leaves every property as it was loaded, and elements missing from an older file keep
        /// their constructor defaults.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }

        #endregion
    }
}
