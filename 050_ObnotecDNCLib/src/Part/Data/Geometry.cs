/*
 * Holds one numbered geometry entry: X, Y, Z, radius, quadrant, a fourth coordinate, comments,
 * torque values, an optional Wear and two observable collections. Each setter backed by an m_
 * field reports its change through NotifyPropertyChanged with the old and new value. Members
 * marked for XmlSerializer round-trip through XML, while the XmlIgnore members such as the
 * Direction corrections, ToolLife and the wear limits are built by the constructor and tied back
 * to this instance as owner. InitializeTrackable must run once a command manager exists so the
 * collections and Wear receive it, and Clone builds a copy whose owned parts point to the copy.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Geometrien
    /// </summary>
    public partial class Geometry : TrackableBase, ICloneable
    {
        #region Members
        private Int32 m_GeometryNumber;
        private Double m_X;
        private Double m_Y;
        private Double m_Z;
        private Double m_Radius;
        private Int32 m_Quadrant;
        private String m_Comment;
        private Double m_FourthGeometry;
        private Wear m_Wear;
        private Boolean m_IsPreset;
        private ObservableTrackableCollection<CorrectorValue> m_CorrectorValues;
        private String m_MoreInformation;
        private ObservableTrackableCollection<InvertingAxisPosition> m_InvertingAxisPositions;

        private Int32 m_AxisTorqueValue;

        private Int32 m_AxisTorque;
        #endregion Members

        #region Constructor

        /// <summary>
        /// Runs for every new instance, including those XmlSerializer creates before filling
        /// elements, so the defaults set here hold for any element absent from the XML.
        /// </summary>
        public Geometry()
            : base()
        {
            // Comment and MoreInformation start empty rather than null; Comment's setter accepts
            // this because String.Equals of empty and null is false.
            Comment = String.Empty;
            MoreInformation = String.Empty;
            // XmlIgnore, so XmlSerializer never fills it; Clone does not rebuild it, so a copy
            // shares this dictionary with its source.
            NotUsedParameters = new Dictionary<String, String>();
            // Wear starts absent; assigning null skips the InitializeTrackable call in the Wear
            // setter, so no command manager is needed yet.
            Wear = null;
            CorrectorValues = new ObservableTrackableCollection<CorrectorValue>();
            InvertingAxisPositions = new ObservableTrackableCollection<InvertingAxisPosition>();
            // Each Direction, ToolLife and LinearCorrectionInfos receives this instance as owner;
            // Clone later resets these owners to the copy.
            UserWear = new Direction(this);
            ToolLife = new ToolLife(this);
            LinearCorrection = new Direction(this);
            LinearCorrectionInfos = new LinearCorrectionInfos(this);
            ExternalCorrection = new Direction(this);
            // The default wear window runs from -1.0 to +1.0 on X, Y, Z, R and E; being XmlIgnore,
            // these limits are not read from XML and keep these values after deserialization
            // unless code changes them.
            MaxWearLimit = new Direction(this) { X = 1.0, Y = 1.0, Z = 1.0, R = 1.0, E = 1.0 };
            MinWearLimit = new Direction(this) { X = -1.0, Y = -1.0, Z = -1.0, R = -1.0, E = -1.0 };
            // The torque range defaults to 0..100; the AxisTorqueValue setter does not clamp to
            // it.
            TorqueMinValue = 0;
            TorqueMaxValue = 100;

        }

        /// <summary>
        /// The base runs first so m_CommandManager is set before it is passed to CorrectorValues,
        /// InvertingAxisPositions and Wear; the collection setters do not forward it, so a
        /// collection assigned after this call must be initialized separately.
        /// </summary>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            CorrectorValues.InitializeTrackable(m_CommandManager);
            InvertingAxisPositions.InitializeTrackable(m_CommandManager);
            // Wear is null after construction, hence the conditional call.
            m_Wear?.InitializeTrackable(m_CommandManager);
        }

        #endregion Constructor

        #region Properties
        /// <summary>
        /// Ici on stocke pour le moment les valeurs non utilisées, histoire pour pouvoir reprendre plus tard si jamais on en a besoin.
        /// </summary>
        [XmlIgnore]
        public Dictionary<String, String> NotUsedParameters { get; set; }

        /// <summary>
        /// Valeur du paramétre AxisTorqueValue
        /// </summary>
        [XmlElement]
        public Int32 AxisTorqueValue
        {
            get { return m_AxisTorqueValue; }
            set
            {
                // Unlike X or Quadrant, this setter notifies even when the new value equals the
                // old one; AxisTorque, GeometryNumber, the collection setters, MoreInformation and
                // IsPreset behave the same way.
                Int32 oldval = m_AxisTorqueValue;
                m_AxisTorqueValue = value;
                NotifyPropertyChanged(nameof(AxisTorqueValue), oldval, value);
            }
        }
        /// <summary>
        /// Valeur minimale du paramétre AxisTorqueValue
        /// </summary>
        [XmlIgnore]
        public Int32 TorqueMinValue { get; set; }

        /// <summary>
        /// Valeur maximale du paramétre AxisTorqueValue
        /// </summary>
        [XmlIgnore]
        public Int32 TorqueMaxValue { get; set; }

        /// <summary>
        /// Valeur du paramétre AxisTorque
        /// </summary>
        [XmlElement]
        public Int32 AxisTorque
        {
            get { return m_AxisTorque; }
            set
            {
                Int32 oldval = m_AxisTorque;
                m_AxisTorque = value;
                NotifyPropertyChanged(nameof(AxisTorque), oldval, value);

            }
        }

        /// <summary>
        /// Geometrienummer
        /// </summary>
        [XmlElement]
        public Int32 GeometryNumber
        {
            get { return m_GeometryNumber; }
            set
            {
                Int32 oldval = m_GeometryNumber;
                m_GeometryNumber = value;
                NotifyPropertyChanged(nameof(GeometryNumber), oldval, value);
            }
        }

        /// <summary>
        /// Correctorvalues
        /// </summary>
        [XmlArray]
        [XmlArrayItem(ElementName = "CorrectorValue")]
        public ObservableTrackableCollection<CorrectorValue> CorrectorValues
        {
            // Replaces the whole collection and reports the old and new instances; items of the
            // old one are not carried over.
            get { return m_CorrectorValues; }
            set
            {
                ObservableTrackableCollection<CorrectorValue> oldval = m_CorrectorValues;
                m_CorrectorValues = value;
                NotifyPropertyChanged(nameof(CorrectorValues), oldval, value);
            }
        }

        /// <summary>
        /// X
        /// </summary>
        [XmlElement("X")]
        public Double X
        {
            get { return m_X; }
            set
            {
                // A change whose magnitude is at most Common.XmlConstants.EPSILON is dropped:
                // nothing is stored and no notification is raised, so repeated nudges each below
                // the threshold never move X; Y, Z, FourthGeometry and Radius follow the same
                // rule.
                if (Math.Abs((value - m_X)) > Common.XmlConstants.EPSILON) // La valeur a changée
                {
                    Double oldval = m_X;
                    m_X = value;
                    NotifyPropertyChanged(nameof(X), oldval, value);
                }
            }
        }

        /// <summary>
        /// Y
        /// </summary>
        [XmlElement("Y")]
        public Double Y
        {
            get { return m_Y; }
            set
            {
                if (Math.Abs((value - m_Y)) > Common.XmlConstants.EPSILON) // La valeur a changée
                {
                    Double oldval = m_Y;
                    m_Y = value;
                    NotifyPropertyChanged(nameof(Y), oldval, value);
                }
            }
        }

        /// <summary>
        /// Z
        /// </summary>
        [XmlElement("Z")]
        public Double Z
        {
            get { return m_Z; }
            set
            {
                if (Math.Abs((value - m_Z)) > Common.XmlConstants.EPSILON) // La valeur a changée
                {
                    Double oldval = m_Z;
                    m_Z = value;
                    NotifyPropertyChanged(nameof(Z), oldval, value);
                }
            }
        }

        /// <summary>
        /// Distance X totale
        /// </summary>
        [XmlIgnore]
        public Double TotalGeometryX { get; set; }

        /// <summary>
        /// Distance Y totale
        /// </summary>
        [XmlIgnore]
        public Double TotalGeometryY { get; set; }

        /// <summary>
        /// Distance Z totale
        /// </summary>
        [XmlIgnore]
        public Double TotalGeometryZ { get; set; }

        /// <summary>
        /// Annonce le décalage des axes
        /// </summary>
        [XmlArray]
        [XmlArrayItem(ElementName = "InvertingPositionAxis")]
        public ObservableTrackableCollection<InvertingAxisPosition> InvertingAxisPositions
        {
            get { return m_InvertingAxisPositions; }
            set
            {
                ObservableTrackableCollection<InvertingAxisPosition> oldval = m_InvertingAxisPositions;
                m_InvertingAxisPositions = value;
                NotifyPropertyChanged(nameof(InvertingAxisPositions), oldval, value);
            }
        }

        /// <summary>
        /// 4eCoordonnee ( Pour les machines Obnotec )
        /// </summary>
        [XmlElement]
        public Double FourthGeometry
        {
            get { return m_FourthGeometry; }
            set
            {
                if (Math.Abs((value - m_FourthGeometry)) > Common.XmlConstants.EPSILON) // La valeur a changée
                {
                    Double oldval = m_FourthGeometry;
                    m_FourthGeometry = value;
                    NotifyPropertyChanged(nameof(FourthGeometry), oldval, value);
                }
            }
        }

        /// <summary>
        /// Quadrant
        /// </summary>
        [XmlElement]
        public Int32 Quadrant
        {
            get { return m_Quadrant; }
            set
            {
                // An integer comparison needs no tolerance; an equal value is ignored.
                if (value != m_Quadrant) // La valeur a changée
                {
                    Int32 oldval = m_Quadrant;
                    m_Quadrant = value;
                    NotifyPropertyChanged(nameof(Quadrant), oldval, value);
                }
            }
        }

        /// <summary>
        /// Rayon
        /// </summary>
        [XmlElement]
        public Double Radius
        {
            get { return m_Radius; }
            set
            {
                if (Math.Abs((value - m_Radius)) > Common.XmlConstants.EPSILON) // La valeur a changée
                {
                    // Reads through the Radius getter, which returns m_Radius, so oldval is still
                    // the value before the assignment.
                    Double oldval = Radius;
                    m_Radius = value;
                    NotifyPropertyChanged(nameof(Radius), oldval, value);
                }
            }
        }

        /// <summary>
        /// Bemerkung
        /// </summary>
        [XmlElement]
        public String Comment
        {
            get { return m_Comment; }
            set
            {
                // Static String.Equals is ordinal and accepts null: null against null counts as
                // unchanged, while null against empty counts as a change.
                if (!String.Equals(value, m_Comment)) // La valeur a changée
                {
                    String oldval = m_Comment;
                    m_Comment = value;
                    NotifyPropertyChanged(nameof(Comment), oldval, value);
                }
            }
        }

        /// <summary>
        /// Weitere Informationen
        /// </summary>
        [XmlElement]
        public String MoreInformation
        {
            get { return m_MoreInformation; }
            set
            {
                String oldval = m_MoreInformation;
                m_MoreInformation = value;
                NotifyPropertyChanged(nameof(MoreInformation), oldval, value);
            }
        }

        /// <summary>
        /// Wear
        /// </summary>
        [XmlElement]
        public Wear Wear
        {
            get { return m_Wear; }
            set
            {
                Wear oldval = m_Wear;
                m_Wear = value;
                // A non-null Wear is handed the current m_CommandManager, which may still be unset
                // if InitializeTrackable has not run yet.
                if (m_Wear != null)
                {
                    m_Wear.InitializeTrackable(m_CommandManager);
                }
                NotifyPropertyChanged(nameof(Wear), oldval, value);
            }
        }

        /// <summary>
        /// IsPreset
        /// </summary>
        [XmlElement]
        public Boolean IsPreset
        {
            get { return m_IsPreset; }
            set
            {
                Boolean oldval = m_IsPreset;
                m_IsPreset = value;
                NotifyPropertyChanged(nameof(IsPreset), oldval, value);
            }
        }

        /// <summary>
        /// UserWear
        /// </summary>
        [XmlIgnore]
        public Direction UserWear { get; set; }

        /// <summary>
        /// Werkzeug Standzeit
        /// </summary>
        [XmlIgnore]
        public ToolLife ToolLife { get; set; }

        /// <summary>
        /// Lineare Korrektur
        /// </summary>
        [XmlIgnore]
        public Direction LinearCorrection { get; set; }

        /// <summary>
        /// Lineare Korrektur part 2
        /// </summary>
        [XmlIgnore]
        public LinearCorrectionInfos LinearCorrectionInfos { get; set; }

        /// <summary>
        /// Externe Korrektur
        /// </summary>
        [XmlIgnore]
        public Direction ExternalCorrection { get; set; }

        /// <summary>
        /// Limite supérieure d'usure
        /// </summary>
        [XmlIgnore]
        public Direction MaxWearLimit { get; private set; }

        /// <summary>
        /// Limite inférieure d'usure
        /// </summary>
        [XmlIgnore]
        public Direction MinWearLimit { get; private set; }

        #endregion Properties

        #region ICloneable Members

        /// <summary>
        /// Retourne une copie du geometrie
        /// </summary>
        /// <returns>Une nouvelle instance de avec les même propriétés.</returns>
        public Object Clone()
        {
            // MemberwiseClone copies every field shallowly, so value fields and m_CommandManager
            // come across as they are, while reference members not rebuilt below, such as
            // NotUsedParameters, stay shared with the source.
            Geometry newItem = MemberwiseClone() as Geometry;

            // Ne pas se répliquer comme observeur mais partir sur une belle base.
            newItem.m_NotifyingObjectIsChanged = null;

            // A fresh collection of cloned items keeps edits to the copy's corrector values from
            // reaching the source; the assignment goes through the setter, so it notifies on the
            // copy after the field above was cleared.
            newItem.CorrectorValues = new ObservableTrackableCollection<CorrectorValue>();
            foreach (CorrectorValue correctorValue in CorrectorValues)
            {
                newItem.CorrectorValues.Add((CorrectorValue)correctorValue.Clone());
            }

            // Same rebuild for the inverting axis positions.
            newItem.InvertingAxisPositions = new ObservableTrackableCollection<InvertingAxisPosition>();
            foreach (InvertingAxisPosition invertingAxisPosition in InvertingAxisPositions)
            {
                newItem.InvertingAxisPositions.Add((InvertingAxisPosition)invertingAxisPosition.Clone());
            }

            // The owner is reset to newItem after cloning so the copy's Direction belongs to the
            // copy, whatever its Clone left there; the same pair of steps follows for each owned
            // part below.
            newItem.UserWear = (Direction)UserWear.Clone();
            newItem.UserWear.Geometry = newItem;

            newItem.ToolLife = (ToolLife)ToolLife.Clone();
            newItem.ToolLife.Geometry = newItem;

            newItem.LinearCorrection = (Direction)LinearCorrection.Clone();
            newItem.LinearCorrection.Geometry = newItem;

            newItem.LinearCorrectionInfos = (LinearCorrectionInfos)LinearCorrectionInfos.Clone();
            newItem.LinearCorrectionInfos.Geometry = newItem;

            newItem.ExternalCorrection = (Direction)ExternalCorrection.Clone();
            newItem.ExternalCorrection.Geometry = newItem;

            // The limits have private setters, which Clone can use as a member of the class.
            newItem.MaxWearLimit = (Direction)MaxWearLimit.Clone();
            newItem.MaxWearLimit.Geometry = newItem;

            newItem.MinWearLimit = (Direction)MinWearLimit.Clone();
            newItem.MinWearLimit.Geometry = newItem;

            // MemberwiseClone already copied these; assigning them again through the setters
            // raises notifications on the copy.
            newItem.AxisTorqueValue = AxisTorqueValue;
            newItem.AxisTorque = AxisTorque;
            newItem.TorqueMinValue = TorqueMinValue;
            newItem.TorqueMaxValue = TorqueMaxValue;
            // With a null Wear the copy keeps the null from MemberwiseClone; otherwise the cloned
            // Wear goes through the setter, which hands it the m_CommandManager copied from the
            // source.
            if (Wear != null)
            {
                newItem.Wear = (Wear)Wear.Clone();
            }

            return newItem;
        }

        #endregion ICloneable Members
    }
}
