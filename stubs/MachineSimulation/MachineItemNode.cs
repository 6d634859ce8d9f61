// Stand-in for the machine-simulation engine's machine tree: a node with a name, an id, children
// and a local transformation; the global matrix is the product of the local ones from the root.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MeldeRix;

namespace MachineSimulation.MachineModel
{
    public class MachineItemNode : INotifyPropertyChanged
    {
        private readonly List<MachineItemNode> children = new List<MachineItemNode>();
        private string name;

        public MachineItemNode(int uniqueId, string name)
        {
            UniqueId = uniqueId;
            this.name = name;
            LocalMatrix = new TransformationMatrixManaged();
            TemplateId = GetType().Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public int UniqueId { get; private set; }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                OnPropertyChanged("DisplayName");
            }
        }

        /// <summary>Key of the data template that shows the node in a tree.</summary>
        public string TemplateId { get; set; }

        public MachineItemNode Parent { get; private set; }

        public IEnumerable<MachineItemNode> Children
        {
            get { return children; }
        }

        public TransformationMatrixManaged LocalMatrix { get; set; }

        public virtual TransformationMatrixManaged GlobalMatrix
        {
            get { return Parent == null ? LocalTransformation : Parent.GlobalMatrix * LocalTransformation; }
        }

        /// <summary>The node's own transformation (an axis adds its motion to it).</summary>
        protected virtual TransformationMatrixManaged LocalTransformation
        {
            get { return LocalMatrix; }
        }

        /// <summary>The nearest node of type T above this one, or null.</summary>
        public T FindFirstAbove<T>() where T : MachineItemNode
        {
            for (MachineItemNode node = Parent; node != null; node = node.Parent)
            {
                T found = node as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Runs the action on every node of type T above this one, nearest first.</summary>
        public void DoOnEachAbove<T>(Action<T> action) where T : MachineItemNode
        {
            for (MachineItemNode node = Parent; node != null; node = node.Parent)
            {
                T found = node as T;
                if (found != null)
                {
                    action(found);
                }
            }
        }

        /// <summary>Runs the action on this node and every node below it that is of type T.</summary>
        public void DoOnEachBelow<T>(Action<T> action) where T : MachineItemNode
        {
            T self = this as T;
            if (self != null)
            {
                action(self);
            }
            foreach (MachineItemNode child in children)
            {
                child.DoOnEachBelow(action);
            }
        }

        internal IEnumerable<MachineItemNode> SelfAndBelow()
        {
            yield return this;
            foreach (MachineItemNode child in children)
            {
                foreach (MachineItemNode node in child.SelfAndBelow())
                {
                    yield return node;
                }
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>Root of a machine: its unit and the transformation of the standard view.</summary>
    public class MachineDefinitionNode : MachineItemNode
    {
        public MachineDefinitionNode(int uniqueId, string name) : base(uniqueId, name)
        {
            ViewTransform = new TransformationMatrixManaged();
        }

        public Unit Units { get; set; }

        public TransformationMatrixManaged ViewTransform { get; set; }
    }

    public interface IRenderable
    {
        BoundingBoxf GetBoundingBox();
    }

    /// <summary>A solid of the machine, with its box in the node's own coordinates.</summary>
    public class GeometryNode : MachineItemNode, IRenderable
    {
        private bool isVisible = true;

        public GeometryNode(int uniqueId, string name, BoundingBoxf localBox) : base(uniqueId, name)
        {
            LocalBox = localBox;
        }

        public BoundingBoxf LocalBox { get; set; }

        public bool IsInCollision { get; set; }

        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    OnPropertyChanged("IsVisible");
                }
            }
        }

        /// <summary>The box of the solid moved to its current place in the machine (translation only).</summary>
        public BoundingBoxf GetBoundingBox()
        {
            if (LocalBox == null)
            {
                return null;
            }
            TransformationMatrixManaged global = GlobalMatrix;
            Vectorf offset = new Vectorf(global[0, 3], global[1, 3], global[2, 3]);
            return new BoundingBoxf(LocalBox.LowerLeft + offset, LocalBox.UpperRight + offset);
        }
    }
}
