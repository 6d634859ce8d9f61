/*
 * Data holder that groups a ToolArticle with an Items.Article, an ID, a file name, a machine type
 * and a Found flag. It has no behaviour of its own: every value is set from outside and starts at
 * zero, null or false.
 */
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISISDiff.Diff.ToolsDiff
{
    public class ExtToolArticle
    {
        #region Members
        private int mID;
        private ToolArticle mArticle;
        private Items.Article mSaveArticle;
        private string mFileName;
        private EnumMachineType mMachineType;
        private bool mFound;
        #endregion
        #region Properties
        public int ID { get => mID; set => mID = value; }
        public ToolArticle Article { get => mArticle; set => mArticle = value; }
        public Items.Article SaveArticle { get => mSaveArticle; set => mSaveArticle = value; }
        public string FileName { get => mFileName; set => mFileName = value; }
        public EnumMachineType MachineType { get => mMachineType; set => mMachineType = value; }
        public bool Found { get => mFound; set => mFound = value; }
        #endregion
        #region Methods
        #endregion
    }
}
