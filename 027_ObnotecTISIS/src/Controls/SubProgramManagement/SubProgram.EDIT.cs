// The sub-program manager reads a sub-program's file name "low_high_comment"
// into these names; they are joined to the sub-program's number, path and comment.
namespace Obnotec.TISIS.Controls.SubProgramManagement
{
    public partial class SubProgram
    {
        private string mHigthIndexComment;

        /// <summary>First part of the file name: the sub-program number (<see cref="Number"/>).</summary>
        public int LowIndex
        {
            get { return Number; }
            set { Number = value; }
        }

        /// <summary>Comment of the file name (<see cref="Comment"/>).</summary>
        public string LowIndexComment
        {
            get { return Comment; }
            set { Comment = value; }
        }

        /// <summary>Second part of the file name: the path (<see cref="Path"/>).</summary>
        public int HigthIndex
        {
            get { return Path; }
            set { Path = value; }
        }

        /// <summary>Comment that follows the second part of the file name.</summary>
        public string HigthIndexComment
        {
            get
            {
                return mHigthIndexComment;
            }

            set
            {
                mHigthIndexComment = value;
                OnPropertyChanged("HigthIndexComment");
            }
        }
    }
}
