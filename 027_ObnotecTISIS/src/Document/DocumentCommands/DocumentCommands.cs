/*
 * Records one change to a document snapshot as an old/new pair so that it can be undone and
 * redone: ProgramCommand works on the snapshot's program collection and SuccessionCommand on the
 * succession links of its Djp. A null old value means the change added the new one, a null new
 * value means it removed the old one, and two values mean a replacement. Undo and Redo both call
 * ApplyExclusiveReadOnlyUI on the current document before touching the snapshot and
 * NotifyPropertyChanged after it. Whether either command may be undone is decided by the UNDO_REDO
 * feature flag.
 */
using System.Collections.Generic;

using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Catalog;

using Obnotec.TISIS.Document.Structure;

namespace Obnotec.TISIS.Document.DocumentCommands
{
    public class ProgramCommand : Obnotec.TISIS.CommandManager.CommandBase
    {
        /// <summary>
        /// Either program may be null, and which one is null selects the branch taken in Undo and
        /// Redo.
        /// </summary>
        Obnotec.DNCLib.Part.Data.Program OldProgram;
        Obnotec.DNCLib.Part.Data.Program NewProgram;

        PTODocument MyParent;

        public ProgramCommand(PTODocument _Document, Obnotec.DNCLib.Part.Data.Program _OldProgram, Obnotec.DNCLib.Part.Data.Program _NewProgram)
        {
            OldProgram = _OldProgram;
            NewProgram = _NewProgram;
            MyParent = _Document;
        }

        public override void Undo()
        {
            MyParent.CurrentDocument.ApplyExclusiveReadOnlyUI();

            // Undo reverses the recorded change: an addition (old null) removes NewProgram, a
            // removal (new null) adds OldProgram back, and a replacement swaps them.
            if (OldProgram == null)
            {
                MyParent.Snapshot.Programs.Remove(NewProgram);
            }
            else
                if (NewProgram == null)
                {
                    MyParent.Snapshot.Programs.Add(OldProgram);
                }
                else
                {
                    // The new program is taken out before the old one is put back, the reverse of
                    // the order Redo uses.
                    MyParent.Snapshot.Programs.Remove(NewProgram);
                    MyParent.Snapshot.Programs.Add(OldProgram);
                }

            MyParent.CurrentDocument.NotifyPropertyChanged();
        }


        /// <summary>
        /// Like Undo and the succession command, Redo sets the document read-only before the change
        /// and notifies it after.
        /// </summary>
        public override void Redo()
        {
            MyParent.CurrentDocument.ApplyExclusiveReadOnlyUI();

            // Each case returns on its own, so NotifyPropertyChanged runs exactly once whichever
            // case applies.
            if (OldProgram == null)
            {
                MyParent.Snapshot.Programs.Add(NewProgram);
                MyParent.CurrentDocument.NotifyPropertyChanged();

                return;
            }

            if (NewProgram == null)
            {
                MyParent.Snapshot.Programs.Remove(OldProgram);
                MyParent.CurrentDocument.NotifyPropertyChanged();

                return;
            }

            // Replacement: OldProgram leaves the collection before NewProgram enters it.
            MyParent.Snapshot.Programs.Remove(OldProgram);
            MyParent.Snapshot.Programs.Add(NewProgram);
            MyParent.CurrentDocument.NotifyPropertyChanged();
        }

        /// <summary>
        /// The flag is read on every query rather than at construction, so switching the feature
        /// changes the answer for commands already recorded.
        /// </summary>
        public override bool IsUndoable
        {
            get
            {
                return
                    FeaturesManager.Get.IsAnyFeatureActive(FeaturesCommon.UNDO_REDO);
            }
        }
    }

    public class SuccessionCommand : Obnotec.TISIS.CommandManager.CommandBase
    {
        /// <summary>
        /// Same convention as ProgramCommand: a null OldLink records an added link and a null
        /// NewLink records a removed one.
        /// </summary>
        Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink OldLink;
        Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink NewLink;

        PTODocument MyParent;

        public SuccessionCommand(PTODocument _Document, Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink _OldLink,
            Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink _NewLink)
        {
            OldLink = _OldLink;
            NewLink = _NewLink;

            MyParent = _Document;
        }

        public override void Undo()
        {
            MyParent.CurrentDocument.ApplyExclusiveReadOnlyUI();
            
            // An added link is removed, a removed link is restored, and a replaced link is swapped
            // back.
            if (OldLink == null)
            {
                MyParent.Snapshot.Djp.Succession.RemoveLink(NewLink);
            }
            else
                if (NewLink == null)
            {
                MyParent.Snapshot.Djp.Succession.AddLink(OldLink);
            }
            else
            {
                MyParent.Snapshot.Djp.Succession.RemoveLink(NewLink);
                MyParent.Snapshot.Djp.Succession.AddLink(OldLink);
            }

            MyParent.CurrentDocument.NotifyPropertyChanged();
        }


        public override void Redo()
        {
            MyParent.CurrentDocument.ApplyExclusiveReadOnlyUI();

            // Redo applies the change forward, and each case mirrors the matching case in Undo.
            if (OldLink == null)
            {
                MyParent.Snapshot.Djp.Succession.AddLink(NewLink);
            }
            else if (NewLink == null)
            {
                MyParent.Snapshot.Djp.Succession.RemoveLink(OldLink);
            }
            else
            {
                MyParent.Snapshot.Djp.Succession.RemoveLink(OldLink);
                MyParent.Snapshot.Djp.Succession.AddLink(NewLink);
            }

            MyParent.CurrentDocument.NotifyPropertyChanged();
        }

        /// <summary>
        /// Same feature check as ProgramCommand, so both commands are undoable together or not at
        /// all.
        /// </summary>
        public override bool IsUndoable
        {
            get
            {
                return FeaturesManager.Get.IsAnyFeatureActive(FeaturesCommon.UNDO_REDO);
            }
        }
    }

}
