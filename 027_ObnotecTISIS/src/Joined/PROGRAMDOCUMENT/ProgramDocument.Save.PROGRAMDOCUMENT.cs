// Steps of the program document's save: the file write and the new part ID
// a part gets when it is stored at another place.
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    public partial class ProgramDocument
    {
        /// <summary>Writes the program's script to the document's file (<see cref="SaveCopy(string)"/>).</summary>
        public void WriteFile()
        {
            this.SaveCopy(this.CurrentFileName);
        }

        /// <summary>
        /// Gives the part a new (generated) part ID: a part stored at another place than its
        /// master is a new master part.
        /// </summary>
        public void ChangePartIDOnBasementLocationChange()
        {
            if (this.ProgramFile == null || this.ProgramFile.Data == null || this.ProgramFile.Data.Header == null)
                return;

            this.ProgramFile.Data.Header.PartID = PartGuid.NewGuid();
        }
    }
}
