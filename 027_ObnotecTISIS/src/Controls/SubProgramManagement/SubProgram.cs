using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    /// <summary>
    /// Describes one subprogram for display and search. Every setter raises PropertyChanged, even
    /// when the value is the same.
    /// </summary>
    public partial class SubProgram : INotifyPropertyChanged
    {
        #region Members

        private string mFileName;
        private int mNumber;
        private string mComment;
        private int mPath;
        private string mIsoCode;

        #endregion

        public SubProgram()
        {
        }

        /// <summary>
        /// File name of this subprogram.
        /// </summary>
        public string FileName
        {
            get
            {
                return mFileName;
            }

            set
            {
                mFileName = value;
                OnPropertyChanged("FileName");
            }
        }

        /// <summary>
        /// Number of this subprogram.
        /// </summary>
        public int Number
        {
            get
            {
                return mNumber;
            }

            set
            {
                mNumber = value;
                OnPropertyChanged("Number");
            }
        }

        /// <summary>
        /// Comment to give some additional informations to the Operator.
        /// </summary>
        public string Comment
        {
            get
            {
                return mComment;
            }

            set
            {
                mComment = value;
                OnPropertyChanged("Comment");
            }
        }

        /// <summary>
        /// Path number of this subprogram.
        /// </summary>
        public int Path
        {
            get
            {
                return mPath;
            }

            set
            {
                mPath = value;
                OnPropertyChanged("Path");
            }
        }

        /// <summary>
        /// Content of the subprogram.
        /// </summary>
        public string IsoCode
        {
            get
            {
                return mIsoCode;
            }

            set
            {
                mIsoCode = value;
                OnPropertyChanged("IsoCode");
            }
        }

        /// <summary>
        /// Check whether this <see cref="SubProgram"/> matches given search or filter string.
        /// </summary>
        /// <param name="_SearchText">The string to find inside <see cref="SubProgram"/> field.</param>
        /// <param name="_IgnoreCase">Whether search string should be case insensitive.</param>
        /// <returns><c>true</c> when the filter string matches the given <see cref="SubProgram"/>.</returns>
        public bool Contains(string _SearchText, bool _IgnoreCase = true)
        {
            // An empty or null search matches everything, so an empty filter shows all
            // subprograms.
            if (string.IsNullOrEmpty(_SearchText))
            {
                return true;
            }

            // The search text is lowercased only when _IgnoreCase is true, so a case-sensitive
            // search matches the text as given.
            string searchText = _IgnoreCase ? _SearchText.ToLower() : _SearchText;

            string filterName = _IgnoreCase ? FileName?.ToLower() : FileName;
            // Only the number's digits are searched, for example 12 gives "12". A prefix letter is
            // not part of this text.
            string filterO = _IgnoreCase ? Number.ToString().ToLower() : Number.ToString();
            
            // Possibility to search letter 'O' as letter 'D'.
            string filterD = _IgnoreCase? Number.ToString().ToLower().Replace("o", "d") : Number.ToString().Replace("o", "d");

            string filterComment = _IgnoreCase ? Comment?.ToLower() : Comment;

            // A subprogram matches if the text is found in the file name, either number text, or
            // the comment. A null file name or comment never matches. The ISO code and the path
            // are not searched.
            return ((filterName != null && filterName.Contains(searchText)) ||
                       filterO.Contains(searchText) ||
                       filterD.Contains(searchText) ||
                       (filterComment != null && filterComment.Contains(searchText)));
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method called when a property is changed.
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The event is raised on the calling thread. The property names are given as literals,
            // so a renamed property must have its string updated too.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }

}
