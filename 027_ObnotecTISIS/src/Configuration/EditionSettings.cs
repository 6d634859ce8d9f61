/*
 * Holds the editing-related settings as one serializable object: three nested settings objects
 * (text editor, trajectory viewer, tools) plus flags for panes, buttons, operation editing and the
 * Gantt display. Every setter keeps the previous value and passes it with the property name to
 * OnPropertyChanged. Clone and BeginUpdate both swap the nested objects for their own clones, so a
 * copy does not share them with the instance it came from. UpgradeVersion and ResetDefault pass
 * the call on to the nested objects.
 */
using ISOTextEditor.Settings;
using System.Xml.Serialization;
using Obnotec.TISIS.Controls.AdvancedGantt;

namespace Obnotec.TISIS.Configuration
{
	public class EditionSettings : SettingBase
	{
		#region Private attributes

		/// <summary>
		/// Backing fields for the nested settings objects; they stay null until the constructor
		/// assigns them, and Clone, BeginUpdate, UpgradeVersion and ResetDefault all assume they
		/// are set.
		/// </summary>
		private TextEditorSettings mTextEditor;
		private TrajectoryViewerSettings mTrajectoryViewer;
		private ToolsSettings mTools;
		private bool m_bShowBottomPane;
		private bool m_bShowResourceGraph;
		private bool m_bShowConverterButton;
		private bool m_bOperationEditionAssistant;
		private bool m_bOperationEditionTrajectory;
		private EnumGanttDisplayMode m_eGanttDisplayMode;
		private bool m_bIsAdvancedGanttEnabled;

		#endregion

		#region Public methods

		/// <summary>
		/// The nested objects are assigned through their setters, so the first OnPropertyChanged
		/// for each one receives null as the old value. ShowConverterButton and
		/// OperationEditionTrajectory are not set here and start as false.
		/// </summary>
		public EditionSettings()
        {
			TextEditor = new TextEditorSettings();
			TextEditor.ResetDefault();

			TrajectoryViewer = new TrajectoryViewerSettings();
			TrajectoryViewer.ResetDefault();

			Tools = new ToolsSettings();
			Tools.ResetDefault();

			OperationEditionAssistant = true;
			ShowBottomPane = true;
			IsAdvancedGanttEnabled = true;
			ShowResourceGraph = true;
			GanttDisplayMode = EnumGanttDisplayMode.Preview;
		}

		#endregion

		#region Public properties

		[XmlElement]
		public TextEditorSettings TextEditor
		{
			get => mTextEditor;
			set
			{
				TextEditorSettings tmp = mTextEditor;
				mTextEditor = value;
				OnPropertyChanged("TextEditor", tmp);
			}
		}

		[XmlElement]
		public TrajectoryViewerSettings TrajectoryViewer
		{
			get => mTrajectoryViewer;
			set
			{
				TrajectoryViewerSettings tmp = mTrajectoryViewer;
				mTrajectoryViewer = value;
				OnPropertyChanged("TrajectoryViewer", tmp);
			}
		}

		[XmlElement]
		public ToolsSettings Tools
		{
			get => mTools;
			set
			{
				ToolsSettings tmp = mTools;
				mTools = value;
				OnPropertyChanged("Tools", tmp);
			}
		}

		[XmlElement]
		public bool ShowBottomPane
		{
			get => m_bShowBottomPane;
			set
			{
				bool tmp = m_bShowBottomPane;

				m_bShowBottomPane = value;
				OnPropertyChanged("ShowBottomPane", tmp);
			}
		}

		[XmlElement]
		public bool ShowResourceGraph
        {
            get => m_bShowResourceGraph;
			set
            {
				bool temp = m_bShowResourceGraph;
				m_bShowResourceGraph = value;
				OnPropertyChanged("ShowResourceGraph", temp);
            }
        }

		[XmlElement]
		public bool ShowConverterButton
		{
			get => m_bShowConverterButton;
			set
			{
				bool tmp = m_bShowConverterButton;

				m_bShowConverterButton = value;
				OnPropertyChanged("ShowConverterButton", tmp);
			}
		}

		/// <summary>
		/// Even without an XML attribute, XmlSerializer still writes this public read/write
		/// property as an element. The same holds for OperationEditionTrajectory, GanttDisplayMode
		/// and IsAdvancedGanttEnabled.
		/// </summary>
		public bool OperationEditionAssistant
        {
            get => m_bOperationEditionAssistant;
			set
            {
                bool temp = m_bOperationEditionAssistant;
                m_bOperationEditionAssistant = value;
                OnPropertyChanged("OperationEditionAssistant", temp);
            }
        }

		public bool OperationEditionTrajectory
        {
            get => m_bOperationEditionTrajectory;
			set
            {
                bool temp = m_bOperationEditionTrajectory;
                m_bOperationEditionTrajectory = value;
                OnPropertyChanged("OperationEditionTrajectory", temp);
            }
        }

        /// <summary>
        /// Like the other properties, setting this raises a change notification, so listeners
        /// are told when the Gantt mode changes.
        /// </summary>
        public EnumGanttDisplayMode GanttDisplayMode
        {
            get => m_eGanttDisplayMode;
            set
            {
                EnumGanttDisplayMode tmp = m_eGanttDisplayMode;

                m_eGanttDisplayMode = value;
                OnPropertyChanged("GanttDisplayMode", tmp);
            }
        }

		public bool IsAdvancedGanttEnabled
        {
            get => m_bIsAdvancedGanttEnabled;
            set
            {
                bool tmp = m_bIsAdvancedGanttEnabled;

                m_bIsAdvancedGanttEnabled = value;
                OnPropertyChanged("IsAdvancedGanttEnabled", tmp);
            }
        }

        #endregion

        #region Public methods

        public override void BeginUpdate()
        {
            base.BeginUpdate();

            // Runs after the base call and replaces each nested object with a clone. Changes made
            // during the update then land on new instances, not on objects that an earlier clone
            // of this instance may still reference.
            this.TextEditor = (TextEditorSettings)this.TextEditor.Clone();
            this.TrajectoryViewer = (TrajectoryViewerSettings)this.TrajectoryViewer.Clone();
            this.Tools = (ToolsSettings)this.Tools.Clone();
        }

        public override object Clone()
        {
            // MemberwiseClone copies the flags and the enum by value but the nested settings only
            // by reference. Reassigning them below gives the copy its own instances, and because
            // this goes through the setters, OnPropertyChanged is called on the copy.
            EditionSettings _Other = (EditionSettings)this.MemberwiseClone();

            _Other.TextEditor = (TextEditorSettings)this.TextEditor.Clone();
            _Other.TrajectoryViewer = (TrajectoryViewerSettings)this.TrajectoryViewer.Clone();
            _Other.Tools = (ToolsSettings)this.Tools.Clone();

            return _Other;
        }

		public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
		{
			// Only the trajectory viewer and the tools receive the version pair; this class adds
			// no upgrade step of its own.
			TrajectoryViewer.UpgradeVersion(_CurrentVersion, _NewVersion);
			Tools.UpgradeVersion(_CurrentVersion, _NewVersion);
		}

		public override void ResetDefault()
		{
			// Resets only the nested objects; the boolean flags and GanttDisplayMode keep their
			// current values.
			TextEditor.ResetDefault();
			TrajectoryViewer.ResetDefault();
			Tools.ResetDefault();
		}
		#endregion
	}
}
