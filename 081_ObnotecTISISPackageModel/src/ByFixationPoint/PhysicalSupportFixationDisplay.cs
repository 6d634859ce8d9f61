/*
 * Display entry that groups physical supports by fixation point. Setting the fixation point also
 * makes it the sort value, and the element count is worked out on each read from the inherited
 * PhysicalSupports list, filtered by ToolSystemNumber.
 */
using System.Linq;

namespace Obnotec.TISIS.Package.Model.ByFixationPoint
{
    public class PhysicalSupportFixationDisplay : PhysicalSupportDisplayBase
    {
        #region Private Variables

        private int fixationPoint;
        private int toolSystemNumber;
        private object sortPropertyValue;

        #endregion

        #region Constructors

        public PhysicalSupportFixationDisplay()
            : base()
        { }

        #endregion

        #region Public Properties
        /// <summary>
        /// Indica el plano de fijación enviado por el PLC
        /// </summary>
        public int FixationPoint
        {
            get
            {
                return fixationPoint;
            }
            set
            {
                fixationPoint = value;
                // The fixation point becomes the sort value, so setting SortPropertyValue directly
                // only holds until the next assignment here.
                SortPropertyValue = value;
            }
        }

        public int ToolSystemNumber
        {
            get
            {
                return toolSystemNumber;
            }
            set
            {
                toolSystemNumber = value;
            }
        }

        public int NumberOfElements
        {
            get
            {
                // Counts supports, not positions: a support with two matching positions counts
                // once. The result is not cached, and changing ToolSystemNumber changes it without
                // raising any change notification.
                return PhysicalSupports.Count(p => p.Positions.Any(pos => pos.GetToolSupportPosition() == ToolSystemNumber));
            }
        }

        public override object SortPropertyValue
        {
            get
            {
                return sortPropertyValue;
            }
            set
            {
                sortPropertyValue = value;
            }
        }

        #endregion

        #region Public Methods

        public override void Refresh()
        {
            // Only EntryStatus is re-announced, so listeners re-read just that property.
            NotifyPropertyChanged("EntryStatus");
        }

        #endregion
    }
}
