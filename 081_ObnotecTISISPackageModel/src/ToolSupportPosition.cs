using System;
using System.Xml.Serialization;

using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// Los utillajes se clasifican en posiciones. Una posición puede albergar un soporte físico con un número de herramientas.
    /// </summary>
    public class ToolSupportPosition : TrackableBase, ICloneable
    {
        #region Private Variables

        private int positionNumber;
        private ObservableTrackableCollection<Tool> tools;
        private ObservableTrackableCollection<ToolSupportLocation> listToolSupportLocation;
        private MachineGeometry referenceMachineGeometry;
        private PresetterConfig presetterConfig;

        #endregion

        #region Constructors

        public ToolSupportPosition()
        {
            //...PREDETERMINADOS
            PositionNumber = 0;
            // These go through the property setters, so the collections are wired to whatever
            // command manager is current and the defaults are recorded through SetProperty.
            Tools = new ObservableTrackableCollection<Tool>();
            ToolSupportLocations = new ObservableTrackableCollection<ToolSupportLocation>();
            ReferenceMachineGeometry = new MachineGeometry();
            PresetterConfig = new PresetterConfig();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Child trackables must be handed the same command manager, or edits inside them would not
        /// be recorded for undo.
        /// </summary>
        public override void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            // The base call runs first because the children below read this._CommandManager, which
            // it sets.
            base.InitializeTrackable(_CommandManager);

            tools.InitializeTrackable(this._CommandManager);
            listToolSupportLocation.InitializeTrackable(this._CommandManager);
            ReferenceMachineGeometry.InitializeTrackable(this._CommandManager);
            PresetterConfig.InitializeTrackable(this._CommandManager);
        }

        // IClonable Members
        public object Clone()
        {
            // Deep copy: the new instance starts with its own empty collections and default
            // objects, which are then replaced or filled with clones so no child is shared with
            // this position.
            ToolSupportPosition _ToolSupportPosition = new ToolSupportPosition();

            _ToolSupportPosition.PositionNumber = PositionNumber;
            _ToolSupportPosition.ReferenceMachineGeometry = (MachineGeometry)ReferenceMachineGeometry.Clone();
            _ToolSupportPosition.PresetterConfig = (PresetterConfig)PresetterConfig.Clone();

            // Adding to the clone's collections may record changes on its command manager, if one
            // is set.
            foreach (Tool _tool in Tools)
                _ToolSupportPosition.Tools.Add((Tool)_tool.Clone());

            foreach (ToolSupportLocation _ToolSupportLocation in ToolSupportLocations)
                _ToolSupportPosition.ToolSupportLocations.Add((ToolSupportLocation)_ToolSupportLocation.Clone());

            return _ToolSupportPosition;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Representa la posición en el utillaje del soporte físico correspondiente
        /// </summary>
        [XmlElement()]
        public int PositionNumber
        {
            get
            {
                return positionNumber;
            }
            set
            {
                // The field is written before SetProperty is called, so SetProperty receives the
                // old and new values after the change is already in place.
                int oldValue = positionNumber;
                positionNumber = value;

                SetProperty("PositionNumber", oldValue, value);
            }
        }

        /// <summary>
        /// Define la colección de herramientas que utiliza el soporte físico que está asociado a esta posición.
        /// </summary>
        [XmlArrayItem("Tool"), XmlArray("Tools")]
        public ObservableTrackableCollection<Tool> Tools
        {
            get
            {
                return tools;
            }
            set
            {
                // Replacing the whole collection is not recorded for undo here, unlike
                // ToolSupportLocations; only a change notification is raised. A null value throws
                // on the next line.
                tools = value;
                tools.InitializeTrackable(this._CommandManager);
                NotifyPropertyChanged("Tools");
            }
        }

        /// <summary>
        /// Contiene la colección de localizaciones posibles sobre la máquina de este soporte
        /// </summary>
        [XmlArrayItem("ToolSupportLocation"), XmlArray("ToolSupportLocations")]
        public ObservableTrackableCollection<ToolSupportLocation> ToolSupportLocations
        {
            get
            {
                return listToolSupportLocation;
            }
            set
            {
                ObservableTrackableCollection<ToolSupportLocation> oldValue = listToolSupportLocation;

                listToolSupportLocation = value;
                // The new collection is wired to the command manager before the swap is recorded,
                // so later edits to its items are tracked too. A null value throws here.
                listToolSupportLocation.InitializeTrackable(this._CommandManager);

                SetProperty("ToolSupportLocations", oldValue, value);
            }
        }

        /// <summary>
        /// Método de referencia para saber las posiciones de las herramientas sobre los soportes
        /// </summary>
        [XmlElement()]
        public MachineGeometry ReferenceMachineGeometry
        {
            get
            {
                return referenceMachineGeometry;
            }
            set
            {
                MachineGeometry oldValue = referenceMachineGeometry;
                // The new geometry is not passed to InitializeTrackable here; it only gets the
                // command manager when InitializeTrackable runs on this position.
                referenceMachineGeometry = value;

                SetProperty("ReferenceMachineGeometry", oldValue, value);
            }
        }

        /// <summary>
        /// Implementa las rutinas de test del presetter para los útiles asociados a esta posición
        /// </summary>
        [XmlElement()]
        public PresetterConfig PresetterConfig
        {
            get
            {
                return presetterConfig;
            }
            set
            {
                PresetterConfig oldValue = presetterConfig;
                // As with the geometry, the new config only gets the command manager when
                // InitializeTrackable runs on this position.
                presetterConfig = value;

                SetProperty("PresetterConfig", oldValue, value);
            }
        }

        #endregion
    }
}
