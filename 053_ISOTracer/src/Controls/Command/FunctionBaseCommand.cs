/*
 * An undoable command that swaps the canvas's current draw element between two captured functions:
 * Undo restores the old one and Redo the new one. Only the Add and Remove actions are accepted.
 * Any other action throws ArgumentOutOfRangeException when the command is undone or redone.
 */
using System;
using System.Collections.Specialized;
using ISOTracer.Drawing.Canvas;
using ISOTracer.Functions;
using Obnotec.TISIS.CommandManager;

namespace ISOTracer.Controls.Command
{
   public class FunctionBaseCommand : CommandBase
   {
      public override bool IsUndoable => true;
      private FunctionBase m_Old;
      private FunctionBase m_New;
      private NotifyCollectionChangedAction m_Action;
      private DrawCanvas m_Canvas;


      /// <summary>
      /// The canvas and both functions are held for the command's lifetime, and each Undo or Redo
      /// writes to that canvas.
      /// </summary>
      public FunctionBaseCommand(FunctionBase _Old, FunctionBase _New, NotifyCollectionChangedAction _Action, DrawCanvas _Canvas)
      {
         m_Old = _Old;
         m_New = _New;
         m_Action = _Action;
         m_Canvas = _Canvas;

      }

      public override void Redo()
      {
         // Add and Remove are treated alike here; both restore the new function.
         switch (m_Action)
         {
            case NotifyCollectionChangedAction.Add:
               m_Canvas.CurrentDrawElement = m_New;
               break;
            case NotifyCollectionChangedAction.Remove:
               m_Canvas.CurrentDrawElement = m_New;
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }
      }

      public override void Undo()
      {
         switch (m_Action)
         {
            case NotifyCollectionChangedAction.Add:
               m_Canvas.CurrentDrawElement = m_Old;
               break;
            case NotifyCollectionChangedAction.Remove:
               m_Canvas.CurrentDrawElement = m_Old;
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }
      }
   }
}
