using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Localization.Data.Serialization;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// Undo/redo framework (097) driven through tracked data classes of 048 (LocalizedString,
    /// LanguageFile with its ObservableTrackableCollection).
    /// </summary>
    public class CommandManagerTests
    {
        private static LanguageFile TrackedFile(CommandManager _Manager)
        {
            var file = new LanguageFile();
            file.InitializeTrackable(_Manager);
            return file;
        }

        [Fact]
        public void UndoAndRedo_OfATrackedPropertyChange()
        {
            var manager = new CommandManager();
            var text = new LocalizedString();
            text.InitializeTrackable(manager);
            text.Value = "a";
            text.Value = "b";

            manager.Undo();
            Assert.Equal("a", text.Value);
            // The setter run by Undo is not recorded again.
            Assert.Single(manager.UndoStack);
            Assert.Single(manager.RedoStack);

            manager.Redo();
            Assert.Equal("b", text.Value);
            Assert.False(manager.IsRedoEnable);
        }

        [Fact]
        public void Group_IsUndoneAndRedoneAsOneStep()
        {
            var manager = new CommandManager();
            var file = TrackedFile(manager);
            var text = new LocalizedString { Name = "k" };

            manager.BeginGroup();
            file.LCID = 12;
            file.Strings.Add(text);
            text.Value = "v";              // the added item was given the manager by the collection
            manager.EndGroup();

            Assert.Single(manager.UndoStack);
            manager.Undo();
            Assert.Equal(0, file.LCID);
            Assert.Empty(file.Strings);
            Assert.Null(text.Value);
            Assert.False(manager.IsUndoEnable);

            manager.Redo();
            Assert.Equal(12, file.LCID);
            Assert.Same(text, Assert.Single(file.Strings));
            Assert.Equal("v", text.Value);
        }

        [Fact]
        public void UndoOfARemove_PutsTheItemBackAtItsIndex()
        {
            var manager = new CommandManager();
            var file = TrackedFile(manager);
            var a = new LocalizedString { Name = "a" };
            var b = new LocalizedString { Name = "b" };
            var c = new LocalizedString { Name = "c" };
            file.Strings.Add(a);
            file.Strings.Add(b);
            file.Strings.Add(c);

            file.Strings.Remove(b);
            manager.Undo();

            Assert.Equal(new[] { a, b, c }, file.Strings);
        }

        [Fact]
        public void NewChangeAfterUndo_DropsTheRedoHistory()
        {
            var manager = new CommandManager();
            var text = new LocalizedString();
            text.InitializeTrackable(manager);
            text.Value = "a";
            manager.Undo();

            text.Value = "c";

            Assert.False(manager.IsRedoEnable);
            manager.Redo();
            Assert.Equal("c", text.Value);
        }

        [Fact]
        public void IsModified_FollowsTheHistoryFromTheLastReset()
        {
            var manager = new CommandManager();
            var text = new LocalizedString();
            text.InitializeTrackable(manager);
            var raised = new System.Collections.Generic.List<string>();
            manager.PropertyChanged += (_S, _E) => raised.Add(_E.PropertyName);

            text.Value = "a";
            Assert.True(manager.IsModified);
            Assert.Contains(nameof(CommandManager.IsModified), raised);

            manager.ResetModified();
            Assert.False(manager.IsModified);
            manager.Undo();
            Assert.True(manager.IsModified);
            manager.Redo();
            Assert.False(manager.IsModified);

            // Forgetting the history keeps unsaved changes visible.
            text.Value = "b";
            manager.ClearHistory();
            Assert.True(manager.IsModified);
            Assert.False(manager.IsUndoEnable);
        }

        [Fact]
        public void NothingIsRecorded_WhileSuspended()
        {
            var manager = new CommandManager();
            var text = new LocalizedString();
            text.InitializeTrackable(manager);

            manager.Suspend();
            manager.Suspend();
            text.Value = "a";
            manager.Resume();
            text.Value = "b";              // still inside the outer Suspend
            manager.Resume();

            using (new TemporarySuspendHelper(manager))
            {
                using (new TemporarySuspendHelper(manager))
                {
                }
                text.Value = "c";          // the inner helper did not end the outer suspension
            }

            Assert.False(manager.IsUndoEnable);
            Assert.False(manager.IsModified);
            text.Value = "d";
            Assert.True(manager.IsUndoEnable);
        }

        [Fact]
        public void ChangesWithoutManager_AreOnlyNotified()
        {
            var text = new LocalizedString();
            string changed = null;
            text.PropertyChanged += (_S, _E) => changed = _E.PropertyName;

            text.NeedReview = true;

            Assert.Equal(nameof(LocalizedString.NeedReview), changed);
            Assert.Null(text.CommandManager);
        }
    }
}
