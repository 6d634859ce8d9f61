// Stand-in for System.Windows.Interactivity's Behavior and Behavior<T> (Blend SDK), not served here:
// a behaviour attached to one object, told when it is attached and detached.
using System;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    /// <summary>Base of the behaviours: attached to one object of the associated type.</summary>
    public abstract class Behavior : Animatable
    {
        private readonly Type m_AssociatedType;
        private DependencyObject m_AssociatedObject;

        internal Behavior(Type associatedType)
        {
            m_AssociatedType = associatedType;
        }

        protected Type AssociatedType { get { return m_AssociatedType; } }

        protected DependencyObject AssociatedObject
        {
            get
            {
                ReadPreamble();
                return m_AssociatedObject;
            }
        }

        protected virtual void OnAttached()
        {
        }

        protected virtual void OnDetaching()
        {
        }

        public void Attach(DependencyObject dependencyObject)
        {
            if (dependencyObject == m_AssociatedObject) return;
            if (m_AssociatedObject != null) throw new InvalidOperationException("The behavior is already attached to another object.");
            if (dependencyObject != null && !m_AssociatedType.IsInstanceOfType(dependencyObject))
                throw new InvalidOperationException("The behavior cannot be attached to a " + dependencyObject.GetType().Name + ".");
            WritePreamble();
            m_AssociatedObject = dependencyObject;
            WritePostscript();
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            WritePreamble();
            m_AssociatedObject = null;
            WritePostscript();
        }

        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    /// <summary>A behaviour attached to an object of type T.</summary>
    public abstract class Behavior<T> : Behavior where T : DependencyObject
    {
        protected Behavior() : base(typeof(T))
        {
        }

        protected new T AssociatedObject { get { return (T)base.AssociatedObject; } }
    }
}
