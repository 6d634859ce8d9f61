/*
 * Holds the header data of a zone catalog: author, date, an extra text field, the machine type and
 * the measuring unit. Like Zone, it derives from TrackableBase, and each setter stores the new
 * value and then calls OnPropertyHasChanged with the property name, the old value and the new
 * value. ZoneCatalog reads and flips Unit when it converts zone coordinates.
 */
using System.Text;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.ZoneCatalogObject.Data
{
        /// <summary> The informations of the catalog file </summary>
        public partial class ZoneCatalogInfos : TrackableBase
        {
                   #region Member
            /// <summary>
            /// The text fields, including m_Date, are plain strings. Nothing here parses or checks
            /// their content.
            /// </summary>
            string m_Author;
            string m_Date;
            string m_Other;
            EnumMachineType m_MachineType;
            EnumUnit m_Unit;
            #endregion Member

            #region Constructor
            /// <summary>
            /// New headers start with machine type UNKNOWN, unit MM and empty strings. Every
            /// default goes through a setter, so each one raises a change notification.
            /// </summary>
            public ZoneCatalogInfos() : base()
            {
                MachineType = EnumMachineType.UNKNOWN;
                Unit = EnumUnit.MM;
                Author = "";
                Date = "";
                Other = "";
            }
            #endregion

            #region  Properties

            public string Author
            {
                get
                {
                    return m_Author;
                }

                set
                {
                    // The prior value is kept so the notification can carry both the old and the
                    // new value.
                    string lVar = m_Author;
                    m_Author = value;
                    OnPropertyHasChanged(this, nameof(Author), lVar, value);
                }
            }

            public string Date
            {
                get
                {
                    return m_Date;
                }

                set
                {
                    string lVar = m_Date;
                    m_Date = value;
                    OnPropertyHasChanged(this, nameof(Date), lVar, value);
                }
            }

            public string Other
            {
                get
                {
                    return m_Other;
                }

                set
                {
                    string lVar = m_Other;
                    m_Other = value;
                    OnPropertyHasChanged(this, nameof(Other), lVar, value);
                }
            }
            /// <summary>
            /// ZoneCatalog.ConvertZone picks the direction of conversion from this value and then
            /// sets it. Setting Unit directly only relabels the catalog and does not rescale any
            /// zone coordinates.
            /// </summary>
            public EnumUnit Unit
            {
                get
                {
                    return m_Unit;
                }

                set
                {
                    EnumUnit lVar = m_Unit;
                    m_Unit = value;
                    OnPropertyHasChanged(this, nameof(Unit), lVar, value);
                }
            }
            public EnumMachineType MachineType
            {
                get
                {
                    return m_MachineType;
                }

                set
                {
                    EnumMachineType lVar = m_MachineType;
                    m_MachineType = value;
                    OnPropertyHasChanged(this, nameof(MachineType), lVar, value);
                }
            }
            #endregion Properties

        }
}
