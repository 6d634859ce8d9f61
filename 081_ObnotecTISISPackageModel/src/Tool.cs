/*
 * Holds one machine tool's numbering, position, type, axis flags and geometry lists as a
 * change-tracked model that XmlSerializer can read and write. Each setter saves the old value,
 * stores the new one and passes both to RaisePropertyChanged with a localized label. Setters for
 * collections and the B-axis geometry also pass the inherited CommandManager to the new object.
 * The constructor sets defaults through these setters, InitializeTrackable passes a command
 * manager down to the nested objects, and Clone builds a copy with fresh collections.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;


using Obnotec.DNCLib;

namespace Obnotec.TISIS.Package.Model
{
    public partial class Tool : TrackableBase, ICloneable
    {
        #region file data

        /// <summary>
        /// Backing fields for the published properties. Assigning them through the properties, not
        /// directly, is what raises the change notification and attaches the command manager to
        /// nested objects.
        /// </summary>
        int toolPositionField;
        int toolNumberField;
        EnumToolType toolTypeField;
        bool isActiveField;
        ObservableTrackableCollection<Geometry> geometryField;
        ObservableTrackableCollection<Geometry> presetterGeometriesField;
        MachineGeometry machineGeometryField;
        Geometry bAxisGeometryField;
        int toolNumberingField;
        ObservableTrackableCollection<int> ghostChannelsField;
        double rotationRatioField;
        bool inversePositionAxisXField;
        bool inversePositionAxisYField;
        bool inversePositionAxisZField;
        bool isRotatingField;
        double angleField;
        int axisTorqueManagementField;

        #endregion
        #region published properties

        [XmlElement]
        public int ToolNumber
        {
            get { return toolNumberField; }
            set
            {
                // The previous value is captured before the overwrite so the notification carries
                // both old and new values; every setter below follows this order.
                int tmp = toolNumberField;
                toolNumberField = value;
                RaisePropertyChanged(this, Localization.Text.MsgToolNumber, tmp, value);
            }
        }

        [XmlElement]
        public int ToolPosition
        {
            get { return toolPositionField; }
            set
            {
                int tmp = toolPositionField;
                toolPositionField = value;
                RaisePropertyChanged(this, Localization.Text.MsgToolPosition, tmp, value);
            }
        }

        [XmlElement]
        public int ToolNumbering
        {
            get { return toolNumberingField; }
            set
            {
                var tmp = toolNumberingField;
                toolNumberingField = value;
                RaisePropertyChanged(this, Localization.Text.MsgToolNumbering, tmp, value);
            }
        }

        [XmlElement]
        public double RotationRatio
        {
            get { return rotationRatioField; }
            set
            {
                var tmp = rotationRatioField;
                rotationRatioField = value;
                RaisePropertyChanged(this, Localization.Text.MsgRotationRatio, tmp, value);
            }
        }

        [XmlElement]
        public int AxisTorqueManagement
        {
            get { return axisTorqueManagementField; }
            set
            {
                var tmp = axisTorqueManagementField;
                axisTorqueManagementField = value;
                RaisePropertyChanged(this, Localization.Text.MsgAxisTorqueWearManagement, tmp, value);
            }
        }

        [XmlElement]
        public EnumToolType ToolType
        {
            get { return toolTypeField; }
            set
            {
                EnumToolType tmp = toolTypeField;
                toolTypeField = value;
                RaisePropertyChanged(this, Localization.Text.MsgToolType, tmp, value);
            }
        }
        [XmlElement]
        public bool InversePositionAxisX
        {
            get { return inversePositionAxisXField; }
            set
            {
                // The old value is held as object here, while the neighbouring setters keep its
                // declared type; either way it goes to RaisePropertyChanged with the new value.
                Object tmp = inversePositionAxisXField;
                inversePositionAxisXField = value;
                RaisePropertyChanged(this, Localization.Text.MsgInverseAxisX, tmp, value);
            }
        }

        [XmlElement]
        public bool InversePositionAxisY
        {
            get { return inversePositionAxisYField; }
            set
            {
                Object tmp = inversePositionAxisYField;
                inversePositionAxisYField = value;
                RaisePropertyChanged(this, Localization.Text.MsgInverseAxisY, tmp, value);
            }
        }


        [XmlElement]
        public bool InversePositionAxisZ
        {
            get { return inversePositionAxisZField; }
            set
            {
                Object tmp = inversePositionAxisZField;
                inversePositionAxisZField = value;
                RaisePropertyChanged(this, Localization.Text.MsgInverseAxisZ, tmp, value);
            }
        }
        [XmlElement]
        public double Angle
        {
            get { return angleField; }
            set
            {
                Object tmp = angleField;
                angleField = value;
                RaisePropertyChanged(this, Localization.Text.MsgToolAngle, tmp, value);
            }
        }

        [XmlElement]
        public bool IsActive
        {
            get { return isActiveField; }
            set
            {
                var tmp = isActiveField;
                isActiveField = value;
                RaisePropertyChanged(this, Localization.Text.MsgActive, tmp, value);
            }
        }

        [XmlElement]
        public bool IsRotating
        {
            get { return isRotatingField; }
            set
            {
                var tmp = isRotatingField;
                isRotatingField = value;
                RaisePropertyChanged(this, Localization.Text.MsgRotation, tmp, value);
            }
        }

        [XmlElement]
        public MachineGeometry MachineGeometry
        {
            get { return machineGeometryField; }
            set
            {
                // Unlike the B-axis setter, this one does not call InitializeTrackable on the new
                // MachineGeometry; it gets the manager only when Tool.InitializeTrackable runs.
                var tmp = machineGeometryField;
                machineGeometryField = value;
                RaisePropertyChanged(this, Localization.Text.MsgMachineGeometry, tmp, value);
            }
        }

        [XmlElement]
        public Geometry BAxisGeometry
        {
            get { return bAxisGeometryField; }
            set
            {
                var tmp = bAxisGeometryField;
                bAxisGeometryField = value;
                // The value must not be null: InitializeTrackable is called on it directly, and by
                // then the field has already been replaced, so a null would throw before any
                // notification is raised.
                bAxisGeometryField.InitializeTrackable(CommandManager);
                RaisePropertyChanged(this, Localization.Text.MsgBAxisGeometry, tmp, value);
            }
        }

        [XmlArray("GhostChannels")]
        [XmlArrayItem("Channel")]
        public ObservableTrackableCollection<int> GhostChannels
        {
            get { return ghostChannelsField; }
            set
            {
                var tmp = ghostChannelsField;
                ghostChannelsField = value;
                // The new collection is bound to this tool's current CommandManager before the
                // change is reported; a null collection would throw here, after the field is
                // already overwritten.
                ghostChannelsField.InitializeTrackable(CommandManager);
                RaisePropertyChanged(this, Localization.Text.MsgGhostChannels, tmp, value);
            }
        }

        [XmlArrayItem("Geometry")]
        [XmlArray("Geometries")]
        public ObservableTrackableCollection<Geometry> Geometries
        {
            get { return geometryField; }
            set
            {
                var tmp = geometryField;
                geometryField = value;
                // The same binding as for GhostChannels. The constructor and Clone both rely on
                // this setter leaving an empty, bound collection that items can be added to.
                geometryField.InitializeTrackable(CommandManager);
                RaisePropertyChanged(this, Localization.Text.MsgGeometries, tmp, value);
            }
        }

        [XmlArray("PresetterGeometries")]
        [XmlArrayItem("Geometry")]
        public ObservableTrackableCollection<Geometry> PresetterGeometries
        {
            get { return presetterGeometriesField; }
            set
            {
                var tmp = presetterGeometriesField;
                presetterGeometriesField = value;
                presetterGeometriesField.InitializeTrackable(CommandManager);
                RaisePropertyChanged(this, Localization.Text.MsgPresetterGeometries, tmp, value);
            }
        }
        #endregion
        #region constructor

        public Tool()
        {
            // Defaults are assigned through the setters, so each one raises a change notification
            // and each collection is bound to whatever CommandManager exists at construction.
            // RotationRatio starts at 1.0, not 0. The three InversePositionAxis flags are not
            // assigned and stay false.
            ToolNumber = 0;
            ToolPosition = 0;
            ToolNumbering = 0;
            RotationRatio = 1.0;
            AxisTorqueManagement = 0;
            IsActive = false;
            ToolType = default(EnumToolType);
            IsRotating = false;
            Geometries = new ObservableTrackableCollection<Geometry>();
            PresetterGeometries = new ObservableTrackableCollection<Geometry>();
            MachineGeometry = new MachineGeometry();
            BAxisGeometry = new Geometry();
            GhostChannels = new ObservableTrackableCollection<int>();
            Angle = 0.0;
        }

        /// <summary>
        /// Calls the base first. The nested collections and geometries then get the CommandManager
        /// property as it stands after that call, not the parameter itself, so changing this order
        /// could hand them a different manager.
        /// </summary>
        public override void InitializeTrackable(CommandManager.CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);

            Geometries.InitializeTrackable(CommandManager);
            PresetterGeometries.InitializeTrackable(CommandManager);
            MachineGeometry.InitializeTrackable(CommandManager);
            GhostChannels.InitializeTrackable(CommandManager);
            BAxisGeometry.InitializeTrackable(CommandManager);
        }
        #endregion
        #region ICloneable Members

        public object Clone()
        {
            // Scalar settings are copied by value. The two single geometries are replaced with
            // their own Clone results, so the copy does not share those objects with this tool.
            var tmp = new Tool
                          {
                              ToolNumber = ToolNumber,
                              ToolPosition = ToolPosition,
                              ToolNumbering = ToolNumbering,
                              IsActive = IsActive,
                              RotationRatio = RotationRatio,
                              AxisTorqueManagement = AxisTorqueManagement,
                              ToolType = ToolType,
                              IsRotating = IsRotating,
                              Angle = Angle,
                              InversePositionAxisX = InversePositionAxisX,
                              InversePositionAxisY = InversePositionAxisY,
                              InversePositionAxisZ = InversePositionAxisZ,
                              BAxisGeometry = (Geometry) BAxisGeometry.Clone(),
                              MachineGeometry = (MachineGeometry) MachineGeometry.Clone()
                          };
            // The constructor has already given the copy empty collections. Each Geometry is
            // cloned and appended in source order, so a tool with two geometries yields a copy
            // with two distinct Geometry objects in the same order.
            foreach (Geometry g in Geometries)
                tmp.Geometries.Add((Geometry) g.Clone());
            foreach (Geometry g in PresetterGeometries)
                tmp.PresetterGeometries.Add((Geometry) g.Clone());
            // Channel numbers are ints, so they are copied directly without cloning. The copy ends
            // up with its own collection holding the same values.
            foreach (int item in GhostChannels) tmp.GhostChannels.Add(item);
            // The copy keeps only the CommandManager state it received during construction;
            // callers that need tracking on it call InitializeTrackable themselves.
            return tmp;
        }

        #endregion
    }
}
