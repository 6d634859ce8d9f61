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
