// Stand-in for GongSolutions.Wpf.DragDrop (IDragSource, IDropTarget, IDragInfo, IDropInfo,
// DefaultDropHandler, DropTargetAdorners and Utilities.TypeUtilities), not served here. The
// contracts are the parts' to implement; nothing starts a drag here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace GongSolutions.Wpf.DragDrop
{
    /// <summary>What is being dragged, from where.</summary>
    public interface IDragInfo
    {
        object Data { get; set; }
        DragDropEffects Effects { get; set; }
        object SourceItem { get; }
        IEnumerable SourceItems { get; }
        UIElement VisualSource { get; }
        UIElement VisualSourceItem { get; }
    }

    /// <summary>Where a drag is over or is dropped.</summary>
    public interface IDropInfo
    {
        IDragInfo DragInfo { get; }
        object TargetItem { get; }
        IEnumerable TargetCollection { get; }
        DragDropEffects Effects { get; set; }
        Type DropTargetAdorner { get; set; }
    }

    /// <summary>Handles the start and end of a drag from a control.</summary>
    public interface IDragSource
    {
        void StartDrag(IDragInfo dragInfo);
        bool CanStartDrag(IDragInfo dragInfo);
        void Dropped(IDropInfo dropInfo);
        void DragCancelled();
    }

    /// <summary>Handles a drag over, and a drop on, a control.</summary>
    public interface IDropTarget
    {
        void DragOver(IDropInfo dropInfo);
        void Drop(IDropInfo dropInfo);
    }

    /// <summary>The adorners shown on a drop target.</summary>
    public static class DropTargetAdorners
    {
        public static Type Insert { get { return typeof(DropTargetInsertionAdorner); } }
    }

    /// <summary>Marks the insertion point of a drop. Compile-only: draws nothing.</summary>
    public class DropTargetInsertionAdorner : Adorner
    {
        public DropTargetInsertionAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }
    }

    /// <summary>Base of the parts' drop handlers. Compile-only: the default handling does nothing.</summary>
    public class DefaultDropHandler : IDropTarget
    {
        public virtual void DragOver(IDropInfo dropInfo)
        {
        }

        public virtual void Drop(IDropInfo dropInfo)
        {
        }
    }
}

namespace GongSolutions.Wpf.DragDrop.Utilities
{
    public static class TypeUtilities
    {
        /// <summary>A List&lt;T&gt; of the items, T being the most derived type that all of them share.</summary>
        public static IEnumerable CreateDynamicallyTypedList(IEnumerable source)
        {
            List<object> items = source.Cast<object>().ToList();
            Type type = GetCommonBaseClass(items.Select(i => i == null ? typeof(object) : i.GetType()));
            var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            foreach (object item in items) list.Add(item);
            return list;
        }

        private static Type GetCommonBaseClass(IEnumerable<Type> types)
        {
            Type common = null;
            foreach (Type type in types)
            {
                if (common == null) { common = type; continue; }
                while (!common.IsAssignableFrom(type)) common = common.BaseType ?? typeof(object);
            }
            return common ?? typeof(object);
        }
    }
}
