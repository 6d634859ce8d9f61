/*
 * Holds editor-related settings: three nested settings objects, several boolean switches and a
 * Gantt display mode. Each value is exposed as a property whose setter reports the change to a
 * shared notifier. The constructor fills every value through Singletons delegates, taking the
 * booleans and the mode from integers read from the resource reader. Clone, UpgradeVersion and
 * ResetDefault work on the nested settings objects through values that Singletons holders return
 * for this instance.
 */
using ISOTextEditor.Settings;
using System.Xml.Serialization;
using Obnotec.TISIS.Common.Settings;
using Obnotec.TISIS.Controls.AdvancedGantt;
namespace Obnotec.TISIS.Settings.Configuration
{
	public partial class EditionSettings : SettingBase
	{
		private TextEditorSettings textEditor;
		private TrajectoryViewerSettings trajectoryViewer;
		private ToolsSettings tools;
		private bool showBottomPane;
		private bool showResourceGraph;
		private bool showConverterButton;
		private bool operationEditionAssistant;
		private bool operationEditionTrajectory;
		private bool isAdvancedGanttEnabled;
		private EnumGanttDisplayMode ganttDisplayMode;
		[XmlElement]
		public TextEditorSettings TextEditor
		{
			get
			{
				return textEditor;
			}
			set
			{
				// The old value is captured before the store, so the notifier receives this
				// instance, a key string and the previous value while the getter already returns
				// the new one. Every setter below follows this order and notifies even when the
				// value is unchanged.
				TextEditorSettings b = textEditor;
				textEditor = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(9055), b);
			}
		}
		[XmlElement]
		public TrajectoryViewerSettings TrajectoryViewer
		{
			get
			{
				return trajectoryViewer;
			}
			set
			{
				TrajectoryViewerSettings b = trajectoryViewer;
				trajectoryViewer = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(62222), b);
			}
		}
		[XmlElement]
		public ToolsSettings Tools
		{
			get
			{
				return tools;
			}
			set
			{
				ToolsSettings b = tools;
				tools = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(62255), b);
			}
		}
		[XmlElement]
		public bool ShowBottomPane
		{
			get
			{
				return showBottomPane;
			}
			set
			{
				bool b = showBottomPane;
				showBottomPane = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(17485), b);
			}
		}
		[XmlElement]
		public bool ShowResourceGraph
		{
			get
			{
				return showResourceGraph;
			}
			set
			{
				bool b = showResourceGraph;
				showResourceGraph = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(62266), b);
			}
		}
		[XmlElement]
		public bool ShowConverterButton
		{
			get
			{
				return showConverterButton;
			}
			set
			{
				bool b = showConverterButton;
				showConverterButton = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(62301), b);
			}
		}
		/// <summary>
		/// XmlSerializer writes public read/write properties as elements by default, so leaving out
		/// [XmlElement] here does not by itself exclude this property from serialization.
		/// </summary>
		public bool OperationEditionAssistant
		{
			get
			{
				return operationEditionAssistant;
			}
			set
			{
				bool b = operationEditionAssistant;
				operationEditionAssistant = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(62340), b);
			}
		}
		public bool OperationEditionTrajectory
		{
			get
			{
				return operationEditionTrajectory;
			}
			set
			{
				bool b = operationEditionTrajectory;
				operationEditionTrajectory = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(62391), b);
			}
		}
		public EnumGanttDisplayMode GanttDisplayMode
		{
			get
			{
				return ganttDisplayMode;
			}
			set
			{
				EnumGanttDisplayMode b = ganttDisplayMode;
				ganttDisplayMode = value;
				// Unlike the other setters, this key comes from nameof, so it is the literal
				// "GanttDisplayMode".
				Singletons.SettingChangeNotifier.Execute(this, nameof(GanttDisplayMode), b);
			}
		}
		public bool IsAdvancedGanttEnabled
		{
			get
			{
				return isAdvancedGanttEnabled;
			}
			set
			{
				bool b = isAdvancedGanttEnabled;
				isAdvancedGanttEnabled = value;
				Singletons.SettingChangeNotifier.Execute(this, Singletons.StringResources.ReadInternedString(62444), b);
			}
		}
		/// <summary>
		/// Each initial value is passed, with this instance, to its own Singletons delegate, and
		/// the three nested settings start as fresh instances.
		/// </summary>
		public EditionSettings()
		{
			Singletons.SelfHolder121.Invoke(this, new TextEditorSettings());
			Singletons.SingletonHolder11220.Invoke(this, new TrajectoryViewerSettings());
			Singletons.InstanceHolder0605.Invoke(this, new ToolsSettings());
			// Each stored integer becomes a boolean by comparing it with zero: 0 gives false,
			// while 1 or any other nonzero value gives true.
			Singletons.SingletonHolder0152.Invoke(this, Singletons.ResourceReader.ReadInt32(25344) != 0);
			Singletons.SingletonHolder1429.Invoke(this, Singletons.ResourceReader.ReadInt32(25348) != 0);
			Singletons.SingletonHolder0365.Invoke(this, Singletons.ResourceReader.ReadInt32(25352) != 0);
			Singletons.InstanceHolder795.Invoke(this, Singletons.ResourceReader.ReadInt32(25356) != 0);
			// C# casts the integer to EnumGanttDisplayMode without a range check, so a number
			// matching no named member still yields a value.
			Singletons.CursorPath.Invoke(this, (EnumGanttDisplayMode)Singletons.ResourceReader.ReadInt32(25360));
		}
		/// <summary>
		/// The object from InstanceHolder0604 must be an EditionSettings, or the cast throws
		/// InvalidCastException. Each nested settings value is then run through
		/// SingletonHolder13716, cast back to its type and handed with the new object to its
		/// holder.
		/// </summary>
		public override object Clone()
		{
			EditionSettings d = (EditionSettings)Singletons.InstanceHolder0604.Invoke(this);
			Singletons.SelfHolder121.Execute(d, (TextEditorSettings)Singletons.SingletonHolder13716.Execute(Singletons.BothHolder66.Invoke(this)));
			Singletons.SingletonHolder11220.Execute(d, (TrajectoryViewerSettings)Singletons.SingletonHolder13716.Execute(Singletons.Sentinel1163.Invoke(this)));
			Singletons.InstanceHolder0605.Execute(d, (ToolsSettings)Singletons.SingletonHolder13716.Execute(Singletons.SharedHolder127.Invoke(this)));
			return d;
		}
		/// <summary>
		/// Forwards both version numbers to ValueHolder123 for the trajectory viewer and tools
		/// values.
		/// </summary>
		public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
		{
			Singletons.ValueHolder123.Execute(Singletons.Sentinel1163.Invoke(this), _CurrentVersion, _NewVersion);
			Singletons.ValueHolder123.Execute(Singletons.SharedHolder127.Invoke(this), _CurrentVersion, _NewVersion);
		}
		/// <summary>
		/// Runs SettingsInitializer on the same three values Clone reads, and the boolean switches
		/// and display mode are not passed to it.
		/// </summary>
		public override void ResetDefault()
		{
			Singletons.SettingsInitializer.Execute(Singletons.BothHolder66.Invoke(this));
			Singletons.SettingsInitializer.Execute(Singletons.Sentinel1163.Invoke(this));
			Singletons.SettingsInitializer.Execute(Singletons.SharedHolder127.Invoke(this));
		}
	}
}
