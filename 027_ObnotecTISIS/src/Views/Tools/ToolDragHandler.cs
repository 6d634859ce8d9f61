/*
 * Serves as the drag source for a tool ListView and permits dragging only EditingTool items.
 * Holding Control when the drag starts selects a Move effect and runs DragMoveTool; otherwise it
 * selects Copy and runs DragCopyTool. The clipboard's first format is saved at drag start and
 * written back when the drag drops, is cancelled or throws. A cancelled drag without Control opens
 * the tool's article through EditGenericTool.
 */
using GongSolutions.Wpf.DragDrop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.Utils;

namespace Obnotec.TISIS.Views.Tools
{
    public class ToolDragHandler : IDragSource
    {
        /// <summary>
        /// Set by CanStartDrag and read by DragCancelled, so it reflects the item last checked.
        /// </summary>
        private Tool selected_tool;
        private bool dropped;
        /// <summary>
        /// True when Control was held at drag start; it selects Move over Copy and suppresses the
        /// edit on cancel.
        /// </summary>
        private bool drag_cancel;
        /// <summary>
        /// Holds at most one format/data pair from the latest snapshot.
        /// </summary>
        private IDictionary<string, object> last_clipboard;

        public ToolDragHandler()
        {
            this.last_clipboard = new Dictionary<string, object>();
        }

        public void StartDrag(IDragInfo _DragInfo)
        {
            // The snapshot comes first, so what gets restored is the clipboard as it was before
            // this drag did anything.
            this.save_to_clipboard();

            this.dropped = false;
            this.drag_cancel = (Keyboard.Modifiers & ModifierKeys.Control) > 0;

            int _selected_tools_count = _DragInfo.SourceItems.Cast<object>().Count();

            // One item is passed as itself and several as a list; with none, Data is left as it
            // was.
            if (_selected_tools_count == 1)
            {
                _DragInfo.Data = _DragInfo.SourceItems.Cast<object>().First();
            }
            else if (_selected_tools_count > 1)
            {
                _DragInfo.Data = _DragInfo.SourceItems.Cast<object>().ToList();
            }

            ListView _source_lv = _DragInfo.VisualSource as ListView;

            // Non-ListView sources and items without a visual or a Tag stop here with Data set but
            // no effect chosen and no command run.
            if (_source_lv == null)
                return;

            _source_lv.Has_Drop_Log_Id();
            _source_lv.Set_Drop_Log_Id(_DragInfo.SourceItem);

            if (_DragInfo.VisualSourceItem == null) 
                return;

            if (_source_lv.Tag == null)
                return;

            if (this.drag_cancel)
            {
                _DragInfo.Effects = DragDropEffects.Move;

                // Commands run only if CanExecute allows, with null parameter and target.
                if (ApplicationCommands.DragMoveTool.CanExecute(null, null))
                {
                    ApplicationCommands.DragMoveTool.Execute(null, null);
                }
            }
            else
            {
                _DragInfo.Effects = DragDropEffects.Copy;

                if (ApplicationCommands.DragCopyTool.CanExecute(null, null))
                {
                    ApplicationCommands.DragCopyTool.Execute(null, null);
                }
            }
        }

        public bool CanStartDrag(IDragInfo _DragInfo)
        {
            // Any non-Tool item or Tool other than EditingTool is refused, but the field is
            // overwritten either way.
            this.selected_tool = _DragInfo.SourceItem as Tool;

            if (this.selected_tool != null)
            {
                if (this.selected_tool is EditingTool)
                {
                    return this.dropped == false;
                }
            }

            return false;
        }

        public void Dropped(IDropInfo _DropInfo)
        {
            // Writes the saved clipboard entry back.
            this.clear_dragdrop_entries(); 
            this.dropped = false;
        }

        public void DragCancelled()
        {
            // Without Control, a cancelled drag is turned into an edit of the dragged tool's
            // article.
            if (!this.drag_cancel)
            {
                if (this.selected_tool != null)
                {
                    if (ApplicationCommands.EditGenericTool.CanExecute(this.selected_tool.GetToolArticle()))
                    {
                        ApplicationCommands.EditGenericTool.Execute(this.selected_tool.GetToolArticle());
                    }
                }
            }

            this.clear_dragdrop_entries();
            this.dropped = false;
        }

        public bool TryCatchOccurredException(Exception exception)
        {
            // The clipboard is restored and the flag reset before reporting false.
            this.clear_dragdrop_entries();
            this.dropped = false;

            return false;
        }
        
        private void save_to_clipboard()
        {
            this.last_clipboard.Clear();
            
            IDataObject _clipboard = Clipboard.GetDataObject();

            IList<string> _formats = _clipboard.GetFormats();

            if (_formats.Count > 0)
            { 
                // Only the first listed format survives; data in other formats is not kept.
                this.last_clipboard.Add(_formats.FirstOrDefault(), _clipboard.GetData(_formats.FirstOrDefault()));
            }
        }

        private void clear_dragdrop_entries()
        {
            // An empty snapshot leaves the clipboard untouched; the dictionary is not cleared, so
            // repeated calls rewrite the same entry until the next save.
            foreach (var _entry in this.last_clipboard)
            {
                Clipboard.SetData(_entry.Key, _entry.Value);
            }
        }
    }
}
