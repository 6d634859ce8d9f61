/*
 * Groups a catalog header (ZoneCatalogInfos) with an observable, trackable collection of Zone
 * items, all under one command manager. InitializeTrackable hands the manager down to both
 * children, and replacing either child through its setter initializes the new object with this
 * object's current CommandManager. ConvertZone switches the header unit between MM and INCH and
 * rescales every zone's coordinates to match.
 */
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.ZoneCatalogObject.Data
{
    public partial class ZoneCatalog : TrackableBase
    {
        #region Member

        ZoneCatalogInfos m_Informations;
        ObservableTrackableCollection<Zone> m_Zones;
        #endregion Member
        #region Constructor

        /// <summary>
        /// The constructor assigns through the setters, so both children are initialized with
        /// whatever CommandManager the base constructor left in place, before any manager is passed
        /// in.
        /// </summary>
        public ZoneCatalog(): base()
        {
            Zones = new ObservableTrackableCollection<Zone>();
            Informations = new ZoneCatalogInfos();
        }
        /// <summary>
        /// The base class is initialized first, and then the same manager is passed on to the
        /// current header and collection objects, so changes in the children reach the same
        /// manager.
        /// </summary>
        public override void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);

            m_Informations.InitializeTrackable(_CommandManager);
            m_Zones.InitializeTrackable(_CommandManager);
        }
        #endregion Constructor

        #region Properties

        public ZoneCatalogInfos Informations
        {
            get
            {
                return m_Informations;
            }

            set
            {
                ZoneCatalogInfos lVar = m_Informations;
                m_Informations = value;
                m_Informations.InitializeTrackable(CommandManager);
                OnPropertyHasChanged(this, nameof(Informations), lVar, value);
            }
        }

        public ObservableTrackableCollection<Zone> Zones
        {
            get
            {
                return m_Zones;
            }

            set
            {
                ObservableTrackableCollection<Zone> lVar = m_Zones;
                m_Zones = value;
                m_Zones.InitializeTrackable(CommandManager);
                OnPropertyHasChanged(this, nameof(Zones), lVar, value);
            }
        }
        #endregion Properties

        #region Methode

        /// <summary>
        /// The ratio and rounding precision are chosen from the current unit. MM gives ratio 1/25.4
        /// and the unit becomes INCH, so X = 50.8 becomes 2.0. INCH gives ratio 25.4 with 7 digits
        /// and the unit becomes MM, so 0.12345 becomes 3.13563. Any other unit keeps ratio 1.0 and
        /// its unit, and values are only re-rounded to 5 digits through ToRoundDouble.
        /// </summary>
        public void ConvertZone()
        {

            double lRatio = 1.0;
            int nbDigits = 5;
            switch (Informations.Unit)
                {
                    case EnumUnit.MM:
                        // When leaving METRIC the values are divided by 25.4 and kept to
                        // 5 digits.
                        lRatio = 1.0 / 25.4;

                        nbDigits = 5;

                        Informations.Unit = EnumUnit.INCH;
                        break;
                    case EnumUnit.INCH:
                        lRatio = 25.4;

                        nbDigits = 7;

                        Informations.Unit = EnumUnit.MM;

                        break;
                    default:
                        lRatio = 1.0;

                        nbDigits = 5;
                  
                    break;
                    
                }
            // The unit is already switched before this loop runs. Each coordinate is multiplied,
            // then rounded, then assigned through its notifying setter. Converting twice gives
            // back the original unit, but the values carry the rounding of both passes.
            foreach (Zone lZone in Zones)
            {
                double _val = lZone.XGeometry * lRatio;
                lZone.XGeometry = _val.ToRoundDouble(nbDigits);
                _val = lZone.YGeometry * lRatio;
                lZone.YGeometry = _val.ToRoundDouble(nbDigits);
                _val = lZone.ZGeometry * lRatio;
                lZone.ZGeometry = _val.ToRoundDouble(nbDigits);

            }
        }
        #endregion Methode
    }
}
