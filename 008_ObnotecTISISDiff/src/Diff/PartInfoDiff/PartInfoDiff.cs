/*
 * Represents one left/right pair of part-info texts and decides whether the two sides differ.
 * PartInfoInformation holds one side's text, label, file name and display flags. Most of its
 * setters report old and new values through OnPropertyChanged. PartInfoDiff keeps one such object
 * per side. CheckDiff compares the two texts line by line with DiffLine and stores the outcome in
 * IsDiff. A side that is null counts as absent, so a part info present on only one side is always
 * reported as a difference.
 */
using System.Linq;

using Mono.Options;


using Obnotec.TISIS.Common.Utils;
using Obnotec.TISIS.CommandManager;
using System.Windows;

using Obnotec.TISISDiff.Compare;

namespace Obnotec.TISISDiff.Diff.PartInfoDiff
{
    /// <summary>
    /// Compares a left and a right PartInfoInformation; either side may be null when the part info
    /// exists on only one side.
    /// </summary>
    public class PartInfoDiff : Obnotec.TISISDiff.Compare.Diff
    {

        #region trackable Properties  
        /// <summary>
        /// Unlike the side properties, setting Label does not go through OnPropertyChanged, so the
        /// change raises no notification.
        /// </summary>
        public string Label
        {
            get { return label; }
            set
            {
                label = value;
            }
        }

        /// <summary>
        /// The setter records old and new value but does not recompute IsDiff; call CheckDiff after
        /// replacing either side.
        /// </summary>
        public PartInfoInformation LeftInfo
        {
            get { return leftInfo; }
            set
            {
                var oldValue = leftInfo;
                leftInfo = value;
                OnPropertyChanged("LeftInfo", oldValue, value);
            }
        }

        public PartInfoInformation RightInfo
        {
            get { return rightInfo; }
            set
            {
                var oldValue = rightInfo;
                rightInfo = value;
                OnPropertyChanged("RightInfo", oldValue, value);
            }
        }

        #endregion

        #region Fields  


        private PartInfoInformation leftInfo;
        private PartInfoInformation rightInfo;
        private string  label;

        #endregion

        #region Public methods  

        /// <summary>
        /// IsDiff is reset first, so the result reflects only the current sides. Both null gives
        /// false, exactly one null gives true, and two texts give true only if DiffLine yields at
        /// least one non-EQUAL operation. For example, texts "A\nB" and "A\nC" differ on the second
        /// line, so the result is true.
        /// </summary>
        public bool     CheckDiff()
        {
            this.IsDiff = false;
            if (this.LeftInfo != null)
            {
                if (this.RightInfo != null)
                {
                    // Any single non-EQUAL operation is enough to set the flag; later operations
                    // only set it again.
                    foreach (Obnotec.TISIS.Common.Utils.Diff diff in DiffLine(this.LeftInfo.Text, this.RightInfo.Text).Where(a => a.operation != Operation.EQUAL))
                    {
                        this.IsDiff = true;
                    }
                }
                else
                {
                    this.IsDiff = true;
                }
            }
            else
            {
                if (this.RightInfo != null)
                {
                    this.IsDiff = true;
                }
            }
            return this.IsDiff;
        }


        #endregion
    }
    /// <summary>
    /// One side of a part-info comparison: the text that is compared, plus label, file name and
    /// flags for display.
    /// </summary>
    public class PartInfoInformation : TrackableBase
    {
        #region trackable Properties    
        public string           Text
        {
            get { return text; }
            set
            {
                var oldValue = text;
                text = value;
                OnPropertyChanged("Text", oldValue, value);
            }
        }

        public string           Label
        {
            get { return label; }
            set
            {
                var oldValue = label;
                label = value;
                OnPropertyChanged("Label", oldValue, value);
            }
        }

        public bool             IsLeft
        {
            get { return isLeft; }
            set
            {
                var oldValue = isLeft;
                isLeft = value;
                OnPropertyChanged("IsLeft", oldValue, value);
            }
        }

        public bool             IsVisible
        {
            get { return isVisible; }
            set
            {
                var oldValue = isVisible;
                isVisible = value;
                OnPropertyChanged("IsVisible", oldValue, value);
            }
        }

        public bool             IsRealPartInfo
        {
            get { return isRealPartInfo; }
            set
            {
                var oldValue = isRealPartInfo;
                isRealPartInfo = value;
                OnPropertyChanged("IsRealPartInfo", oldValue, value);
            }
        }

        /// <summary>
        /// IsEnabled and FileName are set without OnPropertyChanged, so changes to them raise no
        /// notification.
        /// </summary>
        public bool             IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
            }
        }

        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
            }
        }

        #endregion

        #region Fields  

        private string      text;
        private string      label;
        private bool        isLeft;
        private bool        isVisible;
        private bool        isRealPartInfo;
        private string      fileName;
        private bool        isEnabled;

        #endregion

        #region Public methods  

        /// <summary>
        /// Goes through the property setters, so Text and Label raise change notifications during
        /// construction. Every object built here is marked as a real part info; only a later
        /// assignment can clear IsRealPartInfo.
        /// </summary>
        public                              PartInfoInformation(string _Text, string _Label, string _FileName, bool _IsEnabled = true)
        {
            this.Text = _Text;
            this.Label = _Label;
            this.FileName = _FileName;
            this.IsEnabled = _IsEnabled;
            this.IsRealPartInfo = true;
        }



        #endregion

    }

}
