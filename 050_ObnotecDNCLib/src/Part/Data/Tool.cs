/*
 * Holds one tool's settings and geometry as an XML-serializable object whose tracked setters pass
 * the old and new value to OnPropertyChanged. Geometry sits in four members: ToolGeometry, whose
 * own changes are relayed as a change of ToolGeometry; Geometries and PresetterGeometries, whose
 * CollectionChanged events go to ObservableGeometryOnCollectionChanged; and RotaryAxisGeometry,
 * which is neither serialized nor tracked. InitializeTrackable hooks the tool to a CommandManager
 * and subscribes both collections. ApplyGeometries copies another tool's geometry into this
 * instance in place, while Clone builds a separate copy with cloned geometries and no ToolArticle.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.DNCLib.Common;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Un objet d'outil peut être lié à plusieurs articles outil.
    /// </summary>
    public partial class Tool : TrackableBase, ICloneable
    {
        private int m_ToolNumber;
        private EnumToolType m_ToolType;
        private ObservableTrackableCollection<Geometry> m_Geometries;
        private ObservableTrackableCollection<Geometry> m_PresetterGeometries;
        private bool m_IsActive;
        private int m_ToolPosition;
        /// <summary>
        /// Backing field for ToolArticle, the only field here whose setter does not call
        /// OnPropertyChanged.
        /// </summary>
        private ToolArticle m_ToolArticle;
        private int m_ToolNumbering;
        private bool m_IsActivable;
        private double m_RotationRatio;
        private bool m_IsRotating;
        private DefaultGeometry m_ToolGeometry;
        private double m_Angle;
        private int m_AxisTorqueManagement;



        public Tool()
        {
            // IsActive is set only in an interactive session, and there it is true only when
            // Program.CurrentMachineAxes and its Y are both non-null. In a non-interactive process
            // it keeps the default false. XmlSerializer also runs this constructor, and then a
            // serialized IsActive value overrides the result.
            if (Environment.UserInteractive)
                IsActive = Program.CurrentMachineAxes != null && Program.CurrentMachineAxes.Y != null;

            // Both collections, ToolGeometry and RotaryAxisGeometry start non-null. ToolGeometry
            // is assigned through its setter, so the change relay is attached from the start.
            m_Geometries = new ObservableTrackableCollection<Geometry>();
            m_PresetterGeometries = new ObservableTrackableCollection<Geometry>();
            ToolGeometry = new DefaultGeometry();

            RotaryAxisGeometry = new Geometry();
        }

        /// <summary>
        /// TrackHandler links the tool to _CommandManager first. Then both geometry collections are
        /// subscribed, so that changes to their items reach ObservableGeometryOnCollectionChanged.
        /// The subscription covers whichever collections are current at the time of the call.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            TrackHandler(_CommandManager);

            Geometries.CollectionChanged += ObservableGeometryOnCollectionChanged;
            PresetterGeometries.CollectionChanged += ObservableGeometryOnCollectionChanged;
        }

        /// <summary>
        /// Applique le contenu des géométries du <paramref name="_Other" /> à notre instance, en
        /// ne détruisant pas la collection de géométrie.
        /// </summary>
        /// <param name="_Other"></param>
        public void ApplyGeometries(Tool _Other)
        {
            // ToolNumbering is taken over from _Other through its setter, so this change is
            // reported like any other.
            ToolNumbering = _Other.ToolNumbering;

            // One Prefix value comes from _Other's first geometry and is applied to every copy
            // below, or false when _Other has no geometries. For example, source prefixes true
            // then false give two copies that both have Prefix true.
            var firstGeometry = _Other.Geometries.FirstOrDefault();
            var prefix = firstGeometry != null && firstGeometry.Prefix;

            // RemoveAll keeps the same collection object, so handlers already attached to
            // Geometries stay attached. Assigning a new collection through the setter would not
            // keep them.
            Geometries.RemoveAll();

            // _Other.ToolGeometry must be non-null here. The clone goes through the setter, which
            // detaches the relay from the old geometry and attaches it to the clone.
            ToolGeometry = (DefaultGeometry)_Other.ToolGeometry.Clone();

            foreach (var geometry in _Other.Geometries)
            {
                // Each geometry is cloned, so the two tools never share a Geometry instance. This
                // tool's PresetterGeometries and RotaryAxisGeometry are left as they are.
                var copy = (Geometry)geometry.Clone();
                copy.Prefix = prefix;
                Geometries.Add(copy);
            }
        }

        /// <summary>
        /// Every tracked setter follows the same pattern: keep the old value, store the new one,
        /// then call OnPropertyChanged with both. There is no equality check, so assigning the
        /// current value is reported too.
        /// </summary>
        [XmlElement]
        public int ToolNumber
        {
            get => m_ToolNumber;
            set
            {
                var oldValue = m_ToolNumber;
                m_ToolNumber = value;
                OnPropertyChanged(nameof(ToolNumber), oldValue, value);
            }
        }

        [XmlElement]
        public EnumToolType ToolType
        {
            get => m_ToolType;
            set
            {
                var oldValue = m_ToolType;
                m_ToolType = value;
                OnPropertyChanged(nameof(ToolType), oldValue, value);
            }
        }

        /// <summary>
        /// Replacing ToolGeometry does not itself call OnPropertyChanged, unlike the other tracked
        /// properties. Only later changes inside the assigned geometry are reported, through
        /// ToolGeometryOnPropertyChanged. Null is accepted and leaves nothing subscribed.
        /// </summary>
        [XmlElement]
        public DefaultGeometry ToolGeometry
        {
            get => m_ToolGeometry;
            set
            {
                if (m_ToolGeometry != null)
                    m_ToolGeometry.PropertyChanged -= ToolGeometryOnPropertyChanged;

                m_ToolGeometry = value;

                if (m_ToolGeometry != null)
                    m_ToolGeometry.PropertyChanged += ToolGeometryOnPropertyChanged;
            }
        }

        /// <summary>
        /// Reports any property change of the nested geometry as a change of ToolGeometry itself,
        /// without saying which inner property changed. It uses the single-argument
        /// OnPropertyChanged, which takes no old or new value.
        /// </summary>
        private void ToolGeometryOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            OnPropertyChanged(nameof(ToolGeometry));
        }

        /// <summary>
        /// Serialized inside a Geometries wrapper element, with one Geometry element per item. The
        /// setter subscribes the new collection to ObservableGeometryOnCollectionChanged, and
        /// because it dereferences the collection the value must be non-null.
        /// </summary>
        [XmlArray]
        [XmlArrayItem(ElementName = "Geometry")]
        public ObservableTrackableCollection<Geometry> Geometries
        {
            get => m_Geometries;
            set
            {
                var oldValue = m_Geometries;
                m_Geometries = value;
                m_Geometries.CollectionChanged += ObservableGeometryOnCollectionChanged;
                OnPropertyChanged(nameof(Geometries), oldValue, value);
            }
        }

        /// <summary>
        /// Not serialized and not tracked, so after deserialization it holds the empty Geometry the
        /// constructor created.
        /// </summary>
        [XmlIgnore]
        public Geometry RotaryAxisGeometry { get; set; }

        [XmlElement]
        public bool IsActive
        {
            get => m_IsActive;
            set
            {
                var oldValue = m_IsActive;
                m_IsActive = value;
                OnPropertyChanged(nameof(IsActive), oldValue, value);
            }
        }

        /// <summary>
        /// This property has no XML attribute, yet it is still written as an IsActivable element,
        /// because XmlSerializer includes public read-write properties by default.
        /// </summary>
        public bool IsActivable
        {
            get => m_IsActivable;
            set
            {
                var oldValue = m_IsActivable;
                m_IsActivable = value;
                OnPropertyChanged(nameof(IsActivable), oldValue, value);
            }
        }


        [XmlElement]
        public int ToolPosition
        {
            get => m_ToolPosition;
            set
            {
                var oldValue = m_ToolPosition;
                m_ToolPosition = value;
                OnPropertyChanged(nameof(ToolPosition), oldValue, value);
            }
        }

        [XmlElement]
        public int ToolNumbering
        {
            get => m_ToolNumbering;
            set
            {
                var oldValue = m_ToolNumbering;
                m_ToolNumbering = value;
                OnPropertyChanged(nameof(ToolNumbering), oldValue, value);
            }
        }

        /// <summary>
        /// Inverse le sens de l'axe X quand l'outil est sur la tourelle.
        /// </summary>
        [XmlElement]
        public bool InversePositionAxisX { get; set; }


        /// <summary>
        /// Inverse le sens de l'axe Y quand l'outil est sur la tourelle.
        /// </summary>
        [XmlElement]
        public bool InversePositionAxisY { get; set; }


        /// <summary>
        /// Inverse le sens de l'axe Z quand l'outil est sur la tourelle.
        /// </summary>
        [XmlElement]
        public bool InversePositionAxisZ { get; set; }

        [XmlElement]
        public double Angle
        {
            get => m_Angle;
            set
            {
                var oldValue = m_Angle;
                m_Angle = value;
                OnPropertyChanged(nameof(Angle), oldValue, value);
            }
        }

        [XmlElement]
        public double RotationRatio
        {
            get => m_RotationRatio;
            set
            {
                var oldValue = m_RotationRatio;
                m_RotationRatio = value;
                OnPropertyChanged(nameof(RotationRatio), oldValue, value);
            }
        }

        [XmlElement]
        public int AxisTorqueManagement
        {
            get => m_AxisTorqueManagement;
            set
            {
                var oldValue = m_AxisTorqueManagement;
                m_AxisTorqueManagement = value;
                OnPropertyChanged(nameof(AxisTorqueManagement), oldValue, value);
            }
        }

        [XmlElement]
        public bool IsRotating
        {
            get => m_IsRotating;
            set
            {
                var oldValue = m_IsRotating;
                m_IsRotating = value;
                OnPropertyChanged(nameof(IsRotating), oldValue, value);
            }
        }

        /// <summary>
        /// Excluded from XML and set without OnPropertyChanged, so linking the tool to an article
        /// is neither serialized nor reported.
        /// </summary>
        [XmlIgnore]
        public ToolArticle ToolArticle
        {
            get => m_ToolArticle;
            set => m_ToolArticle = value;
        }

        /// <summary>
        /// Marked XmlElement instead of XmlArray, so each item is written as a repeated
        /// PresetterGeometries element directly under the tool, with no wrapper. Geometries, by
        /// contrast, has a wrapper. The setter subscribes the new collection and needs it non-null.
        /// </summary>
        [XmlElement]
        public ObservableTrackableCollection<Geometry> PresetterGeometries
        {
            get => m_PresetterGeometries;
            set
            {
                var oldValue = m_PresetterGeometries;
                m_PresetterGeometries = value;
                m_PresetterGeometries.CollectionChanged += ObservableGeometryOnCollectionChanged;
                OnPropertyChanged(nameof(PresetterGeometries), oldValue, value);
            }
        }

        #region ICloneable impl.

        /// <summary>
        /// Copy of the tool. ToolGeometry is cloned, so the clone and the source do not share it;
        /// ToolArticle is left empty.
        /// </summary>
        public object Clone()
        {
            // Each initializer assignment goes through a setter, so each one is reported on the
            // new tool. The IsActive copied here overrides what the constructor computed from the
            // machine axes. A null ToolGeometry stays null in the clone.
            var clone = new Tool
            {
                Name = Name,
                ToolNumber = ToolNumber,
                ToolType = ToolType,
                IsActive = IsActive,
                IsActivable = IsActivable,
                ToolPosition = ToolPosition,
                ToolNumbering = ToolNumbering,
                RotationRatio = RotationRatio,
                IsRotating = IsRotating,
                ToolGeometry = (DefaultGeometry)ToolGeometry?.Clone(),
                Angle = Angle,
                InversePositionAxisX = InversePositionAxisX,
                InversePositionAxisY = InversePositionAxisY,
                InversePositionAxisZ = InversePositionAxisZ,
                AxisTorqueManagement = AxisTorqueManagement,
                RotaryAxisGeometry = (Geometry)RotaryAxisGeometry.Clone()
            };

            // Geometries gets a fresh collection through the setter, which subscribes it to
            // ObservableGeometryOnCollectionChanged. PresetterGeometries instead reuses the empty
            // collection the constructor created.
            clone.Geometries = new ObservableTrackableCollection<Geometry>();

            foreach (var geometry in Geometries)
            {
                // Each geometry is cloned one by one, so editing a geometry of the clone leaves
                // the source untouched.
                clone.Geometries.Add((Geometry)geometry.Clone());
            }

            foreach (var geometry in PresetterGeometries)
            {
                clone.PresetterGeometries.Add((Geometry)geometry.Clone());
            }

            // ReSharper disable once ExpressionIsAlwaysNull
            clone.ToolArticle = null; // Empêche le double ajout de l'instance outil

            return clone;
        }

        #endregion
    }
}
