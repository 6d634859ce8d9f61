using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History
{
    /// <summary>
    /// This class provides all necessary to manage an History.
    /// The History Class contains a set of entries organized under a shifting queue methodology.
    /// </summary>
    public class History : ICloneable, IEquatable<History>
    {
        /// <summary>
        /// Entries form a ring of up to five lines; CurrentLine is the count up to and including
        /// the newest entry, so the newest sits at CurrentLine - 1.
        /// </summary>
        ObservableCollection<HistoryEntry> mEntries;
        int mnCurrentLine;
        const short mnMaxEntriesInQueue = 5;

        public History()
        {
            this.Entries = new ObservableCollection<HistoryEntry>();
            // A new history starts at the last slot, so the first NewEntry wraps to index 0.
            this.CurrentLine = mnMaxEntriesInQueue;
        }

        [DataMember]
        public ObservableCollection<HistoryEntry> Entries
        {
            get
            {
                return mEntries;
            }
            set
            {
                mEntries = value;
            }
        }
        [DataMember]
        public int CurrentLine 
        {
            get
            {
                return mnCurrentLine;
            }
            set
            {
                mnCurrentLine = value;
            }
        }

        /// <summary>
        /// This function returns a list containing all the entries in the History ordered from the latest one to the old ones.
        /// </summary>
        public IEnumerable<HistoryEntry> GetSortedEntries()
        {
            List<HistoryEntry> oResult = new List<HistoryEntry>();

            // Walks from the newest back to index 0, then from the end of the list down to
            // CurrentLine. With five entries and CurrentLine 2 the order is 1, 0, 4, 3, 2.
            for (int nIndex = Math.Min(mnCurrentLine, this.Entries.Count)-1; nIndex >= 0; nIndex--)
            {
                oResult.Add(this.Entries[nIndex]);
            }
            for (int nIndex = this.Entries.Count-1; nIndex > mnCurrentLine - 1; nIndex--)
            {
                oResult.Add(this.Entries[nIndex]);
            }
            return oResult;
        }

        /// <summary>
        /// This function returns the latest available entry in Queue.
        /// If the Queue is empty the function returns a null object.
        /// </summary>
        public HistoryEntry GetLastEntry()
        {
            // CurrentLine 0 or larger than the entry count gives null instead of an out-of-range
            // error.
            if (mnCurrentLine > 0 && mnCurrentLine <= this.Entries.Count)
            {
                return this.Entries[mnCurrentLine - 1];
            }
            return null;
        }

        /// <summary>
        /// This function creates a new entry in queue.
        /// This function also updates the Current index as well as the index of future elements contained in the queue (just in case some elements were added as a future event)
        /// </summary>
        public void NewEntry(string _Author, DateTime _DateTime)
        {
            int nTempIndex = mnCurrentLine + 1;
            int nIndexOfNewElement = mnCurrentLine;

            // Past the fifth slot the ring wraps: CurrentLine 5 gives a new index of 0.
            if (nTempIndex > mnMaxEntriesInQueue)
            {
                nIndexOfNewElement = 0;
            }

            // When the target slot is not yet present, the entry is appended at the end of the list.
            if (this.Entries.Count <= nIndexOfNewElement)
            {
                nIndexOfNewElement = this.Entries.Count;
            }

            ObservableCollection<HistoryEntry> oEntries = this.Entries;
            int nInsertIndex = nIndexOfNewElement;
            HistoryEntry oHistoryEntry = new HistoryEntry();
            oHistoryEntry.Author = _Author;
            oHistoryEntry.AuthorType = EnumAuthorType.Unknown;
            oHistoryEntry.Date = _DateTime;
            // The text form is 19 characters, matching the width ToBytes copies per entry.
            oHistoryEntry.StringDate = _DateTime.ToString("dd/MM/yyyy HH:mm:ss");
            // An existing slot is overwritten; otherwise the entry is appended.
            if (nInsertIndex < oEntries.Count)
            {
                oEntries[nInsertIndex] = oHistoryEntry;
            }
            else
            {
                oEntries.Add(oHistoryEntry);
            }

            mnCurrentLine = nIndexOfNewElement + 1;
        }

        public void Add(HistoryEntry _HistoryEntry)
        {
            this.Entries.Add(_HistoryEntry);
        }

        public void Add(History _History)
        {
            IEnumerator<HistoryEntry> oEnumerator = _History.Entries.GetEnumerator();
            while (oEnumerator.MoveNext())
            {
                HistoryEntry oHistoryEntry = oEnumerator.Current;
                this.Entries.Add(oHistoryEntry);
            }
        }

        public void Remove(HistoryEntry _HistoryEntry)
        {
            bool bResult = this.Entries.Remove(_HistoryEntry);
        }

        /// <summary>
        /// This function transforms the content of the object into an array of Bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            // Fixed 1024-byte buffer: each entry takes a 40-byte stride, then CurrentLine as up to
            // two characters follows the last entry.
            byte[] anResult = new byte[1024];
            int nIndex = 0;

            IEnumerator<HistoryEntry> oEnumerator = this.Entries.GetEnumerator();
            while (oEnumerator.MoveNext())
            {
                MarshalHelper.CopyStringIntoByteBuffer(oEnumerator.Current.StringDate, 19, anResult, nIndex, 38);
                nIndex += 40;
            }
            MarshalHelper.CopyStringIntoByteBuffer(mnCurrentLine.ToString(), 2, anResult, nIndex, 58);
            return anResult;
        }
        /// <summary>
        /// This function copies the entire contend of the History into the given History object
        /// </summary>
        /// <param name="_History">History Object receiving the copied History</param>
        public void CopyTo(History _History)
        {
            // Entries already in the target are overwritten in place and extra source entries are
            // appended; target entries beyond the source count are kept.
            _History.CurrentLine = this.CurrentLine;

            int nCount = 0;
            IEnumerator<HistoryEntry> oEnumerator = this.Entries.GetEnumerator();

            while (oEnumerator.MoveNext())
            {
                HistoryEntry oHistoryEntry = oEnumerator.Current;
                if (nCount < _History.Entries.Count)
                {
                    oHistoryEntry.CopyTo(_History.Entries[nCount]);
                }
                else
                {
                    // The appended entry is a copy, not the same instance as in this history.
                    _History.Entries.Add((HistoryEntry)oHistoryEntry.Clone());
                }
                nCount += 1;
            }
        }

        public object Clone()
        {
            // The clone gets its own list of cloned entries so changes to one history do not show
            // in the other.
            History oClone = (History)this.MemberwiseClone();
            oClone.Entries = new ObservableCollection<HistoryEntry>();
            IEnumerator<HistoryEntry> oEnumerator = this.Entries.GetEnumerator();

            while (oEnumerator.MoveNext())
            {
                HistoryEntry oHistoryEntry = oEnumerator.Current;
                oClone.Entries.Add((HistoryEntry)oHistoryEntry.Clone());
            }
            return oClone;
        }

        public bool Equals(History _Other)
        {
            if (_Other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, _Other))
            {
                return true;
            }
            bool bAreEqual = true;
            // Equal only when entries match pairwise in list order and CurrentLine matches too.
            if (this.Entries.Count == _Other.Entries.Count)
            {
                for (int nIndex = 0; nIndex < this.Entries.Count; nIndex++)
                {
                    if (!this.Entries[nIndex].Equals(_Other.Entries[nIndex]))
                    {
                        bAreEqual = false;
                        break;
                    }
                }
            }
            else
            {
                bAreEqual = false;
            }
            if (bAreEqual)
            {
                return this.CurrentLine == _Other.CurrentLine;
            }
            return false;
        }

        public override bool Equals(Object _Obj)
        {
            if (_Obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, _Obj))
            {
                return true;
            }
            // Exact type match is required, so a derived type never equals a base History.
            if (!Object.ReferenceEquals(_Obj.GetType(), this.GetType()))
            {
                return false;
            }
            return this.Equals((History)_Obj);
        }

        public override int GetHashCode()
        {
            // Hashes the list instance, not its contents, so two histories that compare equal can
            // still hash differently.
            return (this.Entries != null ? this.Entries.GetHashCode() : 0) * 397 ^ this.CurrentLine;
        }
    }
}
