/*
 * Holds one compared cell: the colored segments of a diff, the text lines they belong to, and the
 * editor line number. Segments is a tracked collection, so InitializeTrackable hands the command
 * manager to the item and then to the collection. Replacing the collection through its setter
 * initializes the new one with the item's current manager. ToText flattens the lines into one
 * string, and CheckAllNotVisible recomputes AllNotVisible from the segments; neither runs by
 * itself when the collections change.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ICSharpCode.AvalonEdit.Document;
using Microsoft.Win32;
using Obnotec.TISISDiff.Compare;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISISDiff.Diff.IsoDiff.Colorize;
namespace Obnotec.TISISDiff.Diff.IsoDiff
{
    /// <summary>
    /// Represent one cell in the table
    /// </summary>
    public class DiffIsoItem : TrackableBase
    {
        private ObservableTrackableCollection<Segment> _Segments;
        private List<Line> _TextLine;
        private int _LineNumber;
        private bool _AllNotVisible;

        public DiffIsoItem()
        {
            Segments = new ObservableTrackableCollection<Segment>();
            TextLine = new List<Line>();
        }

        public override void InitializeTrackable(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            Segments.InitializeTrackable(_CommandManager);
        }

        /// <summary>
        /// Represent item like text
        /// </summary>
        /// <returns></returns>
        public string ToText()
        {
            // Lines are joined without separators. Each line loses one trailing carriage return
            // and gains four spaces when AfterIsSpace is set, so "G01\r" with AfterIsSpace
            // followed by "X10\r" gives "G01    X10".
            string text = "";

            foreach (Line item in TextLine)
            {
                string itemText = item.Text; 
                text += RemoveEnd(itemText);
                if (item.AfterIsSpace)
                {
                    text += "    ";
                }
            }

            return text;
        }

        private string RemoveEnd(string test)
        {
            // The length check keeps empty strings out: for "" both LastIndexOf and Length - 1 are
            // -1, and Substring(0, -1) would throw. Only a single final '\r' is removed.
            if (test.Length > 0 && test.LastIndexOf('\r') == test.Length - 1)
            {
                return test.Substring(0, test.Length - 1);
            }
            return test;
        }
        /// <summary>
        /// Check if all segment is not visible
        /// </summary>
        public void CheckAllNotVisible()
        {
            // Starts true and is cleared by any visible segment, so an item with no segments
            // counts as all not visible.
            AllNotVisible = true;

            foreach (Segment s in Segments)
            {
                if (s.IsVisible)
                {
                    AllNotVisible = false;
                }
            }
        }

        #region Variable

        /// <summary>
        /// Collection of Section with color Result of diff
        /// </summary>
        public ObservableTrackableCollection<Segment> Segments
        {
            get
            {
                return _Segments;
            }
            set
            {
                var oldValue = _Segments;
                _Segments = value;
                // The new collection must not be null, because it is initialized with this item's
                // manager before the change is reported.
                _Segments.InitializeTrackable(CommandManager);
                OnPropertyChanged("Segments", oldValue, value);
            }
        }

        /// <summary>
        /// Store collection of string
        /// </summary>
        public List<Line> TextLine
        {
            get
            {
                return _TextLine;
            }
            set { _TextLine = value; }
        }

        /// <summary>
        /// Line Number in the editor text
        /// </summary>
        public int LineNumber
        {
            get { return _LineNumber; }
            set { _LineNumber = value; }
        }

        /// <summary>
        /// Is all diff item is color it return true
        /// </summary>
        public bool AllNotVisible
        {
            get { return _AllNotVisible; }
            set { _AllNotVisible = value; }
        }
        #endregion
    }
}
